/*
 * Result of saving a daily statistic: a success flag, a list of error texts that starts empty so
 * callers can add without a null check, and the saved statistic's id and timestamps.
 */
using System;
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.Health
{
    /// <summary>
    /// Outcome of saving a daily statistic.
    /// </summary>
    public class HealthUserDailyStatisticReturnModel
    {
        public HealthUserDailyStatisticReturnModel()
        {
            Errors = new List<string>();
        }

        public bool IsSuccess { get; set; }
        public List<string> Errors { get; set; }
        public string HealthUserDailyStatisticId { get; set; }
        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }
    }
}
