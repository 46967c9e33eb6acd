// Stand-in for the logging (monitoring) server: keeps what arrives in the library's own
// InMemoryClientLoggingService.
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using PelveTix.Auth.Client.Code.ApiClients.InMemory;
using PelveTix.Auth.Client.Models.Logging;

namespace PelveTix.Auth.StandIn
{
    /// <summary>
    /// The /monitoring routes; each answers a LogMessage for what it kept.
    /// </summary>
    public class MonitoringRoutes
    {
        private readonly InMemoryClientLoggingService _logging = new InMemoryClientLoggingService();

        public void Map(IEndpointRouteBuilder routes)
        {
            routes.MapPut("/monitoring/logMessage", (LogMessage logMessage) =>
            {
                lock (_logging)
                {
                    _logging.SendLogMessage(logMessage);
                }
                return logMessage;
            });
            routes.MapPut("/monitoring/logMessages", (LogMessageList logMessageList) =>
            {
                lock (_logging)
                {
                    _logging.SendLogMessages(logMessageList);
                }
                return logMessageList.LogMessages.FirstOrDefault();
            });
            routes.MapPut("/monitoring/heartbeatMessage", (HeartbeatMessage heartbeatMessage) =>
            {
                lock (_logging)
                {
                    _logging.SendHeartbeatMessage(heartbeatMessage);
                }
                return new LogMessage { Message = "Heartbeat from " + heartbeatMessage.ClientName, CreatedUtc = heartbeatMessage.CreatedUtc };
            });
        }
    }
}
