/*
 * The header of an order with dates, status, an optional total price and the client and supplier
 * parties. Dates are strings. cid is kept off the contract. The deserialization hook makes sure
 * meta is never left null after reading.
 */
namespace TorroDex.Objects
{
	using System.Runtime.Serialization;

	[DataContract(Name = "order_price", Namespace = "")]
	public class OrderPrice {
		[DataMember(Order = 1)]
		public decimal total_without_tax { get; set; }

		[DataMember(Order = 2)]
		public string currency { get; set; }
	}

	[DataContract(Name = "order_data", Namespace = "")]
	public class OrderData {

		[DataMember(Order = 1)]
		public string timestamp_client { get; set; }

		[DataMember(Order = 2)]
		public string created_date { get; set; }

		[DataMember(Order = 3)]
		public string requested_delivery_date { get; set; }

		[DataMember(Order = 4)]
		public int status { get; set; }

		/// <summary>
		/// IsRequired = false lets incoming payloads omit this member, and the members after it
		/// marked the same way, without failing deserialization.
		/// </summary>
		[DataMember(Order = 5, IsRequired = false)]
		public OrderPrice order_price { get; set; }

		[DataMember(Order = 6, IsRequired = false)]
		public Customer client { get; set; }

		[DataMember(Order = 7, IsRequired = false)]
		public Customer supplier { get; set; }

		[DataMember(Order = 8, IsRequired = false)]
		public long allavo_order_id { get; set; }

		[DataMember(Order = 9, IsRequired = false)]
		public string customer_order_id { get; set; }

		/// <summary>
		/// This has no DataMember, so cid is never serialized.
		/// </summary>
		public int cid { get; set; }

		/// <summary>
		/// DataContractSerializer skips constructors and property initializers. Without this hook,
		/// meta would be null whenever the payload omits it.
		/// </summary>
		[OnDeserializing]
		void OnDeserializing(StreamingContext c) {
			this.meta = new TableMetadata();
		}

		[DataMember(Order = 99)]
		public TableMetadata meta { get; set; } = new TableMetadata();
	}
}
