/*
 * Minimum-stock record for one product in one warehouse, holding the current and minimum amounts,
 * a notification list and the unit. ntf_bits and old_amount are not data members, so they exist
 * only in memory and are at their defaults after deserialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "sublimit_amount", Namespace = "")]
    public class SublimitAmount {
        public int cid { get; set; }

        [DataMember(Order = 1)]
        public string product_code { get; set; }

        [DataMember(Order = 2)]
        public string name { get; set; }

        [DataMember(Order = 3)]
        public int id_warehouse { get; set; }

        [DataMember(Order = 4)]
        public decimal amount { get; set; }

        [DataMember(Order = 5)]
        public decimal min_amount { get; set; }

        public long ntf_bits { get; set; }

        [DataMember(Order = 6)]
        public List<int> ntf_list { get; set; }

        [DataMember(Order = 7)]
        public string unit { get; set; }

        [DataMember(Order = 8)]
        public string warehouse { get; set; }

        public decimal old_amount { get; set; }

        /// <summary>
        /// There is no OnDeserializing here, so after deserializing, meta is whatever the payload
        /// holds and null if it is absent.
        /// </summary>
        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; } = new TableMetadata();
    }
}
