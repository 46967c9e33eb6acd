using System;

namespace PelveTix.Auth.Client.Models.Logging
{
    /// <summary>
    /// A sign of life from a client.
    /// </summary>
    public class HeartbeatMessage
    {
        public string ClientName { get; set; }
        public DateTime CreatedUtc { get; set; }
    }
}
