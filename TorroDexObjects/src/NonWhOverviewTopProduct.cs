/*
 * One entry of a top-product ranking: product code, name and a 64-bit scan count. Order starts at
 * 0 here; it only sets the relative order of the members.
 */
namespace TorroDex.Objects
{
	using System;
	using System.Runtime.Serialization; // DataContract, DataMember

	[DataContract(Name = "non_wh_overview_top_product" , Namespace = "")]
	public class NonWhOverviewTopProduct
	{
		[DataMember(Order = 0)]
		public string product_code { get; set; }
		[DataMember(Order = 1)]
		public string name { get; set; }
		[DataMember(Order = 2)]
		public Int64 scan_count { get; set; }
	}
}
