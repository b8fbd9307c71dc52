/*
 * Bundles the user, customer, warehouses and hashes submitted together for a registration. Nothing
 * is initialized, so any element missing from the payload stays null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "registration", Namespace = "")]
    public class Registration {
        /// <summary>
        /// Public field outside the contract, so it is never serialized.
        /// </summary>
        public int cid;

        [DataMember(Order = 0)]
        public User user { get; set; }

        [DataMember(Order = 1)]
        public Customer customer { get; set; }

        [DataMember(Order = 2)]
        public List<Warehouse> warehouses { get; set; }

        [DataMember(Order = 3)]
        public string password_hash { get; set; }

        [DataMember(Order = 4)]
        public string invite_hash { get; set; }
    }
}
