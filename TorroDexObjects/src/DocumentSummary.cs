/*
 * Per-product summary of a document, carrying ordered, delivered and remaining amounts plus a
 * breakdown by lot. The lot list starts empty, so callers can append to it without a null check.
 */
namespace TorroDex.Objects
{
	using System.Collections.Generic;
	using System.Runtime.Serialization; // DataContract, DataMember

	[DataContract(Name = "document_summary" , Namespace = "")]
	public class DocumentSummary
	{
		[DataMember(Order = 1)]
		public string product_code { get; set; }
		[DataMember(Order = 2)]
		public decimal amount_ordered { get; set; }
		[DataMember(Order = 3)]
		public decimal amount_delivered { get; set; }
		[DataMember(Order = 4)]
		public decimal amount_remaining { get; set; }
		[DataMember(Order = 5)]
		public string name { get; set; }
		/// <summary>
		/// This has no DataMember, so direction_sign is never written to or read from the
		/// serialized contract.
		/// </summary>
		public int direction_sign { get; set; }

		[DataMember(Order = 6)]
		public List<DocumentSummaryLot> lot_list { get; set; } = new List<DocumentSummaryLot>();
	}
}
