/*
 * Integration codes in which Any (-1) and None (0) sit apart from the integration values 100 and
 * 200.
 */
namespace TorroDex.Objects
{
    public enum ThirdPartyEnum
    {
        Any = -1,
        None = 0,
        iDoklad = 100,
        Money_S3 = 200
    }
}
