/*
 * Shows the updates an UpdateChecker found and downloads the selected one. On Shown, the list is
 * filled with UpdateInfo objects kept in each item's Tag, the first item is selected, and the form
 * widens to fit the longest info line. Selection changes fill the info text, the web link and the
 * Download button state. Download asks for a folder, then runs an asynchronous WebClient download
 * through the proxy settings in Einstellungen.Instance. On completion, the file's MD5 is compared
 * with UpdateInfo.Hash. m_wc is non-null from the start of a download until Completed, and the
 * cancel and close paths consult it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Evdania.IO;
using System.Windows.Forms;
using Evdania.Updater;
using System.Drawing;
using System.ComponentModel;
using System.Net;
using System.IO;
using Evdania.Updater.Properties;
using System.Security.Cryptography;
using System.Diagnostics;

namespace Evdania.Updater
{
    /// <summary>
    /// Anzeigeform für angezeigte Updates
    /// </summary>
    public class FrmUpdateMeldung2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Supplied by the caller; its UpdateVerfuegbar and ListUpdateInfos are read only in the
        /// Shown handler.
        /// </summary>
        UpdateChecker m_uc;

        /// <summary>
        /// Downloadklasse
        /// </summary>
        WebClient m_wc;
        /// <summary>
        /// This field and the next two are copied from the selected UpdateInfo when a download
        /// starts. Completed relies on the file name and the hash, so they must stay unchanged
        /// until it runs.
        /// </summary>
        string m_strDownloadUrl;
        string m_strFileName2Save;
        string m_strFileHash;

        private System.Windows.Forms.Label lblVerfgbUpdates;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Button cmdDownload;
        private System.Windows.Forms.ListView lstUpdates;
        private System.Windows.Forms.ColumnHeader colVersion;
        private System.Windows.Forms.ColumnHeader colFrei;
        private System.Windows.Forms.ColumnHeader colId;
        private System.Windows.Forms.LinkLabel linkWeb;
        private System.Windows.Forms.GroupBox gpInfos;
        private System.Windows.Forms.Label lblUpdateArt;
        private System.Windows.Forms.TextBox txtInfos;
        private System.Windows.Forms.ProgressBar pbDownload;
        private System.Windows.Forms.Button cmdDownloadAbbr;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// The checker is only stored here; nothing is read from it before the form is shown.
        /// </summary>
        public FrmUpdateMeldung2(UpdateChecker uc)
        {
            m_uc = uc;
            InitializeComponent();
        }
        private void FrmUpdateMeldung2_Shown(object sender, EventArgs e)
        {
            // The designer leaves the progress bar and the cancel button visible, so they are
            // hidden until a download starts.
            cmdDownloadAbbr.Visible = false;
            pbDownload.Visible = false;

            // Updates anzeigen
            if (m_uc.UpdateVerfuegbar)
            {
                lstUpdates.CheckBoxes = false;
                lstUpdates.FullRowSelect = true;
                lstUpdates.GridLines = true;
                lstUpdates.LabelEdit = false;
                lstUpdates.MultiSelect = false;

                lstUpdates.BeginUpdate();
                lstUpdates.Items.Clear();

                // Kein Item ist selektiert um die Slektieren - Funktion aufzurufen muß von aussen selektiert werden
                lstUpdates.HideSelection = false;
                lstUpdates.Items.Clear();

                // Stays disabled until EnableDownloadCtls sees a selected item that is
                // downloadable and has a URL.
                cmdDownload.Enabled = false;

                foreach (UpdateInfo ui in m_uc.ListUpdateInfos)
                {
                    // In View.List only the first text of an item is displayed, so the list shows
                    // one version string per update.
                    string[] strUpdateInfos = new string[2];
                    strUpdateInfos[0] = ui.Version;
                    strUpdateInfos[1] = ui.Version;
                    
                    ListViewItem item1 = new ListViewItem(strUpdateInfos);
                    // The Tag carries the UpdateInfo so that the selection, resize and download
                    // code can recover it with "as".
                    item1.Tag = ui;
                    this.lstUpdates.Items.Add(item1);
                }
                lstUpdates.EndUpdate();

                // erstes im Control
                try
                {
                    // Selecting raises SelectedIndexChanged, which fills the info text and sets
                    // the Download button. With an empty list, Items[0] throws
                    // ArgumentOutOfRangeException and the catch skips it.
                    this.lstUpdates.Items[0].Selected = true;
                }
                catch { }
                // Runs after the list is filled because it reads the info lines from the item
                // tags.
                ResizeDialog();
            }
        }

        /// <summary>
        /// Measures every info line of every listed update, not just the selected one. The form
        /// widens only when the longest line is wider than txtInfos, with the text width capped at
        /// 800. For example, a form width of 516 and a text box width of 472 give a margin of 44,
        /// so a 650-pixel line makes the form 694 wide and a 1000-pixel line makes it 844. The
        /// catch abandons resizing on any failure, such as a Tag that is not an UpdateInfo.
        /// </summary>
        private void ResizeDialog()
        {
            // Following code will size the form to the width of the longest line of text
            // in the Info-Textbox
            try
            {
                // Acts as a sentinel: when no update has any info line, it stays at MinValue and
                // the form keeps its size.
                double dMaxLen = double.MinValue;
                System.Drawing.Graphics graphics = this.CreateGraphics();

                foreach (ListViewItem lvItem in this.lstUpdates.Items)
                {
                    SizeF size = new SizeF();
                    UpdateInfo ui = lvItem.Tag as UpdateInfo;
                    foreach (string sInfos in ui.Infos)
                    {
                        size = graphics.MeasureString(sInfos, this.txtInfos.Font);
                        dMaxLen = Math.Max(size.Width, dMaxLen);
                    }
                }

                if (dMaxLen > double.MinValue)
                {
                    Size sizeText = this.txtInfos.Size;

                    if (sizeText.Width < dMaxLen)
                    {
                        dMaxLen = Math.Min(800, dMaxLen);
                        // Groupboxmargin von links und rechst etwa 20Pixel
                        int iMarginWidth = this.Size.Width - this.txtInfos.Size.Width;
                        // Keeps the same space around the text box while giving the text box the
                        // measured width.
                        this.Width = iMarginWidth + (int)dMaxLen;
                    }
                }
            }
            catch { }
        }

        private void cmdDownload_Click(object sender, EventArgs e)
        {
            UpdateInfo ui = null;
            // Downloadinfos holen
            foreach (ListViewItem lvItem in this.lstUpdates.SelectedItems)
            {
                ui = lvItem.Tag as UpdateInfo;
            }
            
            // With no selection, the click does nothing and no folder dialog appears.
            if(ui == null)
                return;

            FolderBrowserDialog fbd = new FolderBrowserDialog();
            
            // Zielverzeichnis angeben
            if (fbd.ShowDialog() == DialogResult.OK)
            {
                this.m_strDownloadUrl = ui.DownloadURL;
                // The saved name is the last path segment of the URL; for example, a URL ending in
                // /setup.exe saves as setup.exe in the chosen folder.
                m_strFileName2Save = Path.Combine(fbd.SelectedPath, Path.GetFileName(ui.DownloadURL));
                m_strFileHash = ui.Hash;

                DownloadFile();
            }
        }

        /// <summary>
        /// Shows the progress controls and hides OK before anything else, and the refused-overwrite
        /// path restores them. Answering Yes to the overwrite question deletes the old file before
        /// downloading. A new WebClient is built for each download, given the optional proxy, and
        /// started asynchronously.
        /// </summary>
        private void DownloadFile()
        {
            // Datei herunterladen
            try
            {
                this.cmdDownloadAbbr.Visible = this.pbDownload.Visible = true;
                this.cmdOk.Visible = false;

                if (File.Exists(this.m_strFileName2Save))
                {
                    if (MessageBox.Show(this, Resources.DateiExistiertSchon, string.Empty, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        this.cmdDownloadAbbr.Visible = this.pbDownload.Visible = false;
                        this.cmdOk.Visible = true;
                        return;
                    }
                    else
                    {
                        File.Delete(this.m_strFileName2Save);
                    }
                }
                // A fresh client per download means the handlers below are attached only once to
                // each instance.
                this.m_wc = new WebClient();

                // Einstellungen holen
                Einstellungen sets = Einstellungen.Instance;
                if (sets.UseWebProxy)
                {
                    // The second argument bypasses the proxy for local addresses; the address is
                    // the host and port text joined by a colon.
                    WebProxy proxy = new WebProxy(sets.WebProxy + ":" + sets.WebProxyPort, true);
                    if (sets.WebProxyAuthent)
                    {
                        proxy.Credentials = new NetworkCredential(sets.WebProxyUser, sets.WebProxyPwd, string.Empty);
                    }
                    this.m_wc.Proxy = proxy;
                }

                // The range of 0 to 100 matches
                // DownloadProgressChangedEventArgs.ProgressPercentage, which can be assigned
                // directly.
                this.pbDownload.Minimum = 0;
                this.pbDownload.Maximum = 100;
                this.pbDownload.Value = 0;

                // WebClient raises these events through the synchronization context captured when
                // the download starts, so when started from the UI thread, the handlers can touch
                // controls directly.
                this.m_wc.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
                this.m_wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                this.m_wc.DownloadFileAsync(new System.Uri(m_strDownloadUrl), m_strFileName2Save);
            }
            catch (Exception ex)
            {
                // Failures before or while starting the download, such as an invalid URL or a
                // failed delete, are reported in a message box.
                MessageBox.Show(this, ex.Message, string.Empty);
            }
        }

        void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            this.pbDownload.Value = e.ProgressPercentage;
            // Brings the cancel button back if it was hidden between the start and the first
            // progress report.
            if (!this.cmdDownloadAbbr.Visible)
            {
                this.cmdDownloadAbbr.Visible = true;
            }
        }

        /// <summary>
        /// Restores the idle controls for every outcome. An error shows its message, a cancel shows
        /// nothing, and only a normal finish checks the file. m_wc is cleared last, so CanClose and
        /// the cancel button treat the form as idle again.
        /// </summary>
        void Completed(object sender, AsyncCompletedEventArgs e)
        {
            this.pbDownload.Visible = false;
            this.cmdDownloadAbbr.Visible = false;
            this.cmdOk.Visible = true;

            if (e.Error != null)
            {
                MessageBox.Show(this, e.Error.Message, string.Empty);
            }
            else if (!e.Cancelled)
            {
                // CheckFile shows its own messages when it fails, so only success reaches the
                // completion message.
                if (CheckFile(m_strFileName2Save, this.m_strFileHash))
                {
                    MessageBox.Show(Resources.DownloadFertig);
                }
            }

            this.m_wc = null;
        }

        /// <summary>
        /// Überprüft die Übereintimmung der berechneten Checksumme mit der, die von
        /// der Imatrix geliefert wurde
        /// </summary>
        /// <param name="strDateipfad"></param>
        /// <param name="strChecksumme"></param>
        /// <returns></returns>
        private bool CheckFile(string strDateipfad, string strChecksumme)
        {

            /* Checksumme wird errechnet */
            FileStream fs = File.OpenRead(strDateipfad);
            // A file under 10 bytes is reported as not downloadable without hashing. Unlike a hash
            // mismatch, this path leaves the file on disk.
            if (fs.Length < 10)
            {
                fs.Close();
                // Die Datei ist zu klein, wahrscheinlich ist der Download nicht möglich
                MessageBox.Show(Resources.DownloadNichtMoeglich);
                return false;
            }

            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] ba = md5.ComputeHash(fs);
            fs.Close();

            // BitConverter produces uppercase pairs separated by dashes; removing the dashes and
            // lowering the case gives 32 lowercase hex digits. For example, bytes 9E and 10 become
            // "9E-10" and then "9e10".
            string sCheckSum = System.BitConverter.ToString(ba).Replace("-", "").ToLower();

            // Both sides are lowered, so the comparison ignores case in the expected hash.
            if (sCheckSum != strChecksumme.ToLower())
            {
                // Datei vernichten - Infos schreiben
                Logger.Log.Message("Checksummen stimmen nicht überein, Datei -> " + sCheckSum + " Downloadinfos -> " + strChecksumme.ToLower());
                
                // The size is read through a new FileInfo after the stream is closed, for the log
                // entry.
                FileInfo fi = new FileInfo(strDateipfad);
                Logger.Log.Message("Dateigröße : " + fi.Length);
                
                MessageBox.Show(Resources.DownloadDefekt);
                // Deleting the mismatched file keeps a corrupt download from staying in the chosen
                // folder.
                File.Delete(strDateipfad);
                return false;
            }

            return true;
        }

        #region PrivateProzeduren
        #region MyEvents
        private void lstUpdates_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDownloadCtls();
        }

        /// <summary>
        /// Runs for the at most one selected item: it refreshes the link, writes each info line as
        /// its own prefixed line, and sets the label and button. When the selection is cleared, the
        /// loop does not run and the previous text and button state stay as they were.
        /// </summary>
        private void EnableDownloadCtls()
        {
            // Gibt es Downloadinfos - kann herunter geladen werden ?
            foreach (ListViewItem lvItem in this.lstUpdates.SelectedItems)
            {
                UpdateInfo ui = lvItem.Tag as UpdateInfo;
                StringBuilder sbuilder = new StringBuilder();

                UpdateLink(ui);
                // Infos holen
                foreach (string sUpdateInfo in ui.Infos)
                {
                    sbuilder.AppendLine(Convert.ToChar(7) + " " + sUpdateInfo);
                }

                this.txtInfos.Text = sbuilder.ToString();

                // Both a downloadable flag and a non-empty URL are needed; otherwise the label
                // shows the other upgrade text and Download stays disabled.
                if (ui.Downloadabel
                    && !string.IsNullOrEmpty(ui.DownloadURL))
                {
                    this.lblUpdateArt.Text = Resources.KostenlosesUpgrade;
                    cmdDownload.Enabled = true;
                }
                else
                {
                    this.lblUpdateArt.Text = Resources.KostenpflichtigesUpgrade;
                    cmdDownload.Enabled = false;
                }
            }
        }

        private void UpdateLink(UpdateInfo ui)
        {
            // An empty UpdateUrl hides the link label entirely and leaves its old link entries in
            // place.
            if (ui.UpdateUrl == string.Empty)
            {
                this.linkWeb.Visible = false;
                return;
            }
            this.linkWeb.Visible = true;
            this.linkWeb.Links.Clear();
            linkWeb.Text = ui.Downloadabel ? Resources.GeheZuDownloadseite : Resources.GeheZuInfoSeite;
            // The link region is measured against the label's resource text, while LinkData
            // carries the URL that the click handler opens.
            this.linkWeb.Links.Add(0, ui.UpdateUrl.Length + 2, ui.UpdateUrl);
        }

        private void linkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Mark Link, so it "visited" color can be drawn.
            try
            {
                // Marking the link visited lets the label draw it in its visited color.
                int iIndex = this.linkWeb.Links.IndexOf(e.Link);

                this.linkWeb.Links[iIndex].Visited = true;

                // get link target url, and run in user browser.
                string sTarget = e.Link.LinkData as string;
                Uri uriTarget;
                // Only absolute http or https URIs are passed to Process.Start, which opens them
                // with the system's default handler. Other schemes or text that cannot be parsed
                // do nothing.
                if (sTarget != null
                    && Uri.TryCreate(sTarget, UriKind.Absolute, out uriTarget)
                    && (uriTarget.Scheme == Uri.UriSchemeHttp || uriTarget.Scheme == Uri.UriSchemeHttps))
                    Process.Start(uriTarget.AbsoluteUri);
            }
            catch (Exception ex)
            {
                // Errors from the click handler are logged instead of being shown to the user.
                Logger.Log.Message("linkWeb_LinkClicked : " + ex.Message);
            }
        }
        private void FrmUpdateMeldung2_Paint(object sender, PaintEventArgs e)
        {

        }

        private void cmdDownloadAbbr_Click(object sender, EventArgs e)
        {
            if (this.m_wc != null)
            {
                if (this.m_wc.IsBusy)
                {
                    // CancelAsync leads to Completed with Cancelled set, which restores the
                    // controls and skips the file check.
                    this.m_wc.CancelAsync();
                    this.pbDownload.Value = 0;
                }
            }
        }

        private void FrmUpdateMeldung2_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Shutdown and Application.Exit close without asking; every other close reason goes
            // through CanClose.
            if (e.CloseReason == CloseReason.WindowsShutDown
                || e.CloseReason == CloseReason.ApplicationExitCall)
            {
                return;
            }

            if (CanClose() == false)
            {
                e.Cancel = true;
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // The OK button is hidden during a download, but it still checks CanClose so that
            // closing behaves the same as the window's close box.
            if (CanClose())
            {
                this.Close();
            }
        }
        #endregion
        /// <summary>
        /// Returns true when no download is running. While one is busy, it asks the user: Yes
        /// cancels the download and allows closing, and No keeps the form open.
        /// </summary>
        private bool CanClose()
        {
            if (this.m_wc != null)
            {
                if (this.m_wc.IsBusy)
                {
                    if (MessageBox.Show(this, Resources.DownloadAbbrechen, string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        this.m_wc.CancelAsync();
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        #endregion

        #region TypeGenerated
        /// <summary>
        /// Die verwendeten Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components stays null in this form's designer code, so the check keeps Dispose from
            // failing.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.lblVerfgbUpdates = new System.Windows.Forms.Label();
            this.cmdOk = new System.Windows.Forms.Button();
            this.cmdDownload = new System.Windows.Forms.Button();
            this.lstUpdates = new System.Windows.Forms.ListView();
            this.colVersion = new System.Windows.Forms.ColumnHeader();
            this.colFrei = new System.Windows.Forms.ColumnHeader();
            this.colId = new System.Windows.Forms.ColumnHeader();
            this.linkWeb = new System.Windows.Forms.LinkLabel();
            this.gpInfos = new System.Windows.Forms.GroupBox();
            this.lblUpdateArt = new System.Windows.Forms.Label();
            this.txtInfos = new System.Windows.Forms.TextBox();
            this.pbDownload = new System.Windows.Forms.ProgressBar();
            this.cmdDownloadAbbr = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.gpInfos.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblVerfgbUpdates
            // 
            this.lblVerfgbUpdates.AutoSize = true;
            this.lblVerfgbUpdates.BackColor = System.Drawing.SystemColors.Control;
            this.lblVerfgbUpdates.Location = new System.Drawing.Point(4, 45);
            this.lblVerfgbUpdates.Name = "lblVerfgbUpdates";
            this.lblVerfgbUpdates.Size = new System.Drawing.Size(413, 13);
            this.lblVerfgbUpdates.TabIndex = 1;
            this.lblVerfgbUpdates.Text = "Markieren Sie eines der verfügbaren Updates um detaillierte Informationen zu erha" +
                "lten.";
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.Location = new System.Drawing.Point(413, 336);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(75, 23);
            this.cmdOk.TabIndex = 2;
            this.cmdOk.Text = "&OK";
            this.cmdOk.UseVisualStyleBackColor = true;
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // cmdDownload
            // 
            this.cmdDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDownload.Location = new System.Drawing.Point(332, 336);
            this.cmdDownload.Name = "cmdDownload";
            this.cmdDownload.Size = new System.Drawing.Size(75, 23);
            this.cmdDownload.TabIndex = 3;
            this.cmdDownload.Text = "&Download";
            this.cmdDownload.UseVisualStyleBackColor = true;
            this.cmdDownload.Click += new System.EventHandler(this.cmdDownload_Click);
            // 
            // lstUpdates
            // 
            this.lstUpdates.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstUpdates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colVersion,
            this.colFrei,
            this.colId});
            this.lstUpdates.Location = new System.Drawing.Point(7, 61);
            this.lstUpdates.MultiSelect = false;
            this.lstUpdates.Name = "lstUpdates";
            this.lstUpdates.Size = new System.Drawing.Size(478, 75);
            this.lstUpdates.TabIndex = 5;
            this.lstUpdates.UseCompatibleStateImageBehavior = false;
            this.lstUpdates.View = System.Windows.Forms.View.List;
            this.lstUpdates.SelectedIndexChanged += new System.EventHandler(this.lstUpdates_SelectedIndexChanged);
            // 
            // colVersion
            // 
            this.colVersion.Text = "Version";
            this.colVersion.Width = 400;
            // 
            // colFrei
            // 
            this.colFrei.Text = "Frei";
            // 
            // colId
            // 
            this.colId.Text = "Id";
            // 
            // linkWeb
            // 
            this.linkWeb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkWeb.AutoSize = true;
            this.linkWeb.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.linkWeb.Location = new System.Drawing.Point(12, 341);
            this.linkWeb.Name = "linkWeb";
            this.linkWeb.Size = new System.Drawing.Size(116, 13);
            this.linkWeb.TabIndex = 7;
            this.linkWeb.TabStop = true;
            this.linkWeb.Text = "Zur Updateseite gehen";
            this.linkWeb.Visible = false;
            this.linkWeb.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkWeb_LinkClicked);
            // 
            // gpInfos
            // 
            this.gpInfos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gpInfos.BackColor = System.Drawing.SystemColors.Control;
            this.gpInfos.Controls.Add(this.lblUpdateArt);
            this.gpInfos.Controls.Add(this.txtInfos);
            this.gpInfos.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.gpInfos.Location = new System.Drawing.Point(10, 142);
            this.gpInfos.Name = "gpInfos";
            this.gpInfos.Size = new System.Drawing.Size(478, 140);
            this.gpInfos.TabIndex = 8;
            this.gpInfos.TabStop = false;
            // 
            // lblUpdateArt
            // 
            this.lblUpdateArt.AutoSize = true;
            this.lblUpdateArt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUpdateArt.Location = new System.Drawing.Point(5, 9);
            this.lblUpdateArt.Name = "lblUpdateArt";
            this.lblUpdateArt.Size = new System.Drawing.Size(99, 13);
            this.lblUpdateArt.TabIndex = 8;
            this.lblUpdateArt.Text = "                       ";
            // 
            // txtInfos
            // 
            this.txtInfos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInfos.BackColor = System.Drawing.SystemColors.Control;
            this.txtInfos.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtInfos.Location = new System.Drawing.Point(3, 40);
            this.txtInfos.Multiline = true;
            this.txtInfos.Name = "txtInfos";
            this.txtInfos.Size = new System.Drawing.Size(472, 94);
            this.txtInfos.TabIndex = 7;
            this.txtInfos.WordWrap = false;
            // 
            // pbDownload
            // 
            this.pbDownload.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbDownload.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbDownload.Location = new System.Drawing.Point(10, 297);
            this.pbDownload.Name = "pbDownload";
            this.pbDownload.Size = new System.Drawing.Size(478, 23);
            this.pbDownload.TabIndex = 31;
            // 
            // cmdDownloadAbbr
            // 
            this.cmdDownloadAbbr.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdDownloadAbbr.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdDownloadAbbr.Location = new System.Drawing.Point(200, 336);
            this.cmdDownloadAbbr.Name = "cmdDownloadAbbr";
            this.cmdDownloadAbbr.Size = new System.Drawing.Size(126, 23);
            this.cmdDownloadAbbr.TabIndex = 32;
            this.cmdDownloadAbbr.Text = "Download abbrechen";
            this.cmdDownloadAbbr.UseVisualStyleBackColor = true;
            this.cmdDownloadAbbr.Click += new System.EventHandler(this.cmdDownloadAbbr_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(202, 13);
            this.label1.TabIndex = 33;
            this.label1.Text = "Es ist eine neue Version verfügbar";
            // 
            // FrmUpdateMeldung2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 371);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdDownloadAbbr);
            this.Controls.Add(this.pbDownload);
            this.Controls.Add(this.gpInfos);
            this.Controls.Add(this.linkWeb);
            this.Controls.Add(this.lstUpdates);
            this.Controls.Add(this.cmdDownload);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.lblVerfgbUpdates);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(516, 409);
            this.Name = "FrmUpdateMeldung2";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Updateprüfung";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.FrmUpdateMeldung2_Paint);
            this.Shown += new System.EventHandler(this.FrmUpdateMeldung2_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmUpdateMeldung2_FormClosing);
            this.gpInfos.ResumeLayout(false);
            this.gpInfos.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #endregion
	}
}
