/*
 * Records heartbeat and log messages in public lists instead of sending them anywhere, so a test
 * can inspect what was sent; every send reports success.
 */
using PelveTix.Auth.Client.Models.Logging;
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory
{
    public class InMemoryClientLoggingService : IClientLoggingService
    {
        public InMemoryClientLoggingService()
        {
            HeartBeatMessages = new List<HeartbeatMessage>();
            LogMessages = new List<LogMessage>();
        }

        public List<HeartbeatMessage> HeartBeatMessages { get; set; }
        public List<LogMessage> LogMessages { get; set; }

        public bool SendHeartbeatMessage(HeartbeatMessage heartbeatMessage)
        {
            HeartBeatMessages.Add(heartbeatMessage);
            return true;
        }

        public bool SendLogMessage(LogMessage logMessage)
        {
            LogMessages.Add(logMessage);
            return true;
        }

        /// <summary>
        /// Appends the batch in its given order; a null logMessageList, or a null LogMessages list
        /// inside it, throws instead of returning false.
        /// </summary>
        public bool SendLogMessages(LogMessageList logMessageList)
        {
            LogMessages.AddRange(logMessageList.LogMessages);
            return true;
        }

    }
}
