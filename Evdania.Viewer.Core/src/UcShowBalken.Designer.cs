namespace Evdania.Viewer.Core {
  partial class UcShowBalken {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcShowBalken));
      this.menuStrip1 = new System.Windows.Forms.MenuStrip();
      this.mnuAktion = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuCopy = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuDelete = new System.Windows.Forms.ToolStripMenuItem();
      this.mnuTable = new System.Windows.Forms.ToolStripMenuItem();
      this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.btnSpeichern = new System.Windows.Forms.ToolStripButton();
      this.btnCopy = new System.Windows.Forms.ToolStripButton();
      this.btnDelete = new System.Windows.Forms.ToolStripButton();
      this.btnTable = new System.Windows.Forms.ToolStripButton();
      this.btnHelp = new System.Windows.Forms.ToolStripButton();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.mnuBalkenauswahl = new System.Windows.Forms.ToolStripMenuItem();
      this.lblGruppen = new System.Windows.Forms.ToolStripLabel();
      this.cbGruppen = new System.Windows.Forms.ToolStripComboBox();
      this.menuStrip1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
      this.statusStrip1.SuspendLayout();
      this.toolStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // menuStrip1
      // 
      this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
      this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuAktion});
      resources.ApplyResources(this.menuStrip1, "menuStrip1");
      this.menuStrip1.Name = "menuStrip1";
      // 
      // mnuAktion
      // 
      this.mnuAktion.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSave,
            this.mnuCopy,
            this.mnuDelete,
            this.mnuTable,
            this.mnuBalkenauswahl});
      this.mnuAktion.Name = "mnuAktion";
      resources.ApplyResources(this.mnuAktion, "mnuAktion");
      // 
      // mnuSave
      // 
      this.mnuSave.Name = "mnuSave";
      resources.ApplyResources(this.mnuSave, "mnuSave");
      this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
      // 
      // mnuCopy
      // 
      this.mnuCopy.Name = "mnuCopy";
      resources.ApplyResources(this.mnuCopy, "mnuCopy");
      this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
      // 
      // mnuDelete
      // 
      resources.ApplyResources(this.mnuDelete, "mnuDelete");
      this.mnuDelete.Name = "mnuDelete";
      this.mnuDelete.Click += new System.EventHandler(this.mnuDelete_Click);
      // 
      // mnuTable
      // 
      this.mnuTable.Name = "mnuTable";
      resources.ApplyResources(this.mnuTable, "mnuTable");
      // 
      // c1Chart1
      // 
      resources.ApplyResources(this.c1Chart1, "c1Chart1");
      // 
      // 
      // 
      this.c1Chart1.Interaction.Enabled = true;
      this.c1Chart1.Interaction.RotateData = "AxesAll;None;Left";
      this.c1Chart1.Interaction.ScaleData = "AxesAll;Control;Left";
      this.c1Chart1.Interaction.TranslationData = "AxesAll;Shift;Left";
      this.c1Chart1.Interaction.ZoomData = "AxesAll;Alt;Left";
      this.c1Chart1.Name = "c1Chart1";
      this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
      // 
      // 
      // 
      this.c1Chart1.ToolTip.Enabled = true;
      this.c1Chart1.ToolTip.PlotElement = C1.Win.C1Chart.PlotElementEnum.Points;
      this.c1Chart1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.c1Chart1_KeyUp);
      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.DefaultExt = "wmf";
      resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
      // 
      // statusStrip1
      // 
      this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDateiname});
      resources.ApplyResources(this.statusStrip1, "statusStrip1");
      this.statusStrip1.Name = "statusStrip1";
      this.statusStrip1.SizingGrip = false;
      // 
      // lblDateiname
      // 
      this.lblDateiname.Name = "lblDateiname";
      resources.ApplyResources(this.lblDateiname, "lblDateiname");
      // 
      // toolStrip1
      // 
      this.toolStrip1.BackColor = System.Drawing.SystemColors.Control;
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnSpeichern,
            this.btnCopy,
            this.btnDelete,
            this.btnTable,
            this.btnHelp,
            this.lblGruppen,
            this.cbGruppen});
      resources.ApplyResources(this.toolStrip1, "toolStrip1");
      this.toolStrip1.Name = "toolStrip1";
      // 
      // btnSpeichern
      // 
      this.btnSpeichern.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnSpeichern, "btnSpeichern");
      this.btnSpeichern.Name = "btnSpeichern";
      this.btnSpeichern.Click += new System.EventHandler(this.mnuSave_Click);
      // 
      // btnCopy
      // 
      this.btnCopy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnCopy, "btnCopy");
      this.btnCopy.Name = "btnCopy";
      this.btnCopy.Click += new System.EventHandler(this.mnuCopy_Click);
      // 
      // btnDelete
      // 
      this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnDelete, "btnDelete");
      this.btnDelete.Name = "btnDelete";
      this.btnDelete.Click += new System.EventHandler(this.mnuDelete_Click);
      // 
      // btnTable
      // 
      this.btnTable.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnTable, "btnTable");
      this.btnTable.Name = "btnTable";
      // 
      // btnHelp
      // 
      this.btnHelp.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
      this.btnHelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.Click += new System.EventHandler(this.mnuHelp_Click);
      // 
      // mnuBalkenauswahl
      // 
      this.mnuBalkenauswahl.Name = "mnuBalkenauswahl";
      resources.ApplyResources(this.mnuBalkenauswahl, "mnuBalkenauswahl");
      this.mnuBalkenauswahl.Click += new System.EventHandler(this.mnuBalkenauswahl_Click);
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
      // UcShowBalken
      // 
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.c1Chart1);
      this.Controls.Add(this.toolStrip1);
      this.Controls.Add(this.statusStrip1);
      this.Controls.Add(this.menuStrip1);
      this.Name = "UcShowBalken";
      this.Load += new System.EventHandler(this.UcShowGraph_Load);
      this.menuStrip1.ResumeLayout(false);
      this.menuStrip1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.MenuStrip menuStrip1;
    private C1.Win.C1Chart.C1Chart c1Chart1;
    private System.Windows.Forms.ToolStripMenuItem mnuAktion;
    private System.Windows.Forms.ToolStripMenuItem mnuSave;
    private System.Windows.Forms.ToolStripMenuItem mnuCopy;
    private System.Windows.Forms.SaveFileDialog saveFileDialog1;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel lblDateiname;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.ToolStripButton btnSpeichern;
    private System.Windows.Forms.ToolStripMenuItem mnuDelete;
    private System.Windows.Forms.ToolStripButton btnDelete;
    private System.Windows.Forms.ToolStripButton btnCopy;
    private System.Windows.Forms.ToolStripMenuItem mnuTable;
    private System.Windows.Forms.ToolStripButton btnTable;
    private System.Windows.Forms.ToolStripButton btnHelp;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.ToolStripMenuItem mnuBalkenauswahl;
    private System.Windows.Forms.ToolStripLabel lblGruppen;
    private System.Windows.Forms.ToolStripComboBox cbGruppen;
  }
}
