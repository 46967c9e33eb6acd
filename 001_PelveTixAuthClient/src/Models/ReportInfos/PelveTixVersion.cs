/*
 * Product version numbers; Undefined is -1, which is distinct from None at 0.
 */
namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public enum PelveTixVersion
    {
        Undefined = -1,
        None = 0,
        Version_3 = 3,
        Version_4 = 4

    }
}
