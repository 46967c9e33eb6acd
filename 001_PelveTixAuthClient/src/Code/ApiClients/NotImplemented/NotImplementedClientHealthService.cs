/*
 * Returns fixed placeholder results for every health call. Saves give default-constructed return
 * models, queries give a new HealthUser or an empty list, and removals report false. Nothing is
 * stored, so a save never shows up in a later get.
 */
using PelveTix.Auth.Client.Models.Health;

namespace PelveTix.Auth.Client.Code.ApiClients.NotImplemented
{
    public class NotImplementedClientHealthService : IClientHealthService
    {
        public HealthUserReturnModel SaveHealthUser(HealthUser healthUser)
        {
            return new HealthUserReturnModel();
        }

        /// <summary>
        /// Unlike the in-memory service, the result is never null: callers get an empty HealthUser
        /// for any userId.
        /// </summary>
        public HealthUser GetHealthUser(string userId)
        {
            return new HealthUser();
        }

        public bool RemoveHealthUser(string userId)
        {
            return false;
        }

        public HealthUserDailyStatisticReturnModel SaveUserDailyStatistic(HealthUserDailyStatistic userDailyStatistic)
        {
            return new HealthUserDailyStatisticReturnModel();
        }

        /// <summary>
        /// An empty list rather than null, so callers need no null check here, unlike the in-memory
        /// version for unknown users.
        /// </summary>
        public System.Collections.Generic.IEnumerable<HealthUserDailyStatistic> GetUserDailyStatistics(HealthUserPeriodParams userPeriodParams)
        {
            return new System.Collections.Generic.List<HealthUserDailyStatistic>();
        }

        public bool RemoveUserDailyStatistic(string userId, string healthUserDailyStatisticId)
        {
            return false;
        }

        public HealthUserDailyMealReturnModel SaveUserDailyMeal(HealthUserDailyMeal userDailyMeal)
        {
            return new HealthUserDailyMealReturnModel();
        }

        public System.Collections.Generic.IEnumerable<HealthUserDailyMeal> GetUserDailyMeals(HealthUserPeriodParams userPeriodParams)
        {
            return new System.Collections.Generic.List<HealthUserDailyMeal>();
        }

        public bool RemoveUserDailyMeal(string userId, string healthUserDailyMealId)
        {
            return false;
        }
    }
}
