using System.Collections.Generic;

namespace PelveTix.Auth.Contract.ConfigEntities.Applications
{
    /// <summary>
    /// The roles that grant one activity.
    /// </summary>
    public class ActivityRolesConfig
    {
        public ActivityRolesConfig()
        {
            RoleIds = new List<string>();
        }

        public string ActivityId { get; set; }
        public List<string> RoleIds { get; set; }
    }
}
