/*
 * Answers every maintenance-window query with a new empty list, whatever the parameters, so
 * callers always see no windows.
 */
using System.Collections.Generic;
using PelveTix.Auth.Client.Models.Maintenance;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory
{
    public class InMemoryClientMaintenanceService : IClientMaintenanceService
    {
        public IEnumerable<MaintenanceWindowListModel> GetWindows(MaintenanceWindowParam maintenanceWindowParam)
        {
            return new List<MaintenanceWindowListModel>();
        }
    }
}
