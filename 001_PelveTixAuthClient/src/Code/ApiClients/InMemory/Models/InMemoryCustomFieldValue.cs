namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    /// <summary>
    /// One custom field value; from the back-end the value always arrives as a string whatever the
    /// field type.
    /// </summary>
    public class InMemoryCustomFieldValue
    {
        /// <summary>
        /// The unique id of this specific custom field
        /// </summary>
        public string CustomFieldId { get; set; }

        /// <summary>
        /// The string value of the custom field, from the back-end the value can only be sent the values back as a string.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// The id of the tenant this custom field belongs to
        /// </summary>
        public string TenantId { get; set; }
    }
}
