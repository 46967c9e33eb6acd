using System;

namespace PelveTix.Auth.Client.Models.Licenses
{
    /// <summary>
    /// A licence key to validate for a product on a date.
    /// </summary>
    public class LicenseValidationParams
    {
        public string LicenseKey { get; set; }
        public string ProductFullName { get; set; }
        public DateTime DateNow { get; set; }
        public int EnvironmentLicenseMode { get; set; }
    }
}
