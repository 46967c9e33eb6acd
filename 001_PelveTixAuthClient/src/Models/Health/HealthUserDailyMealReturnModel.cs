/*
 * Result of saving a daily meal: a success flag, a list of error texts that starts empty so
 * callers can add without a null check, and the saved meal's id and timestamps.
 */
using System;
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.Health
{
    /// <summary>
    /// Outcome of saving a daily meal.
    /// </summary>
    public class HealthUserDailyMealReturnModel
    {
        public HealthUserDailyMealReturnModel()
        {
            Errors = new List<string>();
        }

        public bool IsSuccess { get; set; }
        public List<string> Errors { get; set; }
        public string HealthUserDailyMealId { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }
    }
}
