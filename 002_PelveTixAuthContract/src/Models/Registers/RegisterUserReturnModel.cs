/*
 * Reports the outcome of registering a user: success, the new user's id and any errors.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models.Registers
{
    /// <summary>
    /// Outcome of a user registration.
    /// </summary>
    public class RegisterUserReturnModel
    {
        public RegisterUserReturnModel()
        {
            // Errors starts empty rather than null, so it can be read or added to straight away.
            Errors = new List<string>();
        }

        public bool IsSuccess { get; set; }
        public string UserId { get; set; }
        public List<string> Errors { get; set; }
    }
}
