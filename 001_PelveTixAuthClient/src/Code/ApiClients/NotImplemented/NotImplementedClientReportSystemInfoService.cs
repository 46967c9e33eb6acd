/*
 * Returns true for any command message and does nothing else with it.
 */
using PelveTix.Auth.Client.Models;

namespace PelveTix.Auth.Client.Code.ApiClients.NotImplemented
{
    public class NotImplementedClientReportSystemInfoService : IClientReportInfoService
    {
        public bool SendCommandMessage(CommandMessageWebContract commandMessage)
        {
            return true;
        }
    }
}
