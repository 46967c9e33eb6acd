/*
 * Returns the two fixed tenants of the seed data; each call builds a new TenantConfig, so a caller
 * may change the returned object without affecting later calls.
 */
using PelveTix.Auth.Contract.ConfigEntities.Tenants;

namespace PelveTix.Auth.Contract.Definitions
{
    /// <summary>
    /// The fixed tenants of the seed data.
    /// </summary>
    public static class TenantDefinitions
    {
        public static TenantConfig GetFenteViaTenant()
        {
            return new TenantConfig { TenantId = "PelveTix_FenteVia_Tenant_0001", Name = "FenteVia" };
        }

        public static TenantConfig GetTestTenant()
        {
            return new TenantConfig { TenantId = "PelveTix_FenteVia_Tenant_0002", Name = "Test" };
        }
    }
}
