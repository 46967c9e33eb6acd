/*
 * Reports the outcome of registering an organisation: success, the new tenant's id and any errors.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models.Registers
{
    /// <summary>
    /// Outcome of an organisation registration.
    /// </summary>
    public class RegisterOrganisationReturnModel
    {
        public RegisterOrganisationReturnModel()
        {
            // Errors starts empty rather than null, so callers can add to or read it without a
            // null check.
            Errors = new List<string>();
        }

        public bool IsSuccess { get; set; }
        public string TenantId { get; set; }
        public List<string> Errors { get; set; }
    }
}
