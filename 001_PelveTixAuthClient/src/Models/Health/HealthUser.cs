/*
 * Data holder for a health user's profile values together with lists of their daily statistics and
 * meals; the lists are not created here, so they stay null unless set.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.Health
{
    /// <summary>
    /// A health user with its daily statistics and meals.
    /// </summary>
    public class HealthUser
    {
        public string UserId { get; set; }
        public string HealthUserId { get; set; }
        public int BornYear { get; set; }
        public int Gender { get; set; }
        public int LengthInCentimeters { get; set; }
        public decimal GoalWeightInKilos { get; set; }
        public List<HealthUserDailyStatistic> UserDailyStatistics { get; set; }
        public List<HealthUserDailyMeal> UserDailyMeals { get; set; }
    }
}
