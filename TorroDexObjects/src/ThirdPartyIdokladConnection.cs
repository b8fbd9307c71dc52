/*
 * Connection settings for a third-party service: client credentials, a default customer and
 * pairing options, kept under the fixed id 1. cid is outside the data contract.
 */
using System.Runtime.Serialization;
using TorroDex.Interfaces;

namespace TorroDex.Objects {
    [DataContract(Name = "third_party_idoklad_connection", Namespace = "")]
    public class ThirdPartyIdokladConnection : IThirdParty {
        /// <summary>
        /// Builds a key prefix. A suffix of "token" gives "3party.idoklad.token", null gives
        /// "3party.idoklad", and an empty suffix leaves a trailing dot.
        /// </summary>
        public string GetCompanyExtrasPrefix(string suffix = null) {
            if (suffix != null)
                suffix = "." + suffix;
            else
                suffix = "";
            return "3party.idoklad" + suffix;
        }

        public int cid { get; set; }

        [DataMember(Order = 1)] // v API je to id = 1
        public int id { get; set; } = 1;

        [DataMember(Order = 2)]
        public string clientid { get; set; }

        [DataMember(Order = 3)]
        public string clientsecret { get; set; }

        [DataMember(Order = 4)]
        public int default_customer { get; set; }

        [DataMember(Order = 5)]
        public int pairing_algorithm { get; set; }

        [DataMember(Order = 6)]
        public int pairing_failure_handling { get; set; }

        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; } = new TableMetadata();

        /// <summary>
        /// Ignores its argument: id is always set to 1, matching the initializer.
        /// </summary>
        public void PutMissingId(int v) {
            id = 1;
        }
    }
}
