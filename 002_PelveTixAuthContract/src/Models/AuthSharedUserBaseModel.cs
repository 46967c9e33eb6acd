using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// An active user with roles and custom field values as text.
    /// </summary>
    public class AuthSharedUserBaseModel
    {
        public string UserId { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public bool IsMultiTenant { get; set; }
        public List<AuthSharedUserRoleModel> Roles { get; set; }
        public List<AuthSharedUserCustomFieldWithStringValueModel> CustomFieldWithStringValueModels { get; set; }
    }
}
