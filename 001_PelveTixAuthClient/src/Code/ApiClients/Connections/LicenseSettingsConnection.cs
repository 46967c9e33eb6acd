/*
 * Connection settings for the license server: its URL, a client name and a client security key.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.Connections
{
    public class LicenseSettingsConnection
    {
        public string LicenseServerUrl { get; set; }
        public string ClientName { get; set; }

        public string ClientSecurityKey { get; set; }
    }
}
