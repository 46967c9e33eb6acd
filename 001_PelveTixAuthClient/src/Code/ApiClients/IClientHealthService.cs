using System.Collections.Generic;
using PelveTix.Auth.Client.Models.Health;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    /// <summary>
    /// Client contract for health users, their daily statistics and their daily meals.
    /// </summary>
    public interface IClientHealthService
    {
        #region HEALTH_USER
        /// <summary> 
        /// This will save (add or update) the Health user
        /// </summary>
        /// <param name="healthUser"></param>
        /// <returns></returns>
        HealthUserReturnModel SaveHealthUser(HealthUser healthUser);

        /// <summary> 
        /// Get a Health user by id
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        HealthUser GetHealthUser(string userId);

        /// <summary> 
        /// Remove a Health user
        /// </summary>
        /// <param name="userId"></param>
        /// <returns></returns>
        bool RemoveHealthUser(string userId);

        #endregion

        #region USER_DAILY_STATISTIC

        /// <summary> 
        /// add new or update User Daily Statistic by given params
        /// </summary>
        /// <param name="userDailyStatistic"></param>
        /// <returns></returns>
        HealthUserDailyStatisticReturnModel SaveUserDailyStatistic(HealthUserDailyStatistic userDailyStatistic);

        /// <summary> 
        /// Get all User Daily Statistics for given user within a date period
        /// </summary>
        /// <param name="userPeriodParams"></param>
        /// <returns></returns>
        IEnumerable<HealthUserDailyStatistic> GetUserDailyStatistics(HealthUserPeriodParams userPeriodParams);

        /// <summary> 
        /// Removes a User Daily Statistic
        /// </summary>
        /// <param name="userId">User</param>
        /// <param name="healthUserDailyStatisticId"></param>
        /// <returns>bool</returns>
        bool RemoveUserDailyStatistic(string userId, string healthUserDailyStatisticId);

        #endregion

        #region USER_DAILY_MEAL

        /// <summary>
        /// Adds a meal, or updates one that already exists, returning the saved result.
        /// </summary>
        HealthUserDailyMealReturnModel SaveUserDailyMeal(HealthUserDailyMeal userDailyMeal);

        /// <summary> 
        /// Get all User Daily Meals for given user within a date period
        /// </summary>
        /// <param name="userPeriodParams"></param>
        /// <returns></returns>
        IEnumerable<HealthUserDailyMeal> GetUserDailyMeals(HealthUserPeriodParams userPeriodParams);
        
        /// <summary> 
        /// Removes a User Daily Meal
        /// </summary>
        /// <param name="userId">User</param>
        /// <param name="healthUserDailyMealId">HealthUserDailyMealId</param>
        /// <returns>bool</returns>
        bool RemoveUserDailyMeal(string userId, string healthUserDailyMealId);

        #endregion


    }
}
