namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// A custom field defined for a tenant.
    /// </summary>
    public class AuthCustomFieldModel
    {
        public string CustomFieldId { get; set; }
        public string Title { get; set; }
        public AuthCustomFieldDataType DataType { get; set; }
        public string TenantId { get; set; }
    }
}
