namespace Evdania.Viewer.Core
{
    partial class FrmModelvergleich
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmModelvergleich));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAbort = new System.Windows.Forms.Button();
            this.btnShow = new System.Windows.Forms.Button();
            this.btnB = new System.Windows.Forms.Button();
            this.txtB = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnA = new System.Windows.Forms.Button();
            this.txtA = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.lstResult = new System.Windows.Forms.ListView();
            this.colTabelle = new System.Windows.Forms.ColumnHeader();
            this.colResult = new System.Windows.Forms.ColumnHeader();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.status = new System.Windows.Forms.ToolStripStatusLabel();
            this.lstAuswahl = new System.Windows.Forms.ListView();
            this.colTabelleAuswahl = new System.Windows.Forms.ColumnHeader();
            this.cmdAlle = new System.Windows.Forms.Button();
            this.cmdAuswahlKeine = new System.Windows.Forms.Button();
            this.lblGruppe = new System.Windows.Forms.Label();
            this.cbGruppe = new System.Windows.Forms.ComboBox();
            this.chkIgnorieren = new System.Windows.Forms.CheckBox();
            this.chkIgnoreNull = new System.Windows.Forms.CheckBox();
            this.gbOptionen = new System.Windows.Forms.GroupBox();
            this.chkOnlyShowChangedColumns = new System.Windows.Forms.CheckBox();
            this.chkShowDependantChanges = new System.Windows.Forms.CheckBox();
            this.cmdAuswahUmkehr = new System.Windows.Forms.Button();
            this.gbAuswahl = new System.Windows.Forms.GroupBox();
            this.statusStrip1.SuspendLayout();
            this.gbOptionen.SuspendLayout();
            this.gbAuswahl.SuspendLayout();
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
            // btnB
            // 
            resources.ApplyResources(this.btnB, "btnB");
            this.btnB.Name = "btnB";
            this.btnB.UseVisualStyleBackColor = true;
            this.btnB.Click += new System.EventHandler(this.btnB_Click);
            // 
            // txtB
            // 
            this.txtB.AllowDrop = true;
            resources.ApplyResources(this.txtB, "txtB");
            this.txtB.Name = "txtB";
            this.txtB.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtB_DragDrop);
            this.txtB.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtB_DragEnter);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // btnA
            // 
            resources.ApplyResources(this.btnA, "btnA");
            this.btnA.Name = "btnA";
            this.btnA.UseVisualStyleBackColor = true;
            this.btnA.Click += new System.EventHandler(this.btnA_Click);
            // 
            // txtA
            // 
            this.txtA.AllowDrop = true;
            resources.ApplyResources(this.txtA, "txtA");
            this.txtA.Name = "txtA";
            this.txtA.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtA_DragDrop);
            this.txtA.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtA_DragEnter);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lstResult
            // 
            resources.ApplyResources(this.lstResult, "lstResult");
            this.lstResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTabelle,
            this.colResult});
            this.lstResult.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstResult.HideSelection = false;
            this.lstResult.MultiSelect = false;
            this.lstResult.Name = "lstResult";
            this.lstResult.UseCompatibleStateImageBehavior = false;
            this.lstResult.View = System.Windows.Forms.View.Details;
            // 
            // colTabelle
            // 
            resources.ApplyResources(this.colTabelle, "colTabelle");
            // 
            // colResult
            // 
            resources.ApplyResources(this.colResult, "colResult");
            // 
            // statusStrip1
            // 
            this.statusStrip1.ImageScalingSize = new System.Drawing.Size(20, 20);
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.status});
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.SizingGrip = false;
            // 
            // status
            // 
            this.status.Name = "status";
            resources.ApplyResources(this.status, "status");
            // 
            // lstAuswahl
            // 
            resources.ApplyResources(this.lstAuswahl, "lstAuswahl");
            this.lstAuswahl.CheckBoxes = true;
            this.lstAuswahl.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colTabelleAuswahl});
            this.lstAuswahl.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lstAuswahl.HideSelection = false;
            this.lstAuswahl.Name = "lstAuswahl";
            this.lstAuswahl.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.lstAuswahl.UseCompatibleStateImageBehavior = false;
            this.lstAuswahl.View = System.Windows.Forms.View.Details;
            // 
            // colTabelleAuswahl
            // 
            resources.ApplyResources(this.colTabelleAuswahl, "colTabelleAuswahl");
            // 
            // cmdAlle
            // 
            resources.ApplyResources(this.cmdAlle, "cmdAlle");
            this.cmdAlle.Name = "cmdAlle";
            this.cmdAlle.UseVisualStyleBackColor = true;
            this.cmdAlle.Click += new System.EventHandler(this.cmdAlle_Click);
            // 
            // cmdAuswahlKeine
            // 
            resources.ApplyResources(this.cmdAuswahlKeine, "cmdAuswahlKeine");
            this.cmdAuswahlKeine.Name = "cmdAuswahlKeine";
            this.cmdAuswahlKeine.UseVisualStyleBackColor = true;
            this.cmdAuswahlKeine.Click += new System.EventHandler(this.cmdAuswahlKeine_Click);
            // 
            // lblGruppe
            // 
            resources.ApplyResources(this.lblGruppe, "lblGruppe");
            this.lblGruppe.Name = "lblGruppe";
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
            // chkIgnorieren
            // 
            resources.ApplyResources(this.chkIgnorieren, "chkIgnorieren");
            this.chkIgnorieren.Name = "chkIgnorieren";
            this.chkIgnorieren.UseVisualStyleBackColor = true;
            // 
            // chkIgnoreNull
            // 
            resources.ApplyResources(this.chkIgnoreNull, "chkIgnoreNull");
            this.chkIgnoreNull.Name = "chkIgnoreNull";
            this.chkIgnoreNull.UseVisualStyleBackColor = true;
            // 
            // gbOptionen
            // 
            this.gbOptionen.Controls.Add(this.chkOnlyShowChangedColumns);
            this.gbOptionen.Controls.Add(this.chkShowDependantChanges);
            this.gbOptionen.Controls.Add(this.chkIgnoreNull);
            resources.ApplyResources(this.gbOptionen, "gbOptionen");
            this.gbOptionen.Name = "gbOptionen";
            this.gbOptionen.TabStop = false;
            // 
            // chkOnlyShowChangedColumns
            // 
            resources.ApplyResources(this.chkOnlyShowChangedColumns, "chkOnlyShowChangedColumns");
            this.chkOnlyShowChangedColumns.Checked = true;
            this.chkOnlyShowChangedColumns.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOnlyShowChangedColumns.Name = "chkOnlyShowChangedColumns";
            this.chkOnlyShowChangedColumns.UseVisualStyleBackColor = true;
            // 
            // chkShowDependantChanges
            // 
            resources.ApplyResources(this.chkShowDependantChanges, "chkShowDependantChanges");
            this.chkShowDependantChanges.Name = "chkShowDependantChanges";
            this.chkShowDependantChanges.UseVisualStyleBackColor = true;
            // 
            // cmdAuswahUmkehr
            // 
            resources.ApplyResources(this.cmdAuswahUmkehr, "cmdAuswahUmkehr");
            this.cmdAuswahUmkehr.Name = "cmdAuswahUmkehr";
            this.cmdAuswahUmkehr.UseVisualStyleBackColor = true;
            this.cmdAuswahUmkehr.Click += new System.EventHandler(this.cmdAuswahUmkehr_Click);
            // 
            // gbAuswahl
            // 
            this.gbAuswahl.Controls.Add(this.cmdAlle);
            this.gbAuswahl.Controls.Add(this.cmdAuswahUmkehr);
            this.gbAuswahl.Controls.Add(this.cmdAuswahlKeine);
            resources.ApplyResources(this.gbAuswahl, "gbAuswahl");
            this.gbAuswahl.Name = "gbAuswahl";
            this.gbAuswahl.TabStop = false;
            // 
            // FrmModelvergleich
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gbAuswahl);
            this.Controls.Add(this.gbOptionen);
            this.Controls.Add(this.chkIgnorieren);
            this.Controls.Add(this.lstResult);
            this.Controls.Add(this.cbGruppe);
            this.Controls.Add(this.lblGruppe);
            this.Controls.Add(this.lstAuswahl);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.btnB);
            this.Controls.Add(this.txtB);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btnA);
            this.Controls.Add(this.txtA);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnAbort);
            this.Controls.Add(this.btnShow);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.Name = "FrmModelvergleich";
            this.Load += new System.EventHandler(this.FrmModelvergleich_Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.gbOptionen.ResumeLayout(false);
            this.gbOptionen.PerformLayout();
            this.gbAuswahl.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAbort;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Button btnB;
        private System.Windows.Forms.TextBox txtB;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnA;
        private System.Windows.Forms.TextBox txtA;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ListView lstResult;
        private System.Windows.Forms.ColumnHeader colTabelle;
        private System.Windows.Forms.ColumnHeader colResult;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel status;
        private System.Windows.Forms.ListView lstAuswahl;
        private System.Windows.Forms.ColumnHeader colTabelleAuswahl;
        private System.Windows.Forms.Button cmdAlle;
        private System.Windows.Forms.Button cmdAuswahlKeine;
        private System.Windows.Forms.Label lblGruppe;
        private System.Windows.Forms.ComboBox cbGruppe;
        private System.Windows.Forms.CheckBox chkIgnorieren;
        private System.Windows.Forms.CheckBox chkIgnoreNull;
        private System.Windows.Forms.GroupBox gbOptionen;
        private System.Windows.Forms.CheckBox chkShowDependantChanges;
        private System.Windows.Forms.CheckBox chkOnlyShowChangedColumns;
        private System.Windows.Forms.Button cmdAuswahUmkehr;
        private System.Windows.Forms.GroupBox gbAuswahl;
    }
}
