/*
 * Reads and writes per-user health data (a user profile, daily statistics and daily meals) through
 * a REST service. Every public instance method first applies basic authentication with the client
 * name and key from HealthSettingsConnection. It then builds a list of name/value tuples and calls
 * the base Get, Put or Delete on a /health route. The save methods for statistics and meals start
 * from GetBaseHealthUserDailyParams (user and date) and append their own fields. The two list
 * methods use GetBaseHealthUserPeriodParams (user and date range). Results come back exactly as
 * the base call returns them, with no checks or logging in this class.
 */
using System.Collections.Generic;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Models.Health;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    public class RestClientHealthService: RestClientBaseService, IClientHealthService
    {
        IAuthContractLogger _logger;
        HealthSettingsConnection _healthSettingsConnection;
        /// <summary>
        /// The base connection gets only ApiUrl from the settings; the settings object is kept so
        /// each call can read the client name and key for authentication.
        /// </summary>
        public RestClientHealthService(HealthSettingsConnection healthSettingsConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, AuthApiHelper apiHelper) : 
            base(new AuthClientConnection { ApiUrl = healthSettingsConnection.ApiUrl }, logger, clientHelper, apiHelper)
        {
            _logger = logger;
            _healthSettingsConnection = healthSettingsConnection;
        }

        /// <summary>
        /// All six profile fields, HealthUserId among them, go out as parameters named like the
        /// model's properties, in capitalized form. The reply model is returned without any check
        /// here.
        /// </summary>
        public HealthUserReturnModel SaveHealthUser(HealthUser healthUser)
        {
            ApplyBasicAuthentication(_healthSettingsConnection.ClientName, _healthSettingsConnection.ClientSecurityKey);
            
            var queryStringParams = new List<System.Tuple<string, object>>
            {
                new System.Tuple<string, object>("UserId", healthUser.UserId),
                new System.Tuple<string, object>("HealthUserId", healthUser.HealthUserId),
                new System.Tuple<string, object>("BornYear", healthUser.BornYear),
                new System.Tuple<string, object>("Gender", healthUser.Gender),
                new System.Tuple<string, object>("LengthInCentimeters", healthUser.LengthInCentimeters),
                new System.Tuple<string, object>("GoalWeightInKilos", healthUser.GoalWeightInKilos)
            };

            return Put<HealthUserReturnModel>("/health/SaveHealthUser", queryStringParams);
        }

        /// <summary>
        /// The parameter is named "userId" here, while SaveHealthUser sends "UserId"; renaming
        /// either one changes what goes out to the server.
        /// </summary>
        public HealthUser GetHealthUser(string userId)
        {
            ApplyBasicAuthentication(_healthSettingsConnection.ClientName, _healthSettingsConnection.ClientSecurityKey);

            var queryStringParams = new List<System.Tuple<string, object>>
            {
                new System.Tuple<string, object>("userId", userId)
            };

            return Get<HealthUser>("/health/GetHealthUser", queryStringParams);
        }

        /// <summary>
        /// The bool from the base Delete is returned as is; this method adds no logging or
        /// fallback.
        /// </summary>
        public bool RemoveHealthUser(string userId)
        {
            ApplyBasicAuthentication(_healthSettingsConnection.ClientName, _healthSettingsConnection.ClientSecurityKey);

            var queryStringParams = new List<System.Tuple<string, object>>
            {
                new System.Tuple<string, object>("userId", userId)
            };

            return Delete<bool>("/health/RemoveHealthUser", queryStringParams);
        }

        /// <summary>
        /// The order is the two base parameters (UserId, Date) followed by the four statistic
        /// fields, so six parameters are sent in total.
        /// </summary>
        public HealthUserDailyStatisticReturnModel SaveUserDailyStatistic(HealthUserDailyStatistic userDailyStatistic)
        {
            ApplyBasicAuthentication(_healthSettingsConnection.ClientName, _healthSettingsConnection.ClientSecurityKey);

            var queryStringParams = GetBaseHealthUserDailyParams(userDailyStatistic);

            queryStringParams.Add(new System.Tuple<string, object>("HealthUserDailyStatisticId", userDailyStatistic.HealthUserDailyStatisticId));
            queryStringParams.Add(new System.Tuple<string, object>("WeightInKilos", userDailyStatistic.WeightInKilos));
            queryStringParams.Add(new System.Tuple<string, object>("Note", userDailyStatistic.Note));
            queryStringParams.Add(new System.Tuple<string, object>("Feeling", userDailyStatistic.Feeling));

            return Put<HealthUserDailyStatisticReturnModel>("/health/SaveUserDailyStatistic", queryStringParams);
        }

        /// <summary>
        /// Sends three parameters, UserId, FromDate and ToDate, and returns the base Get result for
        /// the statistics route unchanged.
        /// </summary>
        public IEnumerable<HealthUserDailyStatistic> GetUserDailyStatistics(HealthUserPeriodParams userPeriodParams)
        {
            ApplyBasicAuthentication(_healthSettingsConnection.ClientName, _healthSettingsConnection.ClientSecurityKey);

            var queryStringParams = GetBaseHealthUserPeriodParams(userPeriodParams);

            return Get<IEnumerable<HealthUserDailyStatistic>>("/health/GetUserDailyStatistics", queryStringParams);
        }
        /// <summary>
        /// Both identifiers are passed as strings under lowercase-initial names, matching the other
        /// remove and get methods rather than the save methods.
        /// </summary>
        public bool RemoveUserDailyStatistic(string userId, string healthUserDailyStatisticId)
        {
            ApplyBasicAuthentication(_healthSettingsConnection.ClientName, _healthSettingsConnection.ClientSecurityKey);

            var queryStringParams = new List<System.Tuple<string, object>>
            {
                new System.Tuple<string, object>("userId", userId),
                new System.Tuple<string, object>("healthUserDailyStatisticId", healthUserDailyStatisticId)
            };

            return Delete<bool>("/health/RemoveUserDailyStatistic", queryStringParams);
        }

        /// <summary>
        /// Built the same way as SaveUserDailyStatistic: UserId and Date first, then the meal id,
        /// MealType, Note and TotalKcal, six parameters in all.
        /// </summary>
        public HealthUserDailyMealReturnModel SaveUserDailyMeal(HealthUserDailyMeal userDailyMeal)
        {
            ApplyBasicAuthentication(_healthSettingsConnection.ClientName, _healthSettingsConnection.ClientSecurityKey);

            var queryStringParams = GetBaseHealthUserDailyParams(userDailyMeal);

            queryStringParams.Add(new System.Tuple<string, object>("HealthUserDailyMealId", userDailyMeal.HealthUserDailyMealId));
            queryStringParams.Add(new System.Tuple<string, object>("MealType", userDailyMeal.MealType));
            queryStringParams.Add(new System.Tuple<string, object>("Note", userDailyMeal.Note));
            queryStringParams.Add(new System.Tuple<string, object>("TotalKcal", userDailyMeal.TotalKcal));

            return Put<HealthUserDailyMealReturnModel>("/health/SaveUserDailyMeal", queryStringParams);
        }

        /// <summary>
        /// Uses the same period parameters as GetUserDailyStatistics; only the route and the
        /// element type differ.
        /// </summary>
        public IEnumerable<HealthUserDailyMeal> GetUserDailyMeals(HealthUserPeriodParams userPeriodParams)
        {
            ApplyBasicAuthentication(_healthSettingsConnection.ClientName, _healthSettingsConnection.ClientSecurityKey);

            var queryStringParams = GetBaseHealthUserPeriodParams(userPeriodParams);

            return Get<IEnumerable<HealthUserDailyMeal>>("/health/GetUserDailyMeals", queryStringParams);
        }
        public bool RemoveUserDailyMeal(string userId, string healthUserDailyMealId)
        {
            ApplyBasicAuthentication(_healthSettingsConnection.ClientName, _healthSettingsConnection.ClientSecurityKey);

            var queryStringParams = new List<System.Tuple<string, object>>
            {
                new System.Tuple<string, object>("userId", userId),
                new System.Tuple<string, object>("healthUserDailyMealId", healthUserDailyMealId)
            };

            return Delete<bool>("/health/RemoveUserDailyMeal", queryStringParams);
        }

        /// <summary>
        /// Both HealthUserDailyStatistic and HealthUserDailyMeal are passed in here as
        /// HealthUserDailyParams. A new list is returned on each call, so the callers' appended
        /// fields never leak between requests.
        /// </summary>
        public static List<System.Tuple<string, object>> GetBaseHealthUserDailyParams(HealthUserDailyParams userDailyParams)
        {
            return new List<System.Tuple<string, object>>
            {
                new System.Tuple<string, object>("UserId", userDailyParams.UserId),
                new System.Tuple<string, object>("Date", userDailyParams.Date)
            };
        }

        /// <summary>
        /// Returns a fresh three-entry list on each call. The caller supplies the date range;
        /// nothing here checks that FromDate comes before ToDate.
        /// </summary>
        public static List<System.Tuple<string, object>> GetBaseHealthUserPeriodParams(HealthUserPeriodParams userPeriodParams)
        {
            return new List<System.Tuple<string, object>>
            {
                new System.Tuple<string, object>("UserId", userPeriodParams.UserId),
                new System.Tuple<string, object>("FromDate", userPeriodParams.FromDate),
                new System.Tuple<string, object>("ToDate", userPeriodParams.ToDate)
            };
        }
    }
}
