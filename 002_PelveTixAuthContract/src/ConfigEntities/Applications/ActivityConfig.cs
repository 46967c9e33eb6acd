namespace PelveTix.Auth.Contract.ConfigEntities.Applications
{
    /// <summary>
    /// An activity of an application; ClaimValue is the value of its activity claim.
    /// </summary>
    public class ActivityConfig
    {
        public string ActivityId { get; set; }
        public string Name { get; set; }
        public string ClaimValue { get; set; }
    }
}
