namespace PelveTix.Auth.Client.Types.News
{
    /// <summary>
    /// Values are grouped in tens: published, waiting, and deleted. Add new values within the
    /// matching group.
    /// </summary>
    public enum NewsStatusType
    {
        PublishedBySystem = 0,          // Prepublished automatically from Social media
        PublishedByUser = 1,            // User has manually published the news item        
        WaitingForUser = 10,            // Waiting for manual review from user
        DeletedByUser = 20,             // Post deleted by approving user
        DeletedBysystem = 21,           // Post deleted by the sytem (pre-filter worked)
    }
}
