/*
 * Difference row per product and lot, with snapshot, real and difference amounts and a unit. It
 * has no metadata and no deserialization callback, so each member absent from the payload keeps
 * its default.
 */
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "stocktaking_item_diff", Namespace = "")]
    public class StocktakingItemDiff {
        /// <summary>
        /// Not a data member.
        /// </summary>
        public int cid { get; set; }

        [DataMember(Order = 3)]
        public string product_code { get; set; }

        [DataMember(Order = 4)]
        public string lot { get; set; }

        [DataMember(Order = 5)]
        public string date_exp { get; set; }

        [DataMember(Order = 6)]
        public string name { get; set; }

        [DataMember(Order = 7)]
        public decimal amount_snap { get; set; }

        [DataMember(Order = 8)]
        public decimal amount_real { get; set; }

        [DataMember(Order = 9)]
        public decimal amount_diff { get; set; }

        [DataMember(Order = 10)]
        public string unit { get; set; }

    }
}
