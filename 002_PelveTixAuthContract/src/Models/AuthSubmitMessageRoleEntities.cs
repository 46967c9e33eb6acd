using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// The role entities to handle for one role.
    /// </summary>
    public class AuthSubmitMessageRoleEntities : AuthSubmitMessageBase
    {
        public AuthSubmitMessageRoleEntities()
        {
            RoleEntities = new List<AuthRoleEntityAddUpdateModel>();
        }

        public string RoleId { get; set; }
        public List<AuthRoleEntityAddUpdateModel> RoleEntities { get; set; }
    }
}
