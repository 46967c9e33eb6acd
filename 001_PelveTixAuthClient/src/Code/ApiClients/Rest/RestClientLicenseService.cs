/*
 * Asks a license server whether a license key is valid. The base service is built from
 * LicenseSettingsConnection.LicenseServerUrl. ValidateLicenseKey applies basic authentication with
 * the client name and key from those settings. It then GETs /api/license/validation with the key,
 * the product's full name, a date and the environment license mode, and returns the result as the
 * base Get gives it.
 */
using System.Collections.Generic;
using PelveTix.Auth.Client.Code.ApiClients.Connections;
using PelveTix.Auth.Client.Models.Licenses;
using PelveTix.Auth.Client.SharedInterfaces;
using PelveTix.Auth.Contract.SharedInterfaces;

namespace PelveTix.Auth.Client.Code.ApiClients.Rest
{
    public class RestClientLicenseService : RestClientBaseService, IClientLicenseService
    {
        IAuthContractLogger _logger;
        LicenseSettingsConnection _licenseSettingsConnection;
        public RestClientLicenseService(LicenseSettingsConnection licenseSettingsConnection, IAuthContractLogger logger, IAuthClientHelper clientHelper, AuthApiHelper apiHelper) :
           base(new AuthClientConnection { ApiUrl = licenseSettingsConnection.LicenseServerUrl }, logger, clientHelper, apiHelper)
        {
            _logger = logger;
            _licenseSettingsConnection = licenseSettingsConnection;
        }

        /// <summary>
        /// The date sent is whatever the caller places in DateNow; this method reads no clock, so a
        /// caller can validate against any date it chooses.
        /// </summary>
        public LicenseValidationResult ValidateLicenseKey(LicenseValidationParams licenseValidationParams)
        {
            ApplyBasicAuthentication(_licenseSettingsConnection.ClientName, _licenseSettingsConnection.ClientSecurityKey);

            var queryStringParams = new List<System.Tuple<string, object>>
            {
                new System.Tuple<string, object>("LicenseKey", licenseValidationParams.LicenseKey),
                new System.Tuple<string, object>("ProductFullName", licenseValidationParams.ProductFullName),
                new System.Tuple<string, object>("DateNow", licenseValidationParams.DateNow),
                new System.Tuple<string, object>("EnvironmentLicenseMode", licenseValidationParams.EnvironmentLicenseMode)
            };

            return Get<LicenseValidationResult>("/api/license/validation",  queryStringParams);
        }
    }
}
