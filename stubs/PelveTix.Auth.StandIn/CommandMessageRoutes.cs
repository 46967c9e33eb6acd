// Stand-in for the file storage and report servers: keeps the command messages they are sent.
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using PelveTix.Auth.Client.Models;
using PelveTix.Auth.Client.Types;

namespace PelveTix.Auth.StandIn
{
    /// <summary>
    /// The /api/commandmessages route: each message kept gets the next id and a Success status.
    /// </summary>
    public class CommandMessageRoutes
    {
        private readonly List<CommandMessageWebContract> _messages = new List<CommandMessageWebContract>();

        public void Map(IEndpointRouteBuilder routes)
        {
            routes.MapPut("/api/commandmessages", (CommandMessageWebContract message) =>
            {
                lock (_messages)
                {
                    _messages.Add(message);
                    message.CommandMessageId = _messages.Count;
                }
                message.ResponseStatus = ResponseStatusType.Success;
                return message;
            });
        }
    }
}
