using System;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// One tenant row of a tenant sync.
    /// </summary>
    public class AuthTenantListSyncModel : AuthBaseModel
    {
        public string TenantId { get; set; }
        public string Name { get; set; }
        public DateTime? DeletedUtc { get; set; }
    }
}
