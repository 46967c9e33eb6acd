namespace PelveTix.Auth.Client.Code.ApiClients.Connections
{
    /// <summary>
    /// Connection settings for the file storage service. ServerUrl is the main endpoint, and
    /// ClientName with ClientSecurityKey identify this client.
    /// </summary>
    public class FileStorageSettingsConnection
    {
        public string ServerUrl { get; set; }
        public string ClientName { get; set; }

        public string ClientSecurityKey { get; set; }

        // Used in the Widget when returning text documents with file references
        public string UserApiKey { get; set; }

        // Ex. other file storages site urls
        public string AdditionalServerUrl { get; set; }

    }
}
