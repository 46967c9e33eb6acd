namespace PelveTix.Auth.Client.Types.News
{
    public enum NewsSourceSystemType
    {
        Facebook = 0,
        Instagram = 1,
        Youtube = 2,
        LikeableWeb = 3,     // Not a 'true' Social media, this is used to feed internal posts to the system
        /// <summary>
        /// Value 100 stands apart from the numbered social sources.
        /// </summary>
        Aggregated = 100,
    }
}
