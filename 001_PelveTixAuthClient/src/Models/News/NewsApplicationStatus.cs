using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.News
{
    /// <summary>
    /// Per application news counts, in total and by state and stream.
    /// </summary>
    public class NewsApplicationStatus
    {
        public NewsApplicationStatus()
        {
            // All four stream lists are created here, so callers may add without a null check.
            NumOfFacebookFeedStreamItems = new List<NewsNumFeedStreamItem>();

            NumOfInstagramFeedStreamItems = new List<NewsNumFeedStreamItem>();

            NumOfYoutubeFeedStreamItems = new List<NewsNumFeedStreamItem>();

            NumOfLikeableWebFeedStreamItems = new List<NewsNumFeedStreamItem>();
        }

        /// <summary>
        /// App Id
        /// </summary>
        public string ApplicationId { get; set; }

        public string ApplicationName { get; set; }

        /// <summary>
        /// Contain the total number of news feeds,(non deleted)
        /// </summary>
        public int TotalNumFeeds { get; set; }

        /// <summary>
        /// Contain the total number of waiting news Feeds
        /// </summary>
        public int TotalNumWaitingFeeds { get; set; }

        /// <summary>
        /// Contain the total number of published news Feeds
        /// </summary>
        public int TotalNumPublishedFeeds { get; set; }

        /// <summary>
        /// Contain the total number of deleted news Feeds
        /// </summary>
        public int TotalNumDeletedFeeds { get; set; }

        /// <summary>
        /// Contain the total number of facebook Feeds
        /// </summary>
        public List<NewsNumFeedStreamItem> NumOfFacebookFeedStreamItems { get; set; }

        /// <summary>
        /// Contain the total number of instagram Feeds
        /// </summary>
        public List<NewsNumFeedStreamItem> NumOfInstagramFeedStreamItems { get; set; }

        /// <summary>
        /// Contain the total number of youtube Feeds
        /// </summary>
        public List<NewsNumFeedStreamItem> NumOfYoutubeFeedStreamItems { get; set; }

        /// <summary>
        /// Counts per likeable web stream, like the three lists above.
        /// </summary>
        public List<NewsNumFeedStreamItem> NumOfLikeableWebFeedStreamItems { get; set; }
    }

    /// <summary>
    /// Feed count for one stream.
    /// </summary>
    public class NewsNumFeedStreamItem
    {
        public string StreamId { get; set; }
        public string StreamName { get; set; }
        public int NumOfFeedsCount { get; set; }
    }
}
