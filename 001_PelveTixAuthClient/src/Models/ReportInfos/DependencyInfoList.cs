/*
 * String-to-string dictionary of dependency information, null until assigned.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class DependencyInfoList
    {
        public Dictionary<string, string> Infos { get; set; }
    }
}
