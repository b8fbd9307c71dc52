/*
 * Pairs a customer with a list of warehouses. cid stays off the contract, and warehouse_list has
 * no initializer, so it is null until it is assigned.
 */
namespace TorroDex.Objects
{
	using System.Collections.Generic; // List
	using System.Runtime.Serialization; // DataContract, DataMember

	[DataContract(Name = "invite" , Namespace = "")]
	public class Invite
	{
		public int cid { get; set; }

		[DataMember]
		public Customer customer { get; set; }
		[DataMember]
		public List<Warehouse> warehouse_list { get; set; }
	}
}
