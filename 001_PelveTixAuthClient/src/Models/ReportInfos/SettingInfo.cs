/*
 * Settings of an application: an id set at construction, app settings as name-value items or as
 * JSON text, and connection strings. Both lists start empty.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class SettingInfo
    {
        public SettingInfo(string id)
        {
            AppSettingsListXml = new List<AppSettingInfoItem>();
            ConnectionStrings = new List<ConnectionStringItem>();
            Id = id;
        }
        public string Id { get; set; }

        public List<AppSettingInfoItem> AppSettingsListXml { get; set; }

        public string AppSettingsJson { get; set; }

        public List<ConnectionStringItem> ConnectionStrings { get; set; }
    }
}
