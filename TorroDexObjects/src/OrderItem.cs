/*
 * One order line giving a position, a product, an amount in the base unit and in the sales unit,
 * and an optional price breakdown. The order id is kept off the contract. The deserialization hook
 * makes sure meta is never left null after reading.
 */
namespace TorroDex.Objects
{
	using System.Runtime.Serialization;

	[DataContract(Name = "order_item_price", Namespace = "")]
	public class OrderItemPrice {
		[DataMember(Order = 1)]
		public string price_type { get; set; }

		[DataMember(Order = 2)]
		public decimal price_without_tax_base_unit { get; set; }

		[DataMember(Order = 3)]
		public decimal price_without_tax_unit { get; set; }

		[DataMember(Order = 4)]
		public decimal subtotal_without_tax { get; set; }
	}

	[DataContract(Name = "order_item", Namespace = "")]
	public class OrderItem {
		/// <summary>
		/// This has no DataMember, so allavo_order_id is not part of the item's serialized form;
		/// the value is set and read only in code.
		/// </summary>
		public long allavo_order_id { get; set; }

		[DataMember(Order = 1)]
		public long position { get; set; }

		[DataMember(Order = 2)]
		public string product_code { get; set; }

		[DataMember(Order = 3)]
		public string name { get; set; }

		/// <summary>
		/// The amount is given twice, once in the base unit and once, in amount_unit, in the unit;
		/// the second may be absent on input.
		/// </summary>
		[DataMember(Order = 4)]
		public decimal amount_base_unit { get; set; }

		[DataMember(Order = 5)]
		public string base_unit { get; set; }

		[DataMember(Order = 6)]
		public string unit { get; set; }

		/// <summary>
		/// IsRequired = false lets incoming payloads omit the price, the unit amount and oitem_id
		/// without failing deserialization.
		/// </summary>
		[DataMember(Order = 7, IsRequired = false)]
		public OrderItemPrice order_item_price { get; set; }

		[DataMember(Order = 8, IsRequired = false)]
		public decimal amount_unit { get; set; }

		[DataMember(Order = 9, IsRequired = false)]
		public long oitem_id { get; set; }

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
