/*
 * Reference from a lot summary to one warehouse document item. The serialized part is the
 * document, warehouse and item position; cid, product_code and lot are kept off the contract.
 */
namespace TorroDex.Objects
{
	using System.Runtime.Serialization; // DataContract, DataMember

	[DataContract(Name = "document_summary_lot_wh_doc_item" , Namespace = "")]
	public class DocumentSummaryLotWhDocItem
	{
		/// <summary>
		/// No Order is given, so the serializer emits these members alphabetically: direction,
		/// doc_number, id_warehouse, item_number, ufid.
		/// </summary>
		[DataMember]
		public string ufid { get; set; }
		[DataMember]
		public string direction { get; set; }
		[DataMember]
		public int id_warehouse { get; set; }
		[DataMember]
		public long doc_number { get; set; }
		[DataMember]
		public int item_number { get; set; }

		public int cid { get; set; }
		public string product_code { get; set; }
		public string lot { get; set; }
	}
}
