/*
 * Network location of a system: its IP address and domain.
 */
namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class LocalizationInfo
    {
        public string IPAddress { get; set; }
        public string Domain { get; set; }
    }
}
