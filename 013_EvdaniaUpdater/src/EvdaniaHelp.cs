/*
 * Static holders for help data: two topic id strings, a help file path assigned from outside, and
 * a hidden parent Form that is created on the first read of SecretHelpParentWindow and reused
 * afterwards.
 */
using System.Windows.Forms;

namespace Evdania.Updater
{
    public class EvdaniaHelpTopicId
    {
        #region Properties
        public static string Einstellungen = "1074";
        public static string UpdatesHerunterladen = "2066";
        #endregion

        public EvdaniaHelpTopicId()
        {
        }
    }

	public class EvdaniaHelp
	{
		#region PrivateData
		private static Form			secretHelpParentWindow;
		#endregion
		#region Properties
		public static string HelpFile;

		public static Form SecretHelpParentWindow
		{
			get
			{
				if (secretHelpParentWindow == null)
				{
					secretHelpParentWindow = new Form();
				}
				return secretHelpParentWindow;
			}
		}
		#endregion
		#region PublicConstructorsDestructors
		public EvdaniaHelp()
		{
		}
		#endregion	
	}
}
