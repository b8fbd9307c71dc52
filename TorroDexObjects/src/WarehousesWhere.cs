/*
 * Filter and paging criteria for warehouse queries: warehouse ids, time and date ranges, document,
 * batch, palette and truck filters, a search string, and ordering with start, count and desc.
 * OnDeserializing seeds defaults before the payload is read, so any element the payload omits
 * keeps them. Members without such defaults stay at zero, false or null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TorroDex.Objects {

    [DataContract(Name = "warehouse_where", Namespace = "")]
    public class WarehousesWhere {
        [DataMember(Order = 1)]
        public int level { get; set; }

        [DataMember(Order = 2)]
        public string min_time { get; set; }

        [DataMember(Order = 3)]
        public string max_time { get; set; }

        [DataMember(Order = 4)]
        public string doc_direction { get; set; }

        [DataMember(Order = 5)]
        public string product_code { get; set; }

        [DataMember(Order = 6)]
        public string date_from { get; set; }

        [DataMember(Order = 7)]
        public string date_to { get; set; }

        [DataMember(Order = 8)]
        public string document_number { get; set; }

        /// <summary>
        /// Nullable filters like this stay null when not given, which keeps "not given" distinct
        /// from 0.
        /// </summary>
        [DataMember(Order = 9)]
        public int? palette { get; set; }

        [DataMember(Order = 10)]
        public string created_user { get; set; }

        [DataMember(Order = 11)]
        public long? batch_number_from { get; set; }

        [DataMember(Order = 12)]
        public long? batch_number_to { get; set; }

        [DataMember(Order = 13)]
        public string search_query { get; set; }

        [DataMember(Order = 14)]
        public string order_by { get; set; }

        [DataMember(Order = 15)]
        public int start { get; set; }

        [DataMember(Order = 16)]
        public int count { get; set; }

        [DataMember(Order = 17)]
        public bool desc { get; set; }

        [DataMember(Order = 18)]
        public long? doc_number { get; set; }

        [DataMember(Order = 19)]
        public int? truck { get; set; }

        [DataMember(Order = 20)]
        public string type { get; set; }

        /// <summary>
        /// Order 0 puts it first. Its initializer does not run on deserialization and the callback
        /// does not reset it, so a payload without it leaves null.
        /// </summary>
        [DataMember(Order = 0)]
        public List<int> id_warehouses { get; set; } = new List<int>();

        [OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            // Example: an empty payload gives level -1, the Constants minimum and maximum
            // timestamps as the time range, and empty doc_direction and product_code.
            level = -1;
            min_time = Constants.MinTimestamp;
            max_time = Constants.MaxTimestamp;
            doc_direction = "";
            product_code = "";
        }
    }

}
