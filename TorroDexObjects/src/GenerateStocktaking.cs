/*
 * Adds no members to StocktakingHeader; only the contract name generate_stocktaking differs.
 */
namespace TorroDex.Objects
{
	using System.Runtime.Serialization; // DataContract, DataMember

	[DataContract(Name = "generate_stocktaking" , Namespace = "")]
	public class GenerateStocktaking : StocktakingHeader
	{
	}
}
