using System;

namespace PelveTix.Auth.Client.Models.Health
{
    /// <summary>
    /// The user and day that a daily record belongs to.
    /// </summary>
    public class HealthUserDailyParams
    {
        public string UserId { get; set; }
        public DateTime Date { get; set; }
    }
}
