namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// The kind of value a custom field holds.
    /// </summary>
    public enum AuthCustomFieldDataType
    {
        Integer,
        Boolean,
        String,
        Decimal,
        DateTime,
        Date
    }
}
