/*
 * Answers every license check with a default-constructed result, without looking at the key or
 * parameters.
 */
using PelveTix.Auth.Client.Models.Licenses;

namespace PelveTix.Auth.Client.Code.ApiClients.NotImplemented
{
    public class NotImplementedClientLicenseService : IClientLicenseService
    {
        public LicenseValidationResult ValidateLicenseKey(LicenseValidationParams licenseValidationParams)
        {
            return new LicenseValidationResult();
        }
    }
}
