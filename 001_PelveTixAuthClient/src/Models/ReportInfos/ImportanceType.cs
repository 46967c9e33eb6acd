/*
 * Importance levels ascending from Low to Critical; None is zero.
 */
namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public enum ImportanceType
    {
        None,
        Low,
        Medium,
        High,
        Critical
    }
}
