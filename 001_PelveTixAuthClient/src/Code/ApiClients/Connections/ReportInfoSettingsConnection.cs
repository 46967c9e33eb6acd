namespace PelveTix.Auth.Client.Code.ApiClients.Connections
{
    /// <summary>
    /// Connection settings for the report server. It has the same layout as the file storage
    /// settings, with report server URLs.
    /// </summary>
    public class ReportInfoSettingsConnection
    {
        public string ReportServerUrl { get; set; }
        public string ClientName { get; set; }

        public string ClientSecurityKey { get; set; }

        // Used in the Widget when returning text documents with file references
        public string UserApiKey { get; set; }

        // Ex. other file storages site urls
        public string AdditionalReportServerUrl { get; set; }

    }
}
