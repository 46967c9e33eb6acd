/*
 * Contract form of ProductInfo. It carries the product name, description, license key, environment
 * flag, customer part, tenants and component versions. Its description field is named
 * ProductSystemDescription rather than SystemDescription.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class ReportSystemInfoProductContract
    {
        /// <summary>
        /// Unlike ProductInfo, VersionPelveTix is not set to -1 here and starts at 0.
        /// </summary>
        public ReportSystemInfoProductContract()
        {
            // Tenants start as an empty list, matching ProductInfo.
            Tenants = new List<ProductInfoTenant>();
        }

        public string ProductFullName { get; set; }
        public string ProductSystemDescription { get; set; }
        public string LicenseKey { get; set; }

        public int EnvironmentModeFlag { get; set; }

        public string CustomerIdPart { get; set; }

        public List<ProductInfoTenant> Tenants { get; set; }

        public int VersionPelveTix { get; set; }
        public string VersionBase { get; set; }
        public string VersionAuthContract { get; set; }
        public string VersionModule { get; set; }
        public string VersionEnvironment { get; set; }
    }
}
