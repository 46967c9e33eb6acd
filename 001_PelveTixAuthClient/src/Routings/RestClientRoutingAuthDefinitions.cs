/*
 * Relative REST paths for the auth service's user, tenant, role, group, application and
 * role-entity endpoints. Each path is /api/auth/ followed by a controller and an action. The
 * suffix of each constant's name records the HTTP verb to use.
 */
namespace PelveTix.Auth.Client.Routings
{
    public class RestClientRoutingAuthDefinitions
    {
        // api/auth/UserApi
        public const string User_ValidateUser_GET = "/api/auth/UserApi/ValidateUser";
        /// <summary>
        /// GetUserByUserName and GetUserBaseByUserName are separate endpoints with distinct paths,
        /// so pick the constant that matches the response shape expected.
        /// </summary>
        public const string User_GetUserByUserName_GET = "/api/auth/UserApi/GetUserByUserName";
        public const string User_GetUserBaseByUserName_GET = "/api/auth/UserApi/GetUserBaseByUserName";
        public const string User_GetUsersInRole_GET = "/api/auth/UserApi/GetUsersInRole";
        public const string User_GetUserByUserId_GET = "/api/auth/UserApi/GetUserByUserId";
        public const string User_IsUserInRole_GET = "/api/auth/UserApi/IsUserInRole";
        public const string User_GetUsersSync_GET = "/api/auth/UserApi/GetUsersSync";
        /// <summary>
        /// The constant says GetActiveUsers while the path ends in GetAllActiveUsers, so search by
        /// path when matching server routes.
        /// </summary>
        public const string User_GetActiveUsers_GET = "/api/auth/UserApi/GetAllActiveUsers";
        public const string User_GetUserAccounts_GET = "/api/auth/UserApi/GetUserAccounts";
        public const string User_GetAllActiveUsersCount_GET = "/api/auth/UserApi/GetAllActiveUsersCount";
        public const string User_GetUserCustomFields_GET = "/api/auth/UserApi/GetUserCustomFields";

        public const string User_GetUserByEmail_GET = "/api/auth/UserApi/GetUserByEmail";
        /// <summary>
        /// RegisterUser and RegisterOrganisation are the only POST routes in the user group; every
        /// other user path is a GET.
        /// </summary>
        public const string User_RegisterUser_POST = "/api/auth/UserApi/RegisterUser";
        public const string User_RegisterOrganisation_POST = "/api/auth/UserApi/RegisterOrganisation";


        // api/auth/TenantApi
        public const string Tenant_GetTenantSync_GET = "/api/auth/TenantApi/GetTenantSync";


        // api/auth/RoleApi
        public const string Role_RoleExists_GET = "/api/auth/RoleApi/RoleExists";

        // api/auth/GroupApi
        public const string Group_GetGroupsSync_GET = "/api/auth/GroupApi/GetGroupsSync";


        // api/auth/ApplicationApi
        public const string Application_GetApplicationsSync_GET = "/api/auth/ApplicationApi/GetApplicationsSync";

        // role entities

        public const string RoleEntity_HandleRoleEntities_POST = "/api/auth/RoleEntityApi/HandleRoleEntities";
    }
}
