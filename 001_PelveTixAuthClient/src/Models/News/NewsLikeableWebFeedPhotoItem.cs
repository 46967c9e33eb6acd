/*
 * Photo linked from a likeable web feed item. Its PhotoIndex starts at 0, unlike
 * NewsFeedPhotoModel, where it starts at 1.
 */
namespace PelveTix.Auth.Client.Models.News
{
    public class NewsLikeableWebFeedPhotoItem
    {
        public string LinkUrl { get; set; }

        public string Alt { get; set; }

        public long Width { get; set; }

        public long Height { get; set; }

        public int PhotoIndex { get; set; }
    }
}
