/*
 * Keeps help state shared across the application: a Form created on the first read of
 * SecretHelpParentWindow and reused afterwards, and a HelpFile path that stays null until set.
 */
using System.Windows.Forms;

namespace Evdania.Updater
{
	public class EvdaniaHelp
	{
		#region "Properties"
		public static System.Windows.Forms.Form SecretHelpParentWindow {
			get
			{
				if (EvdaniaHelp.secretHelpParentWindow == null)
					EvdaniaHelp.secretHelpParentWindow = new System.Windows.Forms.Form();

				return EvdaniaHelp.secretHelpParentWindow;
			}
		}
		public static string HelpFile = null;
		#endregion "Properties"

		#region "Private Variables"
		private static Form secretHelpParentWindow;
		#endregion "Private Variables"
	}
}
