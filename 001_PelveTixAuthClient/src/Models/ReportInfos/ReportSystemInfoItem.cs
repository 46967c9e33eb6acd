namespace PelveTix.Auth.Client.Models.ReportInfos
{
    /// <summary>
    /// One extra report section, stored as JSON with its type name.
    /// </summary>
    public class ReportSystemInfoItem
    {
        public string Key { get; set; }

        public string Assembly { get; set; }

        public string Type { get; set; }

        /// <summary>
        /// to support multiple system information
        /// important: this fields values need to forced client implicetly to solve serialization TO Json
        /// by setting this prop and the rest NOT parsed
        /// </summary>
        public string JsonData { get; set; }

        public string FriendlyTitle { get; set; }

        /// <summary>
        /// Sets the order in which sections are listed.
        /// </summary>
        public int SortOrder { get; set; }
    }
}
