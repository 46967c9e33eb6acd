/*
 * Video attached to a news feed item. Unlike PhotoIndex on photos, VideoIndex has no initializer,
 * so it starts at 0.
 */
namespace PelveTix.Auth.Client.Models.News
{
    public class NewsFeedVideoModel
    {
        public string LinkUrl { get; set; }

        public string PictureUrl { get; set; }

        public string EmbedHtml { get; set; }

        public long Height { get; set; }

        public long Width { get; set; }

        public string Filter { get; set; }


        public int VideoIndex { get; set; }
    }
}
