/*
 * One counted line of a stocktaking: product, lot, expiry, name, unit and three decimal amounts.
 * Its metadata is recreated on deserialization, in the same way as the header's.
 */
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "stocktaking_item", Namespace = "")]
    public class StocktakingItem {
        public int cid { get; set; }

        [DataMember(Order = 1)]
        public int id_warehouse { get; set; }

        [DataMember(Order = 2)]
        public string date { get; set; }

        [DataMember(Order = 3)]
        public string product_code { get; set; }

        [DataMember(Order = 4)]
        public string lot { get; set; }

        [DataMember(Order = 5)]
        public string date_exp { get; set; }

        [DataMember(Order = 6)]
        public string name { get; set; }

        /// <summary>
        /// The real, snapshot and difference amounts are stored as given. Nothing in this class
        /// derives amount_diff from the other two, so any relation between them is kept by the code
        /// that fills them.
        /// </summary>
        [DataMember(Order = 8)]
        public decimal amount_real { get; set; }

        [DataMember(Order = 9)]
        public decimal amount_snap { get; set; }

        [DataMember(Order = 10)]
        public decimal amount_diff { get; set; }

        [DataMember(Order = 11)]
        public string base_unit { get; set; }

        [OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            meta = new TableMetadata();
        }

        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; } = new TableMetadata();
    }
}
