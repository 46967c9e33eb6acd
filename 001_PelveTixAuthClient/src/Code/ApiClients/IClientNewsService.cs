using PelveTix.Auth.Client.Models.News;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    /// <summary>
    /// Client contract for reading, posting and importing news.
    /// </summary>
    public interface IClientNewsService
    {

        /// <summary>
        /// Method will return news depending on authorization at the news service
        /// </summary>
        /// <param name="newsFeedRequest"></param>
        /// <returns></returns>
        NewsFeedResponse Newsfeed(NewsFeedRequest newsFeedRequest);


        /// <summary>
        /// WARNING! Do not test this, it will add a dummy webfeed post to the likeable service
        /// </summary>
        /// <param name="likeableWebFeedItem"></param>
        /// <returns></returns>
        NewsLikeableWebFeedItem LikeableWebFeedPost(NewsLikeableWebFeedItem likeableWebFeedItem);
        

        /// <summary>
        /// Sends news to the import server.
        /// This is for importing news regardless of default connected social medias in for example Hub
        /// Tenant will be the one connected to the token (for instance the one connected to the authUser signin to Hub)
        /// You cannot specify tenant.
        /// </summary>
        /// <param name="newsImportRequest"></param>
        /// <returns></returns>
        NewsImportResult ImportNews(NewsImportRequest newsImportRequest);


    }
}
