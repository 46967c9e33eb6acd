/*
 * Monitoring paths for PUT requests carrying one log message, a batch of messages, or a heartbeat.
 */
namespace PelveTix.Auth.Client.Routings
{
    public class RestClientRoutingLogDefinitions
    {
        public const string LogMessage_Put = "/monitoring/logMessage";

        public const string LogMessages_Put = "/monitoring/logMessages";

        public const string HeartbeatMessage_Put = "/monitoring/heartbeatMessage";
    }
}
