/*
 * Price statistics for a stock line: total, average, and the min, max and last buy and sell prices
 * as decimals, plus a currency. No member sets Order, so DataContractSerializer writes them
 * alphabetically.
 */
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "warehouse_price_object", Namespace = "")]
    public class WarehousePriceObject {
        [DataMember]
        public decimal total { get; set; }

        [DataMember]
        public decimal avg_price { get; set; }

        [DataMember]
        public decimal min_price_buy { get; set; }

        [DataMember]
        public decimal max_price_buy { get; set; }

        [DataMember]
        public decimal last_price_buy { get; set; }

        [DataMember]
        public decimal min_price_sell { get; set; }

        [DataMember]
        public decimal max_price_sell { get; set; }

        [DataMember]
        public decimal last_price_sell { get; set; }

        [DataMember]
        public string currency { get; set; }
    }
}
