using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// A user with accounts, roles, role claims and custom field values.
    /// </summary>
    public class AuthUserInfoAndClaimsModel : AuthUserBaseModel
    {
        public AuthUserInfoAndClaimsModel()
        {
            Accounts = new List<AuthAccountModel>();
        }

        public List<AuthAccountModel> Accounts { get; set; }
        public List<AuthRoleModel> Roles { get; set; }
        public List<AuthClaimModel> RoleClaims { get; set; }
        public List<AuthCustomFieldWithValueModel> CustomFieldValues { get; set; }
    }
}
