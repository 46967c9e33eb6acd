/*
 * Returns default-constructed news objects for every call and ignores the requests. Unlike the
 * in-memory service, Newsfeed here leaves NewsFeeds unset instead of filling it with a sample
 * item.
 */
using PelveTix.Auth.Client.Models.News;

namespace PelveTix.Auth.Client.Code.ApiClients.NotImplemented
{
    public class NotImplementedClientNewsService : IClientNewsService
    {
        public NewsImportResult ImportNews(NewsImportRequest newsImportRequest)
        {
            return new NewsImportResult();
        }

        public NewsLikeableWebFeedItem LikeableWebFeedPost(NewsLikeableWebFeedItem likeableWebFeedItem)
        {
            return new NewsLikeableWebFeedItem();
        }

        public NewsFeedResponse Newsfeed(NewsFeedRequest newsFeedRequest)
        {
            return new NewsFeedResponse();
        }
    }
}
