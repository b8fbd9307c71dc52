/*
 * Amount of one product in one warehouse. cid is kept outside the data contract and is never
 * serialized.
 */
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "warehouse_status", Namespace = "")]
    public class WarehouseStatus {
        public int cid { get; set; }

        [DataMember(Order = 1)]
        public int id_warehouse { get; set; }

        [DataMember(Order = 2)]
        public string product_code { get; set; }

        [DataMember(Order = 3)]
        public decimal amount { get; set; }
    }
}
