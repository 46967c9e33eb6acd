/*
 * Contract form of SettingInfo: app settings both as a name-value list and as JSON text, plus
 * connection strings. Both lists start empty, but Id is left null, unlike in SettingInfo.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class ReportSystemInfoSettingInfoContract
    {
        public ReportSystemInfoSettingInfoContract()
        {
            AppSettingsListXml = new List<AppSettingInfoItem>();
            ConnectionStrings = new List<ConnectionStringItem>();
        }
        public string Id { get; set; }

        //Json
        public List<AppSettingInfoItem> AppSettingsListXml { get; set; }

        public string AppSettingsJson { get; set; }

        //Json
        public List<ConnectionStringItem> ConnectionStrings { get; set; }        
    }
}
