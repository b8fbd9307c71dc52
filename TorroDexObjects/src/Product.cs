using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    /// <summary>
    /// Only members marked DataMember are serialized; cid, bc_ext_list and main_group stay local
    /// and come back at their defaults after a round trip.
    /// </summary>
    [DataContract(Name = "product", Namespace = "")]
    public class Product {

        public int cid { get; set; }

        [DataMember(Order = 1)]
        public string product_code { get; set; }

        [DataMember(Order = 2)]
        public string name { get; set; }

        [DataMember(Order = 3)]
        // 0 - inactive, 1 - active
        public int active { get; set; }

        [DataMember(Order = 4)]
        public int category { get; set; }

        [DataMember(Order = 5)]
        public string base_unit { get; set; }

        [DataMember(Order = 6)]
        public string base_unit_barcode { get; set; }

        /// <summary>
        /// Initialized here, but DataContractSerializer skips constructors and initializers, so
        /// OnDeserializing recreates it before the payload's element is read.
        /// </summary>
        [DataMember(Order = 7)]
        public List<ProductPackaging> packaging { get; set; } = new List<ProductPackaging>();

        [DataMember(Order = 12)]
        public double weight_brutto { get; set; }

        [DataMember(Order = 13)]
        public double weight_netto { get; set; }

        [DataMember(Order = 14)]
        public string weight_unit { get; set; }

        [DataMember(Order = 15)]
        // 0 - neexspirujuci, 1 - exspirujuci
        public int lot_level { get; set; }

        [DataMember(Order = 16)]
        public string description { get; set; }

        [DataMember(Order = 17)]
        public string url_www { get; set; }

        [DataMember(Order = 18)]
        public string url_img { get; set; }

        public List<string> bc_ext_list { get; set; } = new List<string>();

        /// <summary>
        /// EmitDefaultValue true means a null list is still written as an element rather than
        /// omitted.
        /// </summary>
        [DataMember(Order = 19, EmitDefaultValue = true)]
        public List<SublimitAmount> sublimit_amounts { get; set; }

        [DataMember(Order = 20)]
        public ProductPrices default_prices { get; set; } = new ProductPrices();

        public ProductGroup main_group { get; set; } = new ProductGroup();

        /// <summary>
        /// The serializer bypasses the property initializers, so meta and packaging are recreated
        /// here before members are read; a payload without them then still leaves non-null
        /// instances.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            meta = new TableMetadata();
            packaging = new List<ProductPackaging>();
        }

        /// <summary>
        /// Sets the key on the product and every packaging entry so they stay in step.
        /// </summary>
        public void PutMissingId(string id) {
            this.product_code = id;
            // foreach on list that does not modify
            foreach (var v in packaging) {
                v.product_code = id;
            }
        }

        /// <summary>
        /// Order 99 keeps metadata last in the serialized element sequence.
        /// </summary>
        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; } = new TableMetadata();
    }
}
