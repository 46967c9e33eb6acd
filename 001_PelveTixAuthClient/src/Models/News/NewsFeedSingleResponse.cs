/*
 * Wraps the single news feed item returned for one id.
 */
namespace PelveTix.Auth.Client.Models.News
{
    public class NewsFeedSingleResponse
    {
        public NewsFeedModel NewsFeed { get; set; }
    }
}
