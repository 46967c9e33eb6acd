/*
 * Input parameters for building a system report. They mirror ReportSystemInfoContract but use the
 * plain info types. The constructor stamps the current UTC time and creates each nested section,
 * giving SettingInfo a fixed id.
 */
using System;
using PelveTix.Auth.Client.Types;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class ReportSystemInfoContractParams
    {
        /// <summary>
        /// Fixed id handed to every SettingInfo that this class's constructor creates.
        /// </summary>
        public const string SettingsInfoEncryptId = "SettingsInfoEncryptId";

        public ReportSystemInfoContractParams()
        {
            // Captured once at construction, so it records when the params object was made, not
            // when it is later used.
            DateNowUtc = DateTime.UtcNow;
            this.ProductInfo = new ProductInfo();
            this.CodeRepoInfo = new CodeRepoInfo();
            this.SettingInfo = new SettingInfo(SettingsInfoEncryptId);
            this.DependencyInfo = new DependencyInfo();
            this.LocalizationInfo = new LocalizationInfo();
        }
        public DateTime DateNowUtc { get; set; }
        public string AppName { get; set; }
        public string Version { get; set; }
        public int NumberOfUsers { get; set; }

        public ProductInfo ProductInfo { get; set; }
        public CodeRepoInfo CodeRepoInfo { get; set; }
        public SettingInfo SettingInfo { get; set; }
        public DependencyInfo DependencyInfo { get; set; }
        public LocalizationInfo LocalizationInfo { get; set; }

        public int NumberOfSyncUsers { get; set; }

        public string ApplicationId { get; set; }

        public SystemApplicationType ApplicationType { get; set; }

        public string FriendlyAppName { get; set; }
    }
}
