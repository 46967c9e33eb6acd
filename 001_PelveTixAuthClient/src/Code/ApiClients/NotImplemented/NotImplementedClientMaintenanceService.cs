/*
 * Returns a new empty list for every maintenance-window query, ignoring its parameters, so callers
 * see no windows.
 */
using System.Collections.Generic;
using PelveTix.Auth.Client.Models.Maintenance;

namespace PelveTix.Auth.Client.Code.ApiClients.NotImplemented
{
    public class NotImplementedClientMaintenanceService : IClientMaintenanceService
    {
        public IEnumerable<MaintenanceWindowListModel> GetWindows(MaintenanceWindowParam maintenanceWindowParam)
        {
            return new List<MaintenanceWindowListModel>();
        }
    }
}
