/*
 * String-to-string dictionary of code repository information, null until assigned.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class CodeRepoInfoList
    {
        public Dictionary<string, string> Infos { get; set; }
    }
}
