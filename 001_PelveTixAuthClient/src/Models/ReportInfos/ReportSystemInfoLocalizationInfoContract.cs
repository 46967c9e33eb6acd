/*
 * Contract form of LocalizationInfo: an IP address and a domain.
 */
namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class ReportSystemInfoLocalizationInfoContract
    {
        public string IPAddress { get; set; }
        public string Domain { get; set; }
    }
}
