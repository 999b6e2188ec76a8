/*
 * Collects the project name, comment, file name and ignore-zero-coordinates switch from the base
 * settings form and writes them to a .prjcfg project settings file. The caller supplies the
 * settings object and product name. The form's Load sets the button text, and the file picker
 * fills the file name box.
 */
#region using

using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core.Properties;

#endregion

namespace Evdania.Viewer.Core
{
    public class FrmProjEinstellungenSave : FrmProjekteinstellungen
    {
        private IContainer components;
        private SaveFileDialog saveFileDialog1;

        public FrmProjEinstellungenSave()
        {
            InitializeComponent();
        }

        public FrmProjEinstellungenSave(Projekteinstellung projEinstellung, string programmname)
        {
            InitializeComponent();

            projekteinstellung = projEinstellung;
            aktuellesProdukt = programmname;
        }


        protected override void btnGo_Click(object sender, EventArgs e)
        {
            // The settings object passed in is changed in place before it is saved.
            projekteinstellung.Dateiname = tbDateiname.Text;
            projekteinstellung.Projektbezeichnung = tbProjBezeichnung.Text;
            projekteinstellung.Kommentar = tbKommentar.Text;
            projekteinstellung.IgnoreKoordinate0 = cbIgnoreKoordinate0.Checked;

            // The box then shows the file name returned by the save call, and the form closes with
            // OK in every case.
            tbDateiname.Text = Projekteinstellung.SaveProjekteinstellungsdatei(projekteinstellung, ".prjcfg",
                tbDateiname.Text, saveFileDialog1);

            DialogResult = DialogResult.OK;
        }


        protected override void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.ProjEinstellSpeichern);
        }
        
        private void FrmProjEinstellungenSave_Load(object sender, EventArgs e)
        {
            btnGo.Text = Resources.Speichern;
            FrmProjEinstellungen_Load(sender, e);
        }

        protected override void btnSelect_Click(object sender, EventArgs e)
        {
            showSaveFileDialog();
        }

        private void showSaveFileDialog()
        {
            // Prefills the dialog with the typed name; cancelling leaves the box unchanged.
            saveFileDialog1.FileName = tbDateiname.Text;
            saveFileDialog1.Title = Resources.OpenProjFileTitle;
            saveFileDialog1.Filter = Resources.OpenProjFileFilter;

            // Show the dialog and get result.
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                tbDateiname.Text = saveFileDialog1.FileName;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmProjEinstellungenSave));
            saveFileDialog1 = new SaveFileDialog();
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "FrmProjEinstellungenSave";
            Load += new EventHandler(FrmProjEinstellungenSave_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
