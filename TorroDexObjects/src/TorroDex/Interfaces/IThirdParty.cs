/*
 * One method returning a prefix string, taking an optional suffix that defaults to null.
 */
namespace TorroDex.Interfaces
{
    public interface IThirdParty
    {
        string GetCompanyExtrasPrefix(string suffix = null);
    }
}
