/*
 * Integer stocktaking states, with Unknown at -1, outside the 0 to 4 range of the others.
 */
namespace TorroDex.Objects
{
    public enum StocktakingStatus
    {
        Unknown = -1,
        Closed = 0,
        BatchSaved = 1,
        Created = 2,
        DiffIsBeingGenerated = 3,
        DiffGeneratedSuccess = 4
    }
}
