/*
 * Serves as the deserialization target for the applications sync query. Each application carries
 * its roles as nested id and name pairs, which GetApplicationsSync reads twice, once for role ids
 * and once for role models. The lowercase property names are the names the deserializer binds.
 */
using System.Collections.Generic;
#pragma warning disable CS1591 // Missing XML comment for publicly visible type or member

namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL.Responses
{
    public class ApplicationsResponse
    {
        public List<Application> applications_sync { get; set; }

        public class Application
        {
            public string systemUrl { get; set; }
            public string applicationId { get; set; }
            public string name { get; set; }
            public string tenantId { get; set; }
            public List<ApplicationRole> roles { get; set; }
        }

        public class ApplicationRole
        {
            public string roleId { get; set; }
            public string name { get; set; }
        }

    }
}
