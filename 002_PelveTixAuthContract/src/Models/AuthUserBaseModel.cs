namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// A user's id, names and details.
    /// </summary>
    public class AuthUserBaseModel
    {
        public string UserId { get; set; }
        public string DisplayName { get; set; }
        public string UserName { get; set; }
        public AuthUserDetailModel Detail { get; set; }
    }
}
