using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;
using PelveTix.Auth.Client.Code.ApiClients.Rest;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Auth.Contract.Models.SyncParams;
using PelveTix.Auth.Tests.Helpers;
using Xunit;

namespace PelveTix.Auth.Tests
{
    /// <summary>
    /// Joining the collection shares one StandInFixture, started once, and xUnit does not run tests
    /// of one collection in parallel.
    /// </summary>
    [Collection("StandIn")]
    public class AuthClientTests
    {
        private readonly StandInFixture _standIn;
        /// <summary>
        /// Collects what the services log, and the role-entity test counts its errors.
        /// </summary>
        private readonly TestLogger _logger = new TestLogger();
        private readonly AuthApiHelper _apiHelper = new AuthApiHelper(new NewtonsoftJsonConverter());
        private readonly RestClientAuthService _auth;
        private readonly string _clientId;

        public AuthClientTests(StandInFixture standIn)
        {
            _standIn = standIn;
            var tokenSettings = standIn.CreateAccessTokenSettings();
            var tokenService = new AccessTokenService(tokenSettings, new AuthClientAccessTokenManager(tokenSettings), _logger, _apiHelper, new TestClock());
            _auth = new RestClientAuthService(new AuthClientConnection { ApiUrl = standIn.BaseUrl }, _logger, null, _apiHelper, tokenService, tokenSettings);
            _clientId = tokenSettings.ClientId;
        }

        [Fact]
        public void Token_IsCached_AndFetchedAgainOnceTheExpiryLessTheMarginHasPassed()
        {
            var settings = _standIn.CreateAccessTokenSettings();
            var clock = new TestClock { FixedNow = DateTime.Now };
            var service = new AccessTokenService(settings, new AuthClientAccessTokenManager(settings), _logger, _apiHelper, clock);
            // Clearing the cache forces the first bearer request below to fetch a token. The
            // success counter is read as a baseline rather than assumed to be zero.
            service.ClearCachedAccessTokenParams();
            var requests = service.GetAccessTokenStatistics().TotalSuccessCounter;

            var first = service.GetAccessTokenBearerString();
            // Moves the clock to 121 seconds before the token expires. With a lifetime of 3600 s
            // that is 3479 s later, one second short of the 120-second margin, so the cached token
            // comes back and the counter rises only by the first fetch.
            clock.FixedNow = clock.FixedNow.Value.AddSeconds(_standIn.SignIn.ExpiresInSeconds - 121);
            Assert.Equal(first, service.GetAccessTokenBearerString());
            Assert.Equal(requests + 1, service.GetAccessTokenStatistics().TotalSuccessCounter);

            // One more second reaches expiry minus 120 s, where the token counts as due, so a
            // second fetch happens and yields a different token.
            clock.FixedNow = clock.FixedNow.Value.AddSeconds(1);
            Assert.NotEqual(first, service.GetAccessTokenBearerString());
            Assert.Equal(requests + 2, service.GetAccessTokenStatistics().TotalSuccessCounter);
        }

        [Fact]
        public void Token_WithAWrongSecret_ThrowsWhatBecomesAFriendlyMessage()
        {
            var settings = _standIn.CreateAccessTokenSettings();
            settings.Secret = "wrong";
            var service = new AccessTokenService(settings, new AuthClientAccessTokenManager(settings), _logger, _apiHelper, new TestClock());
            service.ClearCachedAccessTokenParams();

            var exception = Assert.Throws<HttpRequestException>(() => service.GetAccessTokenBearerString());

            // The helper turns this failure into a fixed text that can be shown to users.
            Assert.Equal("Can't connect to auth-server!", AuthApiHelper.GetFriendlyUserErrorMessage(exception));
        }

        [Fact]
        public void ValidateUser_AcceptsOnlyTheRightPassword()
        {
            // The seeded user vpadmin has the password "vpadmin".
            Assert.True(_auth.ValidateUser(_clientId, "vpadmin", "vpadmin"));
            Assert.False(_auth.ValidateUser(_clientId, "vpadmin", "wrong"));
        }

        [Fact]
        public void UserLookUps_FindTheUserByNameIdEmailAndAccount()
        {
            // Asked for Tenant1, the user has exactly one account there, the roles Admin then
            // Reader in that order, the role claim activity=read and one string custom field.
            var user = _auth.GetUserByUserName(_clientId, "multitenantuser", "Tenant1");
            Assert.Equal("multitenantuser", user.Accounts.Single().Username);
            Assert.Equal(new[] { "Admin", "Reader" }, user.Roles.Select(x => x.Name));
            Assert.Contains(user.RoleClaims, x => x.Type == "activity" && x.Value == "read");
            Assert.Equal(AuthCustomFieldDataType.String, user.CustomFieldValues.Single().DataType);

            var admin = _auth.GetUserBaseByUserName(_clientId, "vpadmin");
            Assert.Equal("Super Test Admin", admin.DisplayName);
            Assert.Equal(admin.UserId, _auth.GetUserByUserId(admin.UserId).UserId);
            Assert.Equal(admin.UserId, _auth.GetUserByEmail("saemail@company.example").UserId);
            Assert.Equal("vpadmin", _auth.GetUserAccounts(admin.UserId).Accounts.Single().Username);
            // An unknown user id gives null, not an exception.
            Assert.Null(_auth.GetUserByUserId("nobody"));
        }

        [Fact]
        public void RoleChecks_AnswerByRoleName()
        {
            Assert.True(_auth.IsUserInRole(_clientId, "vpadmin", "Admin"));
            Assert.False(_auth.IsUserInRole(_clientId, "vpadmin", "Ghost"));
            Assert.True(_auth.RoleExists(_clientId, "Reader"));
            Assert.False(_auth.RoleExists(_clientId, "Ghost"));
            Assert.Contains(_auth.GetUsersInRole(_clientId, "Reader"), x => x.UserName == "multitenantuser");
        }

        [Fact]
        public void Syncs_FilterByTenantModifiedDateAndTake()
        {
            var testTenantId = TenantDefinitions.GetTestTenant().TenantId;
            var usersSync = new UsersSyncParams();
            usersSync.TenantIds.Add(testTenantId);
            // Filtering by the test tenant leaves only the multi-tenant user.
            Assert.Equal("Multi Tenant Super Admin User", _auth.GetUsersSync(usersSync).Single().DisplayName);

            // Of the two seeded users, the admin was modified before this date and the
            // multi-tenant user after it.
            var newerUsers = _auth.GetUsersSync(new UsersSyncParams { ModifiedUtcDate = new DateTime(2002, 1, 1) });
            Assert.DoesNotContain(newerUsers, x => x.DisplayName == "Super Test Admin");
            Assert.Contains(newerUsers, x => x.DisplayName == "Multi Tenant Super Admin User");

            var tenantsSync = new TenantsSyncParams();
            tenantsSync.TenantIds.Add(testTenantId);
            Assert.Equal(testTenantId, _auth.GetTenantSync(tenantsSync).Single().TenantId);
            Assert.Single(_auth.GetGroupsSync(new GroupsSyncParams { Take = 1 }));
            Assert.Equal(2, _auth.GetGroupsSync(new GroupsSyncParams()).Count());

            // The date travels to the second; its ticks, filled in from it, keep the rest.
            var usersJustAfter = new UsersSyncParams { ModifiedUtcDate = new DateTime(2002, 5, 11).AddMilliseconds(500) };
            // The 500 ms past the whole second would be lost if only the date were sent, so this
            // exclusion depends on the ticks carrying them.
            Assert.DoesNotContain(_auth.GetUsersSync(usersJustAfter), x => x.DisplayName == "Multi Tenant Super Admin User");
            // The same half second past a seed time must exclude the test tenant and every group.
            var seedJustAfter = new DateTime(2000, 10, 1).AddMilliseconds(500);
            Assert.DoesNotContain(_auth.GetTenantSync(new TenantsSyncParams { ModifiedUtcDate = seedJustAfter }), x => x.TenantId == testTenantId);
            Assert.Empty(_auth.GetGroupsSync(new GroupsSyncParams { ModifiedUtcDate = seedJustAfter }));

            var conflicting = new GroupsSyncParams { ModifiedUtcDate = new DateTime(2002, 1, 1), ModifiedUtcDateTicks = 1 };
            // A date together with a ticks value that differs from it is contradictory, and the
            // client refuses it with ArgumentException.
            Assert.Throws<ArgumentException>(() => _auth.GetGroupsSync(conflicting));
        }

        [Fact]
        public void ActiveUsersAndCustomFields_AreThoseOfTheTenant()
        {
            var activeUsers = _auth.GetAllActiveUsers("Tenant1").ToList();

            // The count call must agree with the length of the list.
            Assert.Equal(activeUsers.Count, _auth.GetAllActiveUsersCount("Tenant1"));
            Assert.True(activeUsers.Single(x => x.DisplayName == "Multi Tenant Super Admin User").IsMultiTenant);
            Assert.False(activeUsers.Single(x => x.DisplayName == "Super Test Admin").IsMultiTenant);
            // Both id lists are sorted before comparing, so the custom field ids carried by the
            // tenant's active users must match the tenant's custom fields exactly, duplicates
            // included.
            Assert.Equal(activeUsers.SelectMany(x => x.CustomFieldWithStringValueModels).Select(x => x.CustomFieldId).OrderBy(x => x),
                _auth.GetUserCustomFields("Tenant1").Select(x => x.CustomFieldId).OrderBy(x => x));
        }

        [Fact]
        public void RegisterOrganisationAndUser_ShowInTheSyncAndTheUserCanSignIn()
        {
            // The new organisation's tenant id is used below for the tenant sync and for the user.
            var organisation = _auth.RegisterOrganisation(new RegisterOrganisationModel { DisplayName = "Acme", UniqueShortLowerName = "acme", Email = "info@acme.example" });
            Assert.True(organisation.IsSuccess);
            // A second organisation with the same short lower name is refused.
            Assert.False(_auth.RegisterOrganisation(new RegisterOrganisationModel { DisplayName = "Acme again", UniqueShortLowerName = "acme" }).IsSuccess);
            var tenantsSync = new TenantsSyncParams();
            tenantsSync.TenantIds.Add(organisation.TenantId);
            Assert.Equal("Acme", _auth.GetTenantSync(tenantsSync).Single().Name);

            var registered = _auth.RegisterUser(new RegisterUserModel { DisplayName = "Ada_Lovelace", UserName = "ada", Password = "engine", TenantId = organisation.TenantId, Email = "ada@acme.example" });
            Assert.True(registered.IsSuccess);
            Assert.True(_auth.ValidateUser(_clientId, "ada", "engine"));
            Assert.Equal(registered.UserId, _auth.GetUserByEmail("ada@acme.example").UserId);
            // The new tenant has exactly one active user, the one just registered.
            Assert.Equal(1, _auth.GetAllActiveUsersCount(organisation.TenantId));

            // Reusing the user name fails, and the result lists at least one error.
            var taken = _auth.RegisterUser(new RegisterUserModel { DisplayName = "Other", UserName = "ada", Password = "x" });
            Assert.False(taken.IsSuccess);
            Assert.NotEmpty(taken.Errors);
        }

        [Fact]
        public void HandleRoleEntities_KeepsTheEntities_AndRefusesANullListOrAnUnknownRole()
        {
            var entities = new List<AuthRoleEntityAddUpdateModel> { new AuthRoleEntityAddUpdateModel { EntityId = "E1", EntityType = "Project", EntityName = "Apollo" } };

            // An existing role id accepts the entities. A null list and an unknown role each
            // return false and each log one error, which gives the count of two.
            Assert.True(_auth.HandleRoleEntities(entities, "App1_Role_Admin"));
            Assert.False(_auth.HandleRoleEntities(null, "App1_Role_Admin"));
            Assert.False(_auth.HandleRoleEntities(entities, "App1_Role_Ghost"));
            Assert.Equal(2, _logger.Errors.Count);
        }
    }
}
