using System.Collections.Generic;
using PelveTix.Auth.Contract.Models;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    /// <summary>
    /// One login account of a user, with the claims tied to it.
    /// </summary>
    public class InMemoryAccountUserModel
    {
        public InMemoryAccountUserModel()
        {
            UserClaims = new List<AuthClaimModel>();
        }

        /// <summary>
        /// The account id is used as the inmemory cache key.
        /// Do not use the account id on a ui level to see what user has what account id, since the account id
        /// is recreated on each request so users can be updated
        /// </summary>
        public string AccountId { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// Not selected by the lookup queries; logins are checked through the validateUser
        /// mutation.
        /// </summary>
        public string Password { get; set; }

        public List<AuthClaimModel> UserClaims { get; set; }
    }
}
