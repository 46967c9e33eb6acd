namespace PelveTix.Auth.Client.Models
{
  using System;

  /// <summary>
  /// Build details of the source the client was compiled from. Every member may be null; BuildDate
  /// is null when no build time was recorded.
  /// </summary>
  public class CodeRepoInfo
  {
    /// <summary>
    ///短版本碼
    /// </summary>
    public string ShortVersionHash { get; set; }

    /// <summary>
    /// 分支名稱
    /// </summary>
    public string BranchName { get; set; }

    /// <summary>
    /// 版本庫來源（GIT REPO URL）
    /// </summary>
    public string RepoUrl { get; set; }

    /// <summary>
    /// 編譯日期（UTC DateTime）
    /// </summary>
    public DateTime? BuildDate { get; set; }
  }
}
