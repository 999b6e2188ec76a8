/*
 * Read-only settings page that shows the value stored under the variable Koordinatensystem in the
 * current database.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    public class UCEinstellungenKoordinatensystem : UCEinstellungenDatenbank
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TextBox txtKoordinatensystem;
        private System.Windows.Forms.Label label11;

        public UCEinstellungenKoordinatensystem(DatenbankManager aktuelleDatenbank) : base(aktuelleDatenbank)
        {
            // Must run before LoadFromDB, which writes into the text box created here.
            InitializeComponent();
            LoadFromDB();
        }

        private void LoadFromDB()
        {
            // An empty text box means the variable is absent or could not be read.
            txtKoordinatensystem.Text = GetVariable("Koordinatensystem");
        }

        protected override string Description
        {
            get
            {
                // Supplies the page title that GetProgName returns.
                return Properties.Resources.EinstKoordinatensystem;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCEinstellungenKoordinatensystem));
            this.txtKoordinatensystem = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // txtKoordinatensystem
            // 
            resources.ApplyResources(this.txtKoordinatensystem, "txtKoordinatensystem");
            this.txtKoordinatensystem.Name = "txtKoordinatensystem";
            this.txtKoordinatensystem.ReadOnly = true;
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // UCEinstellungenKoordinatensystem
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.txtKoordinatensystem);
            this.Controls.Add(this.label11);
            this.Name = "UCEinstellungenKoordinatensystem";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
