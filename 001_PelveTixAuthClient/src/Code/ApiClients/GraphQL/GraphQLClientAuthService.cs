/*
 * Implements the auth service over GraphQL. Each method that contacts the server builds a query
 * string with GraphQLAuthQueries, sends it through the inherited GetQueryResult<T>, and copies the
 * deserialized response objects field by field into the contract models. GetQueryResult<T> returns
 * a newly constructed response when the server sends no data, so every mapping first null-checks
 * the top-level collection or object and otherwise returns an empty list or a blank model. Several
 * members build their result only from their arguments and send no request. RoleExists and
 * GetAllActiveUsersCount reuse GetApplicationsSync and GetAllActiveUsers instead of running their
 * own queries.
 */
using PelveTix.Auth.Client.Code.ApiClients.GraphQL.Responses;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Auth.Contract.Models.SyncParams;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL
{
    public class GraphQLClientAuthService : GraphQLClientBaseService, IClientAuthService
    {
        /// <summary>
        /// Holds its own reference because the base class keeps its logger private.
        /// HandleRoleEntities uses it to log rejected input.
        /// </summary>
        private IAuthContractLogger _logger;

        /// <summary>
        /// accessTokenSettings defaults to null, which leaves the inherited ClientId null. A
        /// non-null accessTokenService still adds a bearer header to each request.
        /// </summary>
        public GraphQLClientAuthService(AuthClientConnection clientConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, IAuthContractJsonConverter jsonConverter, AuthApiHelper apiHelper, AccessTokenService accessTokenService, AccessTokenSettings accessTokenSettings = null)
            : base(clientConnection, logger, clientHelper, jsonConverter, apiHelper, accessTokenService, accessTokenSettings)
        {
            _logger = logger;
        }

        /// <summary>
        /// Reads the users of one tenant in a single request and maps each into a shared user
        /// model. Roles and CustomFieldWithStringValueModels stay null, rather than empty, on any
        /// user whose response omits them, so callers must null-check both lists.
        /// </summary>
        public IEnumerable<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId)
        {
            List<string> roleIds = new List<string>();
            // Declared nullable but assigned here, so the .Value read below cannot throw.
            // DateTime.MinValue is passed as the date argument to the query.
            DateTime? newerThan = DateTime.MinValue;
            List<AuthSharedUserBaseModel> _list = new List<AuthSharedUserBaseModel>();
            // The tenantId is wrapped in a one-element list. When it is null, as with
            // GetAllActiveUsersCount's default, the list holds a single null.
            var query = GraphQLAuthQueries.GetUsersQuery(new List<string> { tenantId }, roleIds, newerThan.Value, 2000);
            var userResults = GetQueryResult<UsersResponse>(query);
            // users_sync is null when GetQueryResult<T> fell back to a new UsersResponse; the
            // method then returns an empty list.
            if (userResults.users_sync != null)
            {
                foreach (var user in userResults.users_sync)
                {
                    var userModel = new AuthSharedUserBaseModel()
                    {
                        UserId = user.userId,
                        DisplayName = user.displayName,
                    };
                    // First and last name are copied only when detail is present; otherwise they
                    // keep the model's defaults.
                    if (user.detail != null)
                    {
                        userModel.FirstName = user.detail.firstName;
                        userModel.LastName = user.detail.lastName;
                    }
                    if (user.roles != null)
                    {
                        var userRoles = user.roles;

                        userModel.Roles = new List<AuthSharedUserRoleModel>();

                        foreach (var userRole in userRoles)
                        {
                            var userRoleModel = new AuthSharedUserRoleModel()
                            {
                                RoleName = userRole.name,
                                RoleId = userRole.roleId
                            };
                            userModel.Roles.Add(userRoleModel);
                        }
                    }
                    // IsMultiTenant is set only when more than one tenant is listed. For example,
                    // two tenants give true, while one tenant, no tenants or a missing Tenants
                    // list leave the model's default.
                    if (user.Tenants != null)
                    {
                        if (user.Tenants.Count > 1)
                        {
                            userModel.IsMultiTenant = true;
                        }
                    }

                    // Each custom field value keeps its own tenantId, so a user can carry values
                    // from several tenants in one list.
                    if (user.customFieldValues != null)
                    {
                        var customFieldValues = user.customFieldValues;
                        userModel.CustomFieldWithStringValueModels = new List<AuthSharedUserCustomFieldWithStringValueModel>();

                        foreach (var customFieldValue in customFieldValues)
                        {
                            var customFieldModel = new AuthSharedUserCustomFieldWithStringValueModel()
                            {
                                TenantId = customFieldValue.tenantId,
                                Value = customFieldValue.value,
                                CustomFieldId = customFieldValue.customFieldId
                            };
                            userModel.CustomFieldWithStringValueModels.Add(customFieldModel);
                        }
                    }

                    _list.Add(userModel);
                }
            }

            return _list;
        }

        /// <summary>
        /// A null TenantIds is replaced by an empty list before the query is built. RoleIds and
        /// Roles are built from the same roles list in the same order, so RoleIds[i] equals
        /// Roles[i].RoleId.
        /// </summary>
        public IEnumerable<AuthApplicationListSyncModel> GetApplicationsSync(ApplicationSyncParams applicationSyncParams)
        {
            var _list = new List<AuthApplicationListSyncModel>();

            var tenantIds = new List<string>();
            if (applicationSyncParams.TenantIds != null)
            {
                tenantIds = applicationSyncParams.TenantIds.ToList();
            }

            var query = GraphQLAuthQueries.GetApplicationsQuery(tenantIds);
            var applicationResults = GetQueryResult<ApplicationsResponse>(query);
            if (applicationResults.applications_sync != null)
            {
                foreach (var application in applicationResults.applications_sync)
                {
                    var _application = new AuthApplicationListSyncModel
                    {
                        ApplicationId = application.applicationId,
                        Name = application.name,
                        SystemUrl = application.systemUrl,
                        TenantId = application.tenantId,
                        RoleIds = application.roles.Select(x => x.roleId).ToList(),
                        Roles = application.roles.Select(x => new AuthApplicationRoleSyncModel()
                        {
                            RoleId = x.roleId,
                            Name = x.name
                        }).ToList()
                    };
                    _list.Add(_application);
                }
            }

            return _list;
        }

        /// <summary>
        /// Looks up one user by user name and builds the full info model. It keeps the accounts
        /// that belong to the requested tenant, then maps detail, roles, role claims and typed
        /// custom field values. Accounts is added to without being created here, so the model must
        /// supply the list. The method throws if a custom field has an unknown data type or a value
        /// that does not parse.
        /// </summary>
        public AuthUserInfoAndClaimsModel GetUserByUserName(string clientId, string userName, string tenantId = null)
        {
            var _model = new AuthUserInfoAndClaimsModel();

            var query = GraphQLAuthQueries.GetUserInfoWithRolesQueryByUserName(clientId, userName, tenantId);

            var userInfoResult = GetQueryResult<UserInfoResponse>(query);
            if (userInfoResult.userByUserName != null)
            {
                var user = userInfoResult.userByUserName;
                _model.UserId = user.userId;
                _model.DisplayName = user.displayName;
               
                if (user.accounts != null && user.accounts.Count > 0)
                {
                    foreach (var account in user.accounts)
                    {
                        // A null claims list becomes an empty one, so the Any check below and the
                        // fallback copy further down can enumerate it without null checks.
                        if (account.userClaims == null)
                        {
                            account.userClaims = new List<UserInfoResponse.UserClaim>();
                        }
                        // An account is copied only if it has a claim of type tid whose value
                        // equals tenantId. If several accounts match, all are added and UserName
                        // ends up as the last match's username. When tenantId is null, a tid claim
                        // with a null value matches.
                        if (account.userClaims.Any(x => x.type == "tid" && x.value == tenantId))
                        {
                            //tenantId is correct just copy
                            var acc = new AuthAccountModel()
                            {
                                AccountId = account.accountId,
                                Username = account.username,
                                UserClaims = account.userClaims.Select(x => new AuthClaimModel()
                                {
                                    Type = x.type,
                                    Value = x.value
                                }).ToList()
                            };
                            _model.Accounts.Add(acc);

                            _model.UserName = account.username;
                        }
                    }

                    // If no account carried the tenant claim, the first account is used instead,
                    // and a tid claim with the requested tenantId is appended to its copy. For
                    // example, with accounts A (tid=t1) and B (tid=t2) and tenantId t3, neither
                    // matches, so A is returned with claims tid=t1 and tid=t3. ElementAt(0) is
                    // reached only when the list is non-empty.
                    if (_model.Accounts.Count == 0)
                    {
                        var account = user.accounts.ElementAt(0);
                        var acc = new AuthAccountModel()
                        {
                            AccountId = account.accountId,
                            Username = account.username,
                            UserClaims = account.userClaims.Select(x => new AuthClaimModel()
                            {
                                Type = x.type,
                                Value = x.value
                            }).ToList()
                        };
                        acc.UserClaims.Add(new AuthClaimModel()
                        {
                            Type = "tid",
                            Value = tenantId
                        });
                        _model.Accounts.Add(acc);

                        _model.UserName = account.username;
                    }
                }

                if (user.detail != null)
                {
                    var detail = user.detail;
                    _model.Detail = new AuthUserDetailModel()
                    {
                        FirstName = detail.firstName,
                        LastName = detail.lastName,
                        MainPhone = detail.mainPhone
                    };
                }
               
                if (user.roles != null)
                {
                    var roles = user.roles;
                    _model.Roles = new List<AuthRoleModel>();

                    foreach (var role in roles)
                    {
                        var model = new AuthRoleModel()
                        {
                            Name = role.name,
                            RoleId = role.roleId
                        };
                        _model.Roles.Add(model);
                    }
                }
                // Role claims are copied as received, with no tenant filtering, unlike the account
                // claims above.
                if (user.roleClaims != null)
                {
                    var roleClaims = user.roleClaims;
                    _model.RoleClaims = new List<AuthClaimModel>();

                    foreach (var roleClaim in roleClaims)
                    {
                        var model = new AuthClaimModel()
                        {
                            Type = roleClaim.type,
                            Value = roleClaim.value
                        };
                        _model.RoleClaims.Add(model);
                    }
                }
                if (user.customFieldsWithValue != null)
                {
                    var customFieldsWithValue = user.customFieldsWithValue;
                    _model.CustomFieldValues = new List<AuthCustomFieldWithValueModel>();

                    foreach (var customFieldWithValue in customFieldsWithValue)
                    {
                        // An unrecognised dataType string throws here and ends the whole lookup;
                        // the field is not skipped.
                        var dataType = GetAuthCustomFieldDataTypeFromString(customFieldWithValue.dataType);

                        var model = new AuthCustomFieldWithValueModel()
                        {
                            CustomFieldId = customFieldWithValue.customFieldId,
                            CustomFieldEntityId = customFieldWithValue.customFieldEntityId,
                            CustomFieldEntityName = customFieldWithValue.customFieldEntityName,
                            CustomFieldValueId = customFieldWithValue.customFieldValueId,
                            DataType = dataType,
                        };

                        // Only the value property that matches the data type is filled; the others
                        // keep their defaults. Integer, Boolean and Decimal text must parse, or
                        // the method throws with the raw text. String, DateTime and Date values
                        // are copied as received, and any other type leaves every value unset.
                        switch (dataType)
                        {
                            case AuthCustomFieldDataType.Integer:
                                if (int.TryParse(customFieldWithValue.intValue, out int intValue))
                                {
                                    model.IntValue = intValue;
                                }
                                else
                                {
                                    throw new Exception("Can't parse to integer! IntValue: " + customFieldWithValue.intValue);
                                }
                                break;
                            case AuthCustomFieldDataType.Boolean:
                                if (bool.TryParse(customFieldWithValue.boolValue, out bool boolValue))
                                {
                                    model.BoolValue = boolValue;
                                }
                                else
                                {
                                    throw new Exception("Can't parse to boolean! BoolValue: " + customFieldWithValue.boolValue);
                                }
                                break;
                            case AuthCustomFieldDataType.String:
                                model.StringValue = customFieldWithValue.stringValue;
                                break;
                            case AuthCustomFieldDataType.Decimal:
                                // Decimal parsing uses the invariant culture, so "12.5" gives 12.5
                                // whatever the machine's locale. NumberStyles.Number also accepts
                                // a thousands separator, so "1,234.5" gives 1234.5.
                                if (decimal.TryParse(customFieldWithValue.decimalValue, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal decValue))
                                {
                                    model.DecimalValue = decValue;
                                }
                                else
                                {
                                    throw new Exception("Can't parse to decimal! DecimalValue: " + customFieldWithValue.decimalValue);
                                }
                                break;
                            case AuthCustomFieldDataType.DateTime:
                            case AuthCustomFieldDataType.Date:
                                model.DateTimeValue = customFieldWithValue.dateTimeValue;
                                break;
                            default:
                                break;
                        }

                        _model.CustomFieldValues.Add(model);
                    }
                }
            }

            return _model;
        }

        /// <summary>
        /// Enum.TryParse here is case-sensitive and also accepts numeric strings. A null or
        /// unmatched value makes it return false, which leads to the throw.
        /// </summary>
        private AuthCustomFieldDataType GetAuthCustomFieldDataTypeFromString(string value)
        {
            if (Enum.TryParse(value, out AuthCustomFieldDataType result))
            {
                return result;
            }
            else
            {
                throw new Exception("CustomField: DataType not supported! Value: " + value);
            }
        }

        public IEnumerable<AuthUserBaseModel> GetUsersInRole(string clientId, string roleName)
        {
            var _list = new List<AuthUserBaseModel>();
            return _list;
        }

        public bool IsUserInRole(string clientId, string userName, string roleName)
        {
            return false;
        }

        /// <summary>
        /// Fetches applications with an empty tenant list and looks for the role name in every
        /// application's roles. The name comparison is exact and case-sensitive.
        /// </summary>
        public bool RoleExists(string clientId, string roleName)
        {
            var applicationSyncParams = new ApplicationSyncParams
            {
                TenantIds = new List<string>()
            };
            var applications = GetApplicationsSync(applicationSyncParams);
            if (applications.Any(x => x.Roles.Any(y => y.Name == roleName)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the server's validateUser flag. When no data comes back, the newly constructed
        /// response gives the default false.
        /// </summary>
        public bool ValidateUser(string clientId, string userName, string password)
        {
            var query = GraphQLAuthQueries.ValidateUserQuery(clientId, userName, password);
            var results = GetQueryResult<ValidateUserResponse>(query);
            return results.validateUser;
        }

        public AuthUserBaseModel GetUserByEmail(string email)
        {
            var _model = new AuthUserBaseModel
            {
                Detail = new AuthUserDetailModel
                {
                    Email = email
                }
            };
            return _model;
        }

        public RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser)
        {
            var _model = new RegisterUserReturnModel();
            return _model;
        }

        public RegisterOrganisationReturnModel RegisterOrganisation(RegisterOrganisationModel registerOrganisation)
        {
            var _model = new RegisterOrganisationReturnModel();
            return _model;
        }

        /// <summary>
        /// Uses a different query from GetUserByUserName and maps only the id, display name and
        /// first account's username. The null-conditional chain leaves UserName null when accounts
        /// is null or empty.
        /// </summary>
        public AuthUserBaseModel GetUserBaseByUserName(string clientId, string userName)
        {
            var _model = new AuthUserBaseModel();

            var query = GraphQLAuthQueries.GetUserInfoWithClaimsQueryByUserName(clientId, userName);

            var userInfoResult = GetQueryResult<UserInfoResponse>(query);
            if (userInfoResult.userByUserName != null)
            {
                var user = userInfoResult.userByUserName;
                _model.UserId = user.userId;
                _model.DisplayName = user.displayName;
                _model.UserName = user.accounts?.FirstOrDefault()?.username;
            }

            return _model;
        }

        public AuthUserBaseModel GetUserByUserId(string userId)
        {
            var _model = new AuthUserBaseModel
            {
                UserId = userId
            };
            return _model;
        }

        /// <summary>
        /// Passes the caller's tenant, custom field, date and paging values straight to the query.
        /// A null ModifiedUtcDate becomes DateTime.MinValue.
        /// </summary>
        public IEnumerable<AuthUserSyncListModel> GetUsersSync(UsersSyncParams usersSyncParams)
        {
            var _list = new List<AuthUserSyncListModel>();

            // usersSyncParams is dereferenced directly, so a null argument throws before any
            // request is made.
            var query = GraphQLAuthQueries.GetUsersQuery(usersSyncParams.TenantIds, usersSyncParams.CustomFieldIds, usersSyncParams.ModifiedUtcDate ?? DateTime.MinValue, usersSyncParams.Take, usersSyncParams.Skip);
            var userResults = GetQueryResult<UsersResponse>(query);
            if (userResults.users_sync != null)
            {
                foreach (var user in userResults.users_sync)
                {
                    // TenantIds and RoleIds stay null, not empty, when the response omits tenants
                    // or roles.
                    _list.Add(new AuthUserSyncListModel
                    {
                        UserId = user.userId,
                        DisplayName = user.displayName,
                        CreatedUtc = user.createdUtc,
                        ModifiedUtc = user.modifiedUtc,
                        DeletedUtc = user.deletedUtc,
                        TenantIds = user.Tenants?.Select(x => x.tenantId).ToList(),
                        RoleIds = user.roles?.Select(x => x.roleId).ToList()
                    });
                }
            }

            return _list;
        }

        public AuthSharedUserAccountsModel GetUserAccounts(string userId)
        {
            var _model = new AuthSharedUserAccountsModel
            {
                UserId = userId,
                Accounts = new List<AuthAccountModel>()
            };
            return _model;
        }

        /// <summary>
        /// Counts by running the full GetAllActiveUsers query and mapping, then enumerating the
        /// result.
        /// </summary>
        public int GetAllActiveUsersCount(string tenantId = null)
        {
            return GetAllActiveUsers(tenantId).Count();
        }

        public IEnumerable<AuthCustomFieldModel> GetUserCustomFields(string tenantId)
        {
            var _list = new List<AuthCustomFieldModel>();
            return _list;
        }

        /// <summary>
        /// Mirrors GetUsersSync for tenants: the filters and paging are passed through, and a null
        /// ModifiedUtcDate becomes DateTime.MinValue.
        /// </summary>
        public IEnumerable<AuthTenantListSyncModel> GetTenantSync(TenantsSyncParams tenantsSyncParam)
        {
            var _list = new List<AuthTenantListSyncModel>();

            var query = GraphQLAuthQueries.GetTenantsQuery(tenantsSyncParam.TenantIds, tenantsSyncParam.ModifiedUtcDate ?? DateTime.MinValue, tenantsSyncParam.Take, tenantsSyncParam.Skip);
            var tenantResults = GetQueryResult<TenantsResponse>(query);
            if (tenantResults.tenants_sync != null)
            {
                foreach (var tenant in tenantResults.tenants_sync)
                {
                    _list.Add(new AuthTenantListSyncModel
                    {
                        TenantId = tenant.tenantId,
                        Name = tenant.name,
                        CreatedUtc = tenant.createdUtc,
                        ModifiedUtc = tenant.modifiedUtc,
                        DeletedUtc = tenant.deletedUtc
                    });
                }
            }

            return _list;
        }

        /// <summary>
        /// Mirrors GetUsersSync for groups, with tenant and custom field filters, a date filter
        /// defaulting to DateTime.MinValue, and paging.
        /// </summary>
        public IEnumerable<AuthGroupListSyncModel> GetGroupsSync(GroupsSyncParams groupsSyncParam)
        {
            var _list = new List<AuthGroupListSyncModel>();

            var query = GraphQLAuthQueries.GetGroupsQuery(groupsSyncParam.TenantIds, groupsSyncParam.CustomFieldIds, groupsSyncParam.ModifiedUtcDate ?? DateTime.MinValue, groupsSyncParam.Take, groupsSyncParam.Skip);
            var groupResults = GetQueryResult<GroupsResponse>(query);
            if (groupResults.groups_sync != null)
            {
                foreach (var group in groupResults.groups_sync)
                {
                    _list.Add(new AuthGroupListSyncModel
                    {
                        GroupId = group.groupId,
                        TenantId = group.tenantId,
                        Name = group.name,
                        CreatedUtc = group.createdUtc,
                        ModifiedUtc = group.modifiedUtc,
                        DeletedUtc = group.deletedUtc
                    });
                }
            }

            return _list;
        }

        /// <summary>
        /// Sends the role entities as GraphQL variables, with the given roleId stamped on every
        /// entry, and returns the server's handleRoleEntities flag. Only a null list is rejected;
        /// an empty list is still sent.
        /// </summary>
        public bool HandleRoleEntities(IEnumerable<AuthRoleEntityAddUpdateModel> roleEntities, string roleId)
        {
            if (roleEntities == null)
            {
                _logger.LogError("Handle Role Entities failed since input list is empty or null.");
                return false;
            }

            // GetQueryResult places this anonymous object in the request's Variables, giving it a
            // single roleEntities property.
            var variables = new
            {
                roleEntities = roleEntities.Select(x => new RoleEntityExportModel
                {
                    roleId = roleId,
                    entityId = x.EntityId,
                    entityType = x.EntityType,
                    entityName = x.EntityName,
                    deleted = x.Deleted
                }).ToList()
            };

            // If the response has no data, the newly constructed response yields false.
            var result = GetQueryResult<HandleRoleEntitiesResponse>(GraphQLAuthQueries.PostRoleEntities(), variables);
            return result.handleRoleEntities;
        }
    }
}
