/*
 * Holds the relative route paths for the auth service's user, tenant, role, group, application and
 * role-entity endpoints as string constants, and each name ends in a _GET or _POST suffix. Because
 * they are const, each value is copied into calling assemblies at compile time, so a changed path
 * reaches those assemblies only after they are rebuilt.
 */
namespace PelveTix.Auth.Contract.Definitions
{
    public class AuthRestClientRoutingAuthDefinitions
    {
        #region User

        public const string User_ValidateUser_GET = @"/api/auth/UserApi/ValidateUser";

        public const string User_GetUserByUserName_GET = @"/api/auth/UserApi/GetUserByUserName";

        public const string User_GetUserBaseByUserName_GET = @"/api/auth/UserApi/GetUserBaseByUserName";
        
        public const string User_GetUsersInRole_GET = @"/api/auth/UserApi/GetUsersInRole";

        public const string User_GetUserByUserId_GET = @"/api/auth/UserApi/GetUserByUserId";

        public const string User_IsUserInRole_GET = @"/api/auth/UserApi/IsUserInRole";

        public const string User_GetUsersSync_GET = @"/api/auth/UserApi/GetUsersSync";
        
        /// <summary>
        /// The path segment is GetAllActiveUsers even though the constant name leaves out All, so
        /// callers using this constant reach the GetAllActiveUsers route.
        /// </summary>
        public const string User_GetActiveUsers_GET = @"/api/auth/UserApi/GetAllActiveUsers";

        public const string User_GetUserAccounts_GET = @"/api/auth/UserApi/GetUserAccounts";
        
        public const string User_GetAllActiveUsersCount_GET = @"/api/auth/UserApi/GetAllActiveUsersCount";

        public const string User_GetUserCustomFields_GET = @"/api/auth/UserApi/GetUserCustomFields";
        #endregion

        #region Tenant

        public const string Tenant_GetTenantSync_GET = @"/api/auth/TenantApi/GetTenantSync";

        #endregion

        #region Role

        public const string Role_RoleExists_GET = @"/api/auth/RoleApi/RoleExists";

        #endregion

        #region Group

        public const string Group_GetGroupsSync_GET = @"/api/auth/GroupApi/GetGroupsSync";

        #endregion

        #region Application

        public const string Application_GetApplicationsSync_GET = @"/api/auth/ApplicationApi/GetApplicationsSync";

        #endregion

        #region RoleEntity

        /// <summary>
        /// This is the only constant in this class with a _POST suffix; all the others end in _GET.
        /// </summary>
        public const string RoleEntity_HandleRoleEntities_POST = @"/api/auth/RoleEntityApi/HandleRoleEntities";
        #endregion
    }
}
