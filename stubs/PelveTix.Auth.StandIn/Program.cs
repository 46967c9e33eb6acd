// Stand-in for the servers that the client library talks to: the sign-in (auth) server and the
// health, logging (monitoring), news, file storage and report (command messages), licence and
// maintenance services. It keeps what it is sent in memory and answers from that; it is not the
// real servers.
using System;
using System.Text;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

namespace PelveTix.Auth.StandIn
{
    /// <summary>
    /// Builds and runs the stand-in; tests build it with BuildApp and start it on a free port.
    /// </summary>
    public class Program
    {
        public static void Main(string[] args)
        {
            BuildApp(args).Run();
        }

        public static WebApplication BuildApp(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory });
            var settings = builder.Configuration.GetSection("StandIn").Get<StandInSettings>();
            var signInSettings = builder.Configuration.GetSection("SignIn").Get<SignInSettings>();
            builder.Services.AddSingleton(settings);
            builder.Services.AddSingleton(signInSettings);

            var app = builder.Build();

            // Every route whose client applies basic authentication sits in this group.
            var basicAuthRoutes = app.MapGroup("").AddEndpointFilter(async (context, next) =>
                IsClient(context.HttpContext.Request, settings) ? await next(context) : Results.Unauthorized());
            new HealthRoutes().Map(basicAuthRoutes);
            new MonitoringRoutes().Map(basicAuthRoutes);
            new NewsRoutes().Map(basicAuthRoutes);
            new CommandMessageRoutes().Map(basicAuthRoutes);
            LicenseRoutes.Map(basicAuthRoutes);
            MaintenanceRoutes.Map(app, settings);

            var signInStore = new SignInStore(signInSettings);
            var signInRoutes = new SignInRoutes(signInSettings, signInStore);
            signInRoutes.Map(app);
            new GraphQLRoutes(signInStore).Map(signInRoutes.MapProtectedGroup(app, "/graphql"));

            return app;
        }

        private static bool IsClient(HttpRequest request, StandInSettings settings)
        {
            var authorization = request.Headers.Authorization.ToString();
            if (!authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
            {
                return false;
            }
            try
            {
                var credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
                return credentials == settings.ClientName + ":" + settings.ClientSecurityKey;
            }
            catch (FormatException)
            {
                return false;
            }
        }
    }
}
