/*
 * Image shipped inline as a file name with Base64-encoded content.
 */
namespace PelveTix.Auth.Client.Models.News
{
    public class NewsLikeableWebFeedPhotoDataItem
    {
        public string FileName { get; set; }
        public string DataAsBase64 { get; set; }
    }
}
