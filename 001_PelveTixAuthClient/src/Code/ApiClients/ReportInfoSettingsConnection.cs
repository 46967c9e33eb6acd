/*
 * Holds report server connection settings as five settable string properties, each null until
 * assigned, with no validation.
 */
namespace PelveTix.Auth.Client.Code.ApiClients
{
    public class ReportInfoSettingsConnection
    {
        public string ReportServerUrl { get; set; }
        public string ClientName { get; set; }
        public string ClientSecurityKey { get; set; }
        public string UserApiKey { get; set; }
        public string AdditionalReportServerUrl { get; set; }
    }
}
