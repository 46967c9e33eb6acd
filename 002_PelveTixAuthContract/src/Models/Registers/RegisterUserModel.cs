/*
 * Carries the account and personal details a caller supplies to register one user; it only holds
 * values and checks none of them.
 */
namespace PelveTix.Auth.Contract.Models.Registers
{
    /// <summary>
    /// A user to register, with its account and details.
    /// </summary>
    public class RegisterUserModel
    {
        public string DisplayName { get; set; }
        public string UserName { get; set; }
        /// <summary>
        /// The password is held as plain text in this model until it is sent.
        /// </summary>
        public string Password { get; set; }
        /// <summary>
        /// A plain int with no enum or range check here, so any number is passed on.
        /// </summary>
        public int AccountType { get; set; }
        public string TenantId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MainPhone { get; set; }
        public string WorkPhone { get; set; }
        public string Email { get; set; }
        public string OtherEmail { get; set; }
        public string Website { get; set; }
        public string Description { get; set; }
    }
}
