namespace PelveTix.Auth.Contract.Definitions.Routings
{
    /// <summary>
    /// API Mapping Definitions
    /// </summary>
    public class AuthRestClientRoutingAuthDefinitions
    {
        /// <summary>
        /// api/auth/UserApi    /api/auth/UserApi/ValidateUser
        /// </summary>
        public const string User_ValidateUser_GET = "/api/auth/UserApi/ValidateUser";
        /// <summary>
        /// api/auth/UserApi    /api/auth/UserApi/GetUserByUserName
        /// </summary>
        public const string User_GetUserByUserName_GET = "/api/auth/UserApi/GetUserByUserName";
        /// <summary>
        /// /api/auth/UserApi/GetUserBaseByUserName
        /// </summary>
        public const string User_GetUserBaseByUserName_GET = "/api/auth/UserApi/GetUserBaseByUserName";
        /// <summary>
        /// api/auth/UserApi    /api/auth/UserApi/GetUsersInRole
        /// </summary>
        public const string User_GetUsersInRole_GET = "/api/auth/UserApi/GetUsersInRole";
        /// <summary>
        /// api/auth/UserApi    /api/auth/UserApi/GetUserByUserId
        /// </summary>
        public const string User_GetUserByUserId_GET = "/api/auth/UserApi/GetUserByUserId";
        /// <summary>
        /// api/auth/UserApi    /api/auth/UserApi/IsUserInRole
        /// </summary>
        public const string User_IsUserInRole_GET = "/api/auth/UserApi/IsUserInRole";
        /// <summary>
        /// api/auth/UserApi    /api/auth/UserApi/GetUsersSync
        /// </summary>
        public const string User_GetUsersSync_GET = "/api/auth/UserApi/GetUsersSync";
        /// <summary>
        /// api/auth/UserApi    /api/auth/UserApi/GetAllActiveUsers
        /// </summary>
        public const string User_GetActiveUsers_GET = "/api/auth/UserApi/GetAllActiveUsers";

        /// <summary>
        /// api/auth/UserApi    /api/auth/UserApi/GetUserAccounts
        /// </summary>
        public const string User_GetUserAccounts_GET = "/api/auth/UserApi/GetUserAccounts";
        /// <summary>
        /// api/auth/UserApi    /api/auth/UserApi/GetAllActiveUsersCount
        /// </summary>
        public const string User_GetAllActiveUsersCount_GET = "/api/auth/UserApi/GetAllActiveUsersCount";
        /// <summary>
        /// api/auth/UserApi    /api/auth/UserApi/GetUserCustomFields
        /// </summary>
        public const string User_GetUserCustomFields_GET = "/api/auth/UserApi/GetUserCustomFields";

        // TenantApi
        /// <summary>
        /// api/auth/TenantApi    /api/auth/TenantApi/GetTenantSync
        /// </summary>
        public const string Tenant_GetTenantSync_GET = "/api/auth/TenantApi/GetTenantSync";

        /// <summary>
        /// api/auth/RoleApi    /api/auth/RoleApi/RoleExists
        /// </summary>
        public const string Role_RoleExists_GET = "/api/auth/RoleApi/RoleExists";

        // GroupApi
        /// <summary>
        /// api/auth/GroupApi    /api/auth/GroupApi/GetGroupsSync
        /// </summary>
        public const string Group_GetGroupsSync_GET = "/api/auth/GroupApi/GetGroupsSync";

        //ApplicationApi
        /// <summary>
        /// api/auth/ApplicationApi   /api/auth/ApplicationApi/GetApplicationsSync
        /// </summary>
        public const string Application_GetApplicationsSync_GET = "/api/auth/ApplicationApi/GetApplicationsSync";

        //RoleEntityApi
        /// <summary>
        /// api/auth/RoleEntityApi  /api/auth/RoleEntityApi/HandleRoleEntities
        /// </summary>
        public const string RoleEntity_HandleRoleEntities_POST = "/api/auth/RoleEntityApi/HandleRoleEntities";
    }

    /// <summary>
    /// A separated class for the default WebApi
    /// </summary>
    public class AuthRestClientRoutingBase3Definitions
    {
        /// <summary>
        /// Api uri prefix
        /// </summary>
        public const string ApiUriPrefix = "/api";
        /// <summary>
        /// "api/hello"
        /// </summary>
        public const string TestHello_GET = "api/hello";
        /// <summary>
        /// "/api/commandmessages"
        /// </summary>
        public const string CommandMessage_PUT = "/api/commandmessages";
        /// <summary>
        /// "/api/authdeviceactivations"
        /// </summary>
        public const string AuthDeviceActivations_GET = "/api/authdeviceactivations";
        /// <summary>
        /// "/api/authdeviceactived"
        /// </summary>
        public const string AuthDeviceActivated_GET = "/api/authdeviceactived";
        /// <summary>
        /// "/api/authloginuser"
        /// </summary>
        public const string AuthLoginUser_GET = "/api/authloginuser";
        /// <summary>
        /// "/api/authclientversion"
        /// </summary>
        public const string AuthClientVersion_GET = "/api/authclientversion";
        /// <summary>
        /// "/api/authclientconfiguration"
        /// </summary>
        public const string AuthClientConfiguration_GET = "/api/authclientconfiguration";
    }
}
