namespace Evdania.Viewer.Core
{
  partial class FrmSelectGraph
  {
    /// <summary>
    ///  Required designer variable.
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

    #region Windows Form Designer generated code

    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectGraph));
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.btnFilterEntf = new System.Windows.Forms.Button();
      this.btnFilter = new System.Windows.Forms.Button();
      this.txtbFilterSuche = new System.Windows.Forms.TextBox();
      this.cbGruppe = new System.Windows.Forms.ComboBox();
      this.lbGruppen = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.pnlPlatzhalterGraph = new System.Windows.Forms.Panel();
      this.lbGanglinientitel = new System.Windows.Forms.Label();
      this.listbVariable1 = new System.Windows.Forms.ListBox();
      this.lbElemTyp = new System.Windows.Forms.Label();
      this.cbElementTyp = new System.Windows.Forms.ComboBox();
      this.cbVariable2 = new System.Windows.Forms.ComboBox();
      this.lblVariable2 = new System.Windows.Forms.Label();
      this.btnHelp = new System.Windows.Forms.Button();
      this.chkKonstanten = new System.Windows.Forms.CheckBox();
      this.statusStrip1 = new System.Windows.Forms.StatusStrip();
      this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
      this.lblVariable1 = new System.Windows.Forms.Label();
      this.btnAbort = new System.Windows.Forms.Button();
      this.btnShow = new System.Windows.Forms.Button();
      this.cbTyp = new System.Windows.Forms.ComboBox();
      this.label1 = new System.Windows.Forms.Label();
      this.panel1.SuspendLayout();
      this.statusStrip1.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnFilterEntf
      // 
      resources.ApplyResources(this.btnFilterEntf, "btnFilterEntf");
      this.btnFilterEntf.Name = "btnFilterEntf";
      this.toolTip1.SetToolTip(this.btnFilterEntf, resources.GetString("btnFilterEntf.ToolTip"));
      this.btnFilterEntf.UseVisualStyleBackColor = true;
      this.btnFilterEntf.Click += new System.EventHandler(this.btnFilterEntf_Click);
      // 
      // btnFilter
      // 
      resources.ApplyResources(this.btnFilter, "btnFilter");
      this.btnFilter.Name = "btnFilter";
      this.toolTip1.SetToolTip(this.btnFilter, resources.GetString("btnFilter.ToolTip"));
      this.btnFilter.UseVisualStyleBackColor = true;
      // 
      // txtbFilterSuche
      // 
      resources.ApplyResources(this.txtbFilterSuche, "txtbFilterSuche");
      this.txtbFilterSuche.Name = "txtbFilterSuche";
      this.toolTip1.SetToolTip(this.txtbFilterSuche, resources.GetString("txtbFilterSuche.ToolTip"));
      this.txtbFilterSuche.TextChanged += new System.EventHandler(this.txtbFilterSuche_TextChanged);
      // 
      // cbGruppe
      // 
      this.cbGruppe.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbGruppe.FormattingEnabled = true;
      resources.ApplyResources(this.cbGruppe, "cbGruppe");
      this.cbGruppe.Name = "cbGruppe";
      this.cbGruppe.DropDown += new System.EventHandler(this.cbGruppe_DropDown);
      this.cbGruppe.SelectedIndexChanged += new System.EventHandler(this.cbGruppe_SelectedIndexChanged);
      // 
      // lbGruppen
      // 
      resources.ApplyResources(this.lbGruppen, "lbGruppen");
      this.lbGruppen.Name = "lbGruppen";
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.panel1.Controls.Add(this.pnlPlatzhalterGraph);
      this.panel1.Controls.Add(this.lbGanglinientitel);
      this.panel1.Name = "panel1";
      // 
      // pnlPlatzhalterGraph
      // 
      resources.ApplyResources(this.pnlPlatzhalterGraph, "pnlPlatzhalterGraph");
      this.pnlPlatzhalterGraph.Name = "pnlPlatzhalterGraph";
      // 
      // lbGanglinientitel
      // 
      resources.ApplyResources(this.lbGanglinientitel, "lbGanglinientitel");
      this.lbGanglinientitel.Name = "lbGanglinientitel";
      // 
      // listbVariable1
      // 
      resources.ApplyResources(this.listbVariable1, "listbVariable1");
      this.listbVariable1.FormattingEnabled = true;
      this.listbVariable1.Name = "listbVariable1";
      this.listbVariable1.SelectedValueChanged += new System.EventHandler(this.listbVariable1_SelectedValueChanged);
      // 
      // lbElemTyp
      // 
      resources.ApplyResources(this.lbElemTyp, "lbElemTyp");
      this.lbElemTyp.Name = "lbElemTyp";
      // 
      // cbElementTyp
      // 
      this.cbElementTyp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.cbElementTyp.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cbElementTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbElementTyp.FormattingEnabled = true;
      resources.ApplyResources(this.cbElementTyp, "cbElementTyp");
      this.cbElementTyp.Name = "cbElementTyp";
      this.cbElementTyp.SelectedIndexChanged += new System.EventHandler(this.cboxElemTyp_SelectedIndexChanged);
      // 
      // cbVariable2
      // 
      resources.ApplyResources(this.cbVariable2, "cbVariable2");
      this.cbVariable2.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.cbVariable2.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cbVariable2.FormattingEnabled = true;
      this.cbVariable2.Name = "cbVariable2";
      // 
      // lblVariable2
      // 
      resources.ApplyResources(this.lblVariable2, "lblVariable2");
      this.lblVariable2.Name = "lblVariable2";
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // chkKonstanten
      // 
      resources.ApplyResources(this.chkKonstanten, "chkKonstanten");
      this.chkKonstanten.Name = "chkKonstanten";
      this.chkKonstanten.UseVisualStyleBackColor = true;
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
      // lblVariable1
      // 
      resources.ApplyResources(this.lblVariable1, "lblVariable1");
      this.lblVariable1.Name = "lblVariable1";
      // 
      // btnAbort
      // 
      resources.ApplyResources(this.btnAbort, "btnAbort");
      this.btnAbort.Name = "btnAbort";
      this.btnAbort.UseVisualStyleBackColor = true;
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // btnShow
      // 
      resources.ApplyResources(this.btnShow, "btnShow");
      this.btnShow.Name = "btnShow";
      this.btnShow.UseVisualStyleBackColor = true;
      this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
      // 
      // cbTyp
      // 
      this.cbTyp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
      this.cbTyp.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
      this.cbTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbTyp.FormattingEnabled = true;
      resources.ApplyResources(this.cbTyp, "cbTyp");
      this.cbTyp.Name = "cbTyp";
      this.cbTyp.Sorted = true;
      this.cbTyp.SelectedIndexChanged += new System.EventHandler(this.cbTyp_SelectedIndexChanged);
      this.cbTyp.SelectedValueChanged += new System.EventHandler(this.cbTyp_SelectedValueChanged);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // $this
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.cbGruppe);
      this.Controls.Add(this.lbGruppen);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.listbVariable1);
      this.Controls.Add(this.btnFilterEntf);
      this.Controls.Add(this.btnFilter);
      this.Controls.Add(this.txtbFilterSuche);
      this.Controls.Add(this.lbElemTyp);
      this.Controls.Add(this.cbElementTyp);
      this.Controls.Add(this.cbVariable2);
      this.Controls.Add(this.lblVariable2);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.chkKonstanten);
      this.Controls.Add(this.statusStrip1);
      this.Controls.Add(this.lblVariable1);
      this.Controls.Add(this.btnAbort);
      this.Controls.Add(this.btnShow);
      this.Controls.Add(this.cbTyp);
      this.Controls.Add(this.label1);
      this.MaximizeBox = false;
      this.Name = "FrmSelectGraph";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmSelectGraph_FormClosing);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.statusStrip1.ResumeLayout(false);
      this.statusStrip1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cbTyp;
    private System.Windows.Forms.Button btnShow;
    private System.Windows.Forms.Button btnAbort;
    private System.Windows.Forms.Label lblVariable1;
    private System.Windows.Forms.StatusStrip statusStrip1;
    private System.Windows.Forms.ToolStripStatusLabel lblDateiname;
    private System.Windows.Forms.CheckBox chkKonstanten;
    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Label lblVariable2;
    private System.Windows.Forms.ComboBox cbVariable2;
    private System.Windows.Forms.ComboBox cbElementTyp;
    private System.Windows.Forms.Label lbElemTyp;
    private System.Windows.Forms.TextBox txtbFilterSuche;
    private System.Windows.Forms.Button btnFilter;
    private System.Windows.Forms.Button btnFilterEntf;
    private System.Windows.Forms.ListBox listbVariable1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Panel pnlPlatzhalterGraph;
    private System.Windows.Forms.Label lbGanglinientitel;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label lbGruppen;
    private System.Windows.Forms.ComboBox cbGruppe;
  }
}
