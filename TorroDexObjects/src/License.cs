namespace TorroDex.Objects
{
	using System.Runtime.Serialization; // DataContract, DataMember

	[DataContract(Name = "license" , Namespace = "")]
	public class License
	{
		/// <summary>
		/// EmitDefaultValue = false omits allavo_id while it is still zero, i.e. before SetAllavoId
		/// runs.
		/// </summary>
		[DataMember(Order = 1, EmitDefaultValue = false)]
		public int allavo_id { get; set; }
		public int cid { get; set; }

		[DataMember(Order = 2)]
		public string date_from { get; set; }
		[DataMember(Order = 3)]
		public string date_to { get; set; }
		[DataMember(Order = 4)]
		public int sla { get; set; }

		/// <summary>
		/// Copies the internal cid into the serialized allavo_id; call before returning the
		/// licence.
		/// </summary>
		public void SetAllavoId()
		{
			this.allavo_id = this.cid;
		}

		[DataMember(Order = 99)]
		public TableMetadata meta { get; set; } = new TableMetadata();
	}
}
