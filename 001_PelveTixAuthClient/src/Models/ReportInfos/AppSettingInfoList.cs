/*
 * String-to-string dictionary of application setting information, null until assigned.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class AppSettingInfoList
    {
        public Dictionary<string, string> Infos { get; set; }
    }
}
