using System;
using System.Collections.Generic;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// Base of a submitted message: the time it was sent and the errors the receiver found.
    /// </summary>
    public class AuthSubmitMessageBase
    {
        public AuthSubmitMessageBase()
        {
            Errors = new List<string>();
        }

        public DateTime RequestUtc { get; set; }
        public List<string> Errors { get; set; }
    }
}
