// Stand-in for the news server: keeps the feeds it is sent, each with a rising tick, and serves
// the feeds after a tick.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using PelveTix.Auth.Client.Models.News;
using PelveTix.Auth.Client.Types.News;

namespace PelveTix.Auth.StandIn
{
    /// <summary>
    /// The /newsimport, /likeablewebfeed and /newsfeed routes.
    /// </summary>
    public class NewsRoutes
    {
        private readonly Dictionary<string, (long Tick, NewsFeedModel Feed)> _feeds = new Dictionary<string, (long Tick, NewsFeedModel Feed)>();
        private long _lastTick;
        private long _lastFeedId;

        public void Map(IEndpointRouteBuilder routes)
        {
            routes.MapPut("/newsimport", (NewsImportRequest request) => Import(request));
            routes.MapPut("/likeablewebfeed", (NewsLikeableWebFeedItem item) => Post(item));
            routes.MapGet("/newsfeed", (long startTick) => Feed(startTick));
        }

        private NewsImportResult Import(NewsImportRequest request)
        {
            var result = new NewsImportResult();
            lock (_feeds)
            {
                foreach (var feed in request.NewsFeeds)
                {
                    if (!string.IsNullOrEmpty(feed.LikeableWebFeedId) && _feeds.ContainsKey(feed.LikeableWebFeedId))
                    {
                        result.NumberOfSuccessfulNewsUpdated++;
                    }
                    else
                    {
                        result.NumberOfSuccessfulNewsCreated++;
                    }
                    Keep(feed);
                }
                foreach (var feedId in request.NewsFeedsToDelete ?? new List<string>())
                {
                    if (_feeds.Remove(feedId))
                    {
                        result.NumberOfSuccessfulNewsDeleted++;
                    }
                    else
                    {
                        result.NumberOfFailedNewsDeleted++;
                        result.Errors.Add("News feed " + feedId + " not found!");
                    }
                }
            }
            result.IsSuccess = result.Errors.Count == 0;
            return result;
        }

        private NewsLikeableWebFeedItem Post(NewsLikeableWebFeedItem item)
        {
            lock (_feeds)
            {
                var feed = Keep(new NewsFeedModel
                {
                    LikeableWebFeedId = item.LikeableWebFeedId,
                    PostId = item.PostId,
                    Caption = item.Caption,
                    UserId = item.UserId,
                    UserName = item.UserName,
                    Href = item.Href,
                    RawHtml = item.RawHtml,
                    Created = item.Created,
                    Updated = item.Updated,
                    SourceSystem = NewsSourceSystemType.LikeableWeb
                });
                item.LikeableWebFeedId = feed.LikeableWebFeedId;
            }
            return item;
        }

        private NewsFeedResponse Feed(long startTick)
        {
            lock (_feeds)
            {
                var after = _feeds.Values.Where(x => x.Tick > startTick).OrderBy(x => x.Tick).ToList();
                return new NewsFeedResponse
                {
                    NewsFeeds = after.Select(x => x.Feed).ToList(),
                    NextStartTick = after.Count > 0 ? after.Last().Tick : startTick
                };
            }
        }

        private NewsFeedModel Keep(NewsFeedModel feed)
        {
            if (string.IsNullOrEmpty(feed.LikeableWebFeedId))
            {
                feed.LikeableWebFeedId = "LWF" + (++_lastFeedId);
            }
            _feeds[feed.LikeableWebFeedId] = (++_lastTick, feed);
            return feed;
        }
    }
}
