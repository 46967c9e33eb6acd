/*
 * Holds a name paired with a value, both settable strings.
 */
namespace PelveTix.Auth.Client.Models
{
    public class AppSettingInfo
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
