/*
 * Extends StocktakingHeader with its list of counted items.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "stocktaking", Namespace = "")]
    public class Stocktaking : StocktakingHeader {

        [DataMember]
        public List<StocktakingItem> stocktaking_items { get; set; } = new List<StocktakingItem>();

        public Stocktaking() {

        }

        /// <summary>
        /// Copies cid, warehouse, date and meta from a GenerateStocktaking. Meta is the same
        /// instance, not a copy. Status and the document fields stay at their defaults, and the
        /// item list starts empty.
        /// </summary>
        public Stocktaking(GenerateStocktaking data) {
            cid = data.cid;
            id_warehouse = data.id_warehouse;
            date = data.date;
            meta = data.meta;
        }
    }
}
