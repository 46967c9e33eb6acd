/*
 * Builds in memory an application config with two roles, two activities and one default matrix
 * entry, plus a tenant config of its own.
 */
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;

namespace PelveTix.Auth.Tests.Helpers
{
    /// <summary>
    /// An application whose matrix grants Read to the Reader role, and a tenant of its own.
    /// </summary>
    public static class TestConfigs
    {
        public static ApplicationConfig CreateApplicationConfig()
        {
            var config = new ApplicationConfig { ApplicationId = "App1", Name = "Sample" };
            // Role ids carry the application id as a prefix, the form used by the role-entity
            // tests.
            config.Roles.Add(new RoleConfig { RoleId = "App1_Role_Admin", Name = "Admin" });
            config.Roles.Add(new RoleConfig { RoleId = "App1_Role_Reader", Name = "Reader" });
            config.Activities.Add(new ActivityConfig { ActivityId = "App1_Activity_Read", Name = "Read", ClaimValue = "read" });
            config.Activities.Add(new ActivityConfig { ActivityId = "App1_Activity_Write", Name = "Write", ClaimValue = "write" });
            // The matrix entry names the activity and the role by their names, Read and Reader,
            // not by the ids App1_Activity_Read and App1_Role_Reader.
            var matrixEntry = new ActivityRolesConfig { ActivityId = "Read" };
            matrixEntry.RoleIds.Add("Reader");
            config.DefaultActivityRoles.Add(matrixEntry);
            return config;
        }

        public static TenantConfig CreateTenantConfig()
        {
            // Tenant1 is the tenant id that the client tests query.
            return new TenantConfig { TenantId = "Tenant1", Name = "Tenant One" };
        }
    }
}
