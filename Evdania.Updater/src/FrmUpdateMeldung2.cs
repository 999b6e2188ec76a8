/*
 * Lists available updates from an UpdateChecker, shows the notes of the selected one and downloads
 * its file into a user-chosen folder. When shown, the list gets one item per UpdateInfo, held in
 * the item's Tag, and the window widens to fit the longest note. A selection fills notes, link and
 * download-button state. A download click stores URL, target path and hash in fields that the
 * WebClient callbacks read later. The finished file is checked by size and MD5, and closing asks
 * to cancel while a download runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Net;
using System.Security.Cryptography;

namespace Evdania.Updater
{
    public partial class FrmUpdateMeldung2 : Form
    {
        /// <summary>
        /// Supplies UpdateVerfuegbar and ListUpdateInfos; set once by the constructor.
        /// </summary>
        UpdateChecker m_uc = null;
        /// <summary>
        /// Set when a download starts and cleared in Completed; CanClose and the cancel button
        /// check IsBusy on it.
        /// </summary>
        WebClient m_wc = null;
        string m_strDownloadUrl = null;
        /// <summary>
        /// Set by cmdDownload_Click just before DownloadFile and read again by Completed and
        /// CheckFile, so they must stay unchanged while a download runs.
        /// </summary>
        string m_strFileName2Save = null;
        string m_strFileHash = null;

        public FrmUpdateMeldung2(UpdateChecker uc)
        {
            m_uc = uc;

            InitializeComponent();
        }

        private void FrmUpdateMeldung2_Shown(object sender, EventArgs e)
        {
            // Progress bar and cancel button appear only during a download; with no update
            // available the list keeps its designer state.
            cmdDownloadAbbr.Visible = false;
            pbDownload.Visible = false;
            if (m_uc.UpdateVerfuegbar)
            {
                lstUpdates.CheckBoxes = false;
                lstUpdates.FullRowSelect = true;
                lstUpdates.GridLines = true;
                lstUpdates.LabelEdit = false;
                lstUpdates.MultiSelect = false;
                lstUpdates.BeginUpdate();
                lstUpdates.Items.Clear();
                lstUpdates.HideSelection = false;
                lstUpdates.Items.Clear();
                // Download stays disabled until EnableDownloadCtls sees a selected entry that can
                // be downloaded.
                cmdDownload.Enabled = false;

                foreach (UpdateInfo ui in m_uc.ListUpdateInfos)
                {
                    // In List view only the item's first text is shown; Tag carries the UpdateInfo
                    // that the selection and download handlers read back.
                    ListViewItem item = new ListViewItem(new string[] { ui.Version, ui.Version});
                    item.Tag = ui;
                    lstUpdates.Items.Add(item);
                }

                lstUpdates.EndUpdate();
                try
                {
                    // Selecting the first item raises SelectedIndexChanged, which fills notes and
                    // link; with an empty list the index throws and the empty catch leaves nothing
                    // selected.
                    lstUpdates.Items[0].Selected = true;
                }
                catch { }

                ResizeDialog();
            }
        }

        private void ResizeDialog()
        {
            try
            {
                // MinValue means nothing was measured, so with no notes at all the size is left
                // alone.
                Double MaxInfo = Double.MinValue;
                Graphics g = this.CreateGraphics();
                foreach (ListViewItem item in lstUpdates.Items)
                {
                    SizeF stringSize = new SizeF();
                    foreach (string strInfo in (item.Tag as UpdateInfo).Infos)
                    {
                        stringSize = g.MeasureString(strInfo, txtInfos.Font);
                        MaxInfo = Math.Max(stringSize.Width, MaxInfo);
                    }
                }
                if (MaxInfo > Double.MinValue)
                {
                    if (txtInfos.Size.Width < MaxInfo)
                    {
                        MaxInfo = Math.Min(800, MaxInfo);
                        int iOffsetWindow = this.Size.Width - txtInfos.Size.Width;
                        this.Width = iOffsetWindow + (int)MaxInfo;
                    }
                }
            }
            catch { }
        }

        private void cmdDownload_Click(object sender, EventArgs e)
        {
            // With MultiSelect off at most one item is selected; with none the click does nothing.
            UpdateInfo ui = null;
            foreach (object o in lstUpdates.SelectedItems)
            {
                ui = (o as ListViewItem).Tag as UpdateInfo;
            }
            if (ui == null) return;

            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();
            if (folderBrowser.ShowDialog() == DialogResult.OK)
            {
                m_strDownloadUrl = ui.DownloadURL;
                // The file name is taken from the end of the download URL and placed in the chosen
                // folder.
                m_strFileName2Save = Path.Combine(folderBrowser.SelectedPath, Path.GetFileName(ui.DownloadURL));
                m_strFileHash = ui.Hash;
                DownloadFile();
            }

        }

        /// <summary>
        /// Swaps the buttons for progress bar and cancel button, asks before replacing an existing
        /// file, applies the configured proxy and starts the asynchronous download, whose results
        /// arrive in ProgressChanged and Completed. An exception before the start restores the
        /// buttons and shows its message.
        /// </summary>
        private void DownloadFile()
        {
			try
			{
                cmdDownloadAbbr.Visible = pbDownload.Visible = true;
                cmdDownload.Visible = false;
                cmdOk.Visible = false;
                // No restores the normal buttons; Yes deletes the old file before the new download
                // writes it.
                if (File.Exists(m_strFileName2Save))
                {
                    if (MessageBox.Show(this, Properties.Resources.DateiExistiertSchon, string.Empty, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        cmdDownloadAbbr.Visible = pbDownload.Visible = false;
                        cmdDownload.Visible = cmdOk.Visible = true;
                        return;
                    }
                    File.Delete(m_strFileName2Save);
                }
				m_wc = new WebClient();
                Einstellungen es = Einstellungen.Instance;
                if (es.UseWebProxy)
                {
                    // The true argument makes the proxy be bypassed for local addresses.
                    WebProxy prox = new WebProxy(es.WebProxy + ":" + es.WebProxyPort, true);
                    if (es.WebProxyAuthent)
                    {
                        prox.Credentials = new System.Net.NetworkCredential(es.WebProxyUser, es.WebProxyPwd, string.Empty);
                    }
                    m_wc.Proxy = prox;
                }
                pbDownload.Minimum = 0;
                pbDownload.Maximum = 100;
                pbDownload.Value = 0;
                // Handlers are attached before DownloadFileAsync starts, so even an early finish
                // reaches Completed.
                m_wc.DownloadFileCompleted += new AsyncCompletedEventHandler(Completed);
				m_wc.DownloadProgressChanged += new DownloadProgressChangedEventHandler(ProgressChanged);
                m_wc.DownloadFileAsync(new Uri(m_strDownloadUrl), m_strFileName2Save);

			}
			catch(Exception ex)
			{
                cmdDownloadAbbr.Visible = pbDownload.Visible = false;
                cmdDownload.Visible = cmdOk.Visible = true;
                MessageBox.Show(this, ex.Message, string.Empty);
			}

        }

		void ProgressChanged(object sender, DownloadProgressChangedEventArgs e)
		{
			// Percentages 0 to 100 fit the bar range set in DownloadFile.
			pbDownload.Value = e.ProgressPercentage;
            if (!cmdDownloadAbbr.Visible) {cmdDownloadAbbr.Visible = true;}
		}

        /// <summary>
        /// Überprüfung ob Download erfolgreich möglich war
        /// </summary>
        void Completed(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Controls are restored first, whatever the outcome.
            pbDownload.Visible = cmdDownloadAbbr.Visible = false;
            cmdDownload.Visible = cmdOk.Visible = true;

            // CheckFile runs only after a download without error or cancel and reports its own
            // failures; an error shows its message, and a cancelled download shows nothing.
            if (!e.Cancelled && e.Error == null && CheckFile(m_strFileName2Save, m_strFileHash))
            {
                BackgroundThreadMessageBox(this, Properties.Resources.DownloadFertig);
            }
            else if (!e.Cancelled && e.Error != null)
            {
                BackgroundThreadMessageBox(this, e.Error.Message);
            }
            // Clearing m_wc lets CanClose and the cancel button treat the dialog as idle.
            m_wc = null;
        }

		/// <summary>
		/// Called from another thread, it shows the box through Invoke on the form's thread and
		/// returns that result.
		/// </summary>
		DialogResult BackgroundThreadMessageBox(IWin32Window owner, string text)
		{
			if (InvokeRequired)
			{
				return (DialogResult) Invoke(
				            new Func<DialogResult>(() => MessageBox.Show(owner, text))
				        );
			}

			return MessageBox.Show(owner, text);
		}
        
        // Datei auf Evtl Korruption prüfen
        bool CheckFile(string strDateipfad, string strChecksumme)
        {
            // erste Prüfung ob Datei evtl leer.
            FileStream fs = File.OpenRead(strDateipfad);
            // Files under 10 bytes fail without hashing; the stream is closed before deleting,
            // since an open file cannot be deleted.
            if (fs.Length < 10)
            {
                MessageBox.Show(Evdania.Updater.Properties.Resources.DownloadNichtMoeglich);
                fs.Close();
                File.Delete(strDateipfad);
                return false;
            }
            

            // Length does not move the stream, so hashing starts at the first byte.
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] bytes = md5.ComputeHash(fs);
            fs.Close();

            // BitConverter gives pairs like "0A-1B"; dropping dashes and lowering gives "0a1b",
            // compared with the lowered expected hash.
            string md5string = BitConverter.ToString(bytes).Replace("-", "").ToLower();

            if (md5string == strChecksumme.ToLower())
            {
                // Download war erfolgreich
                return true;
            }
            // On mismatch both hashes and the file size are logged, the user is warned and the
            // file deleted.
            Evdania.IO.Logger.Log.Message("Checksummen stimmen nicht überein, Datei -> " + md5string + " Downloadinfos -> " + strChecksumme.ToLower());
            FileInfo fi = new FileInfo(strDateipfad);
            Evdania.IO.Logger.Log.Message("Dateigröße : " + fi.Length.ToString());
            BackgroundThreadMessageBox(this, Properties.Resources.DownloadDefekt);
            File.Delete(strDateipfad);
            return false;
        }

        private void lstUpdates_SelectedIndexChanged(object sender, EventArgs e)
        {
            EnableDownloadCtls();
        }

        /// <summary>
        /// Notes become one "- " line each, so "A" and "B" give "- A" and "- B". Download is
        /// enabled only when Downloadabel is set and a URL exists; otherwise lblUpdateArt shows
        /// KostenpflichtigesUpgrade.
        /// </summary>
        void EnableDownloadCtls()
        {
            foreach (object o in lstUpdates.SelectedItems)
            {
                UpdateInfo ui = (o as ListViewItem).Tag as UpdateInfo;
                StringBuilder sb = new StringBuilder();
                UpdateLink(ui);

                foreach (string s in ui.Infos)
                {
                    sb.AppendLine("- " + s);
                }
                txtInfos.Text = sb.ToString();

                if (ui.Downloadabel && !String.IsNullOrEmpty(ui.DownloadURL))
                {
                    lblUpdateArt.Text = Properties.Resources.KostenlosesUpgrade;
                    cmdDownload.Enabled = true;
                }
                else
                {
                    lblUpdateArt.Text = Properties.Resources.KostenpflichtigesUpgrade;
                    cmdDownload.Enabled = false;
                }
            }
        }
        private void UpdateLink(UpdateInfo ui)
        {
        	// An empty UpdateUrl hides the link; otherwise the URL is stored as link data for
        	// linkWeb_LinkClicked.
        	if (ui.UpdateUrl == String.Empty)
        	{
        		linkWeb.Visible = false;
        		return;
        	}
            linkWeb.Visible = true;
            linkWeb.Links.Clear();

            linkWeb.Text = ui.Downloadabel ? Properties.Resources.GeheZuDownloadseite : Properties.Resources.GeheZuInfoSeite;

			linkWeb.Links.Add(0, ui.UpdateUrl.Length + 2, ui.UpdateUrl);
		}

        private void linkWeb_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                linkWeb.Links[linkWeb.Links.IndexOf(e.Link)].Visited = true;

                string target = e.Link.LinkData as string;
                Uri uri;
                // Only absolute http or https addresses go to Process.Start; anything else is
                // ignored, and errors are logged, not shown.
                if (target != null
                    && Uri.TryCreate(target, UriKind.Absolute, out uri)
                    && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(uri.AbsoluteUri);
                }
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message("linkWeb_LinkClicked : " + ex.Message);
            }

        }

        private void FrmUpdateMeldung2_Paint(object sender, PaintEventArgs e)
        {
        }

        private void cmdDownloadAbbr_Click(object sender, EventArgs e)
        {
            // This only requests a stop; Completed then runs with Cancelled set and restores the
            // controls.
            if (m_wc != null && m_wc.IsBusy)
            {
                m_wc.CancelAsync();
                pbDownload.Value = 0;
            }
        }

        private void FrmUpdateMeldung2_FormClosing(object sender, FormClosingEventArgs e)
        {
        	// Shutdown and Application.Exit close without asking; any other close is cancelled if
        	// the user declines to stop a running download.
        	if (e.CloseReason == CloseReason.WindowsShutDown ||
        	    e.CloseReason == CloseReason.ApplicationExitCall)
        	{
        		return;
        	}
            if (!CanClose())
            {
                e.Cancel = true;
            }
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            if (CanClose())
            {
                Close();
            }
        }

        /// <summary>
        /// True when no download runs or the user agrees to cancel it; the cancel is requested
        /// without waiting for Completed.
        /// </summary>
        private bool CanClose()
        {
            if (m_wc != null && m_wc.IsBusy)
            {
                if (MessageBox.Show(this, Properties.Resources.DownloadAbbrechen, string.Empty, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    m_wc.CancelAsync();
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
    }
}
