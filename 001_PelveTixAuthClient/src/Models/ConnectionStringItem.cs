/*
 * Holds one connection string entry: its name, value and provider name.
 */
namespace PelveTix.Auth.Client.Models
{
    public class ConnectionStringItem
    {
        public string Name { get; set; }
        public string ConnectionString { get; set; }
        public string ProviderName { get; set; }
    }
}
