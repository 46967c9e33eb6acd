/*
 * Tests that InMemoryBaseTestData builds its seed users, tenant and claims from the test
 * application and tenant configs. A second test checks that the build throws when a default
 * activity-role entry names an activity the config does not list.
 */
using System;
using System.Linq;
using PelveTix.Auth.Client.Code.ApiClients.InMemory.TestData;
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Tests.Helpers;
using Xunit;

namespace PelveTix.Auth.Tests
{
    public class InMemoryBaseTestDataTests
    {
        [Fact]
        public void CreateBaseTestDataParams_BuildsUsersWithClaimsAndMatrixActivities()
        {
            var testData = new InMemoryBaseTestData(TestConfigs.CreateApplicationConfig(), TestConfigs.CreateTenantConfig());

            var result = testData.CreateBaseTestDataParams();

            // Two users are expected, the super admin first and then the matrix user, and the
            // single tenant must be the one from TenantDefinitions.
            Assert.Equal(2, result.Users.Count);
            Assert.Equal(TenantDefinitions.GetFenteViaTenant().TenantId, result.Tenants.Single().TenantId);
            var superAdmin = result.Users[0];
            Assert.Equal("vpadmin", superAdmin.Accounts.Single().UserName);
            // Claims are compared as type:value strings in this exact order, so any change to the
            // order in which the builder adds claims fails this check.
            Assert.Equal(new[] { "tid:Tenant1", "activity:read", "activity:write", "role:Admin", "role:Reader" },
                superAdmin.Claims.Select(x => x.Type + ":" + x.Value));
            testData.ApplyClaimsFromUser(superAdmin);
            // Applying the user's claims again adds no duplicates, so the count stays at five.
            Assert.Equal(5, superAdmin.Claims.Count);

            var matrixUser = result.Users[1];
            Assert.Equal("read", matrixUser.Activities.Single().ClaimValue);
            Assert.Equal(3, matrixUser.Tenants.Count);
        }

        [Fact]
        public void CreateBaseTestDataParams_ThrowsForAMatrixActivityNotInTheList()
        {
            var config = TestConfigs.CreateApplicationConfig();
            var unknown = new ActivityRolesConfig { ActivityId = "Missing" };
            unknown.RoleIds.Add("Admin");
            // "Missing" is given a role but is not one of the listed activities, and that is what
            // makes the build throw.
            config.DefaultActivityRoles.Add(unknown);

            var testData = new InMemoryBaseTestData(config, TestConfigs.CreateTenantConfig());

            // Assert.Throws passes only for exactly Exception, not for a subclass of it.
            Assert.Throws<Exception>(() => testData.CreateBaseTestDataParams());
        }
    }
}
