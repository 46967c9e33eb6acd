using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.Maintenance
{
    /// <summary>
    /// Asks for at most Quantity maintenance windows of a tenant's applications.
    /// </summary>
    public class MaintenanceWindowParam
    {
        public MaintenanceWindowParam()
        {
            ApplicationIds = new List<string>();
        }

        public string TenantId { get; set; }
        public int Quantity { get; set; }
        public string SecretMaintenancePassword { get; set; }
        public List<string> ApplicationIds { get; set; }
    }
}
