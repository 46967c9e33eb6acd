/*
 * The kind of entity a log message refers to; SpecifiedByTypeName has the value 100.
 */
namespace PelveTix.Auth.Client.Models.Logging
{
    public enum LoggingMessageEntityType
    {
        None = 0,
        Vendor = 1,
        Customer = 2,
        Partner = 3,
        SpecifiedByTypeName = 100
    }
}
