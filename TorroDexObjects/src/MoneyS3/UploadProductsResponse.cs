/*
 * Tallies the outcome of a product upload by count and keeps the skipped entries in a list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroDex.Objects.MoneyS3
{
    public class UploadProductsResponse
    {
        [DataMember]
        public int created_count { get; set; }

        [DataMember]
        public int updated_count { get; set; }

        [DataMember]
        public int deleted_count { get; set; }

        [DataMember]
        public int skipped_count { get; set; }

        [DataMember]
        public List<UploadProductSkippedItem> skipped_items { get; set; } = new List<UploadProductSkippedItem>();

        /// <summary>
        /// skipped_count is reset to the list size after each add, so it stays in step with
        /// skipped_items. invalidFields is stored as given, so the default null replaces the empty
        /// list.
        /// </summary>
        public void AddSkippedItem(string product_id, string errMsg, List<Error> invalidFields = null)
        {
            this.skipped_items.Add(new UploadProductSkippedItem() { error_message = errMsg, product_code = product_id, not_valid_fields = invalidFields });
            this.skipped_count = this.skipped_items.Count;
        }
    }
}
