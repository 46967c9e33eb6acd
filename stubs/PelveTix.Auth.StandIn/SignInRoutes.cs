// Stand-in for the sign-in (auth) server: issues client-credentials tokens and answers the
// /api/auth routes of RestClientRoutingAuthDefinitions from the SignInStore.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Auth.Contract.Models.SyncParams;

namespace PelveTix.Auth.StandIn
{
    /// <summary>
    /// The token route and the bearer-protected auth routes.
    /// </summary>
    public class SignInRoutes
    {
        private readonly SignInSettings _settings;
        private readonly SignInStore _store;
        private readonly ConcurrentDictionary<string, DateTime> _tokens = new ConcurrentDictionary<string, DateTime>();
        private readonly SemaphoreSlim _storeGate = new SemaphoreSlim(1, 1);

        public SignInRoutes(SignInSettings settings, SignInStore store)
        {
            _settings = settings;
            _store = store;
        }

        public void Map(IEndpointRouteBuilder routes)
        {
            routes.MapPost("/connect/token", async (HttpRequest request) => IssueToken(await request.ReadFormAsync()));

            var auth = MapProtectedGroup(routes, "/api/auth");
            auth.MapPost("/UserApi/ValidateUser", (Dictionary<string, string> credentials) => _store.ValidateUser(credentials.GetValueOrDefault("userName"), credentials.GetValueOrDefault("password")));
            auth.MapGet("/UserApi/GetUserByUserName", (string userName, string tenantId) =>
            {
                var user = _store.FindUserByUserName(userName);
                return user == null ? null : _store.GetUserInfoAndClaims(user, tenantId);
            });
            auth.MapGet("/UserApi/GetUserBaseByUserName", (string userName) => OrNoContent(_store.GetUserBase(_store.FindUserByUserName(userName))));
            auth.MapGet("/UserApi/GetUsersInRole", (string roleName) => _store.GetUsersInRole(roleName));
            auth.MapGet("/UserApi/GetUserByUserId", (string userId) => OrNoContent(_store.GetUserBase(_store.FindUser(x => x.UserId == userId))));
            auth.MapGet("/UserApi/IsUserInRole", (string userName, string roleName) => _store.IsUserInRole(userName, roleName));
            auth.MapGet("/UserApi/GetUsersSync", ([AsParameters] SyncQuery query) => _store.GetUsersSync(query.ToSyncParams()).Select(x => new AuthUserSyncListModel
            {
                UserId = x.UserId,
                DisplayName = x.DisplayName,
                CreatedUtc = x.CreatedUtc,
                ModifiedUtc = x.ModifiedUtc,
                DeletedUtc = x.DeletedUtc,
                TenantIds = x.Tenants.Select(y => y.TenantId).ToList(),
                RoleIds = x.Roles.Select(y => y.RoleId).ToList()
            }).ToList());
            auth.MapGet("/UserApi/GetAllActiveUsers", (string tenantId) => _store.GetAllActiveUsers(tenantId));
            auth.MapGet("/UserApi/GetUserAccounts", (string userId) => OrNoContent(_store.GetUserAccounts(_store.FindUser(x => x.UserId == userId))));
            auth.MapGet("/UserApi/GetAllActiveUsersCount", (string tenantId) => _store.GetAllActiveUsers(tenantId).Count);
            auth.MapGet("/UserApi/GetUserCustomFields", (string tenantId) => _store.GetUserCustomFields(tenantId));
            auth.MapGet("/UserApi/GetUserByEmail", (string email) => OrNoContent(_store.GetUserBase(_store.FindUser(x => x.Detail.Email == email))));
            auth.MapPost("/UserApi/RegisterUser", (RegisterUserModel registerUser) => _store.RegisterUser(registerUser));
            auth.MapPost("/UserApi/RegisterOrganisation", ([AsParameters] RegisterOrganisationModel registerOrganisation) => _store.RegisterOrganisation(registerOrganisation));

            auth.MapGet("/TenantApi/GetTenantSync", ([AsParameters] SyncQuery query) => _store.GetTenantSync(query.ToSyncParams()).Select(x => new AuthTenantListSyncModel
            {
                TenantId = x.TenantId,
                Name = x.TenantName,
                CreatedUtc = x.CreatedUtc,
                ModifiedUtc = x.ModifiedUtc,
                DeletedUtc = x.DeletedUtc
            }).ToList());
            auth.MapGet("/RoleApi/RoleExists", (string roleName) => _store.RoleExists(roleName));
            auth.MapGet("/GroupApi/GetGroupsSync", ([AsParameters] SyncQuery query) => _store.GetGroupsSync(query.ToSyncParams()).Select(x => new AuthGroupListSyncModel
            {
                GroupId = x.GroupId,
                TenantId = x.TenantId,
                Name = x.Name,
                CreatedUtc = x.CreatedUtc,
                ModifiedUtc = x.ModifiedUtc,
                DeletedUtc = x.DeletedUtc
            }).ToList());
            auth.MapGet("/ApplicationApi/GetApplicationsSync", (string[] tenantIds) => _store.GetApplicationsSync(tenantIds).Select(x => new AuthApplicationListSyncModel
            {
                ApplicationId = x.ApplicationId,
                Name = x.Name,
                SystemUrl = x.SystemUrl,
                TenantId = x.TenantId,
                RoleIds = x.Roles.Select(y => y.RoleId).ToList(),
                Roles = x.Roles.Select(y => new AuthApplicationRoleSyncModel { RoleId = y.RoleId, Name = y.RoleName }).ToList()
            }).ToList());
            auth.MapPost("/RoleEntityApi/HandleRoleEntities", (AuthSubmitMessageRoleEntities message) =>
            {
                message.RoleEntities.ForEach(x => x.RoleId = message.RoleId);
                message.Errors.AddRange(_store.HandleRoleEntities(message.RoleEntities));
                return message;
            });
        }

        /// <summary>
        /// A route group that answers 401 without a bearer token issued here and lets one request
        /// at a time reach the store.
        /// </summary>
        public RouteGroupBuilder MapProtectedGroup(IEndpointRouteBuilder routes, string prefix)
        {
            var group = routes.MapGroup(prefix);
            group.AddEndpointFilter(async (context, next) =>
            {
                var authorization = context.HttpContext.Request.Headers.Authorization.ToString();
                var token = authorization.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase) ? authorization.Substring(7).Trim() : null;
                if (token == null || !_tokens.TryGetValue(token, out var expiresUtc) || expiresUtc <= DateTime.UtcNow)
                {
                    return Results.Unauthorized();
                }

                await _storeGate.WaitAsync();
                try
                {
                    return await next(context);
                }
                finally
                {
                    _storeGate.Release();
                }
            });
            return group;
        }

        private IResult IssueToken(IFormCollection form)
        {
            // Unlike an OAuth 2.0 token endpoint, every failed check here answers 400 with
            // invalid_client, where the standard has its own codes for a wrong grant type
            // (unsupported_grant_type) and a wrong scope (invalid_scope). The client id and secret
            // are read only from the form body, not from a Basic Authorization header, which the
            // standard also allows. The scope must equal the one configured string exactly.
            if (form["grant_type"] != "client_credentials" || form["client_id"] != _settings.ClientId || form["client_secret"] != _settings.ClientSecret || form["scope"] != _settings.Scope)
            {
                return Results.BadRequest(new { error = "invalid_client" });
            }

            var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(32));
            _tokens[token] = DateTime.UtcNow.AddSeconds(_settings.ExpiresInSeconds);
            return Results.Ok(new { access_token = token, expires_in = _settings.ExpiresInSeconds, token_type = "Bearer" });
        }

        private static IResult OrNoContent(object value)
        {
            return value == null ? Results.NoContent() : Results.Ok(value);
        }

        /// <summary>
        /// The query values of a sync; the client sends an unset date or ticks as an empty value.
        /// </summary>
        public class SyncQuery
        {
            public int DeletedFilter { get; set; }
            public string ModifiedUtcDate { get; set; }
            public string ModifiedUtcDateTicks { get; set; }
            public int Skip { get; set; }
            public int Take { get; set; }
            public string[] TenantIds { get; set; }

            public BaseSyncParams ToSyncParams()
            {
                var syncParams = new BaseSyncParams { DeletedFilter = DeletedFilter, Skip = Skip, Take = Take };
                if (!string.IsNullOrEmpty(ModifiedUtcDate))
                {
                    syncParams.ModifiedUtcDate = DateTime.Parse(ModifiedUtcDate, CultureInfo.InvariantCulture);
                }
                if (!string.IsNullOrEmpty(ModifiedUtcDateTicks))
                {
                    syncParams.ModifiedUtcDateTicks = long.Parse(ModifiedUtcDateTicks, CultureInfo.InvariantCulture);
                }
                syncParams.TenantIds.AddRange(TenantIds ?? new string[0]);
                return syncParams;
            }
        }
    }
}
