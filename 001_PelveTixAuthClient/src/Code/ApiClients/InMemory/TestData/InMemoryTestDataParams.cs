/*
 * Carries the application, users, groups, companies and tenants that
 * InMemoryBaseTestData.CreateBaseTestDataParams produces, as one bundle.
 */
using System.Collections.Generic;
using PelveTix.Auth.Client.Code.ApiClients.InMemory.Models;

namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.TestData
{
    public class InMemoryTestDataParams
    {
        /// <summary>
        /// Every member starts non-null and empty, so builders can add to Tenants and the other
        /// lists without first creating them.
        /// </summary>
        public InMemoryTestDataParams()
        {
            Application = new InMemoryApplicationModel();
            Users = new List<InMemoryUserModel>();
            Groups = new List<InMemoryGroupModel>();
            Companies = new List<InMemoryCompanyModel>();
            Tenants = new List<InMemoryTenantModel>();
        }

        public InMemoryApplicationModel Application { get; set; }
        public List<InMemoryUserModel> Users { get; set; }
        public List<InMemoryGroupModel> Groups { get; set; }
        public List<InMemoryCompanyModel> Companies { get; set; }
        public List<InMemoryTenantModel> Tenants { get; set; }
    }
}
