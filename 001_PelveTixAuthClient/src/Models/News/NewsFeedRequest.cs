using System.ComponentModel;

namespace PelveTix.Auth.Client.Models.News
{
    /// <summary>
    /// Asks for feeds from a start point onward.
    /// </summary>
    public class NewsFeedRequest
    {
        /// <summary>
        /// Time to start from. (server time, no participation of client)
        /// </summary>
        [DefaultValue(0)]
        public long StartTick { get; set; }
    }
}
