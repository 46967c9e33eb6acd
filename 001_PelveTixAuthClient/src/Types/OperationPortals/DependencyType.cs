/*
 * Kind of dependency, either a database or an API, with Undefined at 0.
 */
namespace PelveTix.Auth.Client.Types.OperationPortals
{
    public enum DependencyType
    {
        Undefined = 0,
        Database = 1,
        Api = 2
    }
}
