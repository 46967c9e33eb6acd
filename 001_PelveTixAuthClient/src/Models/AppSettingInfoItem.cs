/*
 * Name and value pair describing one application setting entry.
 */
namespace PelveTix.Auth.Client.Models
{
    public class AppSettingInfoItem
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
