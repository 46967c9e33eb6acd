namespace PelveTix.Auth.Contract.ConfigEntities.Tenants
{
    /// <summary>
    /// A tenant by id and name.
    /// </summary>
    public class TenantConfig
    {
        public string TenantId { get; set; }
        public string Name { get; set; }
    }
}
