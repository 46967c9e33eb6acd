using PelveTix.Auth.Client.Models;
using PelveTix.Auth.Client.Models.Image;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    /// <summary>
    /// Client contract for the file storage service. Messages are queued and processed later, not
    /// handled during the call.
    /// </summary>
    public interface IClientFileStorageService
    {
        /// <summary>
        /// Writes a string to the file queue, will be processed by the filestorage background service. 
        /// </summary>
        /// <param name="commandMessage"></param>
        bool SendCommandMessage(CommandMessageWebContract commandMessage);

        /// <summary>
        /// Create a command message
        /// </summary>
        /// <param name="fileDataContractAsJsonData"></param>
        /// <param name="buildVersion"></param>
        CommandMessageWebContract CreateCommandMessageContract(string fileDataContractAsJsonData, string buildVersion = "1.0.0");

        

        /// <summary>
        /// POST: api/Files/AddFileData
        /// </summary>
        /// <param name="fileDataContract"></param>
        /// <returns></returns>
        bool SendFileData(FileDataContract fileDataContract);

    }
}
