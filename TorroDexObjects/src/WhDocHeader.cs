/*
 * Carries the header fields of a warehouse document for DataContractSerializer. Order fixes the
 * element sequence, and meta is placed last at 99. WhDocument extends this header with the items.
 */
using System.Runtime.Serialization;

namespace TorroDex.Objects
{
    [DataContract(Name = "wh_doc_header", Namespace = "")]
    public class WhDocHeader
    {
        /// <summary>
        /// cid and transfer_first_item_number have no DataMember, so they are neither written nor
        /// read.
        /// </summary>
        public int cid { get; set; }

        [DataMember(Order = 1)]
        public int id_warehouse { get; set; }

        [DataMember(Order = 2)]
        public string date { get; set; }

        [DataMember(Order = 3)]
        public string direction { get; set; }

        [DataMember(Order = 4)]
        public long doc_number { get; set; }

        [DataMember(Order = 5)]
        public int id_customer { get; set; }

        [DataMember(Order = 6)]
        public long? batch_number { get; set; }

        [DataMember(Order = 7)]
        public string ufid { get; set; }

        [DataMember(Order = 8)]
        public string doc_created_date { get; set; }

        public int? transfer_first_item_number { get; set; }

        [DataMember(Order = 9)]
        public long? transfer_doc_number { get; set; }

        [DataMember(Order = 10)]
        public int? transfer_id_warehouse { get; set; }

        [DataMember(Order = 11)]
        public PriceOverview price_overview { get; set; }

        [DataMember(Order = 99)]
        public TableMetadata meta { get; set; } = new TableMetadata();

        /// <summary>
        /// DataContractSerializer runs no constructors or initializers, so this callback rebuilds
        /// meta and sets doc_number to -1. Input without doc_number then keeps -1 rather than 0.
        /// </summary>
        [OnDeserializing]
        private void OnDeserializing(StreamingContext c)
        {
            this.meta = new TableMetadata();
            this.doc_number = -1;
        }
    }
}
