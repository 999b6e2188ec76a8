/*
 * Carries a public array of recent-file strings, null until a caller assigns one.
 */
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
  public class MRU
  {
    public string[] RecentFiles;
  }
}
