/*
 * Extends HealthUserDailyStatistic with non-nullable UTC creation and modification timestamps and
 * no other members.
 */
using System;
using PelveTix.Auth.Client.Models.Health;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    public class InMemoryHealthUserDailyStatistic : HealthUserDailyStatistic
    {
        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }
    }
}
