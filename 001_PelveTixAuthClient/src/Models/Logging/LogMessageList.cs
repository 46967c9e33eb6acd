using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.Logging
{
    /// <summary>
    /// A batch of log messages sent in one call.
    /// </summary>
    public class LogMessageList
    {
        public LogMessageList()
        {
            LogMessages = new List<LogMessage>();
        }

        public List<LogMessage> LogMessages { get; set; }
    }
}
