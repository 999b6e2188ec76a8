namespace Evdania.Kosim.View.DDHelper
{
    partial class FormConfigure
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigure));
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdSelectCsv = new System.Windows.Forms.Button();
            this.txtCsvDatei = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.rbTwAbflussspenden = new System.Windows.Forms.RadioButton();
            this.rbFlaechenInGebiet = new System.Windows.Forms.RadioButton();
            this.rbLoescheGebitUndEEL = new System.Windows.Forms.RadioButton();
            this.rbEelMitAnschlObj = new System.Windows.Forms.RadioButton();
            this.rbGebieteMitAnschlObj = new System.Windows.Forms.RadioButton();
            this.cmdExecute = new System.Windows.Forms.Button();
            this.cmdHilfe = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOk
            // 
            this.cmdOk.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdOk.Location = new System.Drawing.Point(679, 275);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = "OK";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdSelectCsv
            // 
            this.cmdSelectCsv.Location = new System.Drawing.Point(727, 36);
            this.cmdSelectCsv.Name = "cmdSelectCsv";
            this.cmdSelectCsv.Size = new System.Drawing.Size(27, 19);
            this.cmdSelectCsv.TabIndex = 54;
            this.cmdSelectCsv.Text = "...";
            this.cmdSelectCsv.UseVisualStyleBackColor = true;
            this.cmdSelectCsv.Click += new System.EventHandler(this.cmdSelectCsv_Click);
            // 
            // txtCsvDatei
            // 
            this.txtCsvDatei.Location = new System.Drawing.Point(27, 35);
            this.txtCsvDatei.Name = "txtCsvDatei";
            this.txtCsvDatei.Size = new System.Drawing.Size(694, 20);
            this.txtCsvDatei.TabIndex = 52;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 13);
            this.label2.TabIndex = 53;
            this.label2.Text = "CSV-Datei";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rbTwAbflussspenden);
            this.groupBox2.Controls.Add(this.rbFlaechenInGebiet);
            this.groupBox2.Controls.Add(this.rbLoescheGebitUndEEL);
            this.groupBox2.Controls.Add(this.rbEelMitAnschlObj);
            this.groupBox2.Controls.Add(this.rbGebieteMitAnschlObj);
            this.groupBox2.Location = new System.Drawing.Point(28, 81);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(312, 217);
            this.groupBox2.TabIndex = 68;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Inhalt der CSV-Datei";
            // 
            // rbTwAbflussspenden
            // 
            this.rbTwAbflussspenden.AutoSize = true;
            this.rbTwAbflussspenden.Location = new System.Drawing.Point(21, 173);
            this.rbTwAbflussspenden.Name = "rbTwAbflussspenden";
            this.rbTwAbflussspenden.Size = new System.Drawing.Size(197, 17);
            this.rbTwAbflussspenden.TabIndex = 4;
            this.rbTwAbflussspenden.Text = "TW-Gebietsabflussspenden anlegen";
            this.rbTwAbflussspenden.UseVisualStyleBackColor = true;
            // 
            // rbFlaechenInGebiet
            // 
            this.rbFlaechenInGebiet.AutoSize = true;
            this.rbFlaechenInGebiet.Location = new System.Drawing.Point(21, 135);
            this.rbFlaechenInGebiet.Name = "rbFlaechenInGebiet";
            this.rbFlaechenInGebiet.Size = new System.Drawing.Size(162, 17);
            this.rbFlaechenInGebiet.TabIndex = 3;
            this.rbFlaechenInGebiet.Text = "Flächen in Gebieten erstellen";
            this.rbFlaechenInGebiet.UseVisualStyleBackColor = true;
            // 
            // rbLoescheGebitUndEEL
            // 
            this.rbLoescheGebitUndEEL.AutoSize = true;
            this.rbLoescheGebitUndEEL.Location = new System.Drawing.Point(21, 100);
            this.rbLoescheGebitUndEEL.Name = "rbLoescheGebitUndEEL";
            this.rbLoescheGebitUndEEL.Size = new System.Drawing.Size(146, 17);
            this.rbLoescheGebitUndEEL.TabIndex = 2;
            this.rbLoescheGebitUndEEL.Text = "Gebiete und EEL löschen";
            this.rbLoescheGebitUndEEL.UseVisualStyleBackColor = true;
            // 
            // rbEelMitAnschlObj
            // 
            this.rbEelMitAnschlObj.AutoSize = true;
            this.rbEelMitAnschlObj.Location = new System.Drawing.Point(21, 67);
            this.rbEelMitAnschlObj.Name = "rbEelMitAnschlObj";
            this.rbEelMitAnschlObj.Size = new System.Drawing.Size(195, 17);
            this.rbEelMitAnschlObj.TabIndex = 1;
            this.rbEelMitAnschlObj.Text = "EEL mit Anschlussobjekten erstellen";
            this.rbEelMitAnschlObj.UseVisualStyleBackColor = true;
            // 
            // rbGebieteMitAnschlObj
            // 
            this.rbGebieteMitAnschlObj.AutoSize = true;
            this.rbGebieteMitAnschlObj.Checked = true;
            this.rbGebieteMitAnschlObj.Location = new System.Drawing.Point(21, 29);
            this.rbGebieteMitAnschlObj.Name = "rbGebieteMitAnschlObj";
            this.rbGebieteMitAnschlObj.Size = new System.Drawing.Size(212, 17);
            this.rbGebieteMitAnschlObj.TabIndex = 0;
            this.rbGebieteMitAnschlObj.TabStop = true;
            this.rbGebieteMitAnschlObj.Text = "Gebiete mit Anschlussobjekten erstellen";
            this.rbGebieteMitAnschlObj.UseVisualStyleBackColor = true;
            // 
            // cmdExecute
            // 
            this.cmdExecute.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdExecute.Location = new System.Drawing.Point(411, 148);
            this.cmdExecute.Name = "cmdExecute";
            this.cmdExecute.Size = new System.Drawing.Size(188, 23);
            this.cmdExecute.TabIndex = 69;
            this.cmdExecute.Text = "Datei lesen und Option anwenden";
            this.cmdExecute.UseVisualStyleBackColor = true;
            this.cmdExecute.Click += new System.EventHandler(this.cmdExecute_Click);
            // 
            // cmdHilfe
            // 
            this.cmdHilfe.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdHilfe.Location = new System.Drawing.Point(779, 275);
            this.cmdHilfe.Name = "cmdHilfe";
            this.cmdHilfe.Size = new System.Drawing.Size(75, 23);
            this.cmdHilfe.TabIndex = 70;
            this.cmdHilfe.Text = "Hilfe";
            this.cmdHilfe.UseVisualStyleBackColor = true;
            this.cmdHilfe.Click += new System.EventHandler(this.cmdHilfe_Click);
            // 
            // FormConfigure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(904, 320);
            this.Controls.Add(this.cmdHilfe);
            this.Controls.Add(this.cmdExecute);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cmdSelectCsv);
            this.Controls.Add(this.txtCsvDatei);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdOk);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormConfigure";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Emschermündung ";
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdSelectCsv;
        private System.Windows.Forms.TextBox txtCsvDatei;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbLoescheGebitUndEEL;
        private System.Windows.Forms.RadioButton rbEelMitAnschlObj;
        private System.Windows.Forms.RadioButton rbGebieteMitAnschlObj;
        private System.Windows.Forms.Button cmdExecute;
        private System.Windows.Forms.RadioButton rbFlaechenInGebiet;
        private System.Windows.Forms.Button cmdHilfe;
        private System.Windows.Forms.RadioButton rbTwAbflussspenden;
    }
}
