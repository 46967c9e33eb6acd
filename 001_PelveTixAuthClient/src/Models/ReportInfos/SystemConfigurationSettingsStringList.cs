/*
 * String configuration settings keyed by string, null until assigned.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class SystemConfigurationSettingsStringList
    {
        public Dictionary<string, string> Settings { get; set; }
    }
}
