/*
 * Wraps an ErrorTableControl supplied by the caller in a panel. On each resize it keeps the panel
 * at least 75 pixels high and makes the table exactly the panel's size.
 */
using Evdania.Kosim.Misc.CustomControls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Kosim.View{
	/// <summary>
	/// Panel zur Aufnahme einer Tabelle für Fehlermeldungen.
	/// </summary>
	public class PanelErrorTable : Panel{
		private ErrorTableControl myErrorTableControl;
		private const int minHeight = 75;

		public ErrorTableControl ErrorTable{
			get{
				return myErrorTableControl;
			}
		}

		#region Konstruktor
		/// <summary>
		/// The ref parameter is only read; the control it refers to becomes this panel's child.
		/// </summary>
		public PanelErrorTable(ref ErrorTableControl etc){
			myErrorTableControl = etc;
			this.Controls.Add(myErrorTableControl);
			this.Resize += new EventHandler(PanelErrorTable_Resize);
		}
		#endregion

		#region Ereignisse
		private void PanelErrorTable_Resize(object sender, System.EventArgs e){
			// Raising the height inside Resize triggers Resize again, and that pass sees 75 and
			// only resizes the table. For example, 40 becomes 75.
			if(this.Height < minHeight){
				this.Height = minHeight;
			}
			myErrorTableControl.Size = this.Size;
		}
		#endregion
	}
}
