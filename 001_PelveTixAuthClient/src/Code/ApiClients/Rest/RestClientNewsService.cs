/*
 * Reads a news feed and posts news items through a news REST service whose base URL is
 * NewsSettingsConnection.ApiUrl. Each of the three methods first applies basic authentication with
 * the client name and key from those settings. Newsfeed sends a GET to /newsfeed, filtered by a
 * start tick. The other two methods PUT their request objects to /likeablewebfeed and /newsimport.
 */
using System.Collections.Generic;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Models.News;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    public class RestClientNewsService : RestClientBaseService, IClientNewsService
    {
        IAuthContractLogger _logger;
        NewsSettingsConnection _newsSettingsConnection;
        public RestClientNewsService(NewsSettingsConnection newsSettingsConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, AuthApiHelper apiHelper) :
            base(new AuthClientConnection { ApiUrl = newsSettingsConnection.ApiUrl }, logger, clientHelper, apiHelper)
        {
            _logger = logger;
            _newsSettingsConnection = newsSettingsConnection;
        }
        /// <summary>
        /// Only StartTick from the request is sent; any other fields on NewsFeedRequest are not
        /// passed on.
        /// </summary>
        public NewsFeedResponse Newsfeed(NewsFeedRequest newsFeedRequest)
        {
            ApplyBasicAuthentication(_newsSettingsConnection.ClientName, _newsSettingsConnection.ClientSecurityKey);

            var queryStringParams = new List<System.Tuple<string, object>>
            {
                new System.Tuple<string, object>("StartTick", newsFeedRequest.StartTick)
            };

            return Get<NewsFeedResponse>("/newsfeed",  queryStringParams);
        }

        /// <summary>
        /// The item is sent as the PUT body, and the server's version of the item is returned in
        /// its place.
        /// </summary>
        public NewsLikeableWebFeedItem LikeableWebFeedPost(NewsLikeableWebFeedItem likeableWebFeedItem)
        {
            ApplyBasicAuthentication(_newsSettingsConnection.ClientName, _newsSettingsConnection.ClientSecurityKey);

            return Put<NewsLikeableWebFeedItem>("/likeablewebfeed", likeableWebFeedItem);
        }

        public NewsImportResult ImportNews(NewsImportRequest newsImportRequest)
        {
            ApplyBasicAuthentication(_newsSettingsConnection.ClientName, _newsSettingsConnection.ClientSecurityKey);

            return Put<NewsImportResult>("/newsimport", newsImportRequest);
        }

    }
}
