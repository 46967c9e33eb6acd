namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    /// <summary>
    /// We call it company, but it's a tenant.
    /// </summary>
    public class InMemoryCompanyModel
    {

        /// <summary>
        /// OrganizationDisplayName in Back-end is called tenant.Name.
        /// </summary>
        public string OrganizationDisplayName { get; set; }

        public string UniqueShortLowerName { get; set; }

        public string Email { get; set; }

        public string PhoneNumber { get; set; }

        public string Description { get; set; }

        public string Url { get; set; }

        public string City { get; set; }

        public string CountryTwoLetterIsoCode { get; set; }

        public string BillingEmail { get; set; }

        public string OrganisationNumber { get; set; }

        /// <summary>
        /// Holds the tenant's id and name, the same pair as in the tenant lists.
        /// </summary>
        public InMemoryTenantModel Tenant { get; set; }
    }
}
