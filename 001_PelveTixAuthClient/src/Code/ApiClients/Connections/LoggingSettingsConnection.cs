/*
 * Logging connection settings, identical to BaseSettingsConnection with no added members.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.Connections
{
    public class LoggingSettingsConnection : BaseSettingsConnection
    {
    }
}
