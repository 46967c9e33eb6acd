/*
 * Filter for news streams by state: active, inactive or all.
 */
namespace PelveTix.Auth.Client.Types.News
{
    public enum NewsStreamActiveType
    {
        Active = 0,
        Inactive = 1,
        All = 2
    }
}
