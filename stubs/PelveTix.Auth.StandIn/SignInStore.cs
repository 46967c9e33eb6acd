// Stand-in for the sign-in (auth) server: the store that its REST and GraphQL routes answer from,
// seeded with the library's InMemoryBaseTestData.
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Client.Code.ApiClients.InMemory.Models;
using PelveTix.Auth.Client.Code.ApiClients.InMemory.TestData;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Auth.Contract.Models.SyncParams;

namespace PelveTix.Auth.StandIn
{
    /// <summary>
    /// Users, groups, tenants, the application and role entities of the sign-in stand-in. The
    /// routes call it one request at a time.
    /// </summary>
    public class SignInStore
    {
        private readonly InMemoryBaseTestData _testData;
        private readonly InMemoryTestDataParams _data;
        private readonly List<InMemoryTenantDetailModel> _tenants;
        private readonly Dictionary<string, List<AuthRoleEntityAddUpdateModel>> _roleEntities = new Dictionary<string, List<AuthRoleEntityAddUpdateModel>>();

        public SignInStore(SignInSettings settings)
        {
            _testData = new InMemoryBaseTestData(settings.Application, settings.Tenant);
            _data = _testData.CreateBaseTestDataParams();
            _tenants = _data.Application.Tenants.ToList();
            var otherTenants = _data.Tenants.Concat(_data.Users.SelectMany(x => x.Tenants));
            foreach (var tenant in otherTenants.Where(x => !_tenants.Any(y => y.TenantId == x.TenantId)).GroupBy(x => x.TenantId).Select(x => x.First()))
            {
                _tenants.Add(new InMemoryTenantDetailModel { TenantId = tenant.TenantId, TenantName = tenant.TenantName, CreatedUtc = new DateTime(2000, 9, 20), ModifiedUtc = new DateTime(2000, 10, 1) });
            }
        }

        public bool ValidateUser(string userName, string password)
        {
            return _data.Users.Any(x => x.Accounts.Any(y => y.UserName == userName && y.Password == password));
        }

        public InMemoryUserModel FindUser(Func<InMemoryUserModel, bool> match)
        {
            return _data.Users.FirstOrDefault(match);
        }

        public InMemoryUserModel FindUserByUserName(string userName)
        {
            return FindUser(x => x.Accounts.Any(y => y.UserName == userName));
        }

        public AuthUserInfoAndClaimsModel GetUserInfoAndClaims(InMemoryUserModel user, string tenantId)
        {
            var accountClaims = user.Accounts.SelectMany(x => x.UserClaims).ToList();
            var model = new AuthUserInfoAndClaimsModel
            {
                Roles = user.Roles.Select(x => new AuthRoleModel { RoleId = x.RoleId, Name = x.RoleName }).ToList(),
                RoleClaims = user.Claims.Where(x => !accountClaims.Any(y => y.Type == x.Type && y.Value == x.Value)).ToList(),
                CustomFieldValues = user.CustomFieldValues.Where(x => string.IsNullOrEmpty(tenantId) || x.TenantId == tenantId).Select(x => new AuthCustomFieldWithValueModel
                {
                    CustomFieldId = x.CustomFieldId,
                    CustomFieldEntityId = user.UserId,
                    CustomFieldEntityName = user.DisplayName,
                    CustomFieldValueId = x.CustomFieldId + "_" + user.UserId,
                    DataType = AuthCustomFieldDataType.String,
                    StringValue = x.Value
                }).ToList()
            };
            FillUserBase(model, user);
            model.Accounts.AddRange(GetAccounts(user));
            return model;
        }

        public AuthUserBaseModel GetUserBase(InMemoryUserModel user)
        {
            return user == null ? null : FillUserBase(new AuthUserBaseModel(), user);
        }

        public AuthSharedUserAccountsModel GetUserAccounts(InMemoryUserModel user)
        {
            return user == null ? null : new AuthSharedUserAccountsModel { UserId = user.UserId, Accounts = GetAccounts(user) };
        }

        public List<AuthUserBaseModel> GetUsersInRole(string roleName)
        {
            return _data.Users.Where(x => IsInRole(x, roleName)).Select(GetUserBase).ToList();
        }

        public bool IsUserInRole(string userName, string roleName)
        {
            var user = FindUserByUserName(userName);
            return user != null && IsInRole(user, roleName);
        }

        public bool RoleExists(string roleName)
        {
            return _data.Application.Roles.Any(x => x.RoleName == roleName);
        }

        /// <summary>
        /// The users in any of the sync's tenants, with the sync's filters applied.
        /// </summary>
        public List<InMemoryUserModel> GetUsersSync(BaseSyncParams syncParams)
        {
            var users = _data.Users.Where(x => syncParams.TenantIds.Count == 0 || x.Tenants.Any(y => syncParams.TenantIds.Contains(y.TenantId)));
            return ApplySyncFilters(users, syncParams, x => x.ModifiedUtc, x => x.DeletedUtc);
        }

        public List<InMemoryTenantDetailModel> GetTenantSync(BaseSyncParams syncParams)
        {
            var tenants = _tenants.Where(x => syncParams.TenantIds.Count == 0 || syncParams.TenantIds.Contains(x.TenantId));
            return ApplySyncFilters(tenants, syncParams, x => x.ModifiedUtc, x => x.DeletedUtc);
        }

        public InMemoryTenantDetailModel FindTenant(string tenantId)
        {
            return _tenants.FirstOrDefault(x => x.TenantId == tenantId);
        }

        public List<InMemoryGroupModel> GetGroupsSync(BaseSyncParams syncParams)
        {
            var groups = _data.Groups.Where(x => syncParams.TenantIds.Count == 0 || syncParams.TenantIds.Contains(x.TenantId));
            return ApplySyncFilters(groups, syncParams, x => x.ModifiedUtc, x => x.DeletedUtc);
        }

        public List<InMemoryApplicationModel> GetApplicationsSync(IEnumerable<string> tenantIds)
        {
            var application = _data.Application;
            return tenantIds.Any() && !tenantIds.Contains(application.TenantId) ? new List<InMemoryApplicationModel>() : new List<InMemoryApplicationModel> { application };
        }

        /// <summary>
        /// The users of the tenant, of all tenants when none is given, that are not deleted.
        /// </summary>
        public List<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId)
        {
            return _data.Users
                .Where(x => x.DeletedUtc == null && (string.IsNullOrEmpty(tenantId) || x.Tenants.Any(y => y.TenantId == tenantId)))
                .Select(x => new AuthSharedUserBaseModel
                {
                    UserId = x.UserId,
                    DisplayName = x.DisplayName,
                    FirstName = x.Detail.FirstName,
                    LastName = x.Detail.LastName,
                    IsMultiTenant = x.Tenants.Count > 1,
                    Roles = x.Roles.Select(y => new AuthSharedUserRoleModel { RoleId = y.RoleId, RoleName = y.RoleName }).ToList(),
                    CustomFieldWithStringValueModels = x.CustomFieldValues.Select(y => new AuthSharedUserCustomFieldWithStringValueModel { CustomFieldId = y.CustomFieldId, Value = y.Value, TenantId = y.TenantId }).ToList()
                }).ToList();
        }

        public List<AuthCustomFieldModel> GetUserCustomFields(string tenantId)
        {
            return _data.Users.SelectMany(x => x.CustomFieldValues)
                .Where(x => x.TenantId == tenantId)
                .Select(x => x.CustomFieldId).Distinct()
                .Select(x => new AuthCustomFieldModel { CustomFieldId = x, Title = x, DataType = AuthCustomFieldDataType.String, TenantId = tenantId })
                .ToList();
        }

        public RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser)
        {
            var result = new RegisterUserReturnModel();
            if (string.IsNullOrEmpty(registerUser.UserName) || FindUserByUserName(registerUser.UserName) != null)
            {
                result.Errors.Add("User name " + registerUser.UserName + " is empty or already taken!");
                return result;
            }

            var tenantId = string.IsNullOrEmpty(registerUser.TenantId) ? _data.Application.TenantId : registerUser.TenantId;
            var tenant = _tenants.FirstOrDefault(x => x.TenantId == tenantId);
            if (tenant == null)
            {
                result.Errors.Add("Tenant " + tenantId + " not found!");
                return result;
            }

            var user = _testData.CreateUser_UsingTemplate(registerUser.DisplayName, registerUser.UserName, registerUser.Password);
            user.Tenants.Clear();
            _testData.AddUserTenant(user, tenant.TenantId, tenant.TenantName);
            user.Accounts.SelectMany(x => x.UserClaims).Where(x => x.Type == "tid").ToList().ForEach(x => x.Value = tenantId);
            user.CustomFieldValues.ForEach(x => x.TenantId = tenantId);
            user.Detail = new InMemoryUserDetailModel
            {
                FirstName = registerUser.FirstName,
                LastName = registerUser.LastName,
                MainPhone = registerUser.MainPhone,
                WorkPhone = registerUser.WorkPhone,
                Email = registerUser.Email,
                OtherEmail = registerUser.OtherEmail,
                Website = registerUser.Website,
                Description = registerUser.Description
            };
            user.CreatedUtc = user.ModifiedUtc = DateTime.UtcNow;
            _testData.ApplyClaimsFromUser(user);
            _data.Users.Add(user);

            result.IsSuccess = true;
            result.UserId = user.UserId;
            return result;
        }

        public RegisterOrganisationReturnModel RegisterOrganisation(RegisterOrganisationModel registerOrganisation)
        {
            var result = new RegisterOrganisationReturnModel();
            if (string.IsNullOrEmpty(registerOrganisation.UniqueShortLowerName) || _data.Companies.Any(x => x.UniqueShortLowerName == registerOrganisation.UniqueShortLowerName))
            {
                result.Errors.Add("Organisation " + registerOrganisation.UniqueShortLowerName + " is empty or already taken!");
                return result;
            }

            var tenant = new InMemoryTenantModel { TenantId = "Tenant_" + registerOrganisation.UniqueShortLowerName, TenantName = registerOrganisation.DisplayName };
            _data.Companies.Add(new InMemoryCompanyModel
            {
                OrganizationDisplayName = registerOrganisation.DisplayName,
                UniqueShortLowerName = registerOrganisation.UniqueShortLowerName,
                Email = registerOrganisation.Email,
                PhoneNumber = registerOrganisation.PhoneNumber,
                Description = registerOrganisation.Description,
                Url = registerOrganisation.Url,
                City = registerOrganisation.City,
                CountryTwoLetterIsoCode = registerOrganisation.CountryTwoLetterIsoCode,
                BillingEmail = registerOrganisation.BillingEmail,
                OrganisationNumber = registerOrganisation.OrganisationNumber,
                Tenant = tenant
            });
            _data.Tenants.Add(tenant);
            _tenants.Add(new InMemoryTenantDetailModel { TenantId = tenant.TenantId, TenantName = tenant.TenantName, CreatedUtc = DateTime.UtcNow, ModifiedUtc = DateTime.UtcNow });

            result.IsSuccess = true;
            result.TenantId = tenant.TenantId;
            return result;
        }

        /// <summary>
        /// Keeps each entity on its role, removing it when Deleted is set; an unknown role gives an
        /// error and changes nothing. Returns the errors.
        /// </summary>
        public List<string> HandleRoleEntities(IEnumerable<AuthRoleEntityAddUpdateModel> roleEntities)
        {
            var errors = roleEntities.Where(x => !_data.Application.Roles.Any(y => y.RoleId == x.RoleId))
                .Select(x => "Role " + x.RoleId + " not found!").Distinct().ToList();
            if (errors.Count > 0)
            {
                return errors;
            }

            foreach (var roleEntity in roleEntities)
            {
                if (!_roleEntities.TryGetValue(roleEntity.RoleId, out var kept))
                {
                    kept = _roleEntities[roleEntity.RoleId] = new List<AuthRoleEntityAddUpdateModel>();
                }
                kept.RemoveAll(x => x.EntityId == roleEntity.EntityId && x.EntityType == roleEntity.EntityType);
                if (!roleEntity.Deleted)
                {
                    kept.Add(roleEntity);
                }
            }
            return errors;
        }

        public List<AuthRoleEntityAddUpdateModel> GetRoleEntities(string roleId)
        {
            return _roleEntities.TryGetValue(roleId, out var kept) ? kept.ToList() : new List<AuthRoleEntityAddUpdateModel>();
        }

        private static bool IsInRole(InMemoryUserModel user, string roleName)
        {
            return user.Roles.Any(x => x.RoleName == roleName);
        }

        private static T FillUserBase<T>(T model, InMemoryUserModel user) where T : AuthUserBaseModel
        {
            model.UserId = user.UserId;
            model.DisplayName = user.DisplayName;
            model.UserName = user.Accounts.FirstOrDefault()?.UserName;
            model.Detail = new AuthUserDetailModel { FirstName = user.Detail.FirstName, LastName = user.Detail.LastName, MainPhone = user.Detail.MainPhone, Email = user.Detail.Email };
            return model;
        }

        private static List<AuthAccountModel> GetAccounts(InMemoryUserModel user)
        {
            return user.Accounts.Select(x => new AuthAccountModel { AccountId = x.AccountId, Username = x.UserName, UserClaims = x.UserClaims.ToList() }).ToList();
        }

        /// <summary>
        /// Rows modified at or after ModifiedUtcDateTicks (else ModifiedUtcDate, which the REST
        /// query carries only to the second), deleted rows only when
        /// DeletedFilter is 1, then Skip and Take, where a Take of 0 sets no limit.
        /// </summary>
        private static List<T> ApplySyncFilters<T>(IEnumerable<T> rows, BaseSyncParams syncParams, Func<T, DateTime> modifiedUtc, Func<T, DateTime?> deletedUtc)
        {
            var modifiedFrom = syncParams.ModifiedUtcDateTicks.HasValue ? new DateTime(syncParams.ModifiedUtcDateTicks.Value) : syncParams.ModifiedUtcDate ?? DateTime.MinValue;
            var result = rows.Where(x => modifiedUtc(x) >= modifiedFrom && (syncParams.DeletedFilter == 1 || deletedUtc(x) == null)).Skip(syncParams.Skip);
            return (syncParams.Take > 0 ? result.Take(syncParams.Take) : result).ToList();
        }
    }
}
