/*
 * Connection settings for the maintenance API: its URL, a client name and a client security key.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.Connections
{
    public class MaintenanceSettingsConnection
    {
        public string ApiUrl { get; set; }
        public string ClientName { get; set; }

        public string ClientSecurityKey { get; set; }
    }
}
