/*
 * Carries app settings both as an item list and as a JSON string, plus connection string items.
 */
namespace PelveTix.Auth.Client.Models
{
  using System.Collections.Generic;

  public class SettingInfo
  {
    /// <summary>
    /// Both lists start empty rather than null.
    /// </summary>
    public SettingInfo()
    {
      this.AppSettingsXml = new List<AppSettingInfoItem>();
      this.ConnectionStrings = new List<ConnectionStringItem>();
    }

    public List<AppSettingInfoItem> AppSettingsXml { get; set; }

    public string AppSettingsJson { get; set; }

    public List<ConnectionStringItem> ConnectionStrings { get; set; }
  }
}
