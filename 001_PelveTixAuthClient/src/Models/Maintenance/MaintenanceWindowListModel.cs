/*
 * Data holder for one maintenance window: its id, tenant, application, start and end times, and a
 * description.
 */
using System;

namespace PelveTix.Auth.Client.Models.Maintenance
{
    /// <summary>
    /// A maintenance window of one application.
    /// </summary>
    public class MaintenanceWindowListModel
    {
        public string MaintenanceWindowId { get; set; }
        public string TenantId { get; set; }
        public string ApplicationId { get; set; }
        public DateTime StartUtc { get; set; }
        public DateTime EndUtc { get; set; }
        public string Description { get; set; }
    }
}
