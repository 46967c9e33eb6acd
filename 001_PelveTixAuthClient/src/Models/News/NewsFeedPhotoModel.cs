/*
 * Describes one photo on a news feed item: its link, alt text, size and position. ToString renders
 * all five fields, each on its own line.
 */
namespace PelveTix.Auth.Client.Models.News
{
    public class NewsFeedPhotoModel
    {
        public NewsFeedPhotoModel()
        {
            // PhotoIndex starts at 1, so a photo whose position is never set counts as the first.
            PhotoIndex = 1;
        }

        public string LinkUrl { get; set; }

        public string Alt { get; set; }

        public long Width { get; set; }

        public long Height { get; set; }

        public int PhotoIndex { get; set; }

        public override string ToString()
        {
            return
                $"NewsFeedPhoto: \r\n                    LinkUrl={LinkUrl}, \r\n                    Alt={Alt}, \r\n                    Width={Width}, \r\n                    Height={Height},\r\n                    PhotoIndex={PhotoIndex}";
        }
    }
}
