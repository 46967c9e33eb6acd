using System;

namespace PelveTix.Auth.Client.Models.Health
{
    /// <summary>
    /// A user and a period of days, both bounds included.
    /// </summary>
    public class HealthUserPeriodParams
    {
        public string UserId { get; set; }
        public DateTime FromDate { get; set; }
        public DateTime ToDate { get; set; }
    }
}
