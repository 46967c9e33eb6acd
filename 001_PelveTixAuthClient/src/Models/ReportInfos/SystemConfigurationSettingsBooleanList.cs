/*
 * Boolean configuration settings keyed by string, null until assigned.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class SystemConfigurationSettingsBooleanList
    {
        public Dictionary<string, bool> Settings { get; set; }
    }
}
