using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// One login account of a user with its claims.
    /// </summary>
    public class AuthAccountModel
    {
        public string AccountId { get; set; }
        public string Username { get; set; }
        public List<AuthClaimModel> UserClaims { get; set; }
    }
}
