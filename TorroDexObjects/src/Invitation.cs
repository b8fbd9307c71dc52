/*
 * An invitation record with email, role, status and customer id. The hash and url appear in the
 * output only once they are set. cid stays off the contract, and meta is serialized last.
 */
namespace TorroDex.Objects
{
	using System.Collections.Generic; // List
	using System.Runtime.Serialization; // DataContract, DataMember

	[DataContract(Name = "invitation" , Namespace = "")]
	public class Invitation
	{
		/// <summary>
		/// This has no DataMember, so cid is never serialized.
		/// </summary>
		public int cid { get; set; }

		/// <summary>
		/// EmitDefaultValue = false leaves invite_hash and url out of the output while they are
		/// null.
		/// </summary>
		[DataMember(EmitDefaultValue = false)]
		public string invite_hash { get; set; }
		[DataMember(EmitDefaultValue = false)]
		public string url { get; set; }

		[DataMember]
		public string email { get; set; }
		[DataMember]
		public string role { get; set; }
		[DataMember]
		public int status { get; set; }
		[DataMember]
		public int id_customer { get; set; }

		/// <summary>
		/// This sets invite_hash, which stays null, and so stays absent from the output, until this
		/// method or the setter runs.
		/// </summary>
		public void PutMissingId(string invite_hash)
		{
			this.invite_hash = invite_hash;
		}

		[DataMember(Order = 99)]
		public TableMetadata meta { get; set; } = new TableMetadata();
	}
}
