namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// A custom field value as text, with its tenant.
    /// </summary>
    public class AuthSharedUserCustomFieldWithStringValueModel
    {
        public string CustomFieldId { get; set; }
        public string Value { get; set; }
        public string TenantId { get; set; }
    }
}
