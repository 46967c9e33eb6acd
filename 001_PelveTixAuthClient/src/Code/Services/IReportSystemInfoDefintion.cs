/*
 * Describes a report system info entry by a key and a friendly title, both read-only.
 */
using PelveTix.Auth.Client.Models.ReportInfos;
using PelveTix.Auth.Client.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.Services
{ 
    public interface IReportSystemInfoDefintion
    {
        string Key { get; }

        string FriendlyTitle { get; }
    }

}
