namespace PelveTix.Auth.Contract.ConfigEntities.Applications
{
    /// <summary>
    /// A role of an application.
    /// </summary>
    public class RoleConfig
    {
        public string RoleId { get; set; }
        public string Name { get; set; }
    }
}
