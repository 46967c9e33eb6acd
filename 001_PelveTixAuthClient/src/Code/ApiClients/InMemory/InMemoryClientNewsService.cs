/*
 * Stands in for the news service without storing anything. Import and like requests get
 * default-constructed objects back, and the feed always holds one fixed item.
 */
using PelveTix.Auth.Client.Models.News;
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory
{
    public class InMemoryClientNewsService : IClientNewsService
    {
        public NewsImportResult ImportNews(NewsImportRequest newsImportRequest)
        {
            return new NewsImportResult();
        }

        public NewsLikeableWebFeedItem LikeableWebFeedPost(NewsLikeableWebFeedItem likeableWebFeedItem)
        {
            return new NewsLikeableWebFeedItem();
        }

        /// <summary>
        /// The request is ignored; each call builds a fresh response with the same single literal
        /// item, which is enough for callers that render a feed.
        /// </summary>
        public NewsFeedResponse Newsfeed(NewsFeedRequest newsFeedRequest)
        {
            return new NewsFeedResponse
            {
                NewsFeeds = new List<NewsFeedModel>()
                {
                    new NewsFeedModel()
                    {
                        LikeableWebFeedId = "LWFId_001",
                        PostId = "PostId_1234",
                        Caption = "Caption",
                        Text = "Text",
                        Tags = "tag1, tag2"
                    }
                }
            };
        }

    }
}
