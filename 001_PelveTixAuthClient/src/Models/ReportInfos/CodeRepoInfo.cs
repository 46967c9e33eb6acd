/*
 * Source-control and build details: short commit hash, branch, repository address, optional build
 * date, build user, tag and last commit message.
 */
using System;

namespace PelveTix.Auth.Client.Models.ReportInfos
{
    public class CodeRepoInfo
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
