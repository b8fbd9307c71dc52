// Namespace imported by ServerAPI.cs; nothing in it is used by this program.
namespace TorroDex.Sql_Allavo3.Docs
{
}
