namespace Evdania.Viewer.Core
{
  partial class UcShowTable
  {
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcShowTable));
            this.mnuTabelle = new System.Windows.Forms.MenuStrip();
            this.aktionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFormular = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPrint = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVerglTabelle = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCSVExport = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCSVExport2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopy2 = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCopySelectedCells = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuResetAnsicht = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilterEntfernen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilterNetz2Tabelle = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuAufAuswahlSelektieren = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNeueGruppe = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.lblAnzahl = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblDatenbank = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblGefiltert = new System.Windows.Forms.ToolStripStatusLabel();
            this.grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnFormularansicht = new System.Windows.Forms.ToolStripButton();
            this.btnPrint = new System.Windows.Forms.ToolStripButton();
            this.btnVerglTabelle = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnCSVExport = new System.Windows.Forms.ToolStripButton();
            this.btnCSVExport2 = new System.Windows.Forms.ToolStripButton();
            this.btnCopy = new System.Windows.Forms.ToolStripButton();
            this.btnHelp = new System.Windows.Forms.ToolStripButton();
            this.btnCopy2 = new System.Windows.Forms.ToolStripButton();
            this.btnCopySelectedCells = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnResetAnsicht = new System.Windows.Forms.ToolStripButton();
            this.btnFilterEntfernen = new System.Windows.Forms.ToolStripButton();
            this.btnFilterNetz2Tabelle = new System.Windows.Forms.ToolStripButton();
            this.btnAufAuswahlSelektieren = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.lblGruppen = new System.Windows.Forms.ToolStripLabel();
            this.cbGruppen = new System.Windows.Forms.ToolStripComboBox();
            this.btnNewGroup = new System.Windows.Forms.ToolStripButton();
            this.btnInfo = new System.Windows.Forms.ToolStripButton();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new C1.Win.C1SuperTooltip.C1SuperTooltip(this.components);
            this.mnuTabelle.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuTabelle
            // 
            this.mnuTabelle.BackColor = System.Drawing.SystemColors.Control;
            this.mnuTabelle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aktionToolStripMenuItem});
            resources.ApplyResources(this.mnuTabelle, "mnuTabelle");
            this.mnuTabelle.Name = "mnuTabelle";
            // 
            // aktionToolStripMenuItem
            // 
            this.aktionToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFormular,
            this.mnuPrint,
            this.mnuVerglTabelle,
            this.toolStripSeparator1,
            this.mnuCSVExport,
            this.mnuCSVExport2,
            this.mnuCopy,
            this.mnuCopy2,
            this.mnuCopySelectedCells,
            this.toolStripSeparator6,
            this.mnuResetAnsicht,
            this.mnuFilterEntfernen,
            this.mnuFilterNetz2Tabelle,
            this.mnuAufAuswahlSelektieren,
            this.toolStripSeparator2,
            this.mnuNeueGruppe});
            this.aktionToolStripMenuItem.Name = "aktionToolStripMenuItem";
            resources.ApplyResources(this.aktionToolStripMenuItem, "aktionToolStripMenuItem");
            this.aktionToolStripMenuItem.DropDownOpening += new System.EventHandler(this.aktionToolStripMenuItem_DropDownOpening);
            // 
            // mnuFormular
            // 
            this.mnuFormular.CheckOnClick = true;
            this.mnuFormular.Name = "mnuFormular";
            resources.ApplyResources(this.mnuFormular, "mnuFormular");
            this.mnuFormular.CheckedChanged += new System.EventHandler(this.mnuFormular_CheckedChanged);
            this.mnuFormular.Click += new System.EventHandler(this.mnuFormular_Click);
            // 
            // mnuPrint
            // 
            this.mnuPrint.Name = "mnuPrint";
            resources.ApplyResources(this.mnuPrint, "mnuPrint");
            this.mnuPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // mnuVerglTabelle
            // 
            this.mnuVerglTabelle.Name = "mnuVerglTabelle";
            resources.ApplyResources(this.mnuVerglTabelle, "mnuVerglTabelle");
            this.mnuVerglTabelle.Click += new System.EventHandler(this.mnuVerglTabelle_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mnuCSVExport
            // 
            this.mnuCSVExport.Name = "mnuCSVExport";
            resources.ApplyResources(this.mnuCSVExport, "mnuCSVExport");
            this.mnuCSVExport.Click += new System.EventHandler(this.mnuCSVExport_Click);
            // 
            // mnuCSVExport2
            // 
            this.mnuCSVExport2.Name = "mnuCSVExport2";
            resources.ApplyResources(this.mnuCSVExport2, "mnuCSVExport2");
            this.mnuCSVExport2.Click += new System.EventHandler(this.mnuCSVExport2_Click);
            // 
            // mnuCopy
            // 
            this.mnuCopy.Name = "mnuCopy";
            resources.ApplyResources(this.mnuCopy, "mnuCopy");
            this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // mnuCopy2
            // 
            this.mnuCopy2.Name = "mnuCopy2";
            resources.ApplyResources(this.mnuCopy2, "mnuCopy2");
            this.mnuCopy2.Click += new System.EventHandler(this.mnuCopy2_Click);
            // 
            // mnuCopySelectedCells
            // 
            this.mnuCopySelectedCells.Name = "mnuCopySelectedCells";
            resources.ApplyResources(this.mnuCopySelectedCells, "mnuCopySelectedCells");
            this.mnuCopySelectedCells.Click += new System.EventHandler(this.mnuCopySelectedCells_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // mnuResetAnsicht
            // 
            this.mnuResetAnsicht.Name = "mnuResetAnsicht";
            resources.ApplyResources(this.mnuResetAnsicht, "mnuResetAnsicht");
            this.mnuResetAnsicht.Click += new System.EventHandler(this.mnuResetAnsicht_Click);
            // 
            // mnuFilterEntfernen
            // 
            this.mnuFilterEntfernen.Name = "mnuFilterEntfernen";
            resources.ApplyResources(this.mnuFilterEntfernen, "mnuFilterEntfernen");
            this.mnuFilterEntfernen.Click += new System.EventHandler(this.mnuFilterEntfernen_Click);
            // 
            // mnuFilterNetz2Tabelle
            // 
            this.mnuFilterNetz2Tabelle.Name = "mnuFilterNetz2Tabelle";
            resources.ApplyResources(this.mnuFilterNetz2Tabelle, "mnuFilterNetz2Tabelle");
            this.mnuFilterNetz2Tabelle.Click += new System.EventHandler(this.mnuFilterNetz2Tabelle_Click);
            // 
            // mnuAufAuswahlSelektieren
            // 
            this.mnuAufAuswahlSelektieren.Name = "mnuAufAuswahlSelektieren";
            resources.ApplyResources(this.mnuAufAuswahlSelektieren, "mnuAufAuswahlSelektieren");
            this.mnuAufAuswahlSelektieren.Click += new System.EventHandler(this.mnuAufAuswahlSelektieren_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mnuNeueGruppe
            // 
            this.mnuNeueGruppe.Name = "mnuNeueGruppe";
            resources.ApplyResources(this.mnuNeueGruppe, "mnuNeueGruppe");
            this.mnuNeueGruppe.Click += new System.EventHandler(this.btnNewGroup_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblAnzahl,
            this.lblDatenbank,
            this.lblGefiltert});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // lblAnzahl
            // 
            this.lblAnzahl.Name = "lblAnzahl";
            resources.ApplyResources(this.lblAnzahl, "lblAnzahl");
            // 
            // lblDatenbank
            // 
            this.lblDatenbank.Name = "lblDatenbank";
            resources.ApplyResources(this.lblDatenbank, "lblDatenbank");
            // 
            // lblGefiltert
            // 
            this.lblGefiltert.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblGefiltert.Name = "lblGefiltert";
            resources.ApplyResources(this.lblGefiltert, "lblGefiltert");
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.CellTips = C1.Win.C1TrueDBGrid.CellTipEnum.Floating;
            this.grid.Images.Add(((System.Drawing.Image)(resources.GetObject("grid.Images"))));
            this.grid.Name = "grid";
            this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.grid.PreviewInfo.ZoomFactor = 75D;
            this.grid.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
            this.grid.PrintInfo.MeasurementPrinterName = null;
            this.grid.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("grid.PrintInfo.PageSettings")));
            this.grid.UseCompatibleTextRendering = false;
            this.grid.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Office2007Blue;
            this.grid.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.grid_FetchCellStyle);
            this.grid.FilterChange += new System.EventHandler(this.grid_FilterChange);
            this.grid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.grid_KeyDown);
            this.grid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.grid_KeyPress);
            this.grid.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDoubleClick);
            this.grid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);
            this.grid.MouseMove += new System.Windows.Forms.MouseEventHandler(this.grid_MouseMove);
            this.grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // toolStrip1
            // 
            this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFormularansicht,
            this.btnPrint,
            this.btnVerglTabelle,
            this.toolStripSeparator3,
            this.btnCSVExport,
            this.btnCSVExport2,
            this.btnCopy,
            this.btnHelp,
            this.btnCopy2,
            this.btnCopySelectedCells,
            this.toolStripSeparator4,
            this.btnResetAnsicht,
            this.btnFilterEntfernen,
            this.btnFilterNetz2Tabelle,
            this.btnAufAuswahlSelektieren,
            this.toolStripLabel1,
            this.lblGruppen,
            this.cbGruppen,
            this.btnNewGroup,
            this.btnInfo});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.MouseEnter += new System.EventHandler(this.toolStrip1_MouseEnter);
            // 
            // btnFormularansicht
            // 
            this.btnFormularansicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFormularansicht, "btnFormularansicht");
            this.btnFormularansicht.Name = "btnFormularansicht";
            this.btnFormularansicht.Click += new System.EventHandler(this.btnFormularansicht_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnPrint, "btnPrint");
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Click += new System.EventHandler(this.mnuPrint_Click);
            // 
            // btnVerglTabelle
            // 
            this.btnVerglTabelle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnVerglTabelle, "btnVerglTabelle");
            this.btnVerglTabelle.Name = "btnVerglTabelle";
            this.btnVerglTabelle.Click += new System.EventHandler(this.mnuVerglTabelle_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // btnCSVExport
            // 
            this.btnCSVExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCSVExport, "btnCSVExport");
            this.btnCSVExport.Name = "btnCSVExport";
            this.btnCSVExport.Click += new System.EventHandler(this.mnuCSVExport_Click);
            // 
            // btnCSVExport2
            // 
            this.btnCSVExport2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCSVExport2, "btnCSVExport2");
            this.btnCSVExport2.Name = "btnCSVExport2";
            this.btnCSVExport2.Click += new System.EventHandler(this.mnuCSVExport2_Click);
            // 
            // btnCopy
            // 
            this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Click += new System.EventHandler(this.mnuCopy_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Click += new System.EventHandler(this.mnuHelp_Click);
            // 
            // btnCopy2
            // 
            this.btnCopy2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopy2, "btnCopy2");
            this.btnCopy2.Name = "btnCopy2";
            this.btnCopy2.Click += new System.EventHandler(this.mnuCopy2_Click);
            // 
            // btnCopySelectedCells
            // 
            this.btnCopySelectedCells.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnCopySelectedCells, "btnCopySelectedCells");
            this.btnCopySelectedCells.Name = "btnCopySelectedCells";
            this.btnCopySelectedCells.Click += new System.EventHandler(this.mnuCopySelectedCells_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // btnResetAnsicht
            // 
            this.btnResetAnsicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnResetAnsicht, "btnResetAnsicht");
            this.btnResetAnsicht.Name = "btnResetAnsicht";
            this.btnResetAnsicht.Click += new System.EventHandler(this.mnuResetAnsicht_Click);
            // 
            // btnFilterEntfernen
            // 
            this.btnFilterEntfernen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFilterEntfernen, "btnFilterEntfernen");
            this.btnFilterEntfernen.Name = "btnFilterEntfernen";
            this.btnFilterEntfernen.Click += new System.EventHandler(this.mnuFilterEntfernen_Click);
            // 
            // btnFilterNetz2Tabelle
            // 
            this.btnFilterNetz2Tabelle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnFilterNetz2Tabelle, "btnFilterNetz2Tabelle");
            this.btnFilterNetz2Tabelle.Name = "btnFilterNetz2Tabelle";
            this.btnFilterNetz2Tabelle.Click += new System.EventHandler(this.mnuFilterNetz2Tabelle_Click);
            // 
            // btnAufAuswahlSelektieren
            // 
            this.btnAufAuswahlSelektieren.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnAufAuswahlSelektieren, "btnAufAuswahlSelektieren");
            this.btnAufAuswahlSelektieren.Name = "btnAufAuswahlSelektieren";
            this.btnAufAuswahlSelektieren.Click += new System.EventHandler(this.mnuAufAuswahlSelektieren_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            resources.ApplyResources(this.toolStripLabel1, "toolStripLabel1");
            // 
            // lblGruppen
            // 
            this.lblGruppen.Name = "lblGruppen";
            resources.ApplyResources(this.lblGruppen, "lblGruppen");
            // 
            // cbGruppen
            // 
            this.cbGruppen.Name = "cbGruppen";
            resources.ApplyResources(this.cbGruppen, "cbGruppen");
            this.cbGruppen.DropDown += new System.EventHandler(this.cbGruppen_DropDown);
            this.cbGruppen.SelectedIndexChanged += new System.EventHandler(this.cbGruppen_SelectedIndexChanged);
            this.cbGruppen.EnabledChanged += new System.EventHandler(this.cbGruppen_EnabledChanged);
            // 
            // btnNewGroup
            // 
            this.btnNewGroup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnNewGroup, "btnNewGroup");
            this.btnNewGroup.Name = "btnNewGroup";
            this.btnNewGroup.Click += new System.EventHandler(this.btnNewGroup_Click);
            // 
            // btnInfo
            // 
            this.btnInfo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(this.btnInfo, "btnInfo");
            this.btnInfo.Name = "btnInfo";
            this.btnInfo.Click += new System.EventHandler(this.btnInfo_Click);
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "csv";
            resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
            // 
            // toolTip1
            // 
            this.toolTip1.Font = new System.Drawing.Font("Tahoma", 8F);
            this.toolTip1.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            // 
            // UcShowTable
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grid);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.mnuTabelle);
            this.Name = "UcShowTable";
            this.Load += new System.EventHandler(this.UcShowTable_Load);
            this.VisibleChanged += new System.EventHandler(this.UcShowTable_VisibleChanged);
            this.mnuTabelle.ResumeLayout(false);
            this.mnuTabelle.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.ToolStripMenuItem mnuCSVExport;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        protected C1.Win.C1TrueDBGrid.C1TrueDBGrid grid;
        private System.Windows.Forms.ToolStripButton btnFormularansicht;
        private System.Windows.Forms.ToolStripButton btnPrint;
        private System.Windows.Forms.ToolStripButton btnCSVExport;
        private System.Windows.Forms.ToolStripMenuItem mnuCopy;
        private System.Windows.Forms.ToolStripButton btnCopy;
        private System.Windows.Forms.ToolStripButton btnHelp;
        private System.Windows.Forms.ToolStripButton btnResetAnsicht;
        private System.Windows.Forms.ToolStripMenuItem mnuResetAnsicht;
        private System.Windows.Forms.ToolStripMenuItem mnuCSVExport2;
        private System.Windows.Forms.ToolStripButton btnCSVExport2;
    private System.Windows.Forms.ToolStripMenuItem aktionToolStripMenuItem;
    protected System.Windows.Forms.ToolStripMenuItem mnuVerglTabelle;
        private System.Windows.Forms.ToolStripMenuItem mnuPrint;
        protected System.Windows.Forms.ToolStripButton btnVerglTabelle;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.MenuStrip mnuTabelle;
    protected System.Windows.Forms.ToolStripStatusLabel lblDatenbank;
    protected System.Windows.Forms.ToolStripStatusLabel lblAnzahl;
    private System.Windows.Forms.ToolStripButton btnFilterNetz2Tabelle;
        private System.Windows.Forms.ToolStripMenuItem mnuFilterNetz2Tabelle;
    private System.Windows.Forms.ToolStripStatusLabel lblGefiltert;
    protected System.Windows.Forms.ToolStripMenuItem mnuFormular;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripMenuItem mnuCopy2;
    private System.Windows.Forms.ToolStripButton btnCopy2;
    private System.Windows.Forms.ToolStripButton btnCopySelectedCells;
    private System.Windows.Forms.ToolStripMenuItem mnuCopySelectedCells;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
    private System.Windows.Forms.ToolStripMenuItem mnuFilterEntfernen;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
    private System.Windows.Forms.ToolStripButton btnFilterEntfernen;
    private System.Windows.Forms.ToolStripMenuItem mnuAufAuswahlSelektieren;
    private System.Windows.Forms.ToolStripButton btnAufAuswahlSelektieren;
    private System.Windows.Forms.ToolStripLabel toolStripLabel1;
    private System.Windows.Forms.ToolStripComboBox cbGruppen;
    private System.Windows.Forms.ToolStripLabel lblGruppen;
    private System.Windows.Forms.ToolStripButton btnNewGroup;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem mnuNeueGruppe;
    private System.Windows.Forms.ToolStripButton btnInfo;
        private C1.Win.C1SuperTooltip.C1SuperTooltip toolTip1;
    }
}
