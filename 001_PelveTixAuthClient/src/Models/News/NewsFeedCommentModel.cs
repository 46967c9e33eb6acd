/*
 * Comment attached to a news feed item, with its like count.
 */
namespace PelveTix.Auth.Client.Models.News
{
    public class NewsFeedCommentModel
    {
        public string Text { get; set; }

        public long Likes { get; set; }
    }
}
