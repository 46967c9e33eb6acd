/*
 * Connection settings for the news API: its URL, a client name and a client security key.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.Connections
{
    public class NewsSettingsConnection
    {
        public string ApiUrl { get; set; }
        public string ClientName { get; set; }

        public string ClientSecurityKey { get; set; }
    }
}
