using System.ComponentModel;
using System.Windows.Forms;

namespace Evdania.Kosim.View{
	/// <summary>
	/// Overview for Form.
	/// </summary>
	public class OverviewForm : Form{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private PersistWindowState windowState;

		/// <summary>
		/// Window state is kept under its own Overview registry key, separate from the Options and
		/// Palette dialogs. That way their positions do not overwrite each other.
		/// </summary>
		public OverviewForm(){
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			//
			// Konfigurationsdaten einlesen
			//
			windowState = new PersistWindowState();
			windowState.Parent = this;
			windowState.RegistryPath = "Software\\Evdania GmbH\\KOSIM\\Overview";
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if(disposing && (components != null)){
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent(){
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverviewForm));
			this.SuspendLayout();
			// 
			// OverviewForm
			// 
			resources.ApplyResources(this, "$this");
			this.Name = "OverviewForm";
			this.ShowIcon = false;
			this.ResumeLayout(false);

		}
		#endregion
	}
}
