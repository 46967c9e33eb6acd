using PelveTix.Auth.Client.Models.Logging;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    /// <summary>
    /// Client contract for the logging service. The send methods return whether the message was
    /// accepted.
    /// </summary>
    public interface IClientLoggingService
    {
        /// <summary>
        /// Writes a string to the log queue, will be processed by the logging background service. 
        /// </summary>
        /// <param name="logMessage"></param>
        bool SendLogMessage(LogMessage logMessage);

        /// <summary>
        /// Writes a string to the log queue, will be processed by the logging background service. 
        /// </summary>
        /// <param name="logMessageList"></param>
        bool SendLogMessages(LogMessageList logMessageList);

        /// <summary>
        /// Sends a heartbeat message to the logging service.
        /// </summary>
        bool SendHeartbeatMessage(HeartbeatMessage heartbeatMessage);
    }
}
