namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// A role of an active user.
    /// </summary>
    public class AuthSharedUserRoleModel
    {
        public string RoleId { get; set; }
        public string RoleName { get; set; }
    }
}
