/*
 * Report of a system's state. It holds the name, version, user counts, creation time, application
 * id, type and friendly name, plus nested product, code repository, setting, dependency and
 * localization contracts and a list of extra info items. The constructor creates every nested
 * contract and the item list, so a fresh report holds no null sections.
 * ReportSystemInfoContractParams mirrors these fields with the plain info types.
 */
using System;
using System.Collections.Generic;
using PelveTix.Auth.Client.Types;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class ReportSystemInfoContract
    {
        public ReportSystemInfoContract()
        {
            SystemInfoItems = new List<ReportSystemInfoItem>();
            this.ProductInfo = new ReportSystemInfoProductContract();
            this.CodeRepoInfo = new ReportSystemInfoCodeRepoInfoContract();
            this.SettingInfo = new ReportSystemInfoSettingInfoContract();
            this.DependencyInfo = new ReportSystemInfoDependencyInfoContract();
            this.LocalizationInfo = new ReportSystemInfoLocalizationInfoContract();
        }
        public string AppName { get; set; }
        public string Version { get; set; }
        public int NumberOfUsers { get; set; }
        public DateTime CreatedUtc { get; set; }

        /// <summary>
        /// Extra info entries, each of which can carry its own payload through
        /// ReportSystemInfoItem.JsonData.
        /// </summary>
        public List<ReportSystemInfoItem> SystemInfoItems { get; set; }

        public ReportSystemInfoProductContract ProductInfo { get; set; }
        public ReportSystemInfoCodeRepoInfoContract CodeRepoInfo { get; set; }
        public ReportSystemInfoSettingInfoContract SettingInfo { get; set; }
        public ReportSystemInfoDependencyInfoContract DependencyInfo { get; set; }
        public ReportSystemInfoLocalizationInfoContract LocalizationInfo { get; set; }

        public int NumberOfSyncUsers { get; set; }

        public string ApplicationId { get; set; }

        public SystemApplicationType ApplicationType { get; set; }

        public string FriendlyAppName { get; set; }
    }
}
