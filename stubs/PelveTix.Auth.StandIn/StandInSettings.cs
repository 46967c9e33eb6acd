// Stand-in for the service servers: the settings of the stand-in, read from appsettings.json.
using System.Collections.Generic;
using PelveTix.Auth.Client.Models.Maintenance;

namespace PelveTix.Auth.StandIn
{
    /// <summary>
    /// The client name and key that the basic-authentication routes accept, the maintenance
    /// password and the maintenance windows served.
    /// </summary>
    public class StandInSettings
    {
        public string ClientName { get; set; }
        public string ClientSecurityKey { get; set; }
        public string MaintenancePassword { get; set; }
        public List<MaintenanceWindowListModel> MaintenanceWindows { get; set; } = new List<MaintenanceWindowListModel>();
    }
}
