using System;
using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// One user row of a user sync.
    /// </summary>
    public class AuthUserSyncListModel : AuthBaseModel
    {
        public string UserId { get; set; }
        public string DisplayName { get; set; }
        public DateTime? DeletedUtc { get; set; }
        public List<string> TenantIds { get; set; }
        public List<string> RoleIds { get; set; }
    }
}
