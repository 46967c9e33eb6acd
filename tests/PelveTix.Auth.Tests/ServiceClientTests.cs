/*
 * Integration tests for the REST client services. Each client is built from a settings connection
 * that points at the fixture's BaseUrl, with the fixture's client name and key, the shared
 * TestLogger and one AuthApiHelper. Each test runs a round trip: health data, log messages with
 * failover, news import and feed ticks, a file upload, a report command, a license check, and
 * maintenance windows. Several of the tests also check that a wrong key or password is refused.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Code.ApiClients.Rest;
using PelveTix.Auth.Client.Models;
using PelveTix.Auth.Client.Models.Health;
using PelveTix.Auth.Client.Models.Image;
using PelveTix.Auth.Client.Models.Licenses;
using PelveTix.Auth.Client.Models.Logging;
using PelveTix.Auth.Client.Models.Maintenance;
using PelveTix.Auth.Client.Models.News;
using PelveTix.Auth.Tests.Helpers;
using ReportInfoSettingsConnection = PelveTix.Auth.Client.Code.ApiClients.Connections.ReportInfoSettingsConnection;
using Xunit;

namespace PelveTix.Auth.Tests
{
    /// <summary>
    /// Classes in the "StandIn" collection share one StandInFixture, and xUnit does not run tests
    /// of one collection in parallel.
    /// </summary>
    [Collection("StandIn")]
    public class ServiceClientTests
    {
        private readonly StandInFixture _standIn;
        /// <summary>
        /// xUnit creates a new class instance for each test, so Errors starts empty in each test
        /// and collects every error logged during that test.
        /// </summary>
        private readonly TestLogger _logger = new TestLogger();
        private readonly AuthApiHelper _apiHelper = new AuthApiHelper(new NewtonsoftJsonConverter());

        public ServiceClientTests(StandInFixture standIn)
        {
            _standIn = standIn;
        }

        [Fact]
        public void Health_SavesUserStatisticAndMeal_ReadsThemByPeriod_AndRemovesThem()
        {
            var health = new RestClientHealthService(new HealthSettingsConnection { ApiUrl = _standIn.BaseUrl, ClientName = _standIn.Settings.ClientName, ClientSecurityKey = _standIn.Settings.ClientSecurityKey }, _logger, null, _apiHelper);
            var day = new DateTime(2026, 12, 1);

            Assert.True(health.SaveHealthUser(new HealthUser { UserId = "H1", BornYear = 1985, GoalWeightInKilos = 70.5m }).IsSuccess);
            Assert.Equal(70.5m, health.GetHealthUser("H1").GoalWeightInKilos);
            var statistic = health.SaveUserDailyStatistic(new HealthUserDailyStatistic { UserId = "H1", Date = day, WeightInKilos = 74.2m, Note = "good" });
            var meal = health.SaveUserDailyMeal(new HealthUserDailyMeal { UserId = "H1", Date = day, MealType = 2, TotalKcal = 560 });
            Assert.True(statistic.IsSuccess);
            Assert.True(meal.IsSuccess);

            // The period reaches one day before and one day after day, so the single stored entry
            // falls inside it.
            var period = new HealthUserPeriodParams { UserId = "H1", FromDate = day.AddDays(-1), ToDate = day.AddDays(1) };
            Assert.Equal(74.2m, health.GetUserDailyStatistics(period).Single().WeightInKilos);
            Assert.Equal(560, health.GetUserDailyMeals(period).Single().TotalKcal);

            // The ids returned by the saves are what the remove calls need.
            Assert.True(health.RemoveUserDailyStatistic("H1", statistic.HealthUserDailyStatisticId));
            Assert.True(health.RemoveUserDailyMeal("H1", meal.HealthUserDailyMealId));
            Assert.True(health.RemoveHealthUser("H1"));
            Assert.Null(health.GetHealthUser("H1"));
        }

        [Fact]
        public void Logging_SendsMessageBatchAndHeartbeat_ThroughTheSecondaryServerWhenThePrimaryIsDown()
        {
            // The primary URL is a loopback port where the test expects no answer, so each call
            // can succeed only through SecondaryServerUrl. The Empty check below also requires
            // that the failed primary attempt is not logged as an error.
            var logging = new RestClientLoggingService(new LoggingSettingsConnection { PrimaryServerUrl = "http://127.0.0.1:1", SecondaryServerUrl = _standIn.BaseUrl, ClientName = _standIn.Settings.ClientName, ClientSecurityKey = _standIn.Settings.ClientSecurityKey }, _logger, null, _apiHelper);
            var batch = new LogMessageList();
            batch.LogMessages.Add(new LogMessage { Message = "second", EntityType = LoggingMessageEntityType.Customer });

            Assert.True(logging.SendLogMessage(new LogMessage { Message = "first", CreatedUtc = DateTime.UtcNow }));
            Assert.True(logging.SendLogMessages(batch));
            Assert.True(logging.SendHeartbeatMessage(new HeartbeatMessage { ClientName = "tests", CreatedUtc = DateTime.UtcNow }));
            Assert.Empty(_logger.Errors);

            // This client has only a primary URL and a wrong key; Single requires that the refused
            // send logs exactly one error, and that error must carry the 401 status.
            var wrongKey = new RestClientLoggingService(new LoggingSettingsConnection { PrimaryServerUrl = _standIn.BaseUrl, ClientName = _standIn.Settings.ClientName, ClientSecurityKey = "wrong" }, _logger, null, _apiHelper);
            Assert.False(wrongKey.SendLogMessage(new LogMessage { Message = "refused" }));
            Assert.Contains("401", _logger.Errors.Single());
        }

        [Fact]
        public void News_ImportsFeeds_ServesThemAfterATick_AndGivesALikePostItsId()
        {
            var news = new RestClientNewsService(new NewsSettingsConnection { ApiUrl = _standIn.BaseUrl, ClientName = _standIn.Settings.ClientName, ClientSecurityKey = _standIn.Settings.ClientSecurityKey }, _logger, null, _apiHelper);
            // The feed is read first to get a starting tick, so that items left by earlier tests
            // are not counted below.
            var start = news.Newsfeed(new NewsFeedRequest()).NextStartTick;
            var import = new NewsImportRequest { ImportId = "I1" };
            import.NewsFeeds.Add(new NewsFeedModel { LikeableWebFeedId = "N1", Caption = "First" });
            import.NewsFeeds.Add(new NewsFeedModel { LikeableWebFeedId = "N2", Caption = "Second" });

            var result = news.ImportNews(import);
            Assert.True(result.IsSuccess);
            Assert.Equal(2, result.NumberOfSuccessfulNewsCreated);

            // N1 is deleted and N2 is updated. "unknown" was never imported, so it is counted as
            // the one failed deletion.
            var update = new NewsImportRequest { NewsFeedsToDelete = new List<string> { "N1", "unknown" } };
            update.NewsFeeds.Add(new NewsFeedModel { LikeableWebFeedId = "N2", Caption = "Second, edited" });
            result = news.ImportNews(update);
            Assert.Equal(1, result.NumberOfSuccessfulNewsUpdated);
            Assert.Equal(1, result.NumberOfSuccessfulNewsDeleted);
            Assert.Equal(1, result.NumberOfFailedNewsDeleted);

            var feed = news.Newsfeed(new NewsFeedRequest { StartTick = start });
            // From the start tick, only N2 remains, with its edited caption; N1 no longer appears
            // after its deletion.
            Assert.Equal("Second, edited", feed.NewsFeeds.Single().Caption);
            // Asking again from NextStartTick returns nothing, which shows the tick moves past
            // every entry already returned.
            Assert.Empty(news.Newsfeed(new NewsFeedRequest { StartTick = feed.NextStartTick }).NewsFeeds);

            // The posted item has no id; the service assigns one, and that item is the only entry
            // after the last tick.
            var posted = news.LikeableWebFeedPost(new NewsLikeableWebFeedItem { Caption = "Liked" });
            Assert.False(string.IsNullOrEmpty(posted.LikeableWebFeedId));
            Assert.Equal(posted.LikeableWebFeedId, news.Newsfeed(new NewsFeedRequest { StartTick = feed.NextStartTick }).NewsFeeds.Single().LikeableWebFeedId);
        }

        [Fact]
        public void FileStorage_SendsFileData_AndAWrongKeyIsRefused()
        {
            var settings = new FileStorageSettingsConnection { ServerUrl = _standIn.BaseUrl, ClientName = _standIn.Settings.ClientName, ClientSecurityKey = _standIn.Settings.ClientSecurityKey, UserApiKey = "user-key" };
            var fileData = new FileDataContract { ContractBuildVersion = "2.0.0", FileName = "logo.png", DataAsBase64 = Convert.ToBase64String(new byte[] { 1, 2, 3 }) };

            Assert.True(new RestClientFileStorageService(settings, _logger, null, new NewtonsoftJsonConverter(), _apiHelper).SendFileData(fileData));

            // The same settings object is changed and a new client is built, so the refusal
            // depends only on the key.
            settings.ClientSecurityKey = "wrong";
            Assert.False(new RestClientFileStorageService(settings, _logger, null, new NewtonsoftJsonConverter(), _apiHelper).SendFileData(fileData));
        }

        [Fact]
        public void ReportInfo_SendsACommandMessage()
        {
            var reportInfo = new RestClientReportSystemInfoService(new ReportInfoSettingsConnection { ReportServerUrl = _standIn.BaseUrl, ClientName = _standIn.Settings.ClientName, ClientSecurityKey = _standIn.Settings.ClientSecurityKey, UserApiKey = "user-key" }, _logger, null, _apiHelper);
            var message = new CommandMessageWebContract { Message = "{\"AppName\":\"tests\"}", CreatedUtc = DateTime.UtcNow };

            Assert.True(reportInfo.SendCommandMessage(message));
            // After the call, the message carries the UserApiKey from the settings, which shows
            // the send writes it into the caller's object.
            Assert.Equal("user-key", message.UserApiKey);
        }

        [Fact]
        public void License_IsRefused()
        {
            var license = new RestClientLicenseService(new LicenseSettingsConnection { LicenseServerUrl = _standIn.BaseUrl, ClientName = _standIn.Settings.ClientName, ClientSecurityKey = _standIn.Settings.ClientSecurityKey }, _logger, null, _apiHelper);

            // Any key is refused here: the result is not null, but IsValid is false.
            var result = license.ValidateLicenseKey(new LicenseValidationParams { LicenseKey = "ANY-KEY", ProductFullName = "Sample", DateNow = DateTime.UtcNow });

            Assert.NotNull(result);
            Assert.False(result.IsValid);
        }

        [Fact]
        public void Maintenance_FiltersWindowsByApplicationAndQuantity_AndAWrongPasswordGetsNone()
        {
            // Only ApiUrl is set; access is decided by the password carried in the param, not by a
            // client key.
            var maintenance = new RestClientMaintenanceService(new MaintenanceSettingsConnection { ApiUrl = _standIn.BaseUrl }, _logger, null, _apiHelper);
            var param = new MaintenanceWindowParam { TenantId = "Tenant1", Quantity = 2, SecretMaintenancePassword = _standIn.Settings.MaintenancePassword };
            param.ApplicationIds.Add("App2");

            // With only App2 and Quantity 2, a single window, MW3, matches.
            Assert.Equal("MW3", maintenance.GetWindows(param).Single().MaintenanceWindowId);

            param.ApplicationIds.Add("App1");
            // With both applications, the list is MW1 then MW2, no longer than Quantity.
            Assert.Equal(new[] { "MW1", "MW2" }, maintenance.GetWindows(param).Select(x => x.MaintenanceWindowId));

            param.SecretMaintenancePassword = "wrong";
            // A wrong password returns an empty list rather than an error.
            Assert.Empty(maintenance.GetWindows(param));
        }
    }
}
