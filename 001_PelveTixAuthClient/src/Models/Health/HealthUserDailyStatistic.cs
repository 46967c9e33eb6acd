namespace PelveTix.Auth.Client.Models.Health
{
    /// <summary>
    /// A user's weight, note and feeling on one day.
    /// </summary>
    public class HealthUserDailyStatistic : HealthUserDailyParams
    {
        public string HealthUserDailyStatisticId { get; set; }
        public decimal WeightInKilos { get; set; }
        public string Note { get; set; }
        public int Feeling { get; set; }
    }
}
