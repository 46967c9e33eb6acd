// Stand-in for the health server: binds the query values into the health models and answers
// through the library's own InMemoryClientHealthService.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using PelveTix.Auth.Client.Code.ApiClients.InMemory;
using PelveTix.Auth.Client.Models.Health;

namespace PelveTix.Auth.StandIn
{
    /// <summary>
    /// The nine /health routes of RestClientRoutingHealthDefinitions.
    /// </summary>
    public class HealthRoutes
    {
        private readonly InMemoryClientHealthService _health = new InMemoryClientHealthService();

        public void Map(IEndpointRouteBuilder routes)
        {
            routes.MapPut("/health/SaveHealthUser", (string userId, string healthUserId, int bornYear, int gender, int lengthInCentimeters, decimal goalWeightInKilos) =>
                Locked(() => _health.SaveHealthUser(new HealthUser
                {
                    UserId = userId,
                    HealthUserId = healthUserId,
                    BornYear = bornYear,
                    Gender = gender,
                    LengthInCentimeters = lengthInCentimeters,
                    GoalWeightInKilos = goalWeightInKilos
                })));
            routes.MapGet("/health/GetHealthUser", (string userId) => Locked(() => _health.GetHealthUser(userId)));
            routes.MapDelete("/health/RemoveHealthUser", (string userId) => Locked(() => _health.RemoveHealthUser(userId)));

            routes.MapPut("/health/SaveUserDailyStatistic", ([AsParameters] HealthUserDailyStatistic statistic) => Locked(() => _health.SaveUserDailyStatistic(statistic)));
            routes.MapGet("/health/GetUserDailyStatistics", ([AsParameters] HealthUserPeriodParams period) => Locked(() => _health.GetUserDailyStatistics(period)));
            routes.MapDelete("/health/RemoveUserDailyStatistic", (string userId, string healthUserDailyStatisticId) => Locked(() => _health.RemoveUserDailyStatistic(userId, healthUserDailyStatisticId)));

            routes.MapPut("/health/SaveUserDailyMeal", ([AsParameters] HealthUserDailyMeal meal) => Locked(() => _health.SaveUserDailyMeal(meal)));
            routes.MapGet("/health/GetUserDailyMeals", ([AsParameters] HealthUserPeriodParams period) => Locked(() => _health.GetUserDailyMeals(period)));
            routes.MapDelete("/health/RemoveUserDailyMeal", (string userId, string healthUserDailyMealId) => Locked(() => _health.RemoveUserDailyMeal(userId, healthUserDailyMealId)));
        }

        private T Locked<T>(System.Func<T> call)
        {
            lock (_health)
            {
                return call();
            }
        }
    }
}
