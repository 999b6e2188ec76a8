using System.Windows.Forms;

namespace Evdania.Kosim.Misc.CustomControls
{
	/// <summary>
	/// The control that holds the table of check messages below the main window (placed and sized by the view's
	/// PanelErrorTable).
	/// </summary>
	public class ErrorTableControl : UserControl
	{
	}
}
