namespace Evdania.Viewer.Core
{
    partial class FrmMassenauswertg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMassenauswertg));
            this.c1Sizer1 = new C1.Win.C1Sizer.C1Sizer();
            this.chkMitUnterverzeichnissen = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.btnDelViews = new System.Windows.Forms.Button();
            this.lbHinweis = new System.Windows.Forms.Label();
            this.btnVorherigesVerz = new System.Windows.Forms.Button();
            this.grid = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnLaden = new System.Windows.Forms.Button();
            this.btnSpeichern = new System.Windows.Forms.Button();
            this.btnKeineAuswahl = new System.Windows.Forms.Button();
            this.btnAuswahlInvertieren = new System.Windows.Forms.Button();
            this.btnAllesAuswaehlen = new System.Windows.Forms.Button();
            this.lbRemark = new System.Windows.Forms.Label();
            this.lbAnzFoundDBs = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.listViewAusgabewerte = new System.Windows.Forms.ListView();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lboxFoundDbs = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lbZusaetzlElemWerte = new System.Windows.Forms.Label();
            this.btnErweitert = new System.Windows.Forms.Button();
            this.tbDateiExtension = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnSelectDirectory = new System.Windows.Forms.Button();
            this.tbDirectory = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbDBTyp = new System.Windows.Forms.ComboBox();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.warningProvider = new System.Windows.Forms.ErrorProvider(this.components);
            this.saveEinstellungenDialog = new System.Windows.Forms.SaveFileDialog();
            this.openEinstellungenDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).BeginInit();
            this.c1Sizer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // c1Sizer1
            // 
            this.c1Sizer1.Controls.Add(this.chkMitUnterverzeichnissen);
            this.c1Sizer1.Controls.Add(this.label5);
            this.c1Sizer1.Controls.Add(this.btnDelViews);
            this.c1Sizer1.Controls.Add(this.lbHinweis);
            this.c1Sizer1.Controls.Add(this.btnVorherigesVerz);
            this.c1Sizer1.Controls.Add(this.grid);
            this.c1Sizer1.Controls.Add(this.panel1);
            this.c1Sizer1.Controls.Add(this.lbRemark);
            this.c1Sizer1.Controls.Add(this.lbAnzFoundDBs);
            this.c1Sizer1.Controls.Add(this.label4);
            this.c1Sizer1.Controls.Add(this.listViewAusgabewerte);
            this.c1Sizer1.Controls.Add(this.progressBar1);
            this.c1Sizer1.Controls.Add(this.lboxFoundDbs);
            this.c1Sizer1.Controls.Add(this.label1);
            this.c1Sizer1.Controls.Add(this.lbZusaetzlElemWerte);
            this.c1Sizer1.Controls.Add(this.btnErweitert);
            this.c1Sizer1.Controls.Add(this.tbDateiExtension);
            this.c1Sizer1.Controls.Add(this.label3);
            this.c1Sizer1.Controls.Add(this.btnHelp);
            this.c1Sizer1.Controls.Add(this.btnAbort);
            this.c1Sizer1.Controls.Add(this.btnOk);
            this.c1Sizer1.Controls.Add(this.btnSelectDirectory);
            this.c1Sizer1.Controls.Add(this.tbDirectory);
            this.c1Sizer1.Controls.Add(this.label2);
            this.c1Sizer1.Controls.Add(this.cbDBTyp);
            resources.ApplyResources(this.c1Sizer1, "c1Sizer1");
            this.c1Sizer1.GridDefinition = resources.GetString("c1Sizer1.GridDefinition");
            this.c1Sizer1.Name = "c1Sizer1";
            // 
            // chkMitUnterverzeichnissen
            // 
            resources.ApplyResources(this.chkMitUnterverzeichnissen, "chkMitUnterverzeichnissen");
            this.chkMitUnterverzeichnissen.Checked = true;
            this.chkMitUnterverzeichnissen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkMitUnterverzeichnissen.Name = "chkMitUnterverzeichnissen";
            this.chkMitUnterverzeichnissen.UseVisualStyleBackColor = true;
            this.chkMitUnterverzeichnissen.CheckedChanged += new System.EventHandler(this.chkMitUnterverzeichnissen_CheckedChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // btnDelViews
            // 
            resources.ApplyResources(this.btnDelViews, "btnDelViews");
            this.btnDelViews.Name = "btnDelViews";
            this.btnDelViews.UseVisualStyleBackColor = true;
            this.btnDelViews.Click += new System.EventHandler(this.btnDelViews_Click);
            // 
            // lbHinweis
            // 
            resources.ApplyResources(this.lbHinweis, "lbHinweis");
            this.lbHinweis.Name = "lbHinweis";
            // 
            // btnVorherigesVerz
            // 
            resources.ApplyResources(this.btnVorherigesVerz, "btnVorherigesVerz");
            this.btnVorherigesVerz.Name = "btnVorherigesVerz";
            this.btnVorherigesVerz.UseVisualStyleBackColor = true;
            this.btnVorherigesVerz.Click += new System.EventHandler(this.btnVorherigesVerz_Click);
            // 
            // grid
            // 
            resources.ApplyResources(this.grid, "grid");
            this.grid.Images.Add(((System.Drawing.Image)(resources.GetObject("grid.Images"))));
            this.grid.Name = "grid";
            this.grid.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.grid.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.grid.PreviewInfo.ZoomFactor = 75D;
            this.grid.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.grid.PrintInfo.MeasurementPrinterName = null;
            this.grid.UseCompatibleTextRendering = false;
            this.grid.VisualStyle = C1.Win.C1TrueDBGrid.VisualStyle.Office2007Blue;
            this.grid.BeforeDelete += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.grid_BeforeDelete);
            this.grid.ColResize += new C1.Win.C1TrueDBGrid.ColResizeEventHandler(this.grid_ColResize);
            this.grid.PropBag = resources.GetString("grid.PropBag");
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnLaden);
            this.panel1.Controls.Add(this.btnSpeichern);
            this.panel1.Controls.Add(this.btnKeineAuswahl);
            this.panel1.Controls.Add(this.btnAuswahlInvertieren);
            this.panel1.Controls.Add(this.btnAllesAuswaehlen);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // btnLaden
            // 
            resources.ApplyResources(this.btnLaden, "btnLaden");
            this.btnLaden.Name = "btnLaden";
            this.toolTip1.SetToolTip(this.btnLaden, resources.GetString("btnLaden.ToolTip"));
            this.btnLaden.UseVisualStyleBackColor = true;
            this.btnLaden.Click += new System.EventHandler(this.btnLaden_Click);
            // 
            // btnSpeichern
            // 
            resources.ApplyResources(this.btnSpeichern, "btnSpeichern");
            this.btnSpeichern.Name = "btnSpeichern";
            this.toolTip1.SetToolTip(this.btnSpeichern, resources.GetString("btnSpeichern.ToolTip"));
            this.btnSpeichern.UseVisualStyleBackColor = true;
            this.btnSpeichern.Click += new System.EventHandler(this.btnSpeichern_Click);
            // 
            // btnKeineAuswahl
            // 
            resources.ApplyResources(this.btnKeineAuswahl, "btnKeineAuswahl");
            this.btnKeineAuswahl.Name = "btnKeineAuswahl";
            this.btnKeineAuswahl.UseVisualStyleBackColor = true;
            this.btnKeineAuswahl.Click += new System.EventHandler(this.btnKeineAuswahl_Click);
            // 
            // btnAuswahlInvertieren
            // 
            resources.ApplyResources(this.btnAuswahlInvertieren, "btnAuswahlInvertieren");
            this.btnAuswahlInvertieren.Name = "btnAuswahlInvertieren";
            this.btnAuswahlInvertieren.UseVisualStyleBackColor = true;
            this.btnAuswahlInvertieren.Click += new System.EventHandler(this.btnAuswahlInvertieren_Click);
            // 
            // btnAllesAuswaehlen
            // 
            resources.ApplyResources(this.btnAllesAuswaehlen, "btnAllesAuswaehlen");
            this.btnAllesAuswaehlen.Name = "btnAllesAuswaehlen";
            this.btnAllesAuswaehlen.UseVisualStyleBackColor = true;
            this.btnAllesAuswaehlen.Click += new System.EventHandler(this.btnAllesAuswaehlen_Click);
            // 
            // lbRemark
            // 
            resources.ApplyResources(this.lbRemark, "lbRemark");
            this.lbRemark.Name = "lbRemark";
            // 
            // lbAnzFoundDBs
            // 
            resources.ApplyResources(this.lbAnzFoundDBs, "lbAnzFoundDBs");
            this.lbAnzFoundDBs.Name = "lbAnzFoundDBs";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // listViewAusgabewerte
            // 
            this.listViewAusgabewerte.CheckBoxes = true;
            this.listViewAusgabewerte.HideSelection = false;
            resources.ApplyResources(this.listViewAusgabewerte, "listViewAusgabewerte");
            this.listViewAusgabewerte.MultiSelect = false;
            this.listViewAusgabewerte.Name = "listViewAusgabewerte";
            this.listViewAusgabewerte.ShowGroups = false;
            this.listViewAusgabewerte.UseCompatibleStateImageBehavior = false;
            this.listViewAusgabewerte.View = System.Windows.Forms.View.List;
            this.listViewAusgabewerte.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewAusgabewerte_ItemChecked);
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // lboxFoundDbs
            // 
            resources.ApplyResources(this.lboxFoundDbs, "lboxFoundDbs");
            this.lboxFoundDbs.BackColor = System.Drawing.SystemColors.Control;
            this.lboxFoundDbs.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lboxFoundDbs.FormattingEnabled = true;
            this.lboxFoundDbs.Name = "lboxFoundDbs";
            this.lboxFoundDbs.SelectionMode = System.Windows.Forms.SelectionMode.None;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lbZusaetzlElemWerte
            // 
            resources.ApplyResources(this.lbZusaetzlElemWerte, "lbZusaetzlElemWerte");
            this.lbZusaetzlElemWerte.Name = "lbZusaetzlElemWerte";
            // 
            // btnErweitert
            // 
            resources.ApplyResources(this.btnErweitert, "btnErweitert");
            this.btnErweitert.Name = "btnErweitert";
            this.toolTip1.SetToolTip(this.btnErweitert, resources.GetString("btnErweitert.ToolTip"));
            this.btnErweitert.UseVisualStyleBackColor = true;
            this.btnErweitert.Click += new System.EventHandler(this.btnErweitert_Click);
            // 
            // tbDateiExtension
            // 
            resources.ApplyResources(this.tbDateiExtension, "tbDateiExtension");
            this.tbDateiExtension.Name = "tbDateiExtension";
            this.tbDateiExtension.Leave += new System.EventHandler(this.tbDateiExtension_Leave);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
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
            this.btnAbort.Name = "btnAbort";
            this.btnAbort.UseVisualStyleBackColor = true;
            this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnSelectDirectory
            // 
            resources.ApplyResources(this.btnSelectDirectory, "btnSelectDirectory");
            this.btnSelectDirectory.Name = "btnSelectDirectory";
            this.toolTip1.SetToolTip(this.btnSelectDirectory, resources.GetString("btnSelectDirectory.ToolTip"));
            this.btnSelectDirectory.UseVisualStyleBackColor = true;
            this.btnSelectDirectory.Click += new System.EventHandler(this.btnSelectDirectory_Click);
            // 
            // tbDirectory
            // 
            resources.ApplyResources(this.tbDirectory, "tbDirectory");
            this.tbDirectory.Name = "tbDirectory";
            this.tbDirectory.Validating += new System.ComponentModel.CancelEventHandler(this.tbDirectory_Validating);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cbDBTyp
            // 
            this.cbDBTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDBTyp.FormattingEnabled = true;
            resources.ApplyResources(this.cbDBTyp, "cbDBTyp");
            this.cbDBTyp.Name = "cbDBTyp";
            this.cbDBTyp.SelectedIndexChanged += new System.EventHandler(this.cbDBTyp_SelectedIndexChanged);
            // 
            // folderBrowserDialog1
            // 
            resources.ApplyResources(this.folderBrowserDialog1, "folderBrowserDialog1");
            this.folderBrowserDialog1.ShowNewFolderButton = false;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // warningProvider
            // 
            this.warningProvider.ContainerControl = this;
            resources.ApplyResources(this.warningProvider, "warningProvider");
            // 
            // saveEinstellungenDialog
            // 
            this.saveEinstellungenDialog.DefaultExt = "xml";
            resources.ApplyResources(this.saveEinstellungenDialog, "saveEinstellungenDialog");
            // 
            // openEinstellungenDialog
            // 
            this.openEinstellungenDialog.DefaultExt = "xml";
            this.openEinstellungenDialog.FileName = "Massenauswertung.xml";
            resources.ApplyResources(this.openEinstellungenDialog, "openEinstellungenDialog");
            this.openEinstellungenDialog.ShowReadOnly = true;
            // 
            // FrmMassenauswertg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.c1Sizer1);
            this.Name = "FrmMassenauswertg";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMassenauswertg_FormClosing);
            this.Load += new System.EventHandler(this.FrmMassenauswertg_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1Sizer1)).EndInit();
            this.c1Sizer1.ResumeLayout(false);
            this.c1Sizer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.warningProvider)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private C1.Win.C1Sizer.C1Sizer c1Sizer1;
        protected C1.Win.C1TrueDBGrid.C1TrueDBGrid grid;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnKeineAuswahl;
        private System.Windows.Forms.Button btnAuswahlInvertieren;
        private System.Windows.Forms.Button btnAllesAuswaehlen;
        private System.Windows.Forms.Label lbRemark;
        private System.Windows.Forms.Label lbAnzFoundDBs;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ListView listViewAusgabewerte;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ListBox lboxFoundDbs;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lbZusaetzlElemWerte;
        private System.Windows.Forms.Button btnErweitert;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox tbDateiExtension;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAbort;
        protected System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnSelectDirectory;
        private System.Windows.Forms.TextBox tbDirectory;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbDBTyp;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Button btnVorherigesVerz;
        private System.Windows.Forms.Label lbHinweis;
        private System.Windows.Forms.Button btnDelViews;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ErrorProvider warningProvider;
        private System.Windows.Forms.CheckBox chkMitUnterverzeichnissen;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button btnLaden;
        private System.Windows.Forms.Button btnSpeichern;
        private System.Windows.Forms.SaveFileDialog saveEinstellungenDialog;
        private System.Windows.Forms.OpenFileDialog openEinstellungenDialog;
    }
}
