/*
 * Describes a stocked quantity of one product in a warehouse, extending Warehouse so it carries
 * the warehouse fields along with amount, level, lot, unit and expiry data. Amounts are decimals
 * and dates are kept as strings.
 */
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "product_amount", Namespace = "")]
    public class ProductWarehouse : Warehouse {
        [DataMember(Order = 0)]
        public decimal amount { get; set; }

        [DataMember(Order = 1)]
        public string product_code { get; set; }

        [DataMember(Order = 2)]
        public int level { get; set; }

        [DataMember(Order = 3)]
        public string lot { get; set; }

        [DataMember(Order = 4)]
        public int lot_level { get; set; }

        [DataMember(Order = 5)]
        public string unit { get; set; }

        [DataMember(Order = 6)]
        public string product_name { get; set; }

        [DataMember(Order = 7)]
        public string date_exp { get; set; }

        /// <summary>
        /// The initializer runs only on normal construction; after deserializing, wh_price holds
        /// whatever the payload gives.
        /// </summary>
        [DataMember(Order = 8)]
        public WarehousePriceObject wh_price { get; set; } = new WarehousePriceObject();
    }
}
