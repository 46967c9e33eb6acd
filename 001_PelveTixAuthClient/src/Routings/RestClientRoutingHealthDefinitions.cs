/*
 * Relative paths for health endpoints, in save, get and remove sets for the health user, daily
 * statistics and daily meals. Saves use PUT, reads GET and removals DELETE, and the get paths for
 * statistics and meals are plural.
 */
namespace PelveTix.Auth.Client.Routings
{
    public class RestClientRoutingHealthDefinitions
    {
        public const string SaveHealthUser_Put = "/health/SaveHealthUser";
        public const string GetHealthUser_Get = "/health/GetHealthUser";
        public const string RemoveHealthUser_Delete = "/health/RemoveHealthUser";

        public const string SaveUserDailyStatistic_Put = "/health/SaveUserDailyStatistic";
        public const string GetUserDailyStatistics_Get = "/health/GetUserDailyStatistics";
        public const string RemoveUserDailyStatistic_Delete = "/health/RemoveUserDailyStatistic";

        public const string SaveUserDailyMeal_Put = "/health/SaveUserDailyMeal";
        public const string GetUserDailyMeals_Get = "/health/GetUserDailyMeals";
        public const string RemoveUserDailyMeal_Delete = "/health/RemoveUserDailyMeal";
    }
}
