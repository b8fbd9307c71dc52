/*
 * Extends WhDocItem with customer, unit, ufid and batch-name properties ordered 1 to 5, each
 * defaulting to an empty string.
 */
using System.Runtime.Serialization;

namespace TorroDex.Objects
{
    public class WhMovement : WhDocItem
    {
        [DataMember(Order = 1)]
        public int id_customer { get; set; }

        [DataMember(Order = 2)]
        public string customer_name { get; set; } = "";

        [DataMember(Order = 3)]
        public string unit { get; set; } = "";

        [DataMember(Order = 4)]
        public string ufid { get; set; } = "";

        [DataMember(Order = 5)]
        public string batch_name { get; set; } = "";

        /// <summary>
        /// Has no DataMember, unlike the other properties added here.
        /// </summary>
        public string barcode { get; set; } = "";
    }
}
