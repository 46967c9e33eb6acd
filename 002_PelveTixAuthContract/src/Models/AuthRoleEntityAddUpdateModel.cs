namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// An entity to add to a role, or to remove from it when Deleted is set.
    /// </summary>
    public class AuthRoleEntityAddUpdateModel
    {
        public string RoleId { get; set; }
        public string EntityId { get; set; }
        public string EntityType { get; set; }
        public string EntityName { get; set; }
        public bool Deleted { get; set; }
    }
}
