using System.Collections.Generic;

namespace PelveTix.Auth.Contract.ConfigEntities.Applications
{
    /// <summary>
    /// An application with its roles, activities and the matrix of which roles grant each activity.
    /// </summary>
    public class ApplicationConfig
    {
        public ApplicationConfig()
        {
            Roles = new List<RoleConfig>();
            Activities = new List<ActivityConfig>();
            DefaultActivityRoles = new List<ActivityRolesConfig>();
        }

        public string ApplicationId { get; set; }
        public string Name { get; set; }
        public List<RoleConfig> Roles { get; set; }
        public List<ActivityConfig> Activities { get; set; }
        public List<ActivityRolesConfig> DefaultActivityRoles { get; set; }
    }
}
