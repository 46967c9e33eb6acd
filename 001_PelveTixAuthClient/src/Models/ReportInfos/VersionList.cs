/*
 * Version strings keyed by string, null until assigned.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class VersionList
    {
        public Dictionary<string, string> Versions { get; set; }
    }
}
