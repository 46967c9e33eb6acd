/*
 * Plain data holder for product details: names, license key, customer part, an integer environment
 * flag, tenants, and an integer major version beside base, contract and module version strings.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models
{
    public class ProductInfo
    {
        /// <summary>
        /// Tenants starts as an empty list so callers can add without a null check.
        /// </summary>
        public ProductInfo()
        {
            Tenants = new List<ProductInfoTenant>();
        }
        public string ProductFullName { get; set; }

        public string SystemDescription { get; set; }

        public string LicenseKey { get; set; }

        public int EnvironmentModeFlag { get; set; }

        public string CustomerIdPart { get; set; }

        public List<ProductInfoTenant> Tenants { get; set; }

        /// <summary>
        /// Holds a major number as int; the PelveTixVersion enum gives 0 as None, 3 and 4.
        /// </summary>
        public int VersionPelveTix { get; set; }
        public string VersionBase { get; set; }
        public string VersionAuthContract { get; set; }
        public string VersionModule { get; set; }
    }
}
