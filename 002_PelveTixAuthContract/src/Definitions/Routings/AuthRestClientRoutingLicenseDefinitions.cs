namespace PelveTix.Auth.Contract.Definitions.Routings
{
    /// <summary>
    /// API Mapping Definitions
    /// </summary>
    public class AuthRestClientRoutingLicenseDefinitions
    {
        /// <summary>
        /// /api/license/validation
        /// </summary>
        public const string LicenseValidation_GET = "/api/license/validation";
    }
}
