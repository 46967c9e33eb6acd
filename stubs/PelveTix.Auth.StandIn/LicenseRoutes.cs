// Stand-in for the licence server: it always refuses, whatever the key.
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Routing;
using PelveTix.Auth.Client.Models.Licenses;

namespace PelveTix.Auth.StandIn
{
    /// <summary>
    /// The /api/license/validation route, answering IsValid false.
    /// </summary>
    public static class LicenseRoutes
    {
        public static void Map(IEndpointRouteBuilder routes)
        {
            routes.MapGet("/api/license/validation", () => new LicenseValidationResult { IsValid = false });
        }
    }
}
