/*
 * Sends log messages, log message lists and heartbeat messages to a monitoring service. The base
 * connection is built with CreateClientConnection from both a primary and a secondary server URL,
 * not from a single ApiUrl. Each send applies basic authentication with the client name and key
 * from LoggingSettingsConnection, then PUTs to its own /monitoring route.
 */
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Models.Logging;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    public class RestClientLoggingService : RestClientBaseService, IClientLoggingService
    {
        IAuthContractLogger _logger;
        LoggingSettingsConnection _loggingSettingsConnection;

        /// <summary>
        /// CreateClientConnection is a base helper that takes both URLs; the settings object is
        /// kept for the credentials used on each send.
        /// </summary>
        public RestClientLoggingService(LoggingSettingsConnection loggingSettingsConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, AuthApiHelper apiHelper) :
            base(CreateClientConnection(loggingSettingsConnection.PrimaryServerUrl, loggingSettingsConnection.SecondaryServerUrl), logger, clientHelper, apiHelper)
        {
            _logger = logger;
            _loggingSettingsConnection = loggingSettingsConnection;
        }

        public bool SendLogMessage(LogMessage logMessage)
        {
            ApplyBasicAuthentication(_loggingSettingsConnection.ClientName, _loggingSettingsConnection.ClientSecurityKey);

            // The reply is requested as LogMessage on all three routes, and only whether it is
            // null decides the result; its content is never read.
            var result = Put<LogMessage>("/monitoring/logMessage", logMessage);

            return result != null ? true : false;
        }

        public bool SendLogMessages(LogMessageList logMessageList)
        {
            ApplyBasicAuthentication(_loggingSettingsConnection.ClientName, _loggingSettingsConnection.ClientSecurityKey);

            var result = Put<LogMessage>("/monitoring/logMessages", logMessageList);

            return result != null ? true : false;
        }

        public bool SendHeartbeatMessage(HeartbeatMessage heartbeatMessage)
        {
            ApplyBasicAuthentication(_loggingSettingsConnection.ClientName, _loggingSettingsConnection.ClientSecurityKey);

            var result = Put<LogMessage>("/monitoring/heartbeatMessage", heartbeatMessage);

            return result != null ? true : false;
        }
    }
}
