namespace Evdania.Kosim.Data.Tools
{
  /// <summary>
  /// Ziel einer Ausgabe
  /// </summary>
  public enum Output
  {
    /// <summary>
    /// Stored values are fixed numbers; changing them alters what ConvertTo yields for persisted
    /// data.
    /// </summary>
    InTrace = 0,
    InTextfile = 1,
    InString = 2,
    InLogfile = 3,
    InClipboard = 4,
    Off = 5,
    Message = 6,
  }
}
