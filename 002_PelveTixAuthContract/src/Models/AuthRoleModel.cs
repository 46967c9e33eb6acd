namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// A role by id and name.
    /// </summary>
    public class AuthRoleModel
    {
        public string RoleId { get; set; }
        public string Name { get; set; }
    }
}
