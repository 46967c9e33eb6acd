using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using PelveTix.Auth.Client.Code.ApiClients.AccessToken;
using PelveTix.Auth.StandIn;
using Xunit;

namespace PelveTix.Auth.Tests.Helpers
{
    /// <summary>
    /// Starts the stand-in in-process on a free loopback port for the tests of one collection.
    /// </summary>
    public class StandInFixture : IDisposable
    {
        private readonly WebApplication _app;

        public StandInFixture()
        {
            _app = Program.BuildApp(new[] { "--urls", "http://127.0.0.1:0" });
            _app.StartAsync().GetAwaiter().GetResult();
            BaseUrl = _app.Urls.First();
            Settings = _app.Services.GetRequiredService<StandInSettings>();
            SignIn = _app.Services.GetRequiredService<SignInSettings>();
        }

        public string BaseUrl { get; }
        public StandInSettings Settings { get; }
        public SignInSettings SignIn { get; }

        /// <summary>
        /// The token settings of the client that the sign-in stand-in accepts.
        /// </summary>
        public AccessTokenSettings CreateAccessTokenSettings()
        {
            return new AccessTokenSettings { AccessTokenEndPoint = BaseUrl + "/connect/token", ClientId = SignIn.ClientId, Secret = SignIn.ClientSecret, Scope = SignIn.Scope };
        }

        public void Dispose()
        {
            _app.StopAsync().GetAwaiter().GetResult();
        }
    }

    /// <summary>
    /// The tests that share one stand-in.
    /// </summary>
    [CollectionDefinition("StandIn")]
    public class StandInCollection : ICollectionFixture<StandInFixture>
    {
    }
}
