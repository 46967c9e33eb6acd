/*
 * Relative news service paths for single and multiple feed reads and for live feeds, plus PUT
 * routes for storing one likeable web feed item or a news import. None of them carry the /api
 * prefix.
 */
namespace PelveTix.Auth.Client.Routings
{
    public class RestClientRoutingNewsDefinitions
    {
        public const string NewsFeedRequest_GET = "/newsfeed";

        public const string NewsFeedsRequest_GET = "/newsfeeds";

        /// <summary>
        /// Route for N_CLIENT and N_SERVER communication
        /// </summary>
        public const string NewsLiveFeeds_GET = "/newslivefeeds";

        public const string NewsFeedItem_PUT = "/likeablewebfeed";

        public const string NewsImport_PUT = "/newsimport";
    }
}
