/*
 * Contract for a client of the auth service. It covers user lookup, validation, role checks and
 * registration, sync queries for users, tenants, groups and applications, and updating role
 * entities. Lookups by user name, role membership and role checks take a clientId, while lookups
 * by user id or email do not.
 */
using System.Collections.Generic;
using PelveTix.Auth.Contract.Models;
using PelveTix.Auth.Contract.Models.Registers;
using PelveTix.Auth.Contract.Models.SyncParams;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    public interface IClientAuthService
    {
        #region USERS 

        bool ValidateUser(string clientId, string userName, string password);

        /// <summary>
        /// tenantId is optional and defaults to null.
        /// </summary>
        AuthUserInfoAndClaimsModel GetUserByUserName(string clientId, string userName, string tenantId = null);

        AuthUserBaseModel GetUserBaseByUserName(string clientId, string userName);

        IEnumerable<AuthUserBaseModel> GetUsersInRole(string clientId, string roleName);

        AuthUserBaseModel GetUserByUserId(string userId);

        bool IsUserInRole(string clientId, string userName, string roleName);

        /// <summary>
        /// Takes one parameter object and returns a list of user sync models.
        /// </summary>
        IEnumerable<AuthUserSyncListModel> GetUsersSync(UsersSyncParams usersSyncParams);

        IEnumerable<AuthSharedUserBaseModel> GetAllActiveUsers(string tenantId);

        AuthSharedUserAccountsModel GetUserAccounts(string userId);

        /// <summary>
        /// tenantId defaults to null here, while GetAllActiveUsers requires it.
        /// </summary>
        int GetAllActiveUsersCount(string tenantId = null);

        IEnumerable<AuthCustomFieldModel> GetUserCustomFields(string tenantId);

        AuthUserBaseModel GetUserByEmail(string email);

        RegisterUserReturnModel RegisterUser(RegisterUserModel registerUser);

       
     
        RegisterOrganisationReturnModel RegisterOrganisation(RegisterOrganisationModel registerOrganisation);

        #endregion

        #region TENANTS

        IEnumerable<AuthTenantListSyncModel> GetTenantSync(TenantsSyncParams tenantsSyncParam);

        #endregion

        #region ROLES

        bool RoleExists(string clientId, string roleName);

        #endregion

        #region GROUPS

        IEnumerable<AuthGroupListSyncModel> GetGroupsSync(GroupsSyncParams groupsSyncParam);

        #endregion

        #region APPLICATIONS

        IEnumerable<AuthApplicationListSyncModel> GetApplicationsSync(ApplicationSyncParams applicationSyncParams);

        #endregion

        #region ENTITIES
        /// <summary>
        /// Takes a set of role entities to add or update for one role id and reports the outcome as
        /// a bool.
        /// </summary>
        bool HandleRoleEntities(IEnumerable<AuthRoleEntityAddUpdateModel> roleEntities, string roleId);
        #endregion
    }
}
