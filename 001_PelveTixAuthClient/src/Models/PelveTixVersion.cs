namespace PelveTix.Auth.Client.Models
{
  /// <summary>
  /// PelveTix 版號（整數值）
  /// </summary>
  public enum PelveTixVersion
  {
    /// <summary>
    /// 初始值
    /// </summary>
    None = 0,

    /// <summary>
    /// PelveTix 3.x.x
    /// </summary>
    Version_3 = 3,

    /// <summary>
    /// PelveTix 4.x.x
    /// </summary>
    Version_4 = 4,
  }
}
