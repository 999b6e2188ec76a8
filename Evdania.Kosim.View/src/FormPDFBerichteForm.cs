/*
 * A dialog that picks a calculation type, a calculation run and a report preselection, lets the
 * user tick single reports in a grid, and writes the ticked ones to a PDF through a PDFManager
 * built around the shared ProcessManager. The constructor and Load copy stored Settings into the
 * controls and bind lists to tables of pdfManager.dsRC. Changing the calculation type refills the
 * run list, and any run or preselection change rebuilds the grid's DataView through
 * UpdateDataGrid. The mark buttons and grid edits keep btnView's enabled state in line with the
 * "Anzeigen" column. btnView gathers the options and firm data for pdfManager.Write, and btnClose
 * writes the choices back to Settings.Default.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Net.Mime;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Schema;
using System.Data;
using System.Text.RegularExpressions;
using C1.Win.C1TrueDBGrid;

using Northwoods.Go;

using Evdania.Gui.Controls;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Import;
using Evdania.Kosim.Data.GaitSeries;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.Data.Process.Sensitivitaet;
using Evdania.Kosim.View.Properties;

namespace Evdania.Kosim.View
{
	public class FormPDFBerichteForm : System.Windows.Forms.Form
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
		private System.Windows.Forms.CheckBox chBoxSeitenzahl ;
		private System.Windows.Forms.RadioButton rBtnView;
		private System.Windows.Forms.RadioButton rBtnViewSave;

		private System.Windows.Forms.Label lblVorauswahl;
		private System.Windows.Forms.Label lblEinzelberichte;
		private System.Windows.Forms.Label lblElemente;
		private System.Windows.Forms.GroupBox grpBoxEinstellungen;
		private System.ComponentModel.Container components;

		/// <summary>
		/// Shared process manager passed in by reference; the constructor sets its simtype, and
		/// btnView sets Sortierung, Format and Filename on it before writing.
		/// </summary>
		private ProcessManager manager;
		/// <summary>
		/// Created in the constructor with the manager and the product language; supplies the dsRC
		/// tables, enables reports per run, builds the grid's DataView and writes the PDF.
		/// </summary>
		private PDFManager pdfManager;

		private bool bNummer;
		/// <summary>
		/// Set to true in Init and copied into rBtnViewSave.Checked by InitControls, so Init must
		/// run first.
		/// </summary>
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
		/// Calculation type given to the constructor; UpdateDataGrid passes this value, not the
		/// combo box selection, to SetReportsEnabled and CreateReportDataView.
		/// </summary>
		private Simulationstyp simtype;

		/// <summary>
		/// Keeps the window state under the registry path set in the constructor, starting from the
		/// 800 by 600 values passed in.
		/// </summary>
		private PersistWindowState windowState;

		public FormPDFBerichteForm(ref ProcessManager manager, Simulationstyp simtype)
		{
			// Must run first, because every following line reads or writes a control it creates.
			InitializeComponent();

			windowState = new PersistWindowState(800, 600);
			windowState.Parent = this;
			windowState.RegistryPath = @"Software\Evdania GmbH\KOSIM\Report";

			this.manager = manager;
            this.manager.simtype = simtype;
			this.simtype = simtype;
			pdfManager = new PDFManager(this.manager, ProduktSettings.Instance.Sprache);
			pdfManager.Logo = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Logo;

			this.chkBoxDate.Checked = Settings.Default.Option_UseDatum;
			this.dateTimePicker.Value = DateTime.Now;
			this.dateTimePicker.Value = DateTime.Today;
			this.chBoxSeitenzahl.Checked = Settings.Default.KBerichtsassistent_UseSiteCount;

			// The stored page offset is loaded only when page numbering is on; otherwise the box
			// keeps its designer text.
			if (this.chBoxSeitenzahl.Checked)
				this.txtBoxSeitenzahl.Text = Settings.Default.KBerichtsassistent_SiteOffset.ToString();

			this.optNummer.Checked = Settings.Default.KBerichtsassistent_Nummer;
			this.optNummerAnzahl.Checked = !this.optNummer.Checked;

			bNummer = this.optNummer.Checked;

			// Called directly so the two numbering radio buttons get enabled or disabled for the
			// loaded offset; the handler ignores its arguments, so nulls are fine.
			this.txtBoxSeitenzahl_TextChanged(null, null);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if ( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPDFBerichteForm));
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
			this.optNummer = new System.Windows.Forms.RadioButton();
			this.dateTimePicker = new System.Windows.Forms.DateTimePicker();
			this.chBoxSeitenzahl = new System.Windows.Forms.CheckBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chBoxBerichtskopf = new System.Windows.Forms.CheckBox();
			this.btnEinstellungen = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.optNummerAnzahl = new System.Windows.Forms.RadioButton();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.rBtnView = new System.Windows.Forms.RadioButton();
			this.rBtnViewSave = new System.Windows.Forms.RadioButton();
			this.grpBoxMark.SuspendLayout();
			this.grpBoxInhalte.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.c1GridEinzelberichte)).BeginInit();
			this.grpBoxEinstellungen.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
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
			resources.ApplyResources(this.grpBoxMark, "grpBoxMark");
			this.grpBoxMark.Controls.Add(this.btnMarkInvert);
			this.grpBoxMark.Controls.Add(this.btnMarkAll);
			this.grpBoxMark.Controls.Add(this.btnMarkNothing);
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
			resources.ApplyResources(this.grpBoxInhalte, "grpBoxInhalte");
			this.grpBoxInhalte.Controls.Add(this.c1GridEinzelberichte);
			this.grpBoxInhalte.Controls.Add(this.lblElemente);
			this.grpBoxInhalte.Controls.Add(this.cbBoxElemente);
			this.grpBoxInhalte.Controls.Add(this.cbBoxRechenlauf);
			this.grpBoxInhalte.Controls.Add(this.lblRechenlauf);
			this.grpBoxInhalte.Controls.Add(this.listBoxVorauswahl);
			this.grpBoxInhalte.Controls.Add(this.lblEinzelberichte);
			this.grpBoxInhalte.Controls.Add(this.grpBoxMark);
			this.grpBoxInhalte.Controls.Add(this.lblVorauswahl);
			this.grpBoxInhalte.Name = "grpBoxInhalte";
			this.grpBoxInhalte.TabStop = false;
			// 
			// c1GridEinzelberichte
			// 
			resources.ApplyResources(this.c1GridEinzelberichte, "c1GridEinzelberichte");
			this.c1GridEinzelberichte.BackColor = System.Drawing.SystemColors.Window;
			this.c1GridEinzelberichte.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;
			this.c1GridEinzelberichte.Images.Add(((System.Drawing.Image)(resources.GetObject("c1GridEinzelberichte.Images"))));
			this.c1GridEinzelberichte.MarqueeStyle = C1.Win.C1TrueDBGrid.MarqueeEnum.NoMarquee;
			this.c1GridEinzelberichte.MultiSelect = C1.Win.C1TrueDBGrid.MultiSelectEnum.None;
			this.c1GridEinzelberichte.Name = "c1GridEinzelberichte";
			this.c1GridEinzelberichte.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1GridEinzelberichte.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1GridEinzelberichte.PreviewInfo.ZoomFactor = 75;
			this.c1GridEinzelberichte.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.c1GridEinzelberichte.PrintInfo.MeasurementPrinterName = null;
			this.c1GridEinzelberichte.RowDivider.Color = ((System.Drawing.Color)(resources.GetObject("c1GridEinzelberichte.RowDivider.Color")));
			this.c1GridEinzelberichte.RowDivider.Style = ((C1.Win.C1TrueDBGrid.LineStyleEnum)(resources.GetObject("c1GridEinzelberichte.RowDivider.Style")));
			this.c1GridEinzelberichte.UseCompatibleTextRendering = false;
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
			resources.ApplyResources(this.grpBoxEinstellungen, "grpBoxEinstellungen");
			this.grpBoxEinstellungen.Controls.Add(this.optNummer);
			this.grpBoxEinstellungen.Controls.Add(this.dateTimePicker);
			this.grpBoxEinstellungen.Controls.Add(this.chBoxSeitenzahl);
			this.grpBoxEinstellungen.Controls.Add(this.chkBoxDate);
			this.grpBoxEinstellungen.Controls.Add(this.label3);
			this.grpBoxEinstellungen.Controls.Add(this.groupBox1);
			this.grpBoxEinstellungen.Controls.Add(this.groupBox2);
			this.grpBoxEinstellungen.Controls.Add(this.groupBox3);
			this.grpBoxEinstellungen.Name = "grpBoxEinstellungen";
			this.grpBoxEinstellungen.TabStop = false;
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
			resources.ApplyResources(this.dateTimePicker, "dateTimePicker");
			this.dateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dateTimePicker.Name = "dateTimePicker";
			this.dateTimePicker.Value = new System.DateTime(2006, 1, 1, 0, 0, 0, 0);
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
			this.groupBox1.Controls.Add(this.chBoxBerichtskopf);
			this.groupBox1.Controls.Add(this.btnEinstellungen);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// chBoxBerichtskopf
			// 
			this.chBoxBerichtskopf.Checked = true;
			this.chBoxBerichtskopf.CheckState = System.Windows.Forms.CheckState.Checked;
			resources.ApplyResources(this.chBoxBerichtskopf, "chBoxBerichtskopf");
			this.chBoxBerichtskopf.Name = "chBoxBerichtskopf";
			this.chBoxBerichtskopf.CheckedChanged += new System.EventHandler(this.chBoxBerichtskopf_CheckedChanged);
			// 
			// btnEinstellungen
			// 
			resources.ApplyResources(this.btnEinstellungen, "btnEinstellungen");
			this.btnEinstellungen.Name = "btnEinstellungen";
			this.btnEinstellungen.Click += new System.EventHandler(this.btnEinstellungen_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.optNummerAnzahl);
			this.groupBox2.Controls.Add(this.txtBoxSeitenzahl);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// optNummerAnzahl
			// 
			resources.ApplyResources(this.optNummerAnzahl, "optNummerAnzahl");
			this.optNummerAnzahl.Name = "optNummerAnzahl";
			this.optNummerAnzahl.TabStop = true;
			this.optNummerAnzahl.UseVisualStyleBackColor = true;
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// rBtnView
			// 
			resources.ApplyResources(this.rBtnView, "rBtnView");
			this.rBtnView.Checked = true;
			this.rBtnView.Name = "rBtnView";
			this.rBtnView.TabStop = true;
			// 
			// rBtnViewSave
			// 
			resources.ApplyResources(this.rBtnViewSave, "rBtnViewSave");
			this.rBtnViewSave.Name = "rBtnViewSave";
			// 
			// FormPDFBerichteForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.rBtnViewSave);
			this.Controls.Add(this.rBtnView);
			this.Controls.Add(this.grpBoxEinstellungen);
			this.Controls.Add(this.grpBoxInhalte);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnView);
			this.MinimizeBox = false;
			this.Name = "FormPDFBerichteForm";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.Form_Berichte_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.PDFBerichteForm_HelpRequested);
			this.grpBoxMark.ResumeLayout(false);
			this.grpBoxInhalte.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.c1GridEinzelberichte)).EndInit();
			this.grpBoxEinstellungen.ResumeLayout(false);
			this.grpBoxEinstellungen.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region Initialisierungen

		private void Form_Berichte_Load(object sender, System.EventArgs e)
		{
			// Init before InitControls, because InitControls copies bViewSave into a radio button.
			this.Init();
			this.InitControls();
		}

		private void Init()
		{
			this.bViewSave = true;
			this.currentCalculateRun = 1;
		}

		private void InitControls()
		{
			lblElemente.Text = "Berechnungstyp";
			this.rBtnView.Enabled = false;
			this.rBtnViewSave.Enabled = false;
			this.chBoxBerichtskopf.Checked = Settings.Default.Option_Reporthead;
			this.chBoxSeitenzahl.Checked = Settings.Default.KBerichtsassistent_UseSiteCount;
			this.txtBoxSeitenzahl.Text = Settings.Default.KBerichtsassistent_SiteOffset.ToString();
			this.chkBoxDate.Checked = Settings.Default.Option_UseDatum;
			rBtnViewSave.Checked = bViewSave;

			// Binding these two lists can raise their selection-change handlers, which refill the
			// run list and call UpdateDataGrid; that is the only path shown that gives the grid a
			// DataView, which the restore loop below casts and enumerates.
			cbBoxElemente.DisplayMember = "Name";
			cbBoxElemente.ValueMember = "Simtype";
			cbBoxElemente.DataSource = pdfManager.dsRC.Tables["Simulationstype"];

			listBoxVorauswahl.DisplayMember = "Name";
			listBoxVorauswahl.ValueMember = "Kuerzel";
			listBoxVorauswahl.DataSource = pdfManager.dsRC.Tables["ReportTypes"];

			// The check reads the persisted user's Vorauswahl length, but the value selected comes
			// from Settings.Default.
			if (MainForm.App.GetCurrentPersistManager().kosimPersistUser.KBerichtsassistent.Vorauswahl.Length > 0)
				listBoxVorauswahl.SelectedValue = Settings.Default.KBerichtsassistent_Vorauswahl;

			this.chkBoxDate.Checked = Settings.Default.Option_UseDatum;
			this.optNummer.Checked = Settings.Default.KBerichtsassistent_Nummer;
			// Setting Text raises txtBoxSeitenzahl_TextChanged, which updates the numbering radio
			// buttons.
			try
			{
				this.txtBoxSeitenzahl.Text = Settings.Default.KBerichtsassistent_SiteOffset.ToString();
			}
			catch
			{ }

			// Ticks every grid row whose Name equals a stored name and enables btnView only if at
			// least one matched; for example stored {"A"} against rows A and B ticks A and enables
			// the button, while stored names matching no row leave it disabled.
			if (Settings.Default.KBerichtsassistent_Einzelberichte != null)
			{
				bool bBtnEnable = false;
				foreach (DataRowView drv in c1GridEinzelberichte.DataSource as System.Data.DataView)
				{
					string name = (string)drv["Name"];
					foreach (string name_setting in Settings.Default.KBerichtsassistent_Einzelberichte)
					{
						if (name == name_setting)
						{
							drv["Anzeigen"] = true;
							bBtnEnable = true;
						}
					}
				}
				btnView.Enabled = bBtnEnable;
			}
		}

		/// <summary>
		/// Layout is by column index: column 0 becomes a 20-pixel centred checkbox, column 1 a
		/// 200-pixel name column, and columns 2 to 6 are hidden, so the DataView needs at least
		/// seven columns in that order.
		/// </summary>
		private void InitGridEinzelberichte(ref System.Data.DataView dv)
		{
			c1GridEinzelberichte.DataSource = dv;
			c1GridEinzelberichte.Splits[0].DisplayColumns[0].DataColumn.ValueItems.Presentation = PresentationEnum.CheckBox;
			c1GridEinzelberichte.Splits[0].DisplayColumns[0].Width = 20;
			c1GridEinzelberichte.Splits[0].DisplayColumns[0].ColumnDivider.Style = LineStyleEnum.None;
			c1GridEinzelberichte.Splits[0].DisplayColumns[0].Style.HorizontalAlignment = 
				AlignHorzEnum.Center;

			c1GridEinzelberichte.Splits[0].DisplayColumns[1].Width = 200;
			c1GridEinzelberichte.Splits[0].DisplayColumns[1].ColumnDivider.Style = LineStyleEnum.None;
			c1GridEinzelberichte.Splits[0].DisplayColumns[1].Style.HorizontalAlignment = 
				AlignHorzEnum.Near;

			c1GridEinzelberichte.Splits[0].DisplayColumns[2].Visible = false;
			c1GridEinzelberichte.Splits[0].DisplayColumns[3].Visible = false;
			c1GridEinzelberichte.Splits[0].DisplayColumns[4].Visible = false;
			c1GridEinzelberichte.Splits[0].DisplayColumns[5].Visible = false;
			c1GridEinzelberichte.Splits[0].DisplayColumns[6].Visible = false;
		}

		/// <summary>
		/// Lists runs 1 to N, with N from GetRechenlaufanzahl; for N = 3 the items are 1, 2, 3 and
		/// index 0 is selected, which raises SelectedIndexChanged and so UpdateDataGrid. For N of 0
		/// or less the box is emptied and disabled, and UpdateDataGrid then falls back to run 1.
		/// </summary>
		private void InitComboBoxRechenlauf(int iSimtype)
		{
			int iCounter = this.manager.GetRechenlaufanzahl(iSimtype);
			this.cbBoxRechenlauf.Items.Clear();
			for (int i=1; i <= iCounter; i++)
				this.cbBoxRechenlauf.Items.Add(i);
			if (iCounter <= 0)
			{
				this.cbBoxRechenlauf.Enabled = false;
				this.cbBoxRechenlauf.Text = "";
				return;
			}
			this.cbBoxRechenlauf.Enabled = true;
			this.cbBoxRechenlauf.SelectedIndex = 0;
		}
		#endregion

		#region Update

		/// <summary>
		/// Enables reports for the selected run first, then rebuilds the grid from the
		/// preselection; with no preselection selected the grid keeps its previous DataView.
		/// </summary>
		private void UpdateDataGrid()
		{
			pdfManager.IsA012 = KosimProject.Is_A102;

			if ( cbBoxRechenlauf.SelectedItem != null )
				pdfManager.SetReportsEnabled(ref manager.dsKosimProcess, simtype, (int)cbBoxRechenlauf.SelectedItem);
			else
				pdfManager.SetReportsEnabled(ref manager.dsKosimProcess, simtype, 1);

			if (listBoxVorauswahl.SelectedValue == null)
				return;

			System.Data.DataView dv = pdfManager.CreateReportDataView(listBoxVorauswahl.SelectedValue.ToString(), simtype, KosimProject.Is_A102);
			InitGridEinzelberichte(ref dv);
		}

		#endregion

		#region Buttonmethoden

		/// <summary>
		/// Saves the dialog's options and ticked reports to Settings.Default and closes.
		/// </summary>
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			try
			{
				Settings.Default.Option_UseDatum = this.chkBoxDate.Checked;
				// If the offset text is not a valid integer, Convert throws, the message is shown
				// and the dialog stays open; assignments made before this line are already stored,
				// the ones after it are not.
				Settings.Default.KBerichtsassistent_SiteOffset = System.Convert.ToInt32(this.txtBoxSeitenzahl.Text);
				Settings.Default.KBerichtsassistent_UseSiteCount = this.chBoxSeitenzahl.Checked;
				Settings.Default.KBerichtsassistent_Nummer = this.optNummer.Checked;
				Settings.Default.Option_UseDatum = this.chkBoxDate.Checked;
				Settings.Default.KBerichtsassistent_Nummer = this.optNummer.Checked;
				Settings.Default.Option_Reporthead = this.chBoxBerichtskopf.Checked;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
				return;
			}
			try
			{
				Settings.Default.KBerichtsassistent_SiteOffset = Int32.Parse(this.txtBoxSeitenzahl.Text);
			}
			catch { } 
			if (this.listBoxVorauswahl.SelectedValue != null)
				Settings.Default.KBerichtsassistent_Vorauswahl = this.listBoxVorauswahl.SelectedValue.ToString();


			// Collects the names of the ticked rows in grid order, which InitControls later
			// matches by name.
			ArrayList alEinzelberichte = new ArrayList();
			foreach (DataRowView drv in c1GridEinzelberichte.DataSource as System.Data.DataView)
			{
				if ((bool)drv["Anzeigen"])
				{
					alEinzelberichte.Add((string)drv["Name"]);
				}
			}
			Settings.Default.KBerichtsassistent_Einzelberichte = new string[alEinzelberichte.Count];
			for (int i = 0; i < alEinzelberichte.Count; i++)
			{
				Settings.Default.KBerichtsassistent_Einzelberichte[i] = (string)alEinzelberichte[i];
			}

			this.Close();
		}

		private void listBoxVorauswahl_SelectedValueChanged(object sender, System.EventArgs e)
		{
			this.UpdateDataGrid();
		}

		private void btnMarkAll_Click(object sender, System.EventArgs e)
		{
			// Ticks every row and enables btnView; Refresh makes the grid show the changed values.
			foreach (DataRowView drv in this.c1GridEinzelberichte.DataSource as System.Data.DataView)
			{
				drv["Anzeigen"] = true;
			}
			this.btnView.Enabled = true;
			this.c1GridEinzelberichte.Refresh();
		}

		/// <summary>
		/// Flips each row; btnView ends enabled only if some row was unticked before, for example
		/// ticked and unticked become unticked and ticked, so the button is enabled.
		/// </summary>
		private void btnMarkInvert_Click(object sender, System.EventArgs e)
		{
			bool bBtnEnabled = false;
			foreach (DataRowView drv in this.c1GridEinzelberichte.DataSource as System.Data.DataView)
			{
				if ((bool)drv["Anzeigen"])
				{
					drv["Anzeigen"] = false;
				}
				else
				{
					drv["Anzeigen"] = true;
					bBtnEnabled = true;
				}
			}
			this.btnView.Enabled = bBtnEnabled;
			this.c1GridEinzelberichte.Refresh();
		}

		private void btnMarkNothing_Click(object sender, System.EventArgs e)
		{
			foreach (DataRowView drv in this.c1GridEinzelberichte.DataSource as System.Data.DataView)
			{
				drv["Anzeigen"] = false;
			}
			this.btnView.Enabled = false;
			this.c1GridEinzelberichte.Refresh();
		}

		/// <summary>
		/// Rescans after any cell edit and stops at the first ticked row, so btnView follows the
		/// checkbox column.
		/// </summary>
		private void c1GridEinzelberichte_AfterColUpdate(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
		{
			bool bBtnEnabled = false;
			foreach (DataRowView drv in c1GridEinzelberichte.DataSource as System.Data.DataView)
			{
				if ((bool)drv["Anzeigen"])
				{
					bBtnEnabled = true;
					break;
				}
			}
			this.btnView.Enabled = bBtnEnabled;
		}

		private void chBoxSeitenzahl_CheckedChanged(object sender, System.EventArgs e)
		{
			// The chained assignment enables the offset box and stores the same state in Settings
			// immediately, not only on close.
			Settings.Default.KBerichtsassistent_UseSiteCount = this.txtBoxSeitenzahl.Enabled = this.chBoxSeitenzahl.Checked;
		}

		private void chkBoxDate_CheckedChanged(object sender, System.EventArgs e)
		{
			Settings.Default.Option_UseDatum = this.dateTimePicker.Enabled = this.chkBoxDate.Checked;
		}

		private void chBoxBerichtskopf_CheckedChanged(object sender, System.EventArgs e)
		{
			Settings.Default.Option_Reporthead = this.btnEinstellungen.Enabled = this.chBoxBerichtskopf.Checked;
		}

		/// <summary>
		/// Gathers the report options and firm data and writes the ticked reports of the grid's
		/// DataView as a PDF.
		/// </summary>
		private void btnView_Click(object sender, System.EventArgs e)
		{
			int iFormat = 0;
			int iComputation = 0;
			bool bIntro = false;

			iFormat = 1;		// PDF
			this.manager.Sortierung = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.Sortierung;
			// The computation type comes from KosimProject.modus, not from the calculation-type
			// combo box; unlisted modes use KOSIM.
			switch (KosimProject.modus)
			{
				case ModusKind.Bemessung:
					iComputation = (int)Simulationstyp.KA;
					break;
				case ModusKind.NachweisFiktivesZentralbecken:
					iComputation = (int)Simulationstyp.Rueckstau;
					break;
				case ModusKind.Systemoptimierung:
					iComputation = (int)Simulationstyp.Optimierung;
					break;
				default:
					iComputation = (int)Simulationstyp.KOSIM;
					break;
			}
			
			bIntro = chBoxBerichtskopf.Checked;

			bool bChkDate = this.chkBoxDate.Checked;
			// Today's date unless the date box is ticked, in which case the picker value is used.
			DateTime datum = DateTime.Today;
			if (chkBoxDate.Checked)
				datum = this.dateTimePicker.Value; 

			bool bSeitenZahl = this.chBoxSeitenzahl.Checked;
			// The start page stays 1 when numbering is off or the text does not convert;
			// conversion errors are swallowed.
			int iSeitenZahl = 1;
			try 
			{
				if (bSeitenZahl)
				{
					iSeitenZahl = Convert.ToInt32(this.txtBoxSeitenzahl.Text.ToString());
				}
			}
			catch (Exception ) { };


			string sBuero1 = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Buero1.ToString();
			string sBuero2 = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Buero2.ToString();
			string sStrasse = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Strasse.ToString();
			string sOrt = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Ort.ToString();
			string sTel = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Telefon.ToString();
			string sFax = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Fax.ToString();
			string sEMail = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.EMail.ToString();
			string sBearb= MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Bearbeiter.ToString();

			// The logo argument stays an empty string when the firm data has no logo.
			string sLogo = "";
			if (MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Logo != null)
				sLogo = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten.Logo.ToString();

			// *** Creation ***
				Cursor.Current = Cursors.WaitCursor;
				// Format and file name must be on the manager before Write, which takes the
				// manager from the constructor.
				manager.Format = ProcessManager.Formattyp.PDF;
			manager.Filename = KosimProject.GetFileName(Evdania.Kosim.Misc.FileTypeKind.Prozess_PDF);
			this.pdfManager.Write(iComputation, iFormat, (System.Data.DataView)this.c1GridEinzelberichte.DataSource, 
				bIntro, bChkDate, datum, bSeitenZahl, iSeitenZahl, sBuero1, sBuero2, sStrasse, sOrt, sTel, sFax, sEMail, sBearb, sLogo, this.optNummerAnzahl.Checked);


			Cursor.Current = Cursors.Default;
		}

		private void cbBoxElemente_SelectedValueChanged(object sender, System.EventArgs e)
		{
			// SelectedValue is the Simtype column of the bound table, cast to int to size the run
			// list.
			if (cbBoxElemente.SelectedValue != null)
			{
				this.InitComboBoxRechenlauf((int)cbBoxElemente.SelectedValue);
				this.UpdateDataGrid();
			}
		}

		private void btnEinstellungen_Click(object sender, System.EventArgs e)
		{
			// Edits the live firm data object; btnView reads it again on each click, so changes
			// apply to the next write.
			OptionsForm  kForm = new OptionsForm(OptionsFormKind.Firmendaten);

			kForm.SelectedObject = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Firmendaten;
			kForm.ShowDialog();
		}
		#endregion		

		private void PropertiesSet()
		{
		}

		/// <summary>
		/// \D matches any non-digit, so only all-digit text is converted. Values below 2 enable
		/// both numbering options; 2 or more force optNummer and disable both, so "3" leaves
		/// optNummer checked and greyed out. Empty or non-digit text disables both without changing
		/// which one is checked.
		/// </summary>
		private void txtBoxSeitenzahl_TextChanged(object sender, System.EventArgs e)
		{
			Regex r = new Regex(@"\D", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			bool bEnabled = false;

			try
			{
				if (this.txtBoxSeitenzahl.Text.Length > 0 && !r.IsMatch(txtBoxSeitenzahl.Text))
				{
					if (Convert.ToInt32(txtBoxSeitenzahl.Text) < 2)
					{
						bEnabled = true;
					}
					else
					{
						optNummer.Checked = true;
						optNummerAnzahl.Checked = false;
					}
					optNummer.Enabled = bEnabled;
					optNummerAnzahl.Enabled = bEnabled;
				}	
				else
				{
					optNummer.Enabled = false;
					optNummerAnzahl.Enabled = false;
				}
			}
			catch (System.InvalidCastException){}
		}

		/// <summary>
		/// Normalises the offset when focus leaves: empty, non-digit or values below 2 become "1"
		/// with both options enabled, so "abc" or "0" turns into "1". Larger values keep their
		/// text, and optNummer is forced and both options disabled. Setting Text to "1" also raises
		/// TextChanged, which enables them again as well.
		/// </summary>
		private void txtBoxSeitenzahl_Leave(object sender, System.EventArgs e)
		{
			Regex r = new Regex(@"\D", RegexOptions.IgnoreCase | RegexOptions.Compiled);
			bool bEnabled = false;
			int iValue = 1;

			try
			{
				if (this.txtBoxSeitenzahl.Text.Length > 0 && !r.IsMatch(txtBoxSeitenzahl.Text))
				{
					iValue = Convert.ToInt32(txtBoxSeitenzahl.Text);
				}
			}
			catch (System.InvalidCastException)
			{
				iValue = 1;
			}

			if (iValue < 2)
			{
				txtBoxSeitenzahl.Text = "1";
				bEnabled = true;
				optNummer.Checked = true;
				optNummerAnzahl.Checked = false;
			}
			else
			{
				optNummer.Checked = true;
				optNummerAnzahl.Checked = false;
			}
			optNummer.Enabled = bEnabled;
			optNummerAnzahl.Enabled = bEnabled;
		}

		private void cbBoxRechenlauf_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Each run change re-enables reports for that run and rebuilds the grid.
			this.UpdateDataGrid();
		}

		private void PDFBerichteForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// The F1 key and btnHelp open the same help topic.
			KosimHelp.ShowTopic(KosimHelpID.PDFBerichte);
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			KosimHelp.ShowTopic(KosimHelpID.PDFBerichte);
		}

	}
}
