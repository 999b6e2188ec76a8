/*
 * User control that reports the outcome of the import: Init puts a success or error message, taken
 * from localized resource strings, into the label. A checkbox that starts checked is read back by
 * the caller through GetViewProtokollChecked.
 */
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Evdania.Kosim.Data.ImportISYBAU96;

namespace Evdania.Kosim.Misc.ImportISYBAU96
{
	/// <summary>
	/// Zusammenfassung für UctrlBeenden.
	/// </summary>
	public class UctrlBeenden : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.CheckBox checkBox_Protokoll;
		private System.Windows.Forms.Label label_Txt;
		private System.Windows.Forms.Panel panel_Logo;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UctrlBeenden()
		{
			// Dieser Aufruf ist für den Windows Form Designer erforderlich.
			InitializeComponent();
		}
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on explicit disposal, not when called from a
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UctrlBeenden));
			this.checkBox_Protokoll = new System.Windows.Forms.CheckBox();
			this.label_Txt = new System.Windows.Forms.Label();
			this.panel_Logo = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// checkBox_Protokoll
			// 
			this.checkBox_Protokoll.Checked = true;
			this.checkBox_Protokoll.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.checkBox_Protokoll, "checkBox_Protokoll");
			this.checkBox_Protokoll.Name = "checkBox_Protokoll";
			// 
			// label_Txt
			// 
			resources.ApplyResources(this.label_Txt, "label_Txt");
			this.label_Txt.Name = "label_Txt";
			// 
			// panel_Logo
			// 
			resources.ApplyResources(this.panel_Logo, "panel_Logo");
			this.panel_Logo.BackColor = System.Drawing.Color.Transparent;
			this.panel_Logo.BackgroundImage = global::Evdania.Kosim.Misc.ImportISYBAU96.Properties.Resources.logo;
			this.panel_Logo.Name = "panel_Logo";
			// 
			// UctrlBeenden
			// 
			this.Controls.Add(this.panel_Logo);
			this.Controls.Add(this.checkBox_Protokoll);
			this.Controls.Add(this.label_Txt);
			this.Name = "UctrlBeenden";
			resources.ApplyResources(this, "$this");
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Returns true unless the user has cleared the box, because InitializeComponent starts it
		/// checked.
		/// </summary>
		internal bool GetViewProtokollChecked()
		{
			return this.checkBox_Protokoll.Checked;
		}
		/// <summary>
		/// The label shows its designer resource text until Init runs; bOK selects "ImportErfolgt"
		/// when true and "FehlerBeimImport" when false.
		/// </summary>
		internal void Init(bool bOK)
		{
			if (bOK)
			{
				this.label_Txt.Text = ImportISYBAU96Manager.rmStr.GetString("ImportErfolgt");
			}
			else
			{
				this.label_Txt.Text = ImportISYBAU96Manager.rmStr.GetString("FehlerBeimImport");
			}
		}
	}
}
