namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// A custom field with its value in the member that fits its data type.
    /// </summary>
    public class AuthCustomFieldWithValueModel
    {
        public string CustomFieldId { get; set; }
        public string CustomFieldEntityId { get; set; }
        public string CustomFieldEntityName { get; set; }
        public string CustomFieldValueId { get; set; }
        public AuthCustomFieldDataType DataType { get; set; }
        public int? IntValue { get; set; }
        public bool? BoolValue { get; set; }
        public string StringValue { get; set; }
        public decimal? DecimalValue { get; set; }
        public string DateTimeValue { get; set; }
    }
}
