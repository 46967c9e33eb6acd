using System;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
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
        }

        public string BaseUrl { get; }
        public StandInSettings Settings { get; }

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
