/*
 * Filters an application sync by tenant and client; it does not derive from BaseSyncParams, so it
 * has no paging, deleted or date filters.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models.SyncParams
{
    /// <summary>
    /// Filters of an application sync.
    /// </summary>
    public class ApplicationSyncParams
    {
        public ApplicationSyncParams()
        {
            TenantIds = new List<string>();
        }

        public List<string> TenantIds { get; set; }
        public string ClientId { get; set; }
    }
}
