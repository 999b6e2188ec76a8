/*
 * A start-up dialog that offers to create a new project, reopen the most recent one or open
 * another, and lets the user choose whether to show it again. The constructor loads that choice
 * from the persisted user options and checks the recent-file list. Each button saves the choice,
 * closes the dialog and then calls the matching action on the main application. Closing the dialog
 * by any other means also saves the choice.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Evdania.Kosim.Data.Process;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Summary description for FormStarthilfe.
	/// </summary>
	public class FormStarthilfe : System.Windows.Forms.Form
	{
		private delegate void MainFormDelegate();

		private System.Windows.Forms.Button btnNeuesProjektAnlegen;
		private System.Windows.Forms.Button btnLetztesProjektOeffnen;
		private System.Windows.Forms.Button btnAnderesProjektOeffnen;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox checkBoxBildschirmAnzeigen;
		/// <summary>
		/// After the constructor runs, this holds the recent-file entry it checked last. When the
		/// button is enabled, that entry is the first one that exists on disk.
		/// </summary>
		private string letztesProjekt;
		private System.ComponentModel.Container components = null;

		public FormStarthilfe()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The checkbox starts from the stored option, so closing without touching it writes
			// the same value back.
			checkBoxBildschirmAnzeigen.Checked = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.StarthilfeAnzeigen;
			btnLetztesProjektOeffnen.Enabled = false;
            MRU mru = MainForm.App.GetCurrentPersistManager().kosimPersistUser.MRU;
			if (mru != null && mru.RecentFiles != null)
			{
				// Entries are scanned in order, and the first non-empty path whose file exists
				// enables the button. For example, with entries empty, missing and existing, the
				// button is enabled at index 2. If no entry exists, it stays disabled.
				for(int index = 0; index < mru.RecentFiles.GetLength(0); index++)
				{
					letztesProjekt = mru.RecentFiles[index];
					if (letztesProjekt.Length > 0)
					{
						FileInfo fileInfo = new FileInfo(letztesProjekt);
						if (fileInfo.Exists)
						{
							btnLetztesProjektOeffnen.Enabled = true;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStarthilfe));
            this.label1 = new System.Windows.Forms.Label();
            this.btnNeuesProjektAnlegen = new System.Windows.Forms.Button();
            this.btnLetztesProjektOeffnen = new System.Windows.Forms.Button();
            this.btnAnderesProjektOeffnen = new System.Windows.Forms.Button();
            this.checkBoxBildschirmAnzeigen = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // btnNeuesProjektAnlegen
            // 
            resources.ApplyResources(this.btnNeuesProjektAnlegen, "btnNeuesProjektAnlegen");
            this.btnNeuesProjektAnlegen.Name = "btnNeuesProjektAnlegen";
            this.btnNeuesProjektAnlegen.Click += new System.EventHandler(this.btnNeuesProjektAnlegen_Click);
            // 
            // btnLetztesProjektOeffnen
            // 
            resources.ApplyResources(this.btnLetztesProjektOeffnen, "btnLetztesProjektOeffnen");
            this.btnLetztesProjektOeffnen.Name = "btnLetztesProjektOeffnen";
            this.btnLetztesProjektOeffnen.Click += new System.EventHandler(this.btnLetztesProjektOeffnen_Click);
            // 
            // btnAnderesProjektOeffnen
            // 
            resources.ApplyResources(this.btnAnderesProjektOeffnen, "btnAnderesProjektOeffnen");
            this.btnAnderesProjektOeffnen.Name = "btnAnderesProjektOeffnen";
            this.btnAnderesProjektOeffnen.Click += new System.EventHandler(this.btnAnderesProjektOeffnen_Click);
            // 
            // checkBoxBildschirmAnzeigen
            // 
            resources.ApplyResources(this.checkBoxBildschirmAnzeigen, "checkBoxBildschirmAnzeigen");
            this.checkBoxBildschirmAnzeigen.Name = "checkBoxBildschirmAnzeigen";
            // 
            // FormStarthilfe
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.checkBoxBildschirmAnzeigen);
            this.Controls.Add(this.btnAnderesProjektOeffnen);
            this.Controls.Add(this.btnLetztesProjektOeffnen);
            this.Controls.Add(this.btnNeuesProjektAnlegen);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormStarthilfe";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormStarthilfe_FormClosed);
            this.ResumeLayout(false);

		}
		#endregion

		private void btnNeuesProjektAnlegen_Click(object sender, EventArgs e)
		{
			// The option is stored before closing. The chosen action then runs through Invoke on
			// this form's thread.
			SetCheckBoxBildschirmAnzeigen();
			Close();
			MainFormDelegate mainFormDelegate = new MainFormDelegate(MainForm.App.fileNew);
			Invoke(mainFormDelegate);
		}

		private void btnLetztesProjektOeffnen_Click(object sender, EventArgs e)
		{
			SetCheckBoxBildschirmAnzeigen();
			Close();
			MainFormDelegate mainFormDelegate = new MainFormDelegate(MainForm.App.fileOpenRecent);
			Invoke(mainFormDelegate);
		}

		private void btnAnderesProjektOeffnen_Click(object sender, EventArgs e)
		{
			SetCheckBoxBildschirmAnzeigen();
			Close();
			MainFormDelegate mainFormDelegate = new MainFormDelegate(MainForm.App.fileOpen);
			Invoke(mainFormDelegate);
		}

		private void SetCheckBoxBildschirmAnzeigen()
		{
			MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.StarthilfeAnzeigen = checkBoxBildschirmAnzeigen.Checked;
		}

		/// <summary>
		/// Methode zum Schließen des Formulars
		/// </summary>
		private void FormStarthilfe_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Storing again here covers closing through the title bar, where no button handler
			// runs.
			SetCheckBoxBildschirmAnzeigen();
		}
	}
}
