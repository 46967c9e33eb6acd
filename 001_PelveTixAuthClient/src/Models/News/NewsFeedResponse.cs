/*
 * Page of news feeds plus the tick for the next request; the feed list starts empty rather than
 * null.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.News
{
    public class NewsFeedResponse
    {
        public NewsFeedResponse()
        {
            NewsFeeds = new List<NewsFeedModel>();
        }

        public IEnumerable<NewsFeedModel> NewsFeeds { get; set; }

        public long NextStartTick { get; set; }
    }
}
