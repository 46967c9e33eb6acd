using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// The accounts of one user.
    /// </summary>
    public class AuthSharedUserAccountsModel
    {
        public string UserId { get; set; }
        public List<AuthAccountModel> Accounts { get; set; }
    }
}
