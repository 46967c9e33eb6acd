// Stand-in for the maintenance window server: serves the windows held in its settings.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using PelveTix.Auth.Client.Models.Maintenance;

namespace PelveTix.Auth.StandIn
{
    /// <summary>
    /// The /api/maintenance/GetWindows route: a tenant's windows for the applications asked for,
    /// at most quantity of them; a wrong password gets none.
    /// </summary>
    public static class MaintenanceRoutes
    {
        public static void Map(IEndpointRouteBuilder routes, StandInSettings settings)
        {
            routes.MapGet("/api/maintenance/GetWindows", (string tenantId, int quantity, string secretMaintenancePassword, string[] applicationIds) =>
            {
                if (secretMaintenancePassword != settings.MaintenancePassword)
                {
                    return new List<MaintenanceWindowListModel>();
                }
                return settings.MaintenanceWindows
                    .Where(x => x.TenantId == tenantId && applicationIds.Contains(x.ApplicationId))
                    .Take(quantity)
                    .ToList();
            });
        }
    }
}
