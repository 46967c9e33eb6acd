/*
 * Carries what a caller supplies to register an organisation as a new tenant; it only holds values
 * and checks none of them.
 */
namespace PelveTix.Auth.Contract.Models.Registers
{
    /// <summary>
    /// An organisation to register as a new tenant.
    /// </summary>
    public class RegisterOrganisationModel
    {
        public string DisplayName { get; set; }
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
        /// A plain int with no enum or range check in this model, so any number is passed on as
        /// given.
        /// </summary>
        public int OrganisationType { get; set; }
    }
}
