/*
 * Runs a dialog that assigns the rain values in a chosen file to the project through
 * HelperGebietsNiederschlag. The user picks a file, which enables the assign button. The click
 * handler checks the path, builds a helper, removes an existing target directory only after the
 * user confirms, runs DoWork, refreshes the main form's rain-gauge node and reports the outcome. A
 * second route, shown only for internal licences, passes a folder and a CSV file to DoWork3. Both
 * routes share m_kosimProject and mark it modified afterwards, and the checkbox state is loaded on
 * Shown and stored on FormClosing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.IO;

using Evdania.Kosim.Misc;
using Evdania.Kosim.Data.Simulation;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.View
{
    /// <summary>
    /// Dialog zur Zuordnung der NS-Werte für ein Gebiet aus einer gegebenen Datei.
    /// </summary>
    public class FormAssistentGebietsNS : Form
    {
        /// <summary>
        /// Handed to every helper built by this dialog, and marked modified after each assignment
        /// attempt that passes the early checks.
        /// </summary>
        private KosimProject m_kosimProject;
        /// <summary>
        /// Used only to reach the main form's tree-view manager after DoWork, so that the
        /// rain-gauge node shows the new data.
        /// </summary>
        private MainForm ParenDialogt;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Holds the rain file path; its text decides whether cmdDoAssignment is enabled and is
        /// passed to the helper as typed.
        /// </summary>
        private TextBox txtDatei;
        private Button cmdFileSelect;
        private Button cmdHelp;
        private Button cmdCancel;
        private Label label2;
        private Button cmdDoAssignment;
        /// <summary>
        /// Becomes the last constructor argument of the helper on the single-file route; its value
        /// carries over between openings through Settings.Default.
        /// </summary>
        private CheckBox chkSimZeitAnpassen;
        /// <summary>
        /// Cleared at the start of each single-file run and filled with helper.LastError only after
        /// a successful one.
        /// </summary>
        private TextBox txtResult;
        private Label label1;
        private Label linkRegenportal;
        /// <summary>
        /// Container for the folder-and-CSV controls; the constructor hides it, together with its
        /// children, unless the licence is internal.
        /// </summary>
        private GroupBox grpZuordnungCSV;
        private Label label3;
        private Button cmdDateiCSVZuordnung;
        private TextBox txtCsvZuordnung;
        private Button cmdZuordnNachVerz;
        private Label lblVerzeichnis;
        private TextBox txtVerzeichnis;
        private Button cmdSelDir;

        #region Formularcode
        /// <summary>
        /// The project is only stored, never reassigned, so the ref modifier has no effect on the
        /// caller. The assign button starts disabled and is enabled by txtDatei_TextChanged.
        /// </summary>
        public FormAssistentGebietsNS(ref KosimProject kosimProject, MainForm parent)
        {
            InitializeComponent();
            ParenDialogt = parent;
            m_kosimProject = kosimProject;
            cmdDoAssignment.Enabled = false;

            // The folder-and-CSV assignment group is only shown to internal licences; otherwise
            // its controls stay hidden.
            if(!Licence.HelperClassGeneral.KOSIM7Intern())
            {
                grpZuordnungCSV.Visible = false;
            }
        }

        private void linkRegenportal_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        private void cmdFileSelect_Click(object sender, EventArgs e)
        {
            // The filter offers only files with HelperGebietsNiederschlag.FileExtension, with the
            // resource text as its label. RestoreDirectory puts the working directory back after
            // the dialog closes.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = Properties.Resources.GebietsregenDatei + " (*." + HelperGebietsNiederschlag.FileExtension + ")|*." + HelperGebietsNiederschlag.FileExtension;
            openFileDialog1.DefaultExt = HelperGebietsNiederschlag.FileExtension;
            openFileDialog1.Multiselect = false;
            openFileDialog1.RestoreDirectory = true;
            if(openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Setting Text raises TextChanged, and txtDatei_TextChanged then enables the
                // assign button.
                txtDatei.Text = openFileDialog1.FileName;
            }
        }

        private void cmdHelp_Click(object sender, EventArgs e)
        {
            // Opens the help topic that belongs to this assistant.
            KosimHelp.ShowTopic(KosimHelpID.BEN_REGENERGEBNISSEALS_GEBIET);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Closing raises FormClosing, which stores the checkbox state in the settings.
            this.Close();
        }

        private void cmdDoAssignment_Click(object sender, EventArgs e)
        {
            // Cleared first so a result from an earlier run never stays visible after a failed or
            // cancelled run.
            txtResult.Text = string.Empty;
            // A blank or missing path stops here, before any helper or directory work starts.
            if(string.IsNullOrEmpty(txtDatei.Text.Trim()) || !File.Exists(txtDatei.Text))
            {
                MessageBox.Show(this, Properties.Resources.GivenFileExistsNot, Properties.Resources.Fehler);
                return;
            }

            try
            {
                // A new helper is built on every click from the current path, the project
                // directory name and the checkbox. Nothing is kept from an earlier run.
                HelperGebietsNiederschlag helper = new HelperGebietsNiederschlag(m_kosimProject, txtDatei.Text, KosimProject.DirectoryName, chkSimZeitAnpassen.Checked);

                // An existing target directory is only removed after the user confirms. Cancelling
                // returns out of the method, so SetModified is skipped on that path.
                if(helper.GebietsNiederschlagsDirAlreadyExists())
                {
                    // {0} is the directory name and {1} a line break in the resource text.
                    if(MessageBox.Show(this, string.Format(Properties.Resources.DirGebNaAlreadyExists, "Gebietsniederschlag", Environment.NewLine), Properties.Resources.Frage, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    {
                        helper.RemGebietsNiederschlagsDir();
                    }
                    else
                    {
                        return;
                    }
                }

                // The wait cursor covers only DoWork. It is reset before the tree refresh and
                // before any message box.
                Cursor = Cursors.WaitCursor;
                helper.kosimProject = m_kosimProject;

                // DoWork signals failure by returning false and leaving the text in LastError.
                // Exceptions are handled by the catch block instead.
                bool ok = helper.DoWork();

                // The cursor is reset before any message box appears. The catch block resets it
                // too, for when DoWork throws.
                Cursor = Cursors.Default;

                // The rain-gauge node is refreshed on both success and failure.
                ParenDialogt.GetCurrentTreeViewManager().UpdateRegenschreiberNode();

                if(!ok)
                {
                    // The helper's own error text is the message body, so the user sees why the
                    // assignment failed.
                    MessageBox.Show(this, helper.LastError, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    MessageBox.Show(this, Properties.Resources.AssignmentDone, Properties.Resources.ProgKosim, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // On success, LastError is not treated as an error: its text is shown in the
                    // read-only result box.
                    txtResult.Text = helper.LastError;
                }
            }
            catch(Exception ex)
            {
                // When DoWork or the confirmation step throws, the tree refresh inside the try
                // block is skipped. SetModified below still runs.
                Cursor = Cursors.Default;
                MessageBox.Show(this, ex.Message, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached after success, a reported failure or a caught exception. Only the early
            // returns skip it.
            m_kosimProject.SetModified();
        }

        /// <summary>
        /// Shown fires once, after the form is first displayed, so the loaded value replaces the
        /// designer default before the user can act.
        /// </summary>
        private void FormAssistentGebietsNS_Shown(object sender, EventArgs e)
        {
            // Overrides the designer default (checked) with the last saved choice.
            chkSimZeitAnpassen.Checked = Properties.Settings.Default.GebNsAssiSimZeitAnpassen;
        }

        private void FormAssistentGebietsNS_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only Settings.Default is updated here; this method does not write it to disk.
            Properties.Settings.Default.GebNsAssiSimZeitAnpassen = chkSimZeitAnpassen.Checked;
        }
        #endregion Formularcode

        /// <summary>
        /// Only non-whitespace content is needed here. cmdDoAssignment_Click checks whether the
        /// file exists.
        /// </summary>
        private void txtDatei_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text keeps the button disabled.
            cmdDoAssignment.Enabled = (txtDatei.Text.Trim().Length > 0);
        }

        /// <summary>
        /// Folder-and-CSV route. Unlike cmdDoAssignment_Click, it has no existing-directory check,
        /// no wait cursor, no tree refresh and no check of the inputs beforehand.
        /// </summary>
        private void cmdZuordnNachVerz_Click(object sender, EventArgs e)
        {
            try
            {
                // The simulation period is never adjusted on this path. The folder and CSV paths
                // are passed unchecked, so invalid input surfaces as an exception in the catch
                // below.
                HelperGebietsNiederschlag helper = new HelperGebietsNiederschlag(m_kosimProject, txtVerzeichnis.Text, KosimProject.DirectoryName, false)
                {
                    kosimProject = m_kosimProject
                };

                // Any return value of DoWork3 is ignored. Only an exception leads to the error
                // message instead of the success message.
                helper.DoWork3(txtCsvZuordnung.Text);

                MessageBox.Show(this, Properties.Resources.AssignmentDone, Properties.Resources.ProgKosim, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch(Exception ex)
            {
                Cursor = Cursors.Default;
                MessageBox.Show(this, ex.Message, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Runs even when DoWork3 threw.
            m_kosimProject.SetModified();
        }

        /// <summary>
        /// Fills txtCsvZuordnung, which cmdZuordnNachVerz_Click passes to DoWork3.
        /// </summary>
        private void cmdDateiCSVZuordnung_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Filter = " (*.csv)|*.csv";
            openFileDialog1.DefaultExt = HelperGebietsNiederschlag.FileExtension;
            openFileDialog1.Multiselect = false;
            openFileDialog1.RestoreDirectory = true;
            if(openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                txtCsvZuordnung.Text = openFileDialog1.FileName;
            }
        }

        /// <summary>
        /// Fills txtVerzeichnis, which becomes the helper's source path on the folder-and-CSV
        /// route.
        /// </summary>
        private void cmdSelDir_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog1 = new FolderBrowserDialog();
            // Reopens the browser at the previously chosen folder, if any.
            if(!string.IsNullOrEmpty(txtVerzeichnis.Text))
            {
                folderBrowserDialog1.SelectedPath = txtVerzeichnis.Text;
            }
            if(folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                txtVerzeichnis.Text = folderBrowserDialog1.SelectedPath;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The managed component container is disposed only on an explicit Dispose call, not
            // during finalization.
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAssistentGebietsNS));
            this.txtDatei = new System.Windows.Forms.TextBox();
            this.cmdFileSelect = new System.Windows.Forms.Button();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cmdDoAssignment = new System.Windows.Forms.Button();
            this.chkSimZeitAnpassen = new System.Windows.Forms.CheckBox();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.linkRegenportal = new System.Windows.Forms.Label();
            this.grpZuordnungCSV = new System.Windows.Forms.GroupBox();
            this.cmdSelDir = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.cmdDateiCSVZuordnung = new System.Windows.Forms.Button();
            this.txtCsvZuordnung = new System.Windows.Forms.TextBox();
            this.cmdZuordnNachVerz = new System.Windows.Forms.Button();
            this.lblVerzeichnis = new System.Windows.Forms.Label();
            this.txtVerzeichnis = new System.Windows.Forms.TextBox();
            this.grpZuordnungCSV.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtDatei
            // 
            resources.ApplyResources(this.txtDatei, "txtDatei");
            this.txtDatei.Name = "txtDatei";
            this.txtDatei.TextChanged += new System.EventHandler(this.txtDatei_TextChanged);
            // 
            // cmdFileSelect
            // 
            resources.ApplyResources(this.cmdFileSelect, "cmdFileSelect");
            this.cmdFileSelect.Name = "cmdFileSelect";
            this.cmdFileSelect.UseVisualStyleBackColor = true;
            this.cmdFileSelect.Click += new System.EventHandler(this.cmdFileSelect_Click);
            // 
            // cmdHelp
            // 
            resources.ApplyResources(this.cmdHelp, "cmdHelp");
            this.cmdHelp.Name = "cmdHelp";
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // cmdCancel
            // 
            resources.ApplyResources(this.cmdCancel, "cmdCancel");
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // cmdDoAssignment
            // 
            resources.ApplyResources(this.cmdDoAssignment, "cmdDoAssignment");
            this.cmdDoAssignment.Name = "cmdDoAssignment";
            this.cmdDoAssignment.UseVisualStyleBackColor = true;
            this.cmdDoAssignment.Click += new System.EventHandler(this.cmdDoAssignment_Click);
            // 
            // chkSimZeitAnpassen
            // 
            resources.ApplyResources(this.chkSimZeitAnpassen, "chkSimZeitAnpassen");
            this.chkSimZeitAnpassen.Checked = true;
            this.chkSimZeitAnpassen.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSimZeitAnpassen.Name = "chkSimZeitAnpassen";
            this.chkSimZeitAnpassen.UseVisualStyleBackColor = true;
            // 
            // txtResult
            // 
            resources.ApplyResources(this.txtResult, "txtResult");
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // linkRegenportal
            // 
            resources.ApplyResources(this.linkRegenportal, "linkRegenportal");
            this.linkRegenportal.Name = "linkRegenportal";
            // 
            // grpZuordnungCSV
            // 
            this.grpZuordnungCSV.Controls.Add(this.cmdSelDir);
            this.grpZuordnungCSV.Controls.Add(this.label3);
            this.grpZuordnungCSV.Controls.Add(this.cmdDateiCSVZuordnung);
            this.grpZuordnungCSV.Controls.Add(this.txtCsvZuordnung);
            this.grpZuordnungCSV.Controls.Add(this.cmdZuordnNachVerz);
            this.grpZuordnungCSV.Controls.Add(this.lblVerzeichnis);
            this.grpZuordnungCSV.Controls.Add(this.txtVerzeichnis);
            resources.ApplyResources(this.grpZuordnungCSV, "grpZuordnungCSV");
            this.grpZuordnungCSV.Name = "grpZuordnungCSV";
            this.grpZuordnungCSV.TabStop = false;
            // 
            // cmdSelDir
            // 
            resources.ApplyResources(this.cmdSelDir, "cmdSelDir");
            this.cmdSelDir.Name = "cmdSelDir";
            this.cmdSelDir.UseVisualStyleBackColor = true;
            this.cmdSelDir.Click += new System.EventHandler(this.cmdSelDir_Click);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cmdDateiCSVZuordnung
            // 
            resources.ApplyResources(this.cmdDateiCSVZuordnung, "cmdDateiCSVZuordnung");
            this.cmdDateiCSVZuordnung.Name = "cmdDateiCSVZuordnung";
            this.cmdDateiCSVZuordnung.UseVisualStyleBackColor = true;
            this.cmdDateiCSVZuordnung.Click += new System.EventHandler(this.cmdDateiCSVZuordnung_Click);
            // 
            // txtCsvZuordnung
            // 
            resources.ApplyResources(this.txtCsvZuordnung, "txtCsvZuordnung");
            this.txtCsvZuordnung.Name = "txtCsvZuordnung";
            // 
            // cmdZuordnNachVerz
            // 
            resources.ApplyResources(this.cmdZuordnNachVerz, "cmdZuordnNachVerz");
            this.cmdZuordnNachVerz.Name = "cmdZuordnNachVerz";
            this.cmdZuordnNachVerz.UseVisualStyleBackColor = true;
            this.cmdZuordnNachVerz.Click += new System.EventHandler(this.cmdZuordnNachVerz_Click);
            // 
            // lblVerzeichnis
            // 
            resources.ApplyResources(this.lblVerzeichnis, "lblVerzeichnis");
            this.lblVerzeichnis.Name = "lblVerzeichnis";
            // 
            // txtVerzeichnis
            // 
            resources.ApplyResources(this.txtVerzeichnis, "txtVerzeichnis");
            this.txtVerzeichnis.Name = "txtVerzeichnis";
            // 
            // FormAssistentGebietsNS
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpZuordnungCSV);
            this.Controls.Add(this.linkRegenportal);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.chkSimZeitAnpassen);
            this.Controls.Add(this.cmdDoAssignment);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdFileSelect);
            this.Controls.Add(this.txtDatei);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAssistentGebietsNS";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormAssistentGebietsNS_FormClosing);
            this.Shown += new System.EventHandler(this.FormAssistentGebietsNS_Shown);
            this.grpZuordnungCSV.ResumeLayout(false);
            this.grpZuordnungCSV.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
