/*
 * Connection strings as a string-to-string dictionary, null until assigned.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class ConnectionStringList
    {
        public Dictionary<string, string> ConnectionStrings { get; set; }
    }
}
