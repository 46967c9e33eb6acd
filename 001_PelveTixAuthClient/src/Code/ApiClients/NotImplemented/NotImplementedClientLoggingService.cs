/*
 * Discards heartbeat and log messages and reports success for each, so callers that check the
 * result carry on as if sending worked.
 */
using PelveTix.Auth.Client.Models.Logging;

namespace PelveTix.Auth.Client.Code.ApiClients.NotImplemented
{
    public class NotImplementedClientLoggingService: IClientLoggingService
    {
        public bool SendHeartbeatMessage(HeartbeatMessage heartbeatMessage)
        {
            return true;
        }

        public bool SendLogMessage(LogMessage logMessage)
        {
            return true;
        }

        public bool SendLogMessages(LogMessageList logMessageList)
        {
            return true;
        }
    }
}
