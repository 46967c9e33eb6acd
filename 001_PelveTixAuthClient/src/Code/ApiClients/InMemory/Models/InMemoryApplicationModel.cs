using System.Collections.Generic;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    /// <summary>
    /// Local copy of one application registration, with the roles it defines and the tenants it is
    /// linked to.
    /// </summary>
    public class InMemoryApplicationModel
    {
        /// <summary>
        /// Lists start empty so callers can add roles and tenants without null checks.
        /// </summary>
        public InMemoryApplicationModel()
        {
            Roles = new List<InMemoryRoleModel>();
            Tenants = new List<InMemoryTenantDetailModel>();
        }

        /// <summary>
        /// This id is used to create the inmemory cache key for caching the AppRegistration model
        /// </summary>
        public string ApplicationId { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// System Url is used by an application in order to find it's own application (the currentApplication within the ApplicationRegistration response).
        /// So the system can find the roles associated with the system.
        /// </summary>
        public string SystemUrl { get; set; }

        /// <summary>
        /// TenantId for the application.
        /// </summary>
        public string TenantId { get; set; }
        /// <summary>
        /// Filled from the roles selection of the applications query.
        /// </summary>
        public List<InMemoryRoleModel> Roles { get; set; }
        public List<InMemoryTenantDetailModel> Tenants { get; set; }
    }
}
