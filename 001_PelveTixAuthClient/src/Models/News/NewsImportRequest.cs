/*
 * Batch of news feeds to import plus ids to delete. NewsFeeds starts empty, while
 * NewsFeedsToDelete starts null.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.News
{
    public class NewsImportRequest 
    {
        public NewsImportRequest()
        {
            NewsFeeds = new List<NewsFeedModel>();
        }

        public string ImportId { get; set; }

        public List<NewsFeedModel> NewsFeeds { get; set; }

        public List<string> NewsFeedsToDelete { get; set; }
    }
}
