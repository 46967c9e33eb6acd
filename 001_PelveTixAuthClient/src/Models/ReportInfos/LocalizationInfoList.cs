/*
 * String-to-string dictionary of localization information, null until assigned.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class LocalizationInfoList
    {
        public Dictionary<string, string> Infos { get; set; }
    }
}
