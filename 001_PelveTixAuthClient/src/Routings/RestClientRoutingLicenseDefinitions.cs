/*
 * Holds the single license validation path, used with GET.
 */
namespace PelveTix.Auth.Client.Routings
{
    public class RestClientRoutingLicenseDefinitions
    {
        /// <summary>
        /// license(/api/)
        /// </summary>
        public const string LicenseValidation_GET = "/api/license/validation";
    }
}
