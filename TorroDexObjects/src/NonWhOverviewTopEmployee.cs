/*
 * One entry of a top-employee ranking: user, full name and a 64-bit scan count. Order starts at 0
 * here; it only sets the relative order of the members.
 */
namespace TorroDex.Objects
{
	using System;
	using System.Runtime.Serialization; // DataContract, DataMember

	[DataContract(Name = "non_wh_overview_top_employee" , Namespace = "")]
	public class NonWhOverviewTopEmployee
	{
		[DataMember(Order = 0)]
		public string user { get; set; }
		[DataMember(Order = 1)]
		public string fullname { get; set; }
		[DataMember(Order = 2)]
		public Int64 scan_count { get; set; }
	}
}
