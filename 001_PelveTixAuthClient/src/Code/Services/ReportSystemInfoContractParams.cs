/*
 * Plain property-bag types hold an app name, version, user count and product details, alongside
 * three classes that each wrap a string-to-string dictionary.
 */
using System;

namespace PelveTix.Auth.Client.Code.Services
{
    public class ReportSystemInfoContractParams
    {
        /// <summary>
        /// A new instance is stamped with the current UTC time and gets an empty ProductInfo, so
        /// ProductInfo is non-null unless a caller replaces it.
        /// </summary>
        public ReportSystemInfoContractParams()
        {
            DateNowUtc = DateTime.UtcNow;
            ProductInfo = new ProductInfo();
        }

        public DateTime DateNowUtc { get; set; }

        public string AppName { get; set; }
        public string Version { get; set; }
        public int NumberOfUsers { get; set; }

        public ProductInfo ProductInfo { get; set; }
    }

    public class ProductInfo
    {
        public string FullName { get; set; }
        public string LicenseKey { get; set; }
    }

    public class SystemConfigurationSettingsList
    {
        /// <summary>
        /// Settings starts null; callers must assign a dictionary before adding entries.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> Settings { get; set; }
    }

    public class VersionList
    {
        public System.Collections.Generic.Dictionary<string, string> Versions { get; set; }
    }

    public class ProductInfoList
    {
        public System.Collections.Generic.Dictionary<string, string> Infos { get; set; }
    }
}
