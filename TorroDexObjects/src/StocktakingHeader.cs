/*
 * Header of a stocktaking: warehouse, date, status, and optional in and out document numbers and
 * identifiers. cid stays outside the data contract.
 */
using System.Runtime.Serialization;

namespace TorroDex.Objects {
    [DataContract(Name = "stocktaking_header", Namespace = "")]
    public class StocktakingHeader {
        public int cid { get; set; }

        [DataMember(Order = 1)]
        public int id_warehouse { get; set; }

        [DataMember(Order = 2)]
        public string date { get; set; }

        [DataMember(Order = 3)]
        public int status { get; set; }

        /// <summary>
        /// Nullable, so a header with no linked document can carry null instead of 0.
        /// </summary>
        [DataMember(Order = 4)]
        public long? in_doc { get; set; }

        [DataMember(Order = 5)]
        public long? out_doc { get; set; }

        [DataMember(Order = 6)]
        public string in_ufid { get; set; }

        [DataMember(Order = 7)]
        public string out_ufid { get; set; }

        /// <summary>
        /// Recreates meta because the serializer skips the property initializer, so a payload
        /// without meta still leaves a non-null instance.
        /// </summary>
        [OnDeserializing]
        void OnDeserializing(StreamingContext c) {
            meta = new TableMetadata();
        }

        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; } = new TableMetadata();
    }
}
