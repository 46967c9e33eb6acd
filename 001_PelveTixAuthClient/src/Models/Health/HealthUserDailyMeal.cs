namespace PelveTix.Auth.Client.Models.Health
{
    /// <summary>
    /// One meal of a user on one day.
    /// </summary>
    public class HealthUserDailyMeal : HealthUserDailyParams
    {
        public string HealthUserDailyMealId { get; set; }
        public int MealType { get; set; }
        public string Note { get; set; }
        public int TotalKcal { get; set; }
    }
}
