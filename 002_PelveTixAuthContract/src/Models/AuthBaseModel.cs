using System;

namespace PelveTix.Auth.Contract.Models
{
    /// <summary>
    /// Creation and change times shared by synced models.
    /// </summary>
    public class AuthBaseModel
    {
        public DateTime CreatedUtc { get; set; }
        public DateTime ModifiedUtc { get; set; }
    }
}
