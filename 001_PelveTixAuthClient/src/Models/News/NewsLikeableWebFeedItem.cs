using System;
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.News
{
    /// <summary>
    /// A likeable web feed item as sent over the NewsFeedItem_PUT route.
    /// </summary>
    public class NewsLikeableWebFeedItem
    {
        public NewsLikeableWebFeedItem()
        {
            // Both photo lists start empty, never null, on a new item.
            Photos = new List<NewsLikeableWebFeedPhotoItem>();
            DataPhotos = new List<NewsLikeableWebFeedPhotoDataItem>();
        }
        public string LikeableWebFeedId { get; set; }

        public string PostId { get; set; }

        public string LikeableWebStreamId { get; set; }

        public string Caption { get; set; }
        public string UserId { get; set; }

        public string UserName { get; set; }

        public string UserPresentationName { get; set; }

        public string LocationName { get; set; }

        public decimal? Latitude { get; set; }

        public decimal? Longitude { get; set; }

        public string Href { get; set; }

        public string HrefTitle { get; set; }

        public string HrefDescription { get; set; }

        public IList<NewsLikeableWebFeedPhotoItem> Photos { get; set; }

        /// <summary>
        /// Why datapohots? the hmtl, can contain a link or other ways of images, that are too big to be added as photos
        /// </summary>
        public IList<NewsLikeableWebFeedPhotoDataItem> DataPhotos { get; set; }

        public string ApplicationId { get; set; }

        public string ClientId { get; set; }

        public DateTime Created { get; set; }

        public DateTime Updated { get; set; }

        public string RawHtml { get; set; }

        /// <summary>
        /// Url shared link on the news items. description etc
        /// </summary>
        public string SharedLink { get; set; }

        /// <summary>
        /// Contains image url of the news items
        /// </summary>
        public string SharedLinkImageUrl { get; set; }

        /// <summary>
        /// Shared description of this news items
        /// </summary>
        public string SharedDescription { get; set; }

        /// <summary>
        /// Shared title of the news items
        /// </summary>
        public string SharedTitle { get; set; }
    }
}
