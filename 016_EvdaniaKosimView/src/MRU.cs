using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Import.Options;
using Evdania.Kosim.Data.TimeSeries.Providers;

namespace Evdania.Kosim.View
{
  /// <summary>
  /// RecentFiles starts as null, and callers must handle that before reading entries.
  /// </summary>
  public class MRU
  {
    public string[] RecentFiles;
  }
}
