/*
 * Sends file data to a file storage server as a command message. SendFileData serializes the
 * contract to JSON and wraps it with CreateCommandMessageContract, tagged as image data and
 * stamped with the contract's build version. It then hands the message to SendCommandMessage,
 * which applies basic authentication from the settings, fills in the user API key if none is set,
 * and PUTs the message to /api/commandmessages. The base service is built from the settings'
 * ServerUrl alone, while the credentials and API key are read from the stored settings on each
 * send.
 */
using PelveTix.Auth.Client.Types;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Models;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Client.Models.Maintenance;
using System;
using PelveTix.Auth.Contract.SharedInterfaces;
using PelveTix.Auth.Client.Code.ApiClients.Rest;
using PelveTix.Auth.Client.Models.Image;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    public class RestClientFileStorageService: RestClientBaseService, IClientFileStorageService
    {
        IAuthContractLogger _logger;
        IAuthContractJsonConverter _jsonConverter;
        FileStorageSettingsConnection _fileStorageSettingsConnection;
        /// <summary>
        /// The base connection gets only ApiUrl, taken from ServerUrl; the settings object is kept
        /// so that each send can read ClientName, ClientSecurityKey and UserApiKey.
        /// </summary>
        public RestClientFileStorageService(FileStorageSettingsConnection fileStorageSettingsConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, IAuthContractJsonConverter jsonConverter, AuthApiHelper apiHelper) : 
            base(new AuthClientConnection { ApiUrl = fileStorageSettingsConnection.ServerUrl }, logger, clientHelper, apiHelper)
        {
            _logger = logger;
            _fileStorageSettingsConnection = fileStorageSettingsConnection;
            _jsonConverter = jsonConverter;
        }

        public bool SendFileData(FileDataContract fileDataContract)
        {
            var jsonData = _jsonConverter.SerializeObject(fileDataContract);
            var messageContract = CreateCommandMessageContract(jsonData, fileDataContract.ContractBuildVersion);

            return SendCommandMessage(messageContract);
        }

        /// <summary>
        /// The "1.0.0" default applies only when a caller omits the argument; SendFileData always
        /// passes the contract's own ContractBuildVersion. CreatedUtc is taken from the clock when
        /// the contract is built, not when it is sent.
        /// </summary>
        public CommandMessageWebContract CreateCommandMessageContract(string fileDataContractAsJsonData, string buildVersion = "1.0.0")
        {
            var messageContract = new CommandMessageWebContract
            {
                MessageType = MobileCommandMessageType.ImageData,
                Message = fileDataContractAsJsonData, 
                BuildNumber = buildVersion, 
                CreatedUtc = DateTime.UtcNow,
                CustomMessageTypeId = 0,
                CustomMessageTypeName = "ImageData"
            };

            return messageContract;
        }

        public bool SendCommandMessage(CommandMessageWebContract commandMessage)
        {
            ApplyBasicAuthentication(_fileStorageSettingsConnection.ClientName, _fileStorageSettingsConnection.ClientSecurityKey);

            // A UserApiKey the caller already set is kept; only a null or empty key is replaced
            // with the one from the settings.
            if (string.IsNullOrEmpty(commandMessage.UserApiKey))
                commandMessage.UserApiKey = _fileStorageSettingsConnection.UserApiKey;

            var reply = Put<CommandMessageWebContract>("/api/commandmessages", commandMessage);

            // True needs all three: a non-null reply, a positive CommandMessageId and a Success
            // status. A reply with id 5 but another status returns false without the warning; a
            // null reply or an id of 0 logs the warning and returns false.
            if (reply != null)
            {
                if (reply.CommandMessageId > 0)
                {
                    if (reply.ResponseStatus == ResponseStatusType.Success)
                        return true;
                    else
                        return false;
                }
            }

            _logger.LogWarning("Failed to send command message!");

            return false;
        }
    }
}
