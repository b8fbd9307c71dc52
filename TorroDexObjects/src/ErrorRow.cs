/*
 * One row of an error catalogue: the number, the key and the texts for three locales. The strings
 * default to empty rather than null.
 */
namespace TorroDex.Objects
{
	using System.Runtime.Serialization;
	using System.Collections.Generic; // List

	[DataContract(Name = "error_row", Namespace = "")]
	public class ErrorRow
	{
		[DataMember(Order = 1)]
		public int id_error_number { get; set; }

		[DataMember(Order = 2)]
		public string id_error_key { get; set; } = "";

		[DataMember(Order = 3)]
		public string text_sk_sk { get; set; } = "";
		[DataMember(Order = 4)]
		public string text_en_us { get; set; } = "";
		[DataMember(Order = 5)]
		public string text_cs_cz { get; set; } = "";
	}
}
