namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// One claim as a type and value pair.
    /// </summary>
    public class AuthClaimModel
    {
        public string Type { get; set; }
        public string Value { get; set; }
    }
}
