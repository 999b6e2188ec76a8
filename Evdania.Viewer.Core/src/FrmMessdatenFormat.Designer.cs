namespace Evdania.Viewer.Core
{
  partial class FrmMessdatenFormat
  {
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMessdatenFormat));
      System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
      this.btnHelp = new System.Windows.Forms.Button();
      this.btnAbort = new System.Windows.Forms.Button();
      this.btnOK = new System.Windows.Forms.Button();
      this.label1 = new System.Windows.Forms.Label();
      this.cbMessdatenFormat = new System.Windows.Forms.ComboBox();
      this.label6 = new System.Windows.Forms.Label();
      this.btnEntfernen = new System.Windows.Forms.Button();
      this.tbKommentar = new System.Windows.Forms.TextBox();
      this.btnNeu = new System.Windows.Forms.Button();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.checkbFTZzusammen = new System.Windows.Forms.CheckBox();
      this.btnSpalteHinzu = new System.Windows.Forms.Button();
      this.btnSpaltenEntfernen = new System.Windows.Forms.Button();
      this.btnSpalteHoch = new System.Windows.Forms.Button();
      this.btnSpalteRunter = new System.Windows.Forms.Button();
      this.label2 = new System.Windows.Forms.Label();
      this.cbFeldtrennzeichen = new System.Windows.Forms.ComboBox();
      this.label3 = new System.Windows.Forms.Label();
      this.cbDezTrennzeichen = new System.Windows.Forms.ComboBox();
      this.lbDatumZeitGetr = new System.Windows.Forms.Label();
      this.checkbDatumZeitGetr = new System.Windows.Forms.CheckBox();
      this.lbZieltabelle = new System.Windows.Forms.Label();
      this.cbZieltabelle = new System.Windows.Forms.ComboBox();
      this.panel1 = new System.Windows.Forms.Panel();
      this.dataGridView1 = new System.Windows.Forms.DataGridView();
      this.cIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.cSpaltenDisplayname = new System.Windows.Forms.DataGridViewComboBoxColumn();
      this.cEinheit = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.cAusfallKenn = new System.Windows.Forms.DataGridViewTextBoxColumn();
      this.ucMessdatenImportPreview1 = new Evdania.Gui.Controls.UcMessdatenImportPreview();
      this.cbIgnorFirstRow = new System.Windows.Forms.CheckBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label12 = new System.Windows.Forms.Label();
      this.errorProviderFehler = new System.Windows.Forms.ErrorProvider(this.components);
      this.imageListFehler = new System.Windows.Forms.ImageList(this.components);
      this.errorProviderWarnung = new System.Windows.Forms.ErrorProvider(this.components);
      this.lbStatus = new System.Windows.Forms.Label();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderFehler)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderWarnung)).BeginInit();
      this.SuspendLayout();
      // 
      // btnHelp
      // 
      resources.ApplyResources(this.btnHelp, "btnHelp");
      this.btnHelp.Name = "btnHelp";
      this.btnHelp.UseVisualStyleBackColor = true;
      this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
      // 
      // btnAbort
      // 
      resources.ApplyResources(this.btnAbort, "btnAbort");
      this.btnAbort.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btnAbort.Name = "btnAbort";
      this.btnAbort.UseVisualStyleBackColor = true;
      this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.UseVisualStyleBackColor = true;
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // cbMessdatenFormat
      // 
      this.cbMessdatenFormat.FormattingEnabled = true;
      resources.ApplyResources(this.cbMessdatenFormat, "cbMessdatenFormat");
      this.cbMessdatenFormat.Name = "cbMessdatenFormat";
      this.cbMessdatenFormat.SelectedIndexChanged += new System.EventHandler(this.cbMessdatenFormat_SelectedIndexChanged);
      this.cbMessdatenFormat.Validated += new System.EventHandler(this.cbMessdatenFormat_Validated);
      // 
      // label6
      // 
      resources.ApplyResources(this.label6, "label6");
      this.label6.Name = "label6";
      // 
      // btnEntfernen
      // 
      resources.ApplyResources(this.btnEntfernen, "btnEntfernen");
      this.btnEntfernen.Name = "btnEntfernen";
      this.toolTip1.SetToolTip(this.btnEntfernen, resources.GetString("btnEntfernen.ToolTip"));
      this.btnEntfernen.UseVisualStyleBackColor = true;
      this.btnEntfernen.Click += new System.EventHandler(this.btnEntfernen_Click);
      // 
      // tbKommentar
      // 
      resources.ApplyResources(this.tbKommentar, "tbKommentar");
      this.tbKommentar.Name = "tbKommentar";
      // 
      // btnNeu
      // 
      resources.ApplyResources(this.btnNeu, "btnNeu");
      this.btnNeu.Name = "btnNeu";
      this.toolTip1.SetToolTip(this.btnNeu, resources.GetString("btnNeu.ToolTip"));
      this.btnNeu.UseVisualStyleBackColor = true;
      this.btnNeu.Click += new System.EventHandler(this.btnNeu_Click);
      // 
      // checkbFTZzusammen
      // 
      resources.ApplyResources(this.checkbFTZzusammen, "checkbFTZzusammen");
      this.checkbFTZzusammen.Name = "checkbFTZzusammen";
      this.toolTip1.SetToolTip(this.checkbFTZzusammen, resources.GetString("checkbFTZzusammen.ToolTip"));
      this.checkbFTZzusammen.UseVisualStyleBackColor = true;
      // 
      // btnSpalteHinzu
      // 
      resources.ApplyResources(this.btnSpalteHinzu, "btnSpalteHinzu");
      this.btnSpalteHinzu.Name = "btnSpalteHinzu";
      this.toolTip1.SetToolTip(this.btnSpalteHinzu, resources.GetString("btnSpalteHinzu.ToolTip"));
      this.btnSpalteHinzu.UseVisualStyleBackColor = true;
      this.btnSpalteHinzu.Click += new System.EventHandler(this.btnSpalteHinzu_Click);
      // 
      // btnSpaltenEntfernen
      // 
      resources.ApplyResources(this.btnSpaltenEntfernen, "btnSpaltenEntfernen");
      this.btnSpaltenEntfernen.Name = "btnSpaltenEntfernen";
      this.toolTip1.SetToolTip(this.btnSpaltenEntfernen, resources.GetString("btnSpaltenEntfernen.ToolTip"));
      this.btnSpaltenEntfernen.UseVisualStyleBackColor = true;
      this.btnSpaltenEntfernen.Click += new System.EventHandler(this.btnSpaltenEntfernen_Click);
      // 
      // btnSpalteHoch
      // 
      resources.ApplyResources(this.btnSpalteHoch, "btnSpalteHoch");
      this.btnSpalteHoch.Name = "btnSpalteHoch";
      this.toolTip1.SetToolTip(this.btnSpalteHoch, resources.GetString("btnSpalteHoch.ToolTip"));
      this.btnSpalteHoch.UseVisualStyleBackColor = true;
      this.btnSpalteHoch.Click += new System.EventHandler(this.btnSpalteHoch_Click);
      // 
      // btnSpalteRunter
      // 
      resources.ApplyResources(this.btnSpalteRunter, "btnSpalteRunter");
      this.btnSpalteRunter.Name = "btnSpalteRunter";
      this.toolTip1.SetToolTip(this.btnSpalteRunter, resources.GetString("btnSpalteRunter.ToolTip"));
      this.btnSpalteRunter.UseVisualStyleBackColor = true;
      this.btnSpalteRunter.Click += new System.EventHandler(this.btnSpalteRunter_Click);
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // cbFeldtrennzeichen
      // 
      this.cbFeldtrennzeichen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbFeldtrennzeichen.FormattingEnabled = true;
      resources.ApplyResources(this.cbFeldtrennzeichen, "cbFeldtrennzeichen");
      this.cbFeldtrennzeichen.Name = "cbFeldtrennzeichen";
      this.cbFeldtrennzeichen.Validated += new System.EventHandler(this.cbFeldtrennzeichen_Validated);
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.ForeColor = System.Drawing.Color.Black;
      this.label3.Name = "label3";
      // 
      // cbDezTrennzeichen
      // 
      this.cbDezTrennzeichen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbDezTrennzeichen.FormattingEnabled = true;
      resources.ApplyResources(this.cbDezTrennzeichen, "cbDezTrennzeichen");
      this.cbDezTrennzeichen.Name = "cbDezTrennzeichen";
      this.cbDezTrennzeichen.Validated += new System.EventHandler(this.cbDezTrennzeichen_Validated);
      // 
      // lbDatumZeitGetr
      // 
      resources.ApplyResources(this.lbDatumZeitGetr, "lbDatumZeitGetr");
      this.lbDatumZeitGetr.ForeColor = System.Drawing.Color.Black;
      this.lbDatumZeitGetr.Name = "lbDatumZeitGetr";
      // 
      // checkbDatumZeitGetr
      // 
      resources.ApplyResources(this.checkbDatumZeitGetr, "checkbDatumZeitGetr");
      this.checkbDatumZeitGetr.Name = "checkbDatumZeitGetr";
      this.checkbDatumZeitGetr.UseVisualStyleBackColor = true;
      // 
      // lbZieltabelle
      // 
      resources.ApplyResources(this.lbZieltabelle, "lbZieltabelle");
      this.lbZieltabelle.Name = "lbZieltabelle";
      // 
      // cbZieltabelle
      // 
      this.cbZieltabelle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbZieltabelle.FormattingEnabled = true;
      resources.ApplyResources(this.cbZieltabelle, "cbZieltabelle");
      this.cbZieltabelle.Name = "cbZieltabelle";
      this.cbZieltabelle.Validated += new System.EventHandler(this.cbZieltabelle_Validated);
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this.btnSpalteRunter);
      this.panel1.Controls.Add(this.btnSpalteHoch);
      this.panel1.Controls.Add(this.dataGridView1);
      this.panel1.Controls.Add(this.btnSpalteHinzu);
      this.panel1.Controls.Add(this.btnSpaltenEntfernen);
      this.panel1.Controls.Add(this.ucMessdatenImportPreview1);
      this.panel1.Controls.Add(this.cbIgnorFirstRow);
      this.panel1.Controls.Add(this.label4);
      this.panel1.Controls.Add(this.label12);
      this.panel1.Controls.Add(this.cbZieltabelle);
      this.panel1.Controls.Add(this.lbZieltabelle);
      this.panel1.Controls.Add(this.checkbFTZzusammen);
      this.panel1.Controls.Add(this.checkbDatumZeitGetr);
      this.panel1.Controls.Add(this.lbDatumZeitGetr);
      this.panel1.Controls.Add(this.cbDezTrennzeichen);
      this.panel1.Controls.Add(this.label3);
      this.panel1.Controls.Add(this.cbFeldtrennzeichen);
      this.panel1.Controls.Add(this.label2);
      this.panel1.Name = "panel1";
      // 
      // dataGridView1
      // 
      this.dataGridView1.AllowUserToAddRows = false;
      this.dataGridView1.AllowUserToDeleteRows = false;
      resources.ApplyResources(this.dataGridView1, "dataGridView1");
      this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
      this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Control;
      this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cIndex,
            this.cSpaltenDisplayname,
            this.cEinheit,
            this.cAusfallKenn});
      this.dataGridView1.MultiSelect = false;
      this.dataGridView1.Name = "dataGridView1";
      this.dataGridView1.RowHeadersVisible = false;
      this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
      this.dataGridView1.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValidated);
      this.dataGridView1.CurrentCellChanged += new System.EventHandler(this.dataGridView1_CurrentCellChanged);
      this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
      this.dataGridView1.Validated += new System.EventHandler(this.dataGridView1_Validated);
      // 
      // cIndex
      // 
      resources.ApplyResources(this.cIndex, "cIndex");
      this.cIndex.Name = "cIndex";
      // 
      // cSpaltenDisplayname
      // 
      this.cSpaltenDisplayname.DisplayStyleForCurrentCellOnly = true;
      resources.ApplyResources(this.cSpaltenDisplayname, "cSpaltenDisplayname");
      this.cSpaltenDisplayname.Name = "cSpaltenDisplayname";
      // 
      // cEinheit
      // 
      dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
      this.cEinheit.DefaultCellStyle = dataGridViewCellStyle1;
      resources.ApplyResources(this.cEinheit, "cEinheit");
      this.cEinheit.Name = "cEinheit";
      this.cEinheit.ReadOnly = true;
      // 
      // cAusfallKenn
      // 
      resources.ApplyResources(this.cAusfallKenn, "cAusfallKenn");
      this.cAusfallKenn.Name = "cAusfallKenn";
      // 
      // ucMessdatenImportPreview1
      // 
      resources.ApplyResources(this.ucMessdatenImportPreview1, "ucMessdatenImportPreview1");
      this.ucMessdatenImportPreview1.Name = "ucMessdatenImportPreview1";
      // 
      // cbIgnorFirstRow
      // 
      resources.ApplyResources(this.cbIgnorFirstRow, "cbIgnorFirstRow");
      this.cbIgnorFirstRow.Name = "cbIgnorFirstRow";
      this.cbIgnorFirstRow.UseVisualStyleBackColor = true;
      // 
      // label4
      // 
      this.label4.AutoEllipsis = true;
      resources.ApplyResources(this.label4, "label4");
      this.label4.Name = "label4";
      // 
      // label12
      // 
      this.label12.AutoEllipsis = true;
      resources.ApplyResources(this.label12, "label12");
      this.label12.Name = "label12";
      // 
      // errorProviderFehler
      // 
      this.errorProviderFehler.ContainerControl = this;
      this.imageListFehler.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListFehler.ImageStream")));
      this.imageListFehler.TransparentColor = System.Drawing.Color.Transparent;
      this.imageListFehler.Images.SetKeyName(0, "ErrorProviderWarning.ico");
      this.imageListFehler.Images.SetKeyName(1, "ErrorProviderError.ico");
      // 
      // errorProviderWarnung
      // 
      this.errorProviderWarnung.ContainerControl = this;
      resources.ApplyResources(this.errorProviderWarnung, "errorProviderWarnung");
      // 
      // lbStatus
      // 
      resources.ApplyResources(this.lbStatus, "lbStatus");
      this.lbStatus.Name = "lbStatus";
      // 
      // FrmMessdatenFormat
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lbStatus);
      this.Controls.Add(this.btnNeu);
      this.Controls.Add(this.tbKommentar);
      this.Controls.Add(this.btnEntfernen);
      this.Controls.Add(this.label6);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.cbMessdatenFormat);
      this.Controls.Add(this.label1);
      this.Controls.Add(this.btnHelp);
      this.Controls.Add(this.btnAbort);
      this.Controls.Add(this.btnOK);
      this.Name = "FrmMessdatenFormat";
      this.Load += new System.EventHandler(this.FrmMessdatenFormat_Load);
      this.ResizeBegin += new System.EventHandler(this.FrmMessdatenFormat_ResizeBegin);
      this.ResizeEnd += new System.EventHandler(this.FrmMessdatenFormat_ResizeEnd);
      this.Resize += new System.EventHandler(this.FrmMessdatenFormat_Resize);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderFehler)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.errorProviderWarnung)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();

    }

    #endregion

    private System.Windows.Forms.Button btnHelp;
    private System.Windows.Forms.Button btnAbort;
    private System.Windows.Forms.Button btnOK;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ComboBox cbMessdatenFormat;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.Button btnEntfernen;
    private System.Windows.Forms.TextBox tbKommentar;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.Windows.Forms.Button btnNeu;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.ComboBox cbFeldtrennzeichen;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.ComboBox cbDezTrennzeichen;
    private System.Windows.Forms.Label lbDatumZeitGetr;
    private System.Windows.Forms.CheckBox checkbDatumZeitGetr;
    private System.Windows.Forms.CheckBox checkbFTZzusammen;
    private System.Windows.Forms.Label lbZieltabelle;
    private System.Windows.Forms.ComboBox cbZieltabelle;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.CheckBox cbIgnorFirstRow;
    private System.Windows.Forms.Label label4;
    private Evdania.Gui.Controls.UcMessdatenImportPreview ucMessdatenImportPreview1;
    private System.Windows.Forms.Button btnSpalteHinzu;
    private System.Windows.Forms.Button btnSpaltenEntfernen;
    private System.Windows.Forms.DataGridView dataGridView1;
    private System.Windows.Forms.Button btnSpalteRunter;
    private System.Windows.Forms.Button btnSpalteHoch;
    private System.Windows.Forms.DataGridViewTextBoxColumn cIndex;
    private System.Windows.Forms.DataGridViewComboBoxColumn cSpaltenDisplayname;
    private System.Windows.Forms.DataGridViewTextBoxColumn cEinheit;
    private System.Windows.Forms.DataGridViewTextBoxColumn cAusfallKenn;
    private System.Windows.Forms.ErrorProvider errorProviderFehler;
    private System.Windows.Forms.ImageList imageListFehler;
    private System.Windows.Forms.ErrorProvider errorProviderWarnung;
    private System.Windows.Forms.Label lbStatus;
  }
}
