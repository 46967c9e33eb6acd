/*
 * Requests one news feed item by its LikeableWebFeedId.
 */
namespace PelveTix.Auth.Client.Models.News
{
    public class NewsFeedSingleRequest
    {
        public string LikeableWebFeedId { get; set; }
    }
}
