/*
 * Groups notification recipients, language and warehouse with the SublimitAmount items to report.
 * No member carries DataMember, so the contract serializes none of them. cid and id_warehouse
 * start at -1 rather than 0.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "sublimit_email", Namespace = "")]
    public class SublimitEmail {
        public int cid { get; set; } = -1;

        public string ntf_mail_lng { get; set; }

        public StringList ntf_mail_to { get; set; } = new StringList();

        public StringList ntf_mail_cc { get; set; } = new StringList();

        public StringList ntf_mail_bcc { get; set; } = new StringList();

        public string wh_name { get; set; }

        public int id_warehouse { get; set; } = -1;

        /// <summary>
        /// A public field, not a property.
        /// </summary>
        public List<SublimitAmount> items = new List<SublimitAmount>();

        public List<int> ntf_list { get; set; }

        public long ntf_bits { get; set; }
    }
}
