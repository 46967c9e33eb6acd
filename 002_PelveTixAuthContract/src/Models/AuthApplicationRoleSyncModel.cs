namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// A role of a synced application.
    /// </summary>
    public class AuthApplicationRoleSyncModel
    {
        public string RoleId { get; set; }
        public string Name { get; set; }
    }
}
