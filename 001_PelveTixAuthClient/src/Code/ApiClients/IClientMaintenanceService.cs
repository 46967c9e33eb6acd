/*
 * Contract for reading the maintenance windows that match a MaintenanceWindowParam.
 */
using System.Collections.Generic;
using PelveTix.Auth.Client.Models.Maintenance;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    public interface IClientMaintenanceService
    {
        IEnumerable<MaintenanceWindowListModel> GetWindows(MaintenanceWindowParam maintenanceWindowParam);
    }
}
