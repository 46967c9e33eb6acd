/*
 * Path for fetching maintenance windows with GET.
 */
namespace PelveTix.Auth.Client.Routings
{
    public class RestClientRoutingMaintenanceDefinitions
    {
        public const string Maintenance_GetWindows_GET = "/api/maintenance/GetWindows";
    }
}
