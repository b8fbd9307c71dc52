/*
 * One lot line under a DocumentSummary, with its own amounts, direction, expiry date and the
 * warehouse document items behind it. Only the members marked DataMember are serialized, in Order
 * sequence, with meta last.
 */
namespace TorroDex.Objects
{
	using System.Collections.Generic; // List
	using System.Runtime.Serialization; // DataContract, DataMember

	[DataContract(Name = "document_summary_lot" , Namespace = "")]
	public class DocumentSummaryLot
	{
		/// <summary>
		/// cid has no DataMember, so it stays on the server side of the contract.
		/// </summary>
		public int cid {get; set; }
		[DataMember(Order = 1)]
		public string product_code { get; set; }
		[DataMember(Order = 2)]
		public string lot { get; set; }
		[DataMember(Order = 3)]
		public decimal amount_ordered { get; set; }
		[DataMember(Order = 4)]
		public decimal amount_delivered { get; set; }
		[DataMember(Order = 5)]
		public decimal amount_remaining { get; set; }
		[DataMember(Order = 6)]
		public string direction { get; set; }
		/// <summary>
		/// Only the text direction is serialized; the numeric direction_sign, like name below, is
		/// left out.
		/// </summary>
		public int direction_sign { get; set; }
		[DataMember(Order = 7)]
		public string date_exp { get; set; }
		public string name { get; set; }
		[DataMember(Order = 8)]
		public List<DocumentSummaryLotWhDocItem> wh_doc_items { get; set; } = new List<DocumentSummaryLotWhDocItem>();


		/// <summary>
		/// Order 99 puts meta after every other member in the output.
		/// </summary>
		[DataMember(Order = 99)]
		public TableMetadata meta { get; set; } = new TableMetadata();
	}
}
