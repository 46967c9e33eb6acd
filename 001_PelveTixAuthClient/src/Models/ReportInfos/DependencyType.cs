/*
 * Dependency kinds; None, listed first, is the zero default value.
 */
namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public enum DependencyType 
    {
        None,
        Database,
        Api
    }
}
