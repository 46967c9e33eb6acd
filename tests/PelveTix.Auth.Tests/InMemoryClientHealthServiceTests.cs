/*
 * Exercises InMemoryClientHealthService from start to end. A health user is saved first, then a
 * daily statistic and a meal for that user, which are read back by a date period and removed. A
 * second test checks the error given for an empty UserId, for a Date left unset, and for a user
 * that was never saved.
 */
using System;
using System.Linq;
using PelveTix.Auth.Client.Code.ApiClients.InMemory;
using PelveTix.Auth.Client.Models.Health;
using Xunit;

namespace PelveTix.Auth.Tests
{
    public class InMemoryClientHealthServiceTests
    {
        [Fact]
        public void UserStatisticAndMeal_AreSavedReadByPeriodAndRemoved()
        {
            var service = new InMemoryClientHealthService();
            // The time of day is set on purpose: the period below uses day.Date for both ends, so
            // a one-day period must still find entries stamped in the afternoon.
            var day = new DateTime(2026, 3, 5, 14, 30, 0);

            Assert.True(service.SaveHealthUser(new HealthUser { UserId = "U1", BornYear = 1980 }).IsSuccess);
            var statistic = service.SaveUserDailyStatistic(new HealthUserDailyStatistic { UserId = "U1", Date = day, WeightInKilos = 72.5m });
            var meal = service.SaveUserDailyMeal(new HealthUserDailyMeal { UserId = "U1", Date = day, TotalKcal = 640 });
            Assert.True(statistic.IsSuccess);
            Assert.True(meal.IsSuccess);

            var period = new HealthUserPeriodParams { UserId = "U1", FromDate = day.Date, ToDate = day.Date };
            Assert.Equal(72.5m, service.GetUserDailyStatistics(period).Single().WeightInKilos);
            Assert.Equal(640, service.GetUserDailyMeals(period).Single().TotalKcal);
            // A period starting one day later must find nothing for the same user.
            Assert.Empty(service.GetUserDailyMeals(new HealthUserPeriodParams { UserId = "U1", FromDate = day.AddDays(1), ToDate = day.AddDays(2) }));

            Assert.True(service.RemoveUserDailyStatistic("U1", statistic.HealthUserDailyStatisticId));
            Assert.True(service.RemoveUserDailyMeal("U1", meal.HealthUserDailyMealId));
            // Removing the same meal a second time returns false.
            Assert.False(service.RemoveUserDailyMeal("U1", meal.HealthUserDailyMealId));
            // The user is removed only after its entries; after that, GetHealthUser returns null.
            Assert.True(service.RemoveHealthUser("U1"));
            Assert.Null(service.GetHealthUser("U1"));
        }

        [Fact]
        public void Save_RefusesEmptyUserIdUnsetDateAndUnknownUser()
        {
            var service = new InMemoryClientHealthService();
            // U2 exists, so the statistic save below fails only because Date keeps its default
            // value.
            service.SaveHealthUser(new HealthUser { UserId = "U2" });

            Assert.Equal("UserId is empty!", service.SaveHealthUser(new HealthUser()).Errors.Single());
            Assert.Equal("Date is invalid!", service.SaveUserDailyStatistic(new HealthUserDailyStatistic { UserId = "U2" }).Errors.Single());
            // "nobody" was never saved, so the meal save fails with a single error that contains
            // "not found".
            var unknown = service.SaveUserDailyMeal(new HealthUserDailyMeal { UserId = "nobody", Date = DateTime.Today });
            Assert.False(unknown.IsSuccess);
            Assert.Contains("not found", unknown.Errors.Single());
        }
    }
}
