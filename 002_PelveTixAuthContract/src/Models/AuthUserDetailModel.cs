namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// Personal details of a user.
    /// </summary>
    public class AuthUserDetailModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MainPhone { get; set; }
        public string Email { get; set; }
    }
}
