/*
 * Audit metadata attached to records: created and last-modified time and user, plus a note, all
 * strings. TableMetadataCanModify shares the table_metadata contract name and adds can_modify.
 */
using System.Runtime.Serialization;

namespace TorroDex.Objects {


    [DataContract(Name = "table_metadata", Namespace = "")]
    public class TableMetadataCanModify : TableMetadata {
        /// <summary>
        /// Omitted from output while null, so plain metadata payloads look unchanged.
        /// </summary>
        [DataMember(Order = 5, EmitDefaultValue = false)]
        public bool? can_modify { get; set; }
    }

    [DataContract(Name = "table_metadata", Namespace = "")]
    public class TableMetadata : System.ICloneable {
        [DataMember(Order = 0)]
        public string created_time { get; set; }

        [DataMember(Order = 1)]
        public string created_user { get; set; }

        [DataMember(Order = 2)]
        public string last_modified_time { get; set; }

        [DataMember(Order = 3)]
        public string last_modified_user { get; set; }

        [DataMember(Order = 4)]
        public string note { get; set; }

        /// <summary>
        /// Shallow copy; since every member is a string, the copy behaves independently.
        /// </summary>
        public object Clone() {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// SetUser(name, false) sets only last_modified_user, while the default arguments set both
        /// users.
        /// </summary>
        public void SetUser(string username, bool setCreatedUser = true, bool setLastModifiedUser = true) {
            if (setCreatedUser)
                this.created_user = username;

            if (setLastModifiedUser)
                this.last_modified_user = username;
        }
    }

}
