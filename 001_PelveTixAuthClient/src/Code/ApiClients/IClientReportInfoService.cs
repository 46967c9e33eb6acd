using PelveTix.Auth.Client.Models;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    /// <summary>
    /// Client contract for sending command messages to the report server.
    /// </summary>
    public interface IClientReportInfoService
    {
        bool SendCommandMessage(CommandMessageWebContract commandMessage);
    }
}
