using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;
using PelveTix.Auth.Client.Code.ApiClients.GraphQL;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.Definitions;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.SyncParams;
using PelveTix.Auth.Tests.Helpers;
using Xunit;

namespace PelveTix.Auth.Tests
{
    [Collection("StandIn")]
    public class GraphQLAuthClientTests
    {
        private readonly TestLogger _logger = new TestLogger();
        private readonly GraphQLClientAuthService _graphQL;
        private readonly string _clientId;

        public GraphQLAuthClientTests(StandInFixture standIn)
        {
            var apiHelper = new AuthApiHelper(new NewtonsoftJsonConverter());
            var tokenSettings = standIn.CreateAccessTokenSettings();
            var tokenService = new AccessTokenService(tokenSettings, new AuthClientAccessTokenManager(tokenSettings), _logger, apiHelper, new TestClock());
            var connection = new AuthClientConnection { ApiUrl = GraphQLClientBaseService.GetGraphQLApiUrl(standIn.BaseUrl) };
            _graphQL = new GraphQLClientAuthService(connection, _logger, new AuthClientHelper(), new NewtonsoftJsonConverter(), apiHelper, tokenService, tokenSettings);
            _clientId = tokenSettings.ClientId;
        }

        [Fact]
        public void ValidateUser_AcceptsOnlyTheRightPassword()
        {
            Assert.True(_graphQL.ValidateUser(_clientId, "vpadmin", "vpadmin"));
            // The embedded quote checks that a password holding query syntax still travels as a
            // plain string and is simply rejected.
            Assert.False(_graphQL.ValidateUser(_clientId, "vpadmin", "wrong\"pass"));
        }

        [Fact]
        public void GetUserByUserName_GivesRolesClaimsAndCustomFields()
        {
            var user = _graphQL.GetUserByUserName(_clientId, "multitenantuser", "Tenant1");

            Assert.Equal("multitenantuser", user.UserName);
            // The account carries a tid claim that names the tenant.
            Assert.Contains(user.Accounts.Single().UserClaims, x => x.Type == "tid" && x.Value == "Tenant1");
            Assert.Equal(new[] { "Admin", "Reader" }, user.Roles.Select(x => x.Name));
            Assert.Contains(user.RoleClaims, x => x.Type == "activity" && x.Value == "read");
            var customField = user.CustomFieldValues.Single();
            Assert.Equal(AuthCustomFieldDataType.String, customField.DataType);
            Assert.Equal(AuthApiHelper.GetLastIdPart(user.UserId), customField.StringValue);
        }

        [Fact]
        public void GetUserByUserName_ReadsTheServersDecimal_UnderADecimalCommaCulture()
        {
            // The decimal arrives as the JSON string "1.75". Under de-DE the dot is the group
            // separator, so a parse with the current culture would give 175 instead of 1.75.
            var reply = "{\"userByUserName\":{\"userId\":\"U1\",\"customFieldsWithValue\":[{\"customFieldId\":\"Height\",\"dataType\":\"Decimal\",\"decimalValue\":\"1.75\"}]}}";
            // Built on an empty connection and the canned helper, so no request leaves the
            // process.
            var graphQL = new GraphQLClientAuthService(new AuthClientConnection(), _logger, new FixedReplyClientHelper(reply), new NewtonsoftJsonConverter(), new AuthApiHelper(new NewtonsoftJsonConverter()), null);
            var culture = CultureInfo.CurrentCulture;
            // CurrentCulture belongs to the running thread, so it is swapped only inside try and
            // put back in finally, keeping it from leaking into later tests.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal(1.75m, graphQL.GetUserByUserName(_clientId, "u1", "T1").CustomFieldValues.Single().DecimalValue);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GetUserBaseByUserName_GivesTheUser()
        {
            var user = _graphQL.GetUserBaseByUserName(_clientId, "vpadmin");

            Assert.Equal("Super Test Admin", user.DisplayName);
            Assert.Equal("vpadmin", user.UserName);
        }

        [Fact]
        public void GetAllActiveUsers_AndItsCount_AreThoseOfTheTenant()
        {
            var users = _graphQL.GetAllActiveUsers("Tenant1").ToList();

            Assert.Equal(users.Count, _graphQL.GetAllActiveUsersCount("Tenant1"));
            var multiTenantUser = users.Single(x => x.DisplayName == "Multi Tenant Super Admin User");
            Assert.True(multiTenantUser.IsMultiTenant);
            // Besides being multi-tenant, this user must carry both roles and exactly one string
            // custom field.
            Assert.Equal(2, multiTenantUser.Roles.Count);
            Assert.Single(multiTenantUser.CustomFieldWithStringValueModels);
        }

        [Fact]
        public void Syncs_FilterByTenantAndTake()
        {
            var testTenantId = TenantDefinitions.GetTestTenant().TenantId;
            var usersSync = new UsersSyncParams();
            usersSync.TenantIds.Add(testTenantId);
            var user = _graphQL.GetUsersSync(usersSync).Single();
            // The synced user carries three tenant ids and two role ids.
            Assert.Equal(3, user.TenantIds.Count);
            Assert.Equal(2, user.RoleIds.Count);

            var tenantsSync = new TenantsSyncParams();
            tenantsSync.TenantIds.Add(testTenantId);
            Assert.Equal("Test", _graphQL.GetTenantSync(tenantsSync).Single().Name);
            Assert.Single(_graphQL.GetGroupsSync(new GroupsSyncParams { Take = 1 }));

            // A caller's culture with another date order does not change the date the server reads.
            var culture = CultureInfo.CurrentCulture;
            // en-GB writes the day before the month. Both dates used below have a day above 12 (13
            // January, 13 September), so any culture-bound formatting would show up as a wrong or
            // unreadable date.
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            try
            {
                var newerUsers = _graphQL.GetUsersSync(new UsersSyncParams { ModifiedUtcDate = new DateTime(2002, 1, 13) });
                Assert.Contains(newerUsers, x => x.DisplayName == "Multi Tenant Super Admin User");
                Assert.DoesNotContain(newerUsers, x => x.DisplayName == "Super Test Admin");
                var beforeSeed = new DateTime(2000, 9, 13);
                // Before the seed date, the test tenant and both groups are included.
                Assert.Contains(_graphQL.GetTenantSync(new TenantsSyncParams { ModifiedUtcDate = beforeSeed }), x => x.TenantId == testTenantId);
                Assert.Equal(2, _graphQL.GetGroupsSync(new GroupsSyncParams { ModifiedUtcDate = beforeSeed }).Count());
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
        }

        [Fact]
        public void GetApplicationsSync_AndRoleExists_AnswerFromTheApplication()
        {
            var application = _graphQL.GetApplicationsSync(new ApplicationSyncParams()).Single();
            // The application lists its role ids in the order Admin, Reader.
            Assert.Equal(new[] { "App1_Role_Admin", "App1_Role_Reader" }, application.RoleIds);
            var otherTenant = new ApplicationSyncParams();
            otherTenant.TenantIds.Add("Other");
            // Filtering by a tenant that the application does not belong to returns no
            // application.
            Assert.Empty(_graphQL.GetApplicationsSync(otherTenant));

            // RoleExists answers by role name, not by role id.
            Assert.True(_graphQL.RoleExists(_clientId, "Reader"));
            Assert.False(_graphQL.RoleExists(_clientId, "Ghost"));
        }

        [Fact]
        public void HandleRoleEntities_IsHandled_AndRefusesANullListOrAnUnknownRole()
        {
            var entities = new List<AuthRoleEntityAddUpdateModel> { new AuthRoleEntityAddUpdateModel { EntityId = "E2", EntityType = "Project", EntityName = "Gemini" } };

            Assert.True(_graphQL.HandleRoleEntities(entities, "App1_Role_Reader"));
            Assert.False(_graphQL.HandleRoleEntities(entities, "App1_Role_Ghost"));
            Assert.False(_graphQL.HandleRoleEntities(null, "App1_Role_Reader"));
            // Of the two refusals only one is logged here, while the REST client logs both.
            Assert.Single(_logger.Errors);
        }

        /// <summary>
        /// Hands the service one fixed GraphQL reply, for a field type the sign-in stand-in does not serve.
        /// </summary>
        private class FixedReplyClientHelper : IAuthClientHelper, IGraphQLVPBaseClient
        {
            /// <summary>
            /// The raw JSON data handed back for every post.
            /// </summary>
            private readonly string _data;

            public FixedReplyClientHelper(string data)
            {
                _data = data;
            }

            /// <summary>
            /// Returns itself, so the service posts straight to this helper.
            /// </summary>
            public IGraphQLVPBaseClient CreateGraphQLClient(string apiUrl)
            {
                return this;
            }

            /// <summary>
            /// Headers are dropped, because nothing is sent over the wire.
            /// </summary>
            public void AddDefaultRequestHeader(string name, string value)
            {
            }

            public GraphQLVPBaseResponse Post(GraphQLVPBaseRequest request)
            {
                // Every request gets the same data, whatever its query.
                return new GraphQLVPBaseResponse { Data = _data };
            }
        }
    }
}
