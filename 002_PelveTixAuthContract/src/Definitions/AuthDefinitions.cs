using System;
using System.Linq;

namespace PelveTix.Auth.Contract.Definitions
{
    /// <summary>
    /// Fixed definitions of the auth service.
    /// </summary>
    public static class AuthDefinitions
    {
        /// <summary>
        /// The login names of the super admin.
        /// </summary>
        public static class SuperAdmin
        {
            private static readonly string[] UserNames = { "vpadmin" };

            public static bool IsSuperAdmin(string userName)
            {
                return UserNames.Contains(userName, StringComparer.OrdinalIgnoreCase);
            }
        }
    }
}
