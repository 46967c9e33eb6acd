// Stand-in for the sign-in (auth) server: its settings, read from appsettings.json.
using PelveTix.Auth.Contract.ConfigEntities.Applications;
using PelveTix.Auth.Contract.ConfigEntities.Tenants;

namespace PelveTix.Auth.StandIn
{
    /// <summary>
    /// The one client that may fetch tokens, the tokens' lifetime, and the application and tenant
    /// that the sign-in store is seeded from.
    /// </summary>
    public class SignInSettings
    {
        public string ClientId { get; set; }
        public string ClientSecret { get; set; }
        public string Scope { get; set; }
        public int ExpiresInSeconds { get; set; }
        public ApplicationConfig Application { get; set; }
        public TenantConfig Tenant { get; set; }
    }
}
