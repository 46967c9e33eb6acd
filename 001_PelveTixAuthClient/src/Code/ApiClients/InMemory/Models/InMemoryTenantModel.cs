namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    /// <summary>
    /// This is the tenant object in Back-end.
    /// Please name things as tenants, since company is more of a UI thing that should be used on the view layer.
    /// </summary>
    public class InMemoryTenantModel
    {
        /// <summary>
        /// Lean id and name pair for a tenant, used in lists on users.
        /// </summary>
        public string TenantId { get; set; }
        public string TenantName { get; set; }
    }
}
