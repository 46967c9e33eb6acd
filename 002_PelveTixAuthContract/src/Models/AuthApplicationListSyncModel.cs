using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// One application of an application sync, with its roles.
    /// </summary>
    public class AuthApplicationListSyncModel
    {
        public string ApplicationId { get; set; }
        public string Name { get; set; }
        public string SystemUrl { get; set; }
        public string TenantId { get; set; }
        public List<string> RoleIds { get; set; }
        public List<AuthApplicationRoleSyncModel> Roles { get; set; }
    }
}
