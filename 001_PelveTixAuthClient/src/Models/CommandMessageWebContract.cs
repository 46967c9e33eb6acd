/*
 * Command message contract built on BaseWebContract, so it also carries the user key, device id,
 * client name and a FailureUnhandled starting status.
 */
using System;
using PelveTix.Auth.Client.Types;

namespace PelveTix.Auth.Client.Models
{
    public class CommandMessageWebContract : BaseWebContract
    {
        public long CommandMessageId { get; set; }

        public MobileCommandMessageType MessageType { get; set; }
        public string Message { get; set; }

        public string BuildNumber { get; set; }

        public DateTime CreatedUtc { get; set; }

        public int CustomMessageTypeId { get; set; }
        public string CustomMessageTypeName { get; set; }
    }
}
