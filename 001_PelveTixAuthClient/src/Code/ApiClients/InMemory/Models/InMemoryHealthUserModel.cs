/*
 * Extends HealthUser with UTC timestamps and two lists of the in-memory daily types, which the
 * constructor sets to empty. The new modifier hides any same-named base members, so code that
 * holds a HealthUser reference does not see these lists.
 */
using System;
using System.Collections.Generic;
using PelveTix.Auth.Client.Models.Health;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    public class InMemoryHealthUserModel : HealthUser
    {
        public InMemoryHealthUserModel()
        {
            UserDailyStatistics = new List<InMemoryHealthUserDailyStatistic>();
            UserDailyMeals = new List<InMemoryHealthUserDailyMeal>();
        }

        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }

        public new List<InMemoryHealthUserDailyStatistic> UserDailyStatistics { get; set; }

        public new List<InMemoryHealthUserDailyMeal> UserDailyMeals { get; set; }
    }
}
