/*
 * Makes one or a few calls on a series of the library's service clients in turn and prints what
 * each returns, all against a single base URL. One JSON converter, one logger and one API helper
 * are built first and handed to every client. Only the two auth clients also get the access-token
 * service and its settings; the health, logging, news, file storage, report info and licence
 * clients instead carry a client name and key in their connection settings. Where it can, a step
 * reads back what it just wrote, so the health user and the news import are checked by a following
 * read.
 */
using System;
using System.Linq;
using PelveTix.Auth.Client.Code.ApiClients;
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Code.ApiClients.GraphQL;
using PelveTix.Auth.Client.Code.ApiClients.Rest;
using PelveTix.Auth.Client.Models;
using PelveTix.Auth.Client.Models.Health;
using PelveTix.Auth.Client.Models.Image;
using PelveTix.Auth.Client.Models.Licenses;
using PelveTix.Auth.Client.Models.Logging;
using PelveTix.Auth.Client.Models.Maintenance;
using PelveTix.Auth.Client.Models.News;
using ReportInfoSettingsConnection = PelveTix.Auth.Client.Code.ApiClients.Connections.ReportInfoSettingsConnection;

namespace PelveTix.Auth.Client.Example
{
    /// <summary>
    /// A caller's part: builds each client against the base URL given as the argument (the
    /// stand-in's credentials are this caller's settings) and calls it once.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Shared by the health, logging, news, file storage, report info and licence connections;
        /// the maintenance connection takes neither.
        /// </summary>
        private const string ClientName = "standin-client";
        private const string ClientSecurityKey = "standin-client-key";

        public static void Main(string[] args)
        {
            // Any first argument replaces the default whole, so it must include scheme and port;
            // paths such as /connect/token are appended to it directly.
            var baseUrl = args.Length > 0 ? args[0] : "http://127.0.0.1:5080";
            var logger = new ConsoleLogger();
            var jsonConverter = new NewtonsoftJsonConverter();
            var apiHelper = new AuthApiHelper(jsonConverter);

            // The token endpoint lives under the same base URL, and ClientId here is also the
            // client id passed to the REST auth calls below.
            var tokenSettings = new AccessTokenSettings { AccessTokenEndPoint = baseUrl + "/connect/token", ClientId = "standin-auth-client", Secret = "standin-auth-secret", Scope = "pelvetix.auth" };
            // The token manager gets the same settings object as the service, and the clock is the
            // system clock.
            var tokenService = new AccessTokenService(tokenSettings, new AuthClientAccessTokenManager(tokenSettings), logger, apiHelper, new SystemDateTimeProvider());

            var restAuth = new RestClientAuthService(new AuthClientConnection { ApiUrl = baseUrl }, logger, null, apiHelper, tokenService, tokenSettings);
            // The same user is checked with the right and with a wrong password, so the output
            // shows both results side by side.
            Console.WriteLine("REST auth, vpadmin with the right password valid: " + restAuth.ValidateUser(tokenSettings.ClientId, "vpadmin", "vpadmin"));
            Console.WriteLine("REST auth, vpadmin with a wrong password valid: " + restAuth.ValidateUser(tokenSettings.ClientId, "vpadmin", "wrong"));
            // The next line reads DisplayName and Roles without a check, so this lookup is
            // expected to find the user in Tenant1 with its roles set.
            var user = restAuth.GetUserByUserName(tokenSettings.ClientId, "multitenantuser", "Tenant1");
            Console.WriteLine("REST auth, multitenantuser: " + user.DisplayName + ", roles " + string.Join(", ", user.Roles.Select(x => x.Name)));

            // GetGraphQLApiUrl derives the GraphQL address from the base URL; this client also
            // needs an AuthClientHelper and the converter itself.
            var graphQLAuth = new GraphQLClientAuthService(new AuthClientConnection { ApiUrl = GraphQLClientBaseService.GetGraphQLApiUrl(baseUrl) }, logger, new AuthClientHelper(), jsonConverter, apiHelper, tokenService, tokenSettings);
            Console.WriteLine("GraphQL auth, active users in Tenant1: " + string.Join(", ", graphQLAuth.GetAllActiveUsers("Tenant1").Select(x => x.DisplayName)));

            var health = new RestClientHealthService(new HealthSettingsConnection { ApiUrl = baseUrl, ClientName = ClientName, ClientSecurityKey = ClientSecurityKey }, logger, null, apiHelper);
            // The goal weight is a decimal literal; the user is then read back by the same UserId,
            // so the printed value shows the round trip.
            var savedUser = health.SaveHealthUser(new HealthUser { UserId = "example-user", BornYear = 1990, LengthInCentimeters = 180, GoalWeightInKilos = 75m });
            Console.WriteLine("Health, saved user " + savedUser.HealthUserId + ", goal weight read back: " + health.GetHealthUser("example-user").GoalWeightInKilos);

            var logging = new RestClientLoggingService(new LoggingSettingsConnection { PrimaryServerUrl = baseUrl, ClientName = ClientName, ClientSecurityKey = ClientSecurityKey }, logger, null, apiHelper);
            // CreatedUtc is set by the caller at send time.
            Console.WriteLine("Logging, message sent: " + logging.SendLogMessage(new LogMessage { Message = "Example started", CreatedUtc = DateTime.UtcNow }));

            var news = new RestClientNewsService(new NewsSettingsConnection { ApiUrl = baseUrl, ClientName = ClientName, ClientSecurityKey = ClientSecurityKey }, logger, null, apiHelper);
            var import = new NewsImportRequest { ImportId = "example" };
            import.NewsFeeds.Add(new NewsFeedModel { Caption = "Example news", Text = "Imported by the example" });
            // Single throws unless the feed answer holds exactly one feed, so this line succeeds
            // only when the server returns that one feed.
            Console.WriteLine("News, created by import: " + news.ImportNews(import).NumberOfSuccessfulNewsCreated + ", feed: " + news.Newsfeed(new NewsFeedRequest()).NewsFeeds.Single().Caption);

            var fileStorage = new RestClientFileStorageService(new FileStorageSettingsConnection { ServerUrl = baseUrl, ClientName = ClientName, ClientSecurityKey = ClientSecurityKey, UserApiKey = "example-key" }, logger, null, jsonConverter, apiHelper);
            // The file content is a small byte array sent as base64 text in DataAsBase64.
            Console.WriteLine("File storage, file sent: " + fileStorage.SendFileData(new FileDataContract { ContractBuildVersion = "1.0.0", FileName = "example.txt", DataAsBase64 = Convert.ToBase64String(new byte[] { 72, 105 }) }));

            var reportInfo = new RestClientReportSystemInfoService(new ReportInfoSettingsConnection { ReportServerUrl = baseUrl, ClientName = ClientName, ClientSecurityKey = ClientSecurityKey, UserApiKey = "example-key" }, logger, null, apiHelper);
            // The message is a JSON object written as text inside the contract, not a nested
            // object.
            Console.WriteLine("Report info, command message sent: " + reportInfo.SendCommandMessage(new CommandMessageWebContract { Message = "{\"AppName\":\"Example\"}", CreatedUtc = DateTime.UtcNow }));

            var license = new RestClientLicenseService(new LicenseSettingsConnection { LicenseServerUrl = baseUrl, ClientName = ClientName, ClientSecurityKey = ClientSecurityKey }, logger, null, apiHelper);
            // The current time for the check is supplied by the caller in DateNow.
            Console.WriteLine("Licence, key valid: " + license.ValidateLicenseKey(new LicenseValidationParams { LicenseKey = "EXAMPLE-KEY", ProductFullName = "Example", DateNow = DateTime.UtcNow }).IsValid);

            var maintenance = new RestClientMaintenanceService(new MaintenanceSettingsConnection { ApiUrl = baseUrl }, logger, null, apiHelper);
            // The maintenance password travels inside the query parameter, not in the connection
            // settings, which hold only the URL.
            var windowParam = new MaintenanceWindowParam { TenantId = "Tenant1", Quantity = 5, SecretMaintenancePassword = "standin-maintenance" };
            windowParam.ApplicationIds.Add("App1");
            Console.WriteLine("Maintenance, windows of App1: " + string.Join(", ", maintenance.GetWindows(windowParam).Select(x => x.Description)));
        }
    }
}
