/*
 * One log message with its entity type and its creation time.
 */
using System;

namespace PelveTix.Auth.Client.Models.Logging
{
    /// <summary>
    /// One log message.
    /// </summary>
    public class LogMessage
    {
        public string Message { get; set; }
        public LoggingMessageEntityType EntityType { get; set; }
        public DateTime CreatedUtc { get; set; }
    }
}
