using System;
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Code.ApiClients.GraphQL.Responses
{
    /// <summary>
    /// Shape of a tenant-sync reply, named as the fields of GetTenantsQuery.
    /// </summary>
    public class TenantsResponse
    {
        public List<Tenant> tenants_sync { get; set; }

        public class Tenant
        {
            public string tenantId { get; set; }
            public string name { get; set; }
            public DateTime createdUtc { get; set; }
            public DateTime modifiedUtc { get; set; }
            public DateTime? deletedUtc { get; set; }
        }
    }
}
