/*
 * Holds a user's personal details as plain settable strings: first and last name, two phone
 * numbers, two email addresses, website and description. It does no checks.
 */
namespace PelveTix.Auth.Client.Code.ApiClients.InMemory.Models
{
    public class InMemoryUserDetailModel
    {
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
