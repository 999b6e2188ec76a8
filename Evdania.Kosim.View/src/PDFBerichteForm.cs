/*
 * A Windows Forms dialog where the user picks a calculation type, a calculation run, a preset and
 * single reports, and sets the header, date and page-number options before pdfManager writes the
 * PDF. The constructor copies saved options from the current persist manager's KBerichtsassistent
 * object into the controls. Load then resets the internal flags, binds the combo box and list box
 * to tables of pdfManager.dsRC and re-marks the saved report names. Binding and selection changes
 * cascade through InitComboBoxRechenlauf and UpdateDataGrid, which rebuild the grid's DataView,
 * and btnView stays enabled only while some row's Anzeigen is true. btnView_Click gathers the
 * options and company data for pdfManager.Write, and btnClose_Click saves the settings back before
 * closing.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using System.Text.RegularExpressions;
using Evdania.Kosim.Data.Process;

using Evdania.Kosim.Misc;

namespace Evdania.Kosim.View
{
	/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
	/// <remarks>Fenster zur Zusammenstellung von Berichten.</remarks>
	public class PDFBerichteForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ComboBox cbBoxRechenlauf;
		private System.Windows.Forms.Label lblRechenlauf;
		private System.Windows.Forms.GroupBox grpBoxMark;
		private System.Windows.Forms.Button btnMarkAll;
		private System.Windows.Forms.Button btnMarkInvert;
		private System.Windows.Forms.Button btnMarkNothing;
		private System.Windows.Forms.ListBox listBoxVorauswahl;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox grpBoxInhalte;
		private System.Windows.Forms.ComboBox cbBoxElemente;
		private System.Windows.Forms.CheckBox chkBoxDate;
		private System.Windows.Forms.Button btnView;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.TextBox txtBoxSeitenzahl;
		private System.Windows.Forms.Button btnEinstellungen;
		private System.Windows.Forms.CheckBox chBoxBerichtskopf;
		private System.Windows.Forms.CheckBox chBoxSeitenzahl;
		private System.Windows.Forms.RadioButton rBtnView;
		private System.Windows.Forms.RadioButton rBtnViewSave;
		private System.Windows.Forms.Label lblVorauswahl;
		private System.Windows.Forms.Label lblEinzelberichte;
		private System.Windows.Forms.Label lblElemente;
		private System.Windows.Forms.GroupBox grpBoxEinstellungen;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Shared process manager; the constructor writes simtype into it, and pdfManager is built
		/// on the same instance, so Format and Filename set here reach the PDF writer.
		/// </summary>
		private ProcessManager manager;
		private PDFManager pdfManager;
		private DateTime dtBerichtsdatum;
		private bool bBerichtsdatum;
		/// <summary>
		/// Page-number start value; Init fills it and InitControls copies it into txtBoxSeitenzahl,
		/// while btnView_Click reads the text box instead.
		/// </summary>
		private int siteOffset;
		private bool bSiteCount;
		private bool bReportHead;
		private bool bNummer;
		private bool bViewSave;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1GridEinzelberichte;
		private System.Windows.Forms.DateTimePicker dateTimePicker;
		private int currentCalculateRun;
		private System.Windows.Forms.RadioButton optNummerAnzahl;
		private System.Windows.Forms.RadioButton optNummer;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		/// <summary>
		/// Simulation type given to the constructor; UpdateDataGrid always uses this value, not the
		/// value chosen in cbBoxElemente.
		/// </summary>
		private Simulationstyp simtype;

		/// <summary>
		/// Setting Checked here fires the CheckedChanged handlers whenever a value differs from the
		/// designer default, so the enabled state of dateTimePicker, txtBoxSeitenzahl and
		/// btnEinstellungen already follows the saved options.
		/// </summary>
		public PDFBerichteForm(ref ProcessManager manager, Simulationstyp simtype)
		{
			InitializeComponent();

			this.manager = manager;
			this.manager.simtype = simtype;
			this.simtype = simtype;

			pdfManager = new PDFManager(this.manager);
			// The logo is taken once at construction; edits made later through btnEinstellungen
			// reach the PDF only through the logo string passed in btnView_Click.
			pdfManager.Logo = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Logo;

			this.chkBoxDate.Checked = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.UseDatum;

			// The saved date is used only when the date option was saved as on; otherwise the
			// picker starts at today.
			if (this.chkBoxDate.Checked)
				this.dateTimePicker.Value = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.Datum;
			else
				this.dateTimePicker.Value = DateTime.Today;

			this.chBoxSeitenzahl.Checked = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.SiteCount;

			// The text box keeps its resource default unless page numbering was saved as on.
			if (this.chBoxSeitenzahl.Checked)
				this.txtBoxSeitenzahl.Text = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.SiteOffset.ToString();

			this.optNummer.Checked = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.Nummer;

			// Both radio buttons are set explicitly so exactly one is checked, whichever value was
			// saved.
			this.optNummerAnzahl.Checked = !this.optNummer.Checked;

			this.bNummer = this.optNummer.Checked;

			this.chBoxBerichtskopf.Checked = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.ReportHead;
			this.bViewSave = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.ViewSave;

			// Re-running the text check after the radios are restored lets an offset of 2 or more
			// override the saved choice: saved Nummer false with offset 3 ends with optNummer
			// checked and both radios disabled.
			this.txtBoxSeitenzahl_TextChanged(null, null);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}     

		/// <summary>
		/// Designer-generated layout, with texts and positions taken from the form's resource file;
		/// every event handler below is wired up here.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PDFBerichteForm));
			this.chkBoxDate = new System.Windows.Forms.CheckBox();
			this.cbBoxRechenlauf = new System.Windows.Forms.ComboBox();
			this.lblRechenlauf = new System.Windows.Forms.Label();
			this.grpBoxMark = new System.Windows.Forms.GroupBox();
			this.btnMarkInvert = new System.Windows.Forms.Button();
			this.btnMarkAll = new System.Windows.Forms.Button();
			this.btnMarkNothing = new System.Windows.Forms.Button();
			this.lblVorauswahl = new System.Windows.Forms.Label();
			this.lblEinzelberichte = new System.Windows.Forms.Label();
			this.btnView = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.listBoxVorauswahl = new System.Windows.Forms.ListBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtBoxSeitenzahl = new System.Windows.Forms.TextBox();
			this.grpBoxInhalte = new System.Windows.Forms.GroupBox();
			this.c1GridEinzelberichte = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.lblElemente = new System.Windows.Forms.Label();
			this.cbBoxElemente = new System.Windows.Forms.ComboBox();
			this.grpBoxEinstellungen = new System.Windows.Forms.GroupBox();
			this.optNummerAnzahl = new System.Windows.Forms.RadioButton();
			this.optNummer = new System.Windows.Forms.RadioButton();
			this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.btnEinstellungen = new System.Windows.Forms.Button();
			this.chBoxBerichtskopf = new System.Windows.Forms.CheckBox();
			this.chBoxSeitenzahl = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rBtnView = new System.Windows.Forms.RadioButton();
			this.rBtnViewSave = new System.Windows.Forms.RadioButton();
			this.grpBoxMark.SuspendLayout();
			this.grpBoxInhalte.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1GridEinzelberichte)).BeginInit();
			this.grpBoxEinstellungen.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkBoxDate
			// 
			this.chkBoxDate.Checked = true;
			this.chkBoxDate.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.chkBoxDate, "chkBoxDate");
			this.chkBoxDate.Name = "chkBoxDate";
			this.chkBoxDate.CheckedChanged += new System.EventHandler(this.chkBoxDate_CheckedChanged);
			// 
			// cbBoxRechenlauf
			// 
			resources.ApplyResources(this.cbBoxRechenlauf, "cbBoxRechenlauf");
			this.cbBoxRechenlauf.Name = "cbBoxRechenlauf";
			this.cbBoxRechenlauf.SelectedIndexChanged += new System.EventHandler(this.cbBoxRechenlauf_SelectedIndexChanged);
			// 
			// lblRechenlauf
			// 
			resources.ApplyResources(this.lblRechenlauf, "lblRechenlauf");
			this.lblRechenlauf.Name = "lblRechenlauf";
			// 
			// grpBoxMark
			// 
			this.grpBoxMark.Controls.Add(this.btnMarkInvert);
			this.grpBoxMark.Controls.Add(this.btnMarkAll);
			this.grpBoxMark.Controls.Add(this.btnMarkNothing);
			resources.ApplyResources(this.grpBoxMark, "grpBoxMark");
			this.grpBoxMark.Name = "grpBoxMark";
			this.grpBoxMark.TabStop = false;
			// 
			// btnMarkInvert
			// 
			resources.ApplyResources(this.btnMarkInvert, "btnMarkInvert");
			this.btnMarkInvert.Name = "btnMarkInvert";
			this.btnMarkInvert.Click += new System.EventHandler(this.btnMarkInvert_Click);
			// 
			// btnMarkAll
			// 
			resources.ApplyResources(this.btnMarkAll, "btnMarkAll");
			this.btnMarkAll.Name = "btnMarkAll";
			this.btnMarkAll.Click += new System.EventHandler(this.btnMarkAll_Click);
			// 
			// btnMarkNothing
			// 
			resources.ApplyResources(this.btnMarkNothing, "btnMarkNothing");
			this.btnMarkNothing.Name = "btnMarkNothing";
			this.btnMarkNothing.Click += new System.EventHandler(this.btnMarkNothing_Click);
			// 
			// lblVorauswahl
			// 
			resources.ApplyResources(this.lblVorauswahl, "lblVorauswahl");
			this.lblVorauswahl.Name = "lblVorauswahl";
			// 
			// lblEinzelberichte
			// 
			resources.ApplyResources(this.lblEinzelberichte, "lblEinzelberichte");
			this.lblEinzelberichte.Name = "lblEinzelberichte";
			// 
			// btnView
			// 
			resources.ApplyResources(this.btnView, "btnView");
			this.btnView.Name = "btnView";
			this.btnView.Click += new System.EventHandler(this.btnView_Click);
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// listBoxVorauswahl
			// 
			resources.ApplyResources(this.listBoxVorauswahl, "listBoxVorauswahl");
			this.listBoxVorauswahl.Name = "listBoxVorauswahl";
			this.listBoxVorauswahl.SelectedValueChanged += new System.EventHandler(this.listBoxVorauswahl_SelectedValueChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// txtBoxSeitenzahl
			// 
			resources.ApplyResources(this.txtBoxSeitenzahl, "txtBoxSeitenzahl");
			this.txtBoxSeitenzahl.Name = "txtBoxSeitenzahl";
			this.txtBoxSeitenzahl.TextChanged += new System.EventHandler(this.txtBoxSeitenzahl_TextChanged);
			this.txtBoxSeitenzahl.Leave += new System.EventHandler(this.txtBoxSeitenzahl_Leave);
			// 
			// grpBoxInhalte
			// 
			this.grpBoxInhalte.Controls.Add(this.c1GridEinzelberichte);
			this.grpBoxInhalte.Controls.Add(this.lblElemente);
			this.grpBoxInhalte.Controls.Add(this.cbBoxElemente);
			this.grpBoxInhalte.Controls.Add(this.cbBoxRechenlauf);
			this.grpBoxInhalte.Controls.Add(this.lblRechenlauf);
			this.grpBoxInhalte.Controls.Add(this.listBoxVorauswahl);
			this.grpBoxInhalte.Controls.Add(this.lblEinzelberichte);
			this.grpBoxInhalte.Controls.Add(this.grpBoxMark);
			this.grpBoxInhalte.Controls.Add(this.lblVorauswahl);
			resources.ApplyResources(this.grpBoxInhalte, "grpBoxInhalte");
			this.grpBoxInhalte.Name = "grpBoxInhalte";
			this.grpBoxInhalte.TabStop = false;
			// 
			// c1GridEinzelberichte
			// 
			resources.ApplyResources(this.c1GridEinzelberichte, "c1GridEinzelberichte");
			this.c1GridEinzelberichte.BackColor = System.Drawing.SystemColors.Window;
			this.c1GridEinzelberichte.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
			this.c1GridEinzelberichte.GroupByCaption = global::Evdania.Kosim.View.BaseInfoResX.TransportLinkInfo.HydraulischerDurchmesserDescription;
			this.c1GridEinzelberichte.Images.Add((System.Drawing.Image)(resources.GetObject("c1GridEinzelberichte.Images")));
			this.c1GridEinzelberichte.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.NoMarquee;
			this.c1GridEinzelberichte.MultiSelect = C1.Win.C1TrueDBGrid.MultiSelectEnum.None;
			this.c1GridEinzelberichte.Name = "c1GridEinzelberichte";
			this.c1GridEinzelberichte.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1GridEinzelberichte.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1GridEinzelberichte.PreviewInfo.ZoomFactor = 75;
			this.c1GridEinzelberichte.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1GridEinzelberichte.PrintInfo.PageSettings")));
			this.c1GridEinzelberichte.RowDivider.Color = ((System.Drawing.Color)(resources.GetObject("c1GridEinzelberichte.RowDivider.Color")));
			this.c1GridEinzelberichte.RowDivider.Style = ((C1.Win.C1TrueDBGrid.LineStyleEnum)(resources.GetObject("c1GridEinzelberichte.RowDivider.Style")));
			this.c1GridEinzelberichte.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(this.c1GridEinzelberichte_AfterColUpdate);
			this.c1GridEinzelberichte.PropBag = resources.GetString("c1GridEinzelberichte.PropBag");
			// 
			// lblElemente
			// 
			resources.ApplyResources(this.lblElemente, "lblElemente");
			this.lblElemente.Name = "lblElemente";
			// 
			// cbBoxElemente
			// 
			this.cbBoxElemente.Items.AddRange(new object[] {
            resources.GetString("cbBoxElemente.Items"),
            resources.GetString("cbBoxElemente.Items1"),
            resources.GetString("cbBoxElemente.Items2"),
            resources.GetString("cbBoxElemente.Items3"),
            resources.GetString("cbBoxElemente.Items4")});
			resources.ApplyResources(this.cbBoxElemente, "cbBoxElemente");
			this.cbBoxElemente.Name = "cbBoxElemente";
			this.cbBoxElemente.SelectedValueChanged += new System.EventHandler(this.cbBoxElemente_SelectedValueChanged);
			// 
			// grpBoxEinstellungen
			// 
			this.grpBoxEinstellungen.Controls.Add(this.optNummerAnzahl);
			this.grpBoxEinstellungen.Controls.Add(this.optNummer);
			this.grpBoxEinstellungen.Controls.Add(this.dateTimePicker);
			this.grpBoxEinstellungen.Controls.Add(this.btnEinstellungen);
			this.grpBoxEinstellungen.Controls.Add(this.chBoxBerichtskopf);
			this.grpBoxEinstellungen.Controls.Add(this.chBoxSeitenzahl);
			this.grpBoxEinstellungen.Controls.Add(this.chkBoxDate);
			this.grpBoxEinstellungen.Controls.Add(this.label3);
			this.grpBoxEinstellungen.Controls.Add(this.txtBoxSeitenzahl);
			this.grpBoxEinstellungen.Controls.Add(this.groupBox1);
			this.grpBoxEinstellungen.Controls.Add(this.groupBox2);
			this.grpBoxEinstellungen.Controls.Add(this.groupBox3);
			resources.ApplyResources(this.grpBoxEinstellungen, "grpBoxEinstellungen");
			this.grpBoxEinstellungen.Name = "grpBoxEinstellungen";
			this.grpBoxEinstellungen.TabStop = false;
			// 
			// optNummerAnzahl
			// 
			resources.ApplyResources(this.optNummerAnzahl, "optNummerAnzahl");
			this.optNummerAnzahl.Name = "optNummerAnzahl";
			this.optNummerAnzahl.TabStop = true;
			this.optNummerAnzahl.UseVisualStyleBackColor = true;
			// 
			// optNummer
			// 
			resources.ApplyResources(this.optNummer, "optNummer");
			this.optNummer.Checked = true;
			this.optNummer.Name = "optNummer";
			this.optNummer.TabStop = true;
			this.optNummer.UseVisualStyleBackColor = true;
			// 
			// dateTimePicker
			// 
			this.dateTimePicker.CustomFormat = global::Evdania.Kosim.View.BaseInfoResX.TransportLinkInfo.HydraulischerDurchmesserDescription;
			this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			resources.ApplyResources(this.dateTimePicker, "dateTimePicker");
			this.dateTimePicker.Name = "dateTimePicker";
			this.dateTimePicker.Value = new System.DateTime(2006, 1, 1, 0, 0, 0, 0);
			// 
			// btnEinstellungen
			// 
			resources.ApplyResources(this.btnEinstellungen, "btnEinstellungen");
			this.btnEinstellungen.Name = "btnEinstellungen";
			this.btnEinstellungen.Click += new System.EventHandler(this.btnEinstellungen_Click);
			// 
			// chBoxBerichtskopf
			// 
			this.chBoxBerichtskopf.Checked = true;
			this.chBoxBerichtskopf.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.chBoxBerichtskopf, "chBoxBerichtskopf");
			this.chBoxBerichtskopf.Name = "chBoxBerichtskopf";
			this.chBoxBerichtskopf.CheckedChanged += new System.EventHandler(this.chBoxBerichtskopf_CheckedChanged);
			// 
			// chBoxSeitenzahl
			// 
			this.chBoxSeitenzahl.Checked = true;
			this.chBoxSeitenzahl.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.chBoxSeitenzahl, "chBoxSeitenzahl");
			this.chBoxSeitenzahl.Name = "chBoxSeitenzahl";
			this.chBoxSeitenzahl.CheckedChanged += new System.EventHandler(this.chBoxSeitenzahl_CheckedChanged);
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// groupBox2
			// 
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// rBtnView
			// 
			this.rBtnView.Checked = true;
			resources.ApplyResources(this.rBtnView, "rBtnView");
			this.rBtnView.Name = "rBtnView";
			this.rBtnView.TabStop = true;
			// 
			// rBtnViewSave
			// 
			resources.ApplyResources(this.rBtnViewSave, "rBtnViewSave");
			this.rBtnViewSave.Name = "rBtnViewSave";
			// 
			// PDFBerichteForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.rBtnViewSave);
			this.Controls.Add(this.rBtnView);
			this.Controls.Add(this.grpBoxEinstellungen);
			this.Controls.Add(this.grpBoxInhalte);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnView);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "PDFBerichteForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.Form_Berichte_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PDFBerichteForm_HelpRequested);
			this.grpBoxMark.ResumeLayout(false);
			this.grpBoxInhalte.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1GridEinzelberichte)).EndInit();
			this.grpBoxEinstellungen.ResumeLayout(false);
			this.grpBoxEinstellungen.PerformLayout();
			this.ResumeLayout(false);

		}
 
		public DateTime DateOnSite
		{
			set
			{
				this.dtBerichtsdatum = value;
			}
		}
		
		/// <summary>
		/// Write-only; Init and Load overwrite bBerichtsdatum, so a value set before the form loads
		/// does not survive.
		/// </summary>
		public bool OptionDateOnSite
		{
			set
			{
				this.bBerichtsdatum = value;
			}
		}
		
		/// <summary>
		/// Write-only; Init recomputes siteOffset during Load, replacing any value set earlier.
		/// </summary>
		public int SiteOffset
		{
			set
			{
				this.siteOffset = value;
			}
		}

		/// <summary>
		/// Write-only; Init sets bSiteCount to true and Load then copies it from chBoxSeitenzahl.
		/// </summary>
		public bool OptionSiteCount
		{
			set
			{
				this.bSiteCount = value;
			}
		}
	
		/// <summary>
		/// Write-only; Init and Load overwrite bReportHead the same way.
		/// </summary>
		public bool OptionReportHead
		{
			set
			{
				this.bReportHead = value;
			}
		}

		/// <summary>
		/// Write-only; Init reloads bViewSave from the saved settings during Load.
		/// </summary>
		public bool ViewAndSave
		{
			set
			{
				this.bViewSave = value;
			}
		}
		
		/// <summary>
		/// Write-only; Init resets currentCalculateRun to 1 during Load.
		/// </summary>
		public int CurrentCalculateRun
		{
			set
			{
				this.currentCalculateRun = value;
			}
		}

		#region Eventhandler
		/// <remarks>Ausführen der Form beim Start</remarks>		
		private void Form_Berichte_Load(object sender, System.EventArgs e)
		{
			// Init sets the flags to true so that InitControls enables the three checkboxes; the
			// flags are then resynchronised with the actual checkbox state.
			Init();
			InitControls();
			bBerichtsdatum = this.chkBoxDate.Checked;
			bSiteCount = this.chBoxSeitenzahl.Checked;
			bReportHead = this.chBoxBerichtskopf.Checked;
		}
		#endregion
		#region Private Methoden
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier werden Eigenschaften initialisiert</remarks>
		private void Init()
		{
	
			bBerichtsdatum = true;
			bSiteCount = true;
			// When numbering is off, the offset falls back to 1 instead of the saved value.
			siteOffset = this.chBoxSeitenzahl.Checked ? MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.SiteOffset : 1;
			bReportHead = true;
			bViewSave = MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.ViewSave;

			currentCalculateRun = 1;
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier werden die Aktiv/Inaktivzustände der Elemente gesetzt.</remarks>
		private void InitControls()
		{
			// Overrides the label text from the resource file.
			lblElemente.Text = "Berechnungstyp";
			
			// The two radio buttons have no handlers and stay disabled, so bViewSave changes only
			// through ViewAndSave or the saved settings.
			this.rBtnView.Enabled     = false;
			this.rBtnViewSave.Enabled = false;

			this.chBoxBerichtskopf.Enabled = bReportHead;	

			this.chBoxSeitenzahl.Enabled = bSiteCount;
			// Assigning the text fires txtBoxSeitenzahl_TextChanged, which updates the numbering
			// radio buttons.
			this.txtBoxSeitenzahl.Text = siteOffset.ToString();
	
			this.chkBoxDate.Enabled = bBerichtsdatum;

			if (this.bViewSave == true)
				this.rBtnViewSave.Checked = true;
			else
				this.rBtnView.Checked = true;

			cbBoxElemente.DisplayMember = "Name";
			cbBoxElemente.ValueMember = "Simtype";
			// Binding fires cbBoxElemente_SelectedValueChanged, which fills the run combo box;
			// ValueMember Simtype must hold ints for the cast there.
			cbBoxElemente.DataSource = pdfManager.dsRC.Tables["Simulationstype"];

			listBoxVorauswahl.DisplayMember = "Name";
			listBoxVorauswahl.ValueMember = "Kuerzel";
			// Binding selects the first preset and fires SelectedValueChanged, so UpdateDataGrid
			// gives the grid its DataView before the saved marks are applied below.
			listBoxVorauswahl.DataSource = pdfManager.dsRC.Tables["ReportTypes"];

			// letzte verwendete Auswahl wiederholen
			if (MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.Vorauswahl.Length > 0)
			{
				// The saved preset is matched against the Kuerzel column; a key with no matching
				// row leaves the current selection.
				listBoxVorauswahl.SelectedValue = 
					MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.Vorauswahl;
			}

            // Every grid row whose Name equals a saved name is re-marked; if no name matches,
            // btnView starts disabled.
            if (MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.Einzelberichte != null)
            {
                bool bViewState = false;
                // Relies on the grid already holding the DataView assigned by UpdateDataGrid
                // during the list box binding above.
                DataView dv = (DataView)c1GridEinzelberichte.DataSource;
                foreach (DataRowView drv in dv)
                {
                    String s = (String)drv["Name"];
                    foreach (String ss in MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.Einzelberichte)
                    {
                        if (s == ss)
                        {
                            drv["Anzeigen"] = true;
                            bViewState = true;
                        }
                    }
                }
                this.btnView.Enabled = bViewState;
            }
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier werden das Layout und die Bindungen der Einzelberichte-DataGrid und der DataView gesetzt</remarks>
		/// <param name="dv">DataView, die an die DataGrid gebunden wird</param>
		private void InitGridEinzelberichte(ref DataView dv)
		{
			// Column indexes below assume the view's column order: 0 is the Anzeigen check column,
			// 1 the visible name, and 2 to 6 are hidden.
			c1GridEinzelberichte.DataSource = dv;

			c1GridEinzelberichte.Splits[0].DisplayColumns[0].DataColumn.
				ValueItems.Presentation = C1.Win.C1TrueDBGrid.PresentationEnum.CheckBox;
			
			c1GridEinzelberichte.Splits[0].DisplayColumns[0].Width=20;
			c1GridEinzelberichte.Splits[0].DisplayColumns[0].ColumnDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.NoLine;
			c1GridEinzelberichte.Splits[0].DisplayColumns[0].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
		
			c1GridEinzelberichte.Splits[0].DisplayColumns[1].Width=170;
			c1GridEinzelberichte.Splits[0].DisplayColumns[1].ColumnDivider.Style = C1.Win.C1TrueDBGrid.LineStyleEnum.NoLine;
			c1GridEinzelberichte.Splits[0].DisplayColumns[1].Style.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Left;

			c1GridEinzelberichte.Splits[0].DisplayColumns[2].Visible = false;
			c1GridEinzelberichte.Splits[0].DisplayColumns[3].Visible = false;
			c1GridEinzelberichte.Splits[0].DisplayColumns[4].Visible = false;
			c1GridEinzelberichte.Splits[0].DisplayColumns[5].Visible = false;
			c1GridEinzelberichte.Splits[0].DisplayColumns[6].Visible = false;
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier wird die ComboBox der Rechenläufe je nach Berechnungstyp mit den entsprechenden Elementen bestückt</remarks>
		private void InitComboBoxRechenlauf(int iSimtype)
		{
			// Run numbers are offered as boxed ints 1..n, which UpdateDataGrid casts back with
			// (int).
			int iRechenlaeufe = manager.GetRechenlaufanzahl(iSimtype);

			cbBoxRechenlauf.Items.Clear();
			for (int i = 1; i <= iRechenlaeufe; i++) 
			{
				cbBoxRechenlauf.Items.Add(i);
			}

			// With zero or a negative count, the combo box is emptied and disabled, and
			// UpdateDataGrid falls back to run 1.
			if (iRechenlaeufe <= 0) 
			{
				cbBoxRechenlauf.Enabled = false;
				cbBoxRechenlauf.Text = "";
			}
			else 
			{
				cbBoxRechenlauf.Enabled = true;
				// Selecting index 0 fires cbBoxRechenlauf_SelectedIndexChanged and refreshes the
				// grid for run 1.
				cbBoxRechenlauf.SelectedIndex = 0;
			}
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier wird die DataGrid der Einzelberichte aktualisiert</remarks>
		private void UpdateDataGrid()
		{
			if (this.cbBoxRechenlauf.SelectedItem != null)
			{
				// Marks in manager.dsKosimProcess which reports apply to the selected run before
				// the view is built from it.
				this.pdfManager.SetReportsEnabled(
					ref this.manager.dsKosimProcess,
					this.simtype,
					(int) this.cbBoxRechenlauf.SelectedItem);
			}
			else 
			{
				this.pdfManager.SetReportsEnabled(
					ref this.manager.dsKosimProcess,
					this.simtype,
					1);
			}

			// With no preset selected, the enabling step still runs but the grid keeps its current
			// view.
			if (listBoxVorauswahl.SelectedValue == null) 
				return;

			// A new DataView replaces the grid's source, so the grid shows only the reports of the
			// chosen preset.
			DataView dv = this.pdfManager.CreateReportDataView(listBoxVorauswahl.SelectedValue.ToString(),this.simtype,KosimProject.Is_A102);
			InitGridEinzelberichte(ref dv);
		} 
		#endregion

		#region Eventhandler
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier werden alle Einstellungen gespeichert und das Fenster geschlossen</remarks>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Settings reach the saved user object only through this handler; no other close path
			// in this form writes them.
			MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.Datum = dateTimePicker.Value;
			MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.UseDatum = bBerichtsdatum;
			// Int32.Parse takes the text as it stands; txtBoxSeitenzahl_Leave normally resets
			// non-numeric input to "1" first.
			MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.SiteOffset = Int32.Parse(txtBoxSeitenzahl.Text);
			MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.ReportHead = bReportHead;
			MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.ViewSave = bViewSave;
			MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.SiteCount = bSiteCount;
			MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.SiteCount = bSiteCount;
			MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.Nummer = this.optNummer.Checked;


			// The saved preset is updated only when one is selected, otherwise the earlier value
			// stays.
			if (listBoxVorauswahl.SelectedValue != null)
				MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.Vorauswahl = 
                    listBoxVorauswahl.SelectedValue.ToString();

			// Marked rows are collected in grid-view order, and the names are stored as a new
			// array that InitControls matches on the next open.
			ArrayList arrAnzeigen = new ArrayList();
			DataView dv = (DataView)c1GridEinzelberichte.DataSource;
			foreach(DataRowView drv in dv)
			{
				if((Boolean)drv["Anzeigen"]) {
					arrAnzeigen.Add((String)drv["Name"]);
				}
			}
			MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.Einzelberichte = new String[arrAnzeigen.Count];
			for(int i = 0; i < arrAnzeigen.Count; i++)
				MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.Einzelberichte[i] =
					(String)arrAnzeigen[i];

			this.Close();
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier wird die Datagrid aktualisiert</remarks>
		private void listBoxVorauswahl_SelectedValueChanged(object sender, System.EventArgs e)
		{
			UpdateDataGrid();
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier werden alle Einzelberichte aktiviert</remarks>
		private void btnMarkAll_Click(object sender, System.EventArgs e)
		{
			// Marks every row in the current view; setting the cells does not raise
			// AfterColUpdate, so btnView is enabled here.
			DataView dv = (DataView)c1GridEinzelberichte.DataSource;
			foreach(DataRowView drv in dv)
			{
				drv["Anzeigen"] = true;
			}
			btnView.Enabled = true;
			c1GridEinzelberichte.Refresh();
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier wird die Selektierung der Einzelberichte invertiert</remarks>
		private void btnMarkInvert_Click(object sender, System.EventArgs e)
		{
			// wird für den Anzeigen-Button verwendet, wenn mindestens
			// ein Bericht zum Ansehen markiert wurde
			bool anyTrueValue = false;

			// Flips every mark, and the flag is set only when a row goes from false to true: rows
			// [true, false] become [false, true] and btnView is enabled, while all-true rows
			// become all-false and btnView is disabled.
			DataView dv = (DataView)c1GridEinzelberichte.DataSource;
			foreach(DataRowView drv in dv)
			{
				if((Boolean)drv["Anzeigen"]) 
				{
					drv["Anzeigen"] = false;
				} 
				else 
				{
					drv["Anzeigen"] = true;
					anyTrueValue = true;
				}
			}
			btnView.Enabled = anyTrueValue;
			c1GridEinzelberichte.Refresh();
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier werden alle Einzelberichte deaktiviert</remarks>
		private void btnMarkNothing_Click(object sender, System.EventArgs e)
		{
			DataView dv = (DataView)c1GridEinzelberichte.DataSource;
			foreach(DataRowView drv in dv)
			{
				drv["Anzeigen"] = false;
			}
			btnView.Enabled = false;
			c1GridEinzelberichte.Refresh();
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier wird geprüft, ob mindestens ein Einzelbericht ausgewählt wurde um den Anzeigen-Button zu aktivieren</remarks>
		private void c1GridEinzelberichte_AfterColUpdate(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
		{
			// Runs after a cell edit in the grid and stops at the first marked row, enabling
			// btnView only if one exists.
			bool anyTrueValue = false;

			DataView dv = (DataView)c1GridEinzelberichte.DataSource;
			foreach(DataRowView drv in dv)
			{
				if((Boolean)drv["Anzeigen"]) 
				{
					anyTrueValue = true;
					break;
				}
			}
			btnView.Enabled = anyTrueValue;
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier wird die Seitenzahl aktiviert/deaktiviert wenn die CheckBox gechecked/unchecked ist</remarks>
		private void chBoxSeitenzahl_CheckedChanged(object sender, System.EventArgs e)
		{
			// bSiteCount mirrors the checkbox so that btnClose_Click saves it.
			if (chBoxSeitenzahl.Checked == false)
			{
				txtBoxSeitenzahl.Enabled = false;
				bSiteCount = false;
			}
			else 
			{
				txtBoxSeitenzahl.Enabled = true;
				bSiteCount = true;
			}
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier wird das Datum aktiviert/deaktiviert wenn die CheckBox gechecked/unchecked ist</remarks>
		private void chkBoxDate_CheckedChanged(object sender, System.EventArgs e)
		{
			// bBerichtsdatum mirrors the checkbox for saving; btnView_Click reads chkBoxDate
			// directly.
			if (chkBoxDate.Checked == false)
			{
				dateTimePicker.Enabled = false;
				bBerichtsdatum = false;
			}
			else 
			{
				dateTimePicker.Enabled = true;
				bBerichtsdatum = true;
			}
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier wird der Berichtskopf aktiviert/deaktiviert wenn die CheckBox gechecked/unchecked ist</remarks>
		private void chBoxBerichtskopf_CheckedChanged(object sender, System.EventArgs e)
		{
			// Without a report header, the company-data settings button is disabled.
			if (chBoxBerichtskopf.Checked == false)
			{
				btnEinstellungen.Enabled = false;
				bReportHead = false;
			}
			else 
			{
				btnEinstellungen.Enabled = true;
				bReportHead = true;
			}
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier werden die Einzelberichte erstellt und angezeigt</remarks>
		private void btnView_Click(object sender, System.EventArgs e)
		{
			// The simulation type passed to Write is fixed at 1, whatever is chosen in
			// cbBoxElemente.
			int iSimtype=0, iModustype=0;
			
			iSimtype = 1;

			// Einstellung der Sortierung durchführen
			manager.Sortierung = 
				MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.Sortierung;

			// Typ der Berechnung herholen
			switch (KosimProject.modus)
			{
				// Maps the project mode to the integer mode code that Write expects as its first
				// argument, with 2 as the fallback for any other mode.
				case ModusKind.Bemessung:
					iModustype = 4;
					break;
				case ModusKind.NachweisFiktivesZentralbecken: 
					iModustype = 8;
					break;
				case ModusKind.Systemoptimierung:
					iModustype = 32;
					break;
				default:
					iModustype = 2;
					break;
			}

			// Hilfsvariable für Seitenzahloffset (Eingabewert)
			int siteOffset = 1;

			try 
			{
				// This local shadows the field; unreadable text leaves it at 1 because the
				// exception is swallowed, and numbering off also gives 1.
				siteOffset = (chBoxSeitenzahl.Checked == true) ? Convert.ToInt32(txtBoxSeitenzahl.Text.ToString()) : 1;
			} 
			catch (Exception e1)
			{
				e1.ToString();
			}
			// Berichtsdatum (Eingabewert)
			DateTime dt = ((chkBoxDate.Checked) == true) ? dateTimePicker.Value : DateTime.Today;
					
			// Firmendaten werden an Funktion übergeben und dort im Bericht angezeigt
			string Buero1 = 
				MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Buero1.ToString();
			string Buero2 =
				MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Buero2.ToString();
			string strasse = 
				MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Strasse.ToString();
			string ort = 
				MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Ort.ToString();
			string telefon = 
				MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Telefon.ToString();
			string fax = 
				MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Fax.ToString();
			string email = 
				MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.EMail.ToString();
			string bearbeiter = 
				MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Bearbeiter.ToString();

			// Logo, das an die PDF-Berichterstellung übergeben werden soll
			string logo = "";
			// A missing logo is passed as an empty string.
			if (MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Logo != null)
				logo = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Logo.ToString();

			// Berichte erstellen       
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;

			// Output format and target file are set on the shared manager before Write runs; the
			// wait cursor covers the whole write.
			manager.Format = ProcessManager.Formattyp.PDF;
			manager.Filename = KosimProject.GetFileName(FileTypeKind.Prozess_PDF);
			// The grid's current DataView is handed over with its Anzeigen marks, so Write sees
			// exactly what is checked on screen; the last argument selects the Nummer/Anzahl
			// numbering style.
			this.pdfManager.Write(iModustype,iSimtype,(DataView)c1GridEinzelberichte.DataSource,
				chBoxBerichtskopf.Checked,chkBoxDate.Checked, dt,chBoxSeitenzahl.Checked,siteOffset,
				Buero1,Buero2,strasse,ort,telefon,fax,email,bearbeiter,logo,this.optNummerAnzahl.Checked);
		
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier werden die Werte der ComboBox der Berechnungstypen an der Methode InitComboBoxRechenlauf übergeben und die DataGrid mit den entsprechenden Einzelberichten gefüllt</remarks>
		private void cbBoxElemente_SelectedValueChanged(object sender, System.EventArgs e)
		{
            // SelectedValue can be null while the binding is being set up, so nothing is rebuilt
            // then.
            if (cbBoxElemente.SelectedValue != null)
            {
                this.InitComboBoxRechenlauf((int)cbBoxElemente.SelectedValue);
                this.UpdateDataGrid();
            }
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier wird das Fenster "Firmendaten" geöffnet</remarks>
		private void btnEinstellungen_Click(object sender, System.EventArgs e)
		{
			// The dialog edits the saved Firmendaten object in place, so changes apply to the next
			// btnView_Click without copying.
			OptionsForm dlg = new OptionsForm(OptionsFormKind.Firmendaten);
			dlg.SelectedObject = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten;
			dlg.ShowDialog();

			// PropertiesSet has an empty body, so nothing else is refreshed after the dialog.
			PropertiesSet();
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Wird nach dem Ändern der Firmendaten aufgerufen</remarks>
		private void PropertiesSet()
		{
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier werden die Nummerierungsoptionen abhängig von der eingegebenen Seitenzahl gesetzt</remarks>
		private void txtBoxSeitenzahl_TextChanged(object sender, System.EventArgs e)
		{
			// \D matches any non-digit, so only non-empty all-digit text is parsed; "1" or "0"
			// enables both radio buttons, while "5" forces optNummer and disables both.
			System.Text.RegularExpressions.Regex reRegex = 
				new System.Text.RegularExpressions.Regex(@"\D", RegexOptions.Compiled | RegexOptions.IgnoreCase);

			bool bTextFault = false;

			int anzSeite = 1;

			try
			{
				// richtige Eingabe 
				if (txtBoxSeitenzahl.Text.Length > 0 && reRegex.IsMatch(txtBoxSeitenzahl.Text) == false)
				{						 
					anzSeite = Convert.ToInt32(txtBoxSeitenzahl.Text);
					if (anzSeite < 2)
					{
						anzSeite = 1;
						bTextFault = true;
					} 
					else 
					{
						this.optNummer.Checked = true; 
						this.optNummerAnzahl.Checked = false; 
					}
					optNummer.Enabled = bTextFault;
					optNummerAnzahl.Enabled = bTextFault;
				}
				else
				{
					// Empty or non-numeric text disables both radio buttons but leaves their
					// checked state.
					optNummer.Enabled = false;
					optNummerAnzahl.Enabled = false;
				}
			} 
			catch (InvalidCastException)
			{
			}
			catch (OverflowException)
			{
			}
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier wird die Seitenzahl beim Verlassen des Feldes geprüft und die Nummerierungsoptionen gesetzt</remarks>
		private void txtBoxSeitenzahl_Leave(object sender, System.EventArgs e)
		{
			// Same digit check as TextChanged, but every failure ends as offset 1, so leaving the
			// field always leaves a number in it.
			System.Text.RegularExpressions.Regex reRegex = 
				new System.Text.RegularExpressions.Regex(@"\D", RegexOptions.Compiled | RegexOptions.IgnoreCase);

			bool bTextFault = false;

			int anzSeite = 1;

			try
			{
				// richtige Eingabe 
				if (txtBoxSeitenzahl.Text.Length > 0 && reRegex.IsMatch(txtBoxSeitenzahl.Text) == false)
				{						 
					anzSeite = Convert.ToInt32(txtBoxSeitenzahl.Text);
				}
			} 
			catch (InvalidCastException)
			{
				anzSeite = 1;
			}
			catch (OverflowException)
			{
				anzSeite = 1;
			}
			// Empty, non-numeric, overflowing or values below 2 are reset to "1", which fires
			// TextChanged again; in both branches optNummer ends up checked, and the radios stay
			// enabled only for offset 1.
			if (anzSeite < 2)
			{
				txtBoxSeitenzahl.Text = "1";
				bTextFault = true;
				this.optNummer.Checked = true; 
				this.optNummerAnzahl.Checked = false; 
			} 
			else 
			{
				this.optNummer.Checked = true; 
				this.optNummerAnzahl.Checked = false; 
			}
			this.optNummer.Enabled = bTextFault;
			this.optNummerAnzahl.Enabled = bTextFault;
		}
		/// <workbook>2.1 Automatisierte Berichterstellung</workbook>
		/// <remarks>Hier wird die Datagrid aktualisiert wenn der Rechenlauf geändert wird</remarks>
		private void cbBoxRechenlauf_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Fires on every run change, including the SelectedIndex = 0 set in
			// InitComboBoxRechenlauf.
			UpdateDataGrid();
		}
		/// <remarks>Rufe Hilfe auf.</remarks>
		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// The button and the F1 help request open the same topic.
			KosimHelp.ShowTopic(KosimHelpID.Hilfe_2080_2_1_Automatisierte_Berichterstellung);
		}
		/// <remarks>Rufe Hilfe auf.</remarks>
		private void PDFBerichteForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			KosimHelp.ShowTopic(KosimHelpID.Hilfe_2080_2_1_Automatisierte_Berichterstellung);
		}
		#endregion
	}
}
