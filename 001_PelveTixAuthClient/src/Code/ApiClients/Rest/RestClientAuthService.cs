/*
 * Calls the auth server's user, role, tenant, group and application endpoints and returns their
 * typed results. Most endpoint methods pack their arguments into name/value pairs and hand them,
 * with a relative path, to the inherited Get as query pairs or to Post as a body dictionary. The
 * sync methods first make ModifiedUtcDate and ModifiedUtcDateTicks agree through
 * FixModifiedUtcTicks, which may fill in the ticks or reject them. They then build the shared
 * query pairs with GetBaseSyncQuerys and add one repeated pair per list entry. HandleRoleEntities
 * instead posts a submit message, checks the reply through AuthSubmitHelper, and reports any
 * failure as a logged false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.Helpers;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.SyncParams;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    public class RestClientAuthService : RestClientBaseService, IClientAuthService
    {
        /// <summary>
        /// Kept so HandleRoleEntities can log its failures. The same logger is also passed to the
        /// base constructor.
        /// </summary>
        private IAuthContractLogger _logger;
        public RestClientAuthService(AuthClientConnection clientConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, AuthApiHelper apiHelper, AccessTokenService accessTokenService, AccessTokenSettings accessTokenSettings) : base(clientConnection, logger, clientHelper, apiHelper, accessTokenService, accessTokenSettings)
        {
            _logger = logger;
        }


        /// <summary>
        /// The credentials go in the posted body dictionary rather than in the query pairs. The
        /// result is the server's boolean verdict.
        /// </summary>
        public bool ValidateUser(string clientId, string userName, string password)
        {
            var bodyParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("clientId", clientId),
                    new Tuple<string, object>("userName", userName),
                    new Tuple<string, object>("password", password)
                };

            var result = base.Post<bool>("/api/auth/UserApi/ValidateUser", bodyParams.ToDictionary(x => x.Item1, x => x.Item2));
            return result;
        }

        public AuthUserInfoAndClaimsModel GetUserByUserName(string clientId, string userName, string tenantId = null)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("clientId", clientId),
                    new Tuple<string, object>("userName", userName),
                    new Tuple<string, object>("tenantId", tenantId)
                };

            var result = base.Get<AuthUserInfoAndClaimsModel>("/api/auth/UserApi/GetUserByUserName", queryParams);
            return result;
        }

        public AuthUserBaseModel GetUserBaseByUserName(string clientId, string userName)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("clientId", clientId),
                    new Tuple<string, object>("userName", userName)
                };

            var result = base.Get<AuthUserBaseModel>("/api/auth/UserApi/GetUserBaseByUserName", queryParams);
            return result;
        }

        public IEnumerable<AuthUserBaseModel> GetUsersInRole(string clientId, string roleName)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("clientId", clientId),
                    new Tuple<string, object>("roleName", roleName),
                };

            var result = base.Get<IEnumerable<AuthUserBaseModel>>("/api/auth/UserApi/GetUsersInRole", queryParams);
            return result;
        }

        public AuthUserBaseModel GetUserByUserId(string userId)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("userId", userId)
                };

            var result = base.Get<AuthUserBaseModel>("/api/auth/UserApi/GetUserByUserId", queryParams);
            return result;
        }

        public bool IsUserInRole(string clientId, string userName, string roleName)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("clientId", clientId),
                    new Tuple<string, object>("userName", userName),
                    new Tuple<string, object>("roleName", roleName)
                };

            var result = base.Get<bool>("/api/auth/UserApi/IsUserInRole", queryParams);
            return result;
        }

        /// <summary>
        /// FixModifiedUtcTicks runs first. It may write ModifiedUtcDateTicks back into the caller's
        /// object, or it may throw. CustomFieldIds must not be null, and each id becomes its own
        /// CustomFieldIds pair after the base pairs.
        /// </summary>
        public IEnumerable<AuthUserSyncListModel> GetUsersSync(UsersSyncParams usersSyncParams)
        {
            FixModifiedUtcTicks(usersSyncParams);

            var queryParams = GetBaseSyncQuerys(usersSyncParams);

            foreach (var customFieldIds in usersSyncParams.CustomFieldIds)
            {
                queryParams.Add(new Tuple<string, object>("CustomFieldIds", customFieldIds));
            }

            var result = base.Get<IEnumerable<AuthUserSyncListModel>>("/api/auth/UserApi/GetUsersSync", queryParams);
            return result;
        }

        public IEnumerable<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("tenantId", tenantId)
                };

            var result = base.Get<IEnumerable<AuthSharedUserBaseModel>>("/api/auth/UserApi/GetAllActiveUsers", queryParams);
            return result;
        }

        public AuthSharedUserAccountsModel GetUserAccounts(string userId)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("userid", userId)
                };

            var result = base.Get<AuthSharedUserAccountsModel>("/api/auth/UserApi/GetUserAccounts", queryParams);
            return result;
        }

        /// <summary>
        /// tenantId defaults to null but is still added to the query pairs, so the key is present
        /// either way.
        /// </summary>
        public int GetAllActiveUsersCount(string tenantId = null)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("tenantId", tenantId)
                };

            var result = base.Get<int>("/api/auth/UserApi/GetAllActiveUsersCount", queryParams);
            return result;
        }

        public IEnumerable<AuthCustomFieldModel> GetUserCustomFields(string tenantId)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("tenantId", tenantId)
                };

            var result = base.Get<IEnumerable<AuthCustomFieldModel>>("/api/auth/UserApi/GetUserCustomFields", queryParams);
            return result;
        }

        public AuthUserBaseModel GetUserByEmail(string email)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("email", email)
                };

            var result = base.Get<AuthUserBaseModel>("/api/auth/UserApi/GetUserByEmail", queryParams);
            return result;
        }

        /// <summary>
        /// Thirteen model fields, the password among them, go into the body dictionary. The keys
        /// are fixed literals, so ToDictionary never meets a duplicate.
        /// </summary>
        public Contract.Models.Registers.RegisterUserReturnModel RegisterUser(Contract.Models.Registers.RegisterUserModel registerUser)
        {
            var bodyParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("DisplayName", registerUser.DisplayName),
                    new Tuple<string, object>("UserName", registerUser.UserName),
                    new Tuple<string, object>("Password", registerUser.Password),
                    new Tuple<string, object>("AccountType", registerUser.AccountType),

                    new Tuple<string, object>("TenantId", registerUser.TenantId),

                    new Tuple<string, object>("FirstName", registerUser.FirstName),
                    new Tuple<string, object>("LastName", registerUser.LastName),
                    new Tuple<string, object>("MainPhone", registerUser.MainPhone),
                    new Tuple<string, object>("WorkPhone", registerUser.WorkPhone),

                    new Tuple<string, object>("Email", registerUser.Email),
                    new Tuple<string, object>("OtherEmail", registerUser.OtherEmail),

                    new Tuple<string, object>("Website", registerUser.Website),
                    new Tuple<string, object>("Description", registerUser.Description)
                };

            var result = base.Post<Contract.Models.Registers.RegisterUserReturnModel>("/api/auth/UserApi/RegisterUser", bodyParams.ToDictionary(x => x.Item1, x => x.Item2));
            return result;
        }

        public Contract.Models.Registers.RegisterOrganisationReturnModel RegisterOrganisation(Contract.Models.Registers.RegisterOrganisationModel registerOrganisation)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("DisplayName", registerOrganisation.DisplayName),

                    new Tuple<string, object>("UniqueShortLowerName", registerOrganisation.UniqueShortLowerName),

                    new Tuple<string, object>("Email", registerOrganisation.Email),
                    new Tuple<string, object>("PhoneNumber", registerOrganisation.PhoneNumber),
                    new Tuple<string, object>("Description", registerOrganisation.Description),

                    new Tuple<string, object>("Url", registerOrganisation.Url),

                    new Tuple<string, object>("City", registerOrganisation.City),
                    new Tuple<string, object>("CountryTwoLetterIsoCode", registerOrganisation.CountryTwoLetterIsoCode),

                    new Tuple<string, object>("BillingEmail", registerOrganisation.BillingEmail),
                    new Tuple<string, object>("OrganisationNumber", registerOrganisation.OrganisationNumber),
                    new Tuple<string, object>("OrganisationType", registerOrganisation.OrganisationType)
                };

            var result = base.Post<Contract.Models.Registers.RegisterOrganisationReturnModel>("/api/auth/UserApi/RegisterOrganisation", queryParams);
            return result;
        }

        /// <summary>
        /// Tenant sync sends only the shared sync pairs, with no custom-field filter.
        /// </summary>
        public IEnumerable<AuthTenantListSyncModel> GetTenantSync(TenantsSyncParams tenantsSyncParam)
        {
            FixModifiedUtcTicks(tenantsSyncParam);

            var queryParams = GetBaseSyncQuerys(tenantsSyncParam);

            var result = base.Get<IEnumerable<AuthTenantListSyncModel>>("/api/auth/TenantApi/GetTenantSync", queryParams);
            return result;
        }

        /// <summary>
        /// Builds the six scalar sync pairs, then one TenantIds pair per tenant, so TenantIds
        /// {"a","b"} adds two pairs with the same key. Null scalars are still added as pairs.
        /// TenantIds must not be null, or the loop throws.
        /// </summary>
        public static List<Tuple<string, object>> GetBaseSyncQuerys(BaseSyncParams baseSyncParams)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("DeletedFilter", baseSyncParams.DeletedFilter),
                    new Tuple<string, object>("ModifiedUtcDate", baseSyncParams.ModifiedUtcDate),
                    new Tuple<string, object>("Skip", baseSyncParams.Skip),
                    new Tuple<string, object>("Take", baseSyncParams.Take),
                    new Tuple<string, object>("ClientId", baseSyncParams.ClientId),
                    new Tuple<string, object>("ModifiedUtcDateTicks", baseSyncParams.ModifiedUtcDateTicks)
                };

            foreach (var tenantIds in baseSyncParams.TenantIds)
            {
                queryParams.Add(new Tuple<string, object>("TenantIds", tenantIds));
            }
            return queryParams;
        }

        public bool RoleExists(string clientId, string roleName)
        {
            var queryParams = new List<Tuple<string, object>>
                {
                    new Tuple<string, object>("clientId", clientId),
                    new Tuple<string, object>("roleName", roleName)
                };

            var result = base.Get<bool>("/api/auth/RoleApi/RoleExists", queryParams);
            return result;
        }

        /// <summary>
        /// Follows the same sequence as GetUsersSync against the group endpoint: reconcile the
        /// ticks, add the base pairs, then add one CustomFieldIds pair per id.
        /// </summary>
        public IEnumerable<AuthGroupListSyncModel> GetGroupsSync(GroupsSyncParams groupsSyncParam)
        {
            FixModifiedUtcTicks(groupsSyncParam);

            var queryParams = GetBaseSyncQuerys(groupsSyncParam);

            foreach (var customFieldIds in groupsSyncParam.CustomFieldIds)
            {
                queryParams.Add(new Tuple<string, object>("CustomFieldIds", customFieldIds));
            }

            var result = base.Get<IEnumerable<AuthGroupListSyncModel>>("/api/auth/GroupApi/GetGroupsSync", queryParams);
            return result;
        }

        /// <summary>
        /// Skips FixModifiedUtcTicks and GetBaseSyncQuerys. Only the tenant ids, as repeated pairs,
        /// and the client id are sent, and TenantIds must not be null.
        /// </summary>
        public IEnumerable<AuthApplicationListSyncModel> GetApplicationsSync(ApplicationSyncParams applicationSyncParams)
        {
            var queryParams = new List<Tuple<string, object>>();

            foreach (var tenantIds in applicationSyncParams.TenantIds)
            {
                queryParams.Add(new Tuple<string, object>("TenantIds", tenantIds));
            }
            queryParams.Add(new Tuple<string, object>("ClientId", applicationSyncParams.ClientId));

            var result = base.Get<IEnumerable<AuthApplicationListSyncModel>>("/api/auth/ApplicationApi/GetApplicationsSync", queryParams);
            return result;
        }

        /// <summary>
        /// Returns true only when the input is non-null, the reply passes AuthSubmitHelper's error
        /// check, and the reply holds as many role entities as were sent. For example, sending 3
        /// and receiving 2 gives false. An empty input list is not rejected here.
        /// </summary>
        public bool HandleRoleEntities(IEnumerable<AuthRoleEntityAddUpdateModel> roleEntities, string roleId)
        {
            if (roleEntities == null)
            {
                _logger.LogError("Handle Role Entities failed since input list is empty or null.");
                return false;
            }
            // The request time is taken once and passed to ApplySendMessageBehaviour, which
            // prepares the message before the entities and the role id are filled in.
            var requestUtc = DateTime.UtcNow;
            var sendMessage = new AuthSubmitMessageRoleEntities();
            AuthSubmitHelper.Client.ApplySendMessageBehaviour(sendMessage, requestUtc);
            sendMessage.RoleEntities.AddRange(roleEntities);
            sendMessage.RoleId = roleId;
            var result = base.Post<AuthSubmitMessageRoleEntities>("/api/auth/RoleEntityApi/HandleRoleEntities", sendMessage);

            // A failed check returns here, before the count comparison, and its error message is
            // logged.
            var validationMessageResult = AuthSubmitHelper.Client.CheckReceivedMessageForErrors(result);
            if (!validationMessageResult.IsSuccess)
            {
                _logger.LogError("Handle Role Entities failed since " + validationMessageResult.ErrorMessage);
                return false;
            }
            // roleEntities is enumerated a second time here, so a lazily built sequence is
            // evaluated again.
            if (result.RoleEntities == null || roleEntities.Count() != result.RoleEntities.Count())
            {
                _logger.LogError("Handle Role Entities failed since the return list is empty or differs from length of the input list.");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Keeps the two forms of the modified date in step and mutates the caller's object. If
        /// only the date is set, its Ticks fill ModifiedUtcDateTicks. If both are set they must
        /// match, or an ArgumentException is thrown. With no date, the ticks are left as given. For
        /// example, a date with Ticks 100 sets the ticks to 100 when they are null, but throws when
        /// they are 99.
        /// </summary>
        private void FixModifiedUtcTicks(BaseSyncParams baseSyncParams)
        {
            if (baseSyncParams.ModifiedUtcDate.HasValue)
            {
                var modifiedUtcDateTicks = baseSyncParams.ModifiedUtcDate.Value.Ticks;
                if (!baseSyncParams.ModifiedUtcDateTicks.HasValue)
                {
                    baseSyncParams.ModifiedUtcDateTicks = modifiedUtcDateTicks;
                }
                else if (baseSyncParams.ModifiedUtcDateTicks != modifiedUtcDateTicks)
                {
                    throw new ArgumentException("ModifiedUtcDateTicks: " + baseSyncParams.ModifiedUtcDateTicks + " differs from ModifiedUtcDate Ticks: " + modifiedUtcDateTicks + "!");
                }
            }
        }
    }
}
