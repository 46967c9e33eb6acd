using PelveTix.Auth.Client.Models;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Client.Types;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    /// <summary>
    /// Sends command messages to the report server, then to the additional report server when the
    /// first fails, with basic authentication from the report connection settings.
    /// </summary>
    public class RestClientReportSystemInfoService : RestClientBaseService, IClientReportInfoService
    {
        IAuthContractLogger _logger;
        Connections.ReportInfoSettingsConnection _reportInfoSettingsConnection;
        public RestClientReportSystemInfoService(Connections.ReportInfoSettingsConnection reportInfoSettingsConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, AuthApiHelper apiHelper) :
            base(CreateClientConnection(reportInfoSettingsConnection.ReportServerUrl, reportInfoSettingsConnection.AdditionalReportServerUrl), logger, clientHelper, apiHelper)
        {
            _logger = logger;
            _reportInfoSettingsConnection = reportInfoSettingsConnection;
        }

        /// <summary>
        /// Succeeds, as the file storage client does, only for a reply with a positive
        /// CommandMessageId and a Success status.
        /// </summary>
        public bool SendCommandMessage(CommandMessageWebContract commandMessage)
        {
            ApplyBasicAuthentication(_reportInfoSettingsConnection.ClientName, _reportInfoSettingsConnection.ClientSecurityKey);

            if (string.IsNullOrEmpty(commandMessage.UserApiKey))
                commandMessage.UserApiKey = _reportInfoSettingsConnection.UserApiKey;

            var reply = Put<CommandMessageWebContract>("/api/commandmessages", commandMessage);

            if (reply != null && reply.CommandMessageId > 0)
            {
                return reply.ResponseStatus == ResponseStatusType.Success;
            }

            _logger.LogWarning("Failed to send command message!");

            return false;
        }
    }
}
