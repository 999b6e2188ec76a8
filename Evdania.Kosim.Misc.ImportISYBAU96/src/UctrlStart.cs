/*
 * Displays three labels and a logo panel whose texts, positions and sizes come from the control's
 * resource file. It has no logic beyond building these controls and disposing them.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace Evdania.Kosim.Misc.ImportISYBAU96 {
	/// <summary>
	/// Zusammenfassung für UctrlStart.
	/// </summary>
	public class UctrlStart : System.Windows.Forms.UserControl {
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label_Text1;
		private System.Windows.Forms.Label label_Header;
		/// <summary>
		/// The panel is transparent, so the logo image from the project resources is drawn over the
		/// control's own background.
		/// </summary>
		private System.Windows.Forms.Panel panel_Logo;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public UctrlStart() {

			// Dieser Aufruf ist für den Windows Form-Designer erforderlich.
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// Designer components are freed only on explicit disposal; base.Dispose then releases
			// the child controls.
			if( disposing )	{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. Der Inhalt der Methode darf nicht mit
		/// dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UctrlStart));
            this.label1 = new System.Windows.Forms.Label();
            this.label_Text1 = new System.Windows.Forms.Label();
            this.label_Header = new System.Windows.Forms.Label();
            this.panel_Logo = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label_Text1
            // 
            resources.ApplyResources(this.label_Text1, "label_Text1");
            this.label_Text1.Name = "label_Text1";
            // 
            // label_Header
            // 
            resources.ApplyResources(this.label_Header, "label_Header");
            this.label_Header.Name = "label_Header";
            // 
            // panel_Logo
            // 
            resources.ApplyResources(this.panel_Logo, "panel_Logo");
            this.panel_Logo.BackColor = System.Drawing.Color.Transparent;
            this.panel_Logo.BackgroundImage = global::Evdania.Kosim.Misc.ImportISYBAU96.Properties.Resources.logo;
            this.panel_Logo.Name = "panel_Logo";
            // 
            // UctrlStart
            // 
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label_Text1);
            this.Controls.Add(this.label_Header);
            this.Controls.Add(this.panel_Logo);
            resources.ApplyResources(this, "$this");
            this.Name = "UctrlStart";
            this.ResumeLayout(false);

		}
		#endregion
	}
}
