/*
 * Accepts any command message and returns true without storing or forwarding it.
 */
using PelveTix.Auth.Client.Models;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory
{
    public class InMemoryClientReportSystemInfoService : IClientReportInfoService
    {
        public bool SendCommandMessage(CommandMessageWebContract commandMessage)
        {
            return true;
        }
    }
}
