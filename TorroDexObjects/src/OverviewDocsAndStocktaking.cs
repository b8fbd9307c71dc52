/*
 * One warehouse's overview row with the latest incoming and outgoing document ids and dates, the
 * stocktaking date, and a price overview for each of the three. Dates are plain strings, and the
 * document numbers are nullable.
 */
namespace TorroDex.Objects
{
	using System.Runtime.Serialization; // DataContract, DataMember

	[DataContract(Name = "overview_docs_and_stocktaking" , Namespace = "")]
	public class OverviewDocsAndStocktaking
	{
		[DataMember(Order = 1)]
		public int id_warehouse { get; set; }
		[DataMember(Order = 2)]
		public string ufid_in { get; set; }
		/// <summary>
		/// This is long?, so a warehouse with no incoming document can carry null instead of a zero
		/// number.
		/// </summary>
		[DataMember(Order = 3)]
		public long? doc_number_in { get; set; }
		[DataMember(Order = 4)]
		public string in_date { get; set; }
		[DataMember(Order = 5)]
		public string ufid_out { get; set; }
		/// <summary>
		/// This is nullable for the same reason on the outgoing side: null means no outgoing
		/// document number.
		/// </summary>
		[DataMember(Order = 6)]
		public long? doc_number_out { get; set; }
		[DataMember(Order = 7)]
		public string out_date { get; set; }
		[DataMember(Order = 8)]
		public string stocktaking_date { get; set; }
		[DataMember(Order = 9)]
		public PriceOverview price_overview_in { get; set; }
		[DataMember(Order = 10)]
		public PriceOverview price_overview_out { get; set; }
		[DataMember(Order = 11)]
		public PriceOverview price_overview_stocktaking { get; set; }
	}
}
