/*
 * User account record holding identity, role, feature lists, language, consent flags and display
 * settings such as timezone, currency and price decimals. Several members are not data members and
 * live only in memory. OnDeserializing restores meta, timezone and status because the serializer
 * skips initializers. Clone rebuilds the feature lists so a clone can be edited without touching
 * the original.
 */
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "user", Namespace = "")]
    public class User : System.ICloneable {
        // ALLAVO (ak je null api si to naplni)
        [DataMember(Order = 1, EmitDefaultValue = false)]
        public int allavo_id { get; set; }

        public int cid { get; set; }

        [DataMember(Order = 3)]
        public string role { get; set; }

        [DataMember(Order = 4)]
        public string email { get; set; }

        [DataMember(Order = 6)]
        public string name { get; set; }

        [DataMember(Order = 7)]
        public string surname { get; set; }

        [DataMember(Order = 8)]
        public int status { get; set; } = 1;
        [DataMember(Order = 9)]
        public StringList features_app { get; set; } = new StringList();
        [DataMember(Order = 10)]
        public StringList features_web { get; set; } = new StringList();

        [DataMember(Order = 11)] // iso lang
        public string language { get; set; }

        public string timezone { get; set; } = "Europe/Bratislava";

        /// <summary>
        /// Omitted from output when null.
        /// </summary>
        [DataMember(Order = 13, EmitDefaultValue = false)]
        public string password { get; set; }

        [DataMember(Order = 14)]
        public bool? newsletter { get; set; } = false;

        [DataMember(Order = 15)]
        public bool? data_consent { get; set; } = true;

        /// <summary>
        /// Outside the contract, like wh_doc_active. Because the initializer does not run, a
        /// deserialized user has 0 here and null in wh_doc_active.
        /// </summary>
        public int price_decimals { get; set; } = 3;

        public bool? wh_doc_active { get; set; } = true;

        /// <summary>
        /// Has no Order, so DataContractSerializer writes it before all ordered members.
        /// </summary>
        [DataMember]
        public string currency { get; set; }

        public string currency_symbol { get; set; }

        [DataMember(Order = 16)]
        public StringList features_3party { get; set; } = new StringList();

        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; } = new TableMetadata();

        /// <summary>
        /// timezone is outside the contract, so this is the only value it gets on deserialization.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            meta = new TableMetadata();
            timezone = "Europe/Bratislava";
            status = 1;
        }

        public void SetEmail(string id) {
            this.email = id;
        }

        /// <summary>
        /// Copies cid into allavo_id.
        /// </summary>
        public void SetAllavoId() {
            this.allavo_id = cid;
        }

        /// <summary>
        /// MemberwiseClone shares meta and the strings; only the three feature lists are rebuilt as
        /// new StringLists.
        /// </summary>
        public object Clone() {
            User clone = (User)this.MemberwiseClone();
            clone.features_3party = StringList.From(this.features_3party);
            clone.features_app = StringList.From(this.features_app);
            clone.features_web = StringList.From(this.features_web);
            return clone;
        }
    }
}
