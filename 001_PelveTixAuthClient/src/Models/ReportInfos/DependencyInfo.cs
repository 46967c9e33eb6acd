/*
 * Describes what one application depends on. DependencyInfo names the application, its type and
 * environment, and lists DependencyInfoItem entries, which start as an empty list. Each item
 * records one dependency's importance, location and kind, a base address, user name and password,
 * a source, and optional database access fields with extra parameters kept in a dictionary.
 */
using System.Collections.Generic;
using PelveTix.Auth.Client.Types.OperationPortals;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class DependencyInfo
    {
        public DependencyInfo()
        {
            DependencyInfoItems = new List<DependencyInfoItem>();
        }

        public string ApplicationId { get; set; }

        public ApplicationType ApplicationType { get; set; }

        public ApplicationEnvironment ApplicationEnvironment { get; set; }

        public List<DependencyInfoItem> DependencyInfoItems { get; set; }
    }

    public class DependencyInfoItem
    {
        public DependencyInfoItem()
        {
            // Parameters start as an empty dictionary, so extra database options can be added
            // without a null check.
            Database_Params = new Dictionary<string, string>();
        }
        public string DependencyId { get; set; }
        public string Name { get; set; }
        public ImportanceType ImportanceType { get; set; }
        public LocationType LocationType { get; set; }
        public DependencyType DependencyType { get; set; }
        public string BaseUrl { get; set; }

        public string UserName { get; set; }
        public string Password { get; set; }
        public string Source { get; set; }

        //Database database access setup for this target version
        public string Database_Name { get; set; }
        public string Database_Username { get; set; }
        public string Database_Password { get; set; }

        public string Database_ProviderName { get; set; }

        public Dictionary<string, string> Database_Params { get; set; }
    }
}
