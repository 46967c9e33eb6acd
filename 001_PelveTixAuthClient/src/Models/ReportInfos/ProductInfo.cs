/*
 * Product and licensing details: full name, description, license key, environment flag, customer
 * part, tenants and component versions. Tenants start as an empty list.
 */
using System.Collections.Generic;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class ProductInfo
    {
        public ProductInfo()
        {
            Tenants = new List<ProductInfoTenant>();
            // Starts at -1 instead of the int default 0; the other version fields are strings and
            // start null.
            VersionPelveTix = -1;
        }

        public string ProductFullName { get; set; }
        public string SystemDescription { get; set; }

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
