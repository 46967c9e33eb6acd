/*
 * Contract copy of CodeRepoInfo with the same seven fields, including an optional build date that
 * stays null until it is set.
 */
using System;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class ReportSystemInfoCodeRepoInfoContract
    {
        public string ShortVersionHash { get; set; }

        public string BranchName { get; set; }

        public string RepoUrl { get; set; }

        public DateTime? BuildDate { get; set; }

        public string BuildUser { get; set; }

        public string Tag { get; set; }

        public string LastCommitMessage { get; set; }
    }
}
