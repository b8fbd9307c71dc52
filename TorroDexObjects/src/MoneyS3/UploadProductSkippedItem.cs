/*
 * Describes one skipped product by its code, message and field errors; not_valid_fields starts
 * empty, but AddSkippedItem can set it to null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroDex.Objects.MoneyS3
{
    public class UploadProductSkippedItem
    {
        [DataMember]
        public string product_code { get; set; }

        [DataMember]
        public string error_message { get; set; }

        [DataMember]
        public List<Error> not_valid_fields = new List<Error>();
    }
}
