/*
 * Connection settings with primary and secondary server URLs plus a client name and security key,
 * which LoggingSettingsConnection reuses.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.Connections
{
    public class BaseSettingsConnection
    {
        public string PrimaryServerUrl { get; set; }
        public string SecondaryServerUrl { get; set; }
        public string ClientName { get; set; }

        public string ClientSecurityKey { get; set; }
    }
}
