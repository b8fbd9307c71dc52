/*
 * Warehouse record with name, notification recipients, language, event list and a wh_center value.
 * Deserialization starts id_warehouse at -1 and creates a fresh meta, so a payload that omits them
 * leaves -1 and a non-null metadata. PutMissingId sets the id from a string key.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "warehouse", Namespace = "")]
    public class Warehouse {
        public int cid { get; set; }

        [DataMember(Order = 1)]
        public int id_warehouse { get; set; }

        [DataMember(Order = 2)]
        public string name { get; set; }

        /// <summary>
        /// There are no initializers, so the recipient lists are null unless they are set or
        /// present in the payload.
        /// </summary>
        [DataMember(Order = 3)]
        public StringList ntf_mail_to { get; set; }

        [DataMember(Order = 4)]
        public StringList ntf_mail_cc { get; set; }

        [DataMember(Order = 5)]
        public StringList ntf_mail_bcc { get; set; }

        [DataMember(Order = 6)]
        public string ntf_mail_lng { get; set; }

        [DataMember(Order = 7)]
        // zoznam udalosti zakazaznik chce dostavat info
        public List<int> ntf_list { get; set; }

        [DataMember(Order = 8)]
        public XEnum wh_center { get; set; }

        [OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            id_warehouse = -1;
            meta = new TableMetadata();
        }

        public void PutMissingId(string id) {
            // Example: "12" sets 12. For "abc" or null, int.Parse throws, the exception is
            // swallowed, and id_warehouse keeps its previous value.
            try {
                id_warehouse = int.Parse(id);
            } catch (Exception e) { }
        }

        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; } = new TableMetadata();
    }
}
