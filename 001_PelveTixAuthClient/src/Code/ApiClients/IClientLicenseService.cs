using PelveTix.Auth.Client.Models.Licenses;

namespace PelveTix.Auth.Client.Code.ApiClients
{
    /// <summary>
    /// Client contract for checking licence keys against the licence server.
    /// </summary>
    public interface IClientLicenseService
    {

        /// <summary>
        /// Validates license key via Tenant Params
        /// </summary>
        /// <param name="licenseValidationParams">
        /// If no tenantId is set, it will check the default tenantId for the organisation (as defined in license servers database)
        /// </param>
        /// <returns></returns>
        LicenseValidationResult ValidateLicenseKey(LicenseValidationParams licenseValidationParams);

    }
}
