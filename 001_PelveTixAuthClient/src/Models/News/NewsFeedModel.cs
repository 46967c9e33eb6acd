using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Client.Types.News;

namespace PelveTix.Auth.Client.Models.News
{
    /// <summary>
    /// One news feed item as sent to and from the news service.
    /// </summary>
    public class NewsFeedModel
    {
        public NewsFeedModel()
        {
            // Lists start empty; ToString still checks them for null since setters may clear them.
            Photos = new List<NewsFeedPhotoModel>();
            Videos = new List<NewsFeedVideoModel>();
            Comments = new List<NewsFeedCommentModel>();
        }

        /// <summary>
        /// HASh = Metadata.NewsId
        /// </summary>
        public string LikeableWebFeedId { get; set; }

        /// <summary>
        /// RAW = post.Id
        /// </summary>
        public string PostId { get; set; }

        /// <summary>
        /// HASh = Metadata.Caption
        /// </summary>
        public string Caption { get; set; }

        /// <summary>
        /// HASh = Metadata.NewsText
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// HASh = Metadata.Tags
        /// </summary>
        public string Tags { get; set; }

        /// <summary>
        /// HASh = Metadata.UserId
        /// </summary>
        public string UserId { get; set; }

        public string UserName { get; set; }
        public string UserPresentationName { get; set; }


        /// <summary>
        /// RAW = location.Name
        /// </summary>
        public string LocationName { get; set; }

        /// <summary>
        /// RAW = location.Latitude
        /// </summary>
        public decimal? Latitude { get; set; }

        /// <summary>
        /// RAW = location.Longitude
        /// </summary>
        public decimal? Longitude { get; set; }

        /// <summary>
        /// HASh = Metadata.Likes
        /// </summary>
        public long Likes { get; set; }

        /// <summary>
        /// HASh = Metadata.Dislikes
        /// </summary>
        public long Dislikes { get; set; }

        /// <summary>
        /// HASh = Metadata.ViewCount
        /// </summary>
        public long ViewCount { get; set; }

        /// <summary>
        /// RAW = post.Href
        /// </summary>
        public string Href { get; set; }

        /// <summary>
        /// RAW = post.HrefTitle
        /// </summary>
        public string HrefTitle { get; set; }

        /// <summary>
        /// RAW = post.HrefDescription
        /// </summary>
        public string HrefDescription { get; set; }

        public NewsAttachedMediaType AttachedMediaType { get; set; }
        /// <summary>
        /// Where the news items is status is para catlog tool
        /// </summary>
        public NewsStatusType StatusType { get; set; }
        /// <summary>
        /// Removed is kept apart from StatusType.
        /// </summary>
        public bool Removed { get; set; }

        public NewsSourceSystemType SourceSystem { get; set; }

        /// <summary>
        /// News Source
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// News Url
        /// </summary>
        public string SourceUrl { get; set; }

        /// <summary>
        /// Link on News
        /// </summary>
        public string SharedLink { get; set; }

        /// <summary>
        /// Image Url
        /// </summary>
        public string SharedLinkImageUrl { get; set; }


        /// <summary>
        /// Description of the news items
        /// </summary>
        public string SharedDescription { get; set; }

        /// <summary>
        /// The title of this news item
        /// </summary>
        public string SharedTitle { get; set; }

        /// <summary>
        /// RAW = post.Created
        /// </summary>
        public DateTime Created { get; set; }

        /// <summary>
        /// RAW = post.Updated
        /// </summary>
        public DateTime Updated { get; set; }

        /// <summary>
        /// Time the service last changed the item, kept apart from Updated.
        /// </summary>
        public DateTime ServiceUpdated { get; set; }

        public List<NewsFeedCommentModel> Comments { get; set; }

        public List<NewsFeedPhotoModel> Photos { get; set; }

        public List<NewsFeedVideoModel> Videos { get; set; }

        public string RawHtml { get; set; }

        /// <summary>
        /// Builds a multi line text of all fields for logs.
        /// </summary>
        public override string ToString()
        {
            var photosString = string.Empty;
            var videosString = string.Empty;
            var commentsString = string.Empty;

            if (Photos != null)
            {
                // Each photo adds one line, for example two photos give two lines starting
                // "LinkUrl:".
                photosString =
                    Photos.Aggregate(string.Empty,
                        (current, photo) =>
                            current +
                            $"\nLinkUrl: {photo.LinkUrl} | Width: {photo.Width} | Height: {photo.Height} | Alt: {photo.Alt}");
            }

            if (Videos != null)
            {
                videosString = Videos.Aggregate(string.Empty, (current, video) => current + $"\nLinkUrl: {video.LinkUrl}");
            }

            if (Comments != null)
            {
                commentsString = Comments.Aggregate(string.Empty,
                    (current, comment) => current + $"\nText: {comment.Text} | Likes:{comment.Likes}");
            }

            return
                $"NewsFeed: \r\nLikeableWebFeedId={LikeableWebFeedId}, \r\nPostId={PostId}, \r\nCaption={Caption}, \r\nText={Text}, \r\nTags={Tags}, \r\nUserId={UserId}\r\nUserName={UserName}\r\nUserPresentationName={UserPresentationName}\r\nStatusType={StatusType},\r\nLocationName={LocationName},\r\nLatitude={(!Latitude.HasValue ? "" : Latitude.ToString())},\r\nLongitude={(!Longitude.HasValue ? "" : Longitude.ToString())},\r\nLikes={Likes},\r\nDislikes={Dislikes},\r\nViewCount={ViewCount},\r\nHref={Href},\r\nHrefTitle={HrefTitle},\r\nHrefDescription={HrefDescription},\r\nAttachedMediaType={AttachedMediaType},\r\nSourceSystem={SourceSystem},\r\nSource={Source},\r\nCreated={Created},\r\nUpdated={Updated},\r\nServiceUpdated={ServiceUpdated},\r\nSourceUrl={SourceUrl},\r\nSharedLink={SharedLink},\r\nSharedLinkImageUrl={SharedLinkImageUrl},\r\nSharedDescription={SharedDescription},\r\nSharedTitle={SharedTitle}\r\n------\r\nPhotos={photosString}\r\n------ \r\nVideos={videosString}\r\n------\r\nComments={commentsString}";

        }
    }
}
