/*
 * Location kinds, internal or external; None is the zero default.
 */
namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public enum LocationType
    {
        None,
        Internal,
        External
    }
}
