/*
 * Checks an XML update description fetched from a URL against the file version of the running
 * executable, and shows a form when a revision update or an upgrade applies. CheckForUpdates
 * decides whether a check runs, saves the search time and starts Read on a new STA thread. Read
 * waits if the check is automatic, opens the response through OpenStream and parses it in
 * ReadStream. ReadStream walks the Major, Minor and Revision nodes into LookForUpdateRevision and
 * may add an upgrade through LookForUpgrades, filling m_lstUpdateinfos and m_bUpdateVerfuegbar. A
 * static flag shared by all instances blocks a new check until Read has finished.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Evdania.IO;

namespace Evdania.Updater
{
	/// <summary>
	/// Diese Klasse sucht nach Updates.
	/// </summary>
	public sealed class UpdateChecker
	{
		/// <summary>
		/// Konstante KENNUNG
		/// </summary>
		private const string KENNUNG = "UPDATEINFO";
		
        /// <summary>
        /// Instance der Einstellungen
        /// </summary>
        private Einstellungen m_sett;
        /// <summary>
        /// Variable Check_Success
        /// </summary>
		private bool m_bCheckSuccess;
        /// <summary>
        /// Variable Update_Verfuegbar
        /// </summary>
		private bool m_bUpdateVerfuegbar;		
		
        /// <summary>
        /// Infos auf die Updates
        /// </summary>
        private List<UpdateInfo> m_lstUpdateinfos = new List<UpdateInfo>();
		
		/// <summary>
		/// Variable Update_Info_URL
		/// </summary>
		private string m_strUpdateInfoURL;
		
		/// <summary>
		/// Variable Force_Check
		/// </summary>
		private bool m_bForceCheck;
        /// <summary>
        /// Wartezeit vor dem Download in Sekunden
        /// </summary>
		private int m_iWait;

        /// <summary>
        /// Sperrbit für die Updateprüfung
        /// </summary>
        private static bool bCheckInProgress;

        /// <summary>
        /// Ermittelt ob Updates verfügbar sind.
        /// </summary>
        public bool UpdateVerfuegbar
        {
            get
            {
                return m_bUpdateVerfuegbar;
            }
        }
        
        /// <summary>
        /// Liefert die Updateinfos.
        /// </summary>
        public List<UpdateInfo> ListUpdateInfos
        {
            get
            {
                return m_lstUpdateinfos;
            }
        }

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="strURL">Pfad mit Name der Updatedatei</param>
        /// <param name="iWait">Zeit in Sekunden die vor dem Download gewartet wird</param>
        public UpdateChecker(string strURL, int iWait)
        {
            // The settings object is the shared singleton, so the last search time and proxy data
            // read or saved here are the same values every other user of Einstellungen sees.
            this.m_sett = Einstellungen.Instance;

            m_strUpdateInfoURL = strURL;
            m_iWait = iWait;

            // A log file is added only when the logger has none yet. Its name comes from the
            // lowercased app domain name: "Evdania.exe" becomes "evdania.log", and a name without
            // an extension such as "evdania" also becomes "evdania.log".
            if (string.IsNullOrEmpty(Logger.Log.Filename))
            {
                string fileName = AppDomain.CurrentDomain.FriendlyName.ToLower();
                if (System.IO.Path.HasExtension(fileName))
                {
                    fileName = System.IO.Path.ChangeExtension(fileName, "log");
                }
                else
                {
                    fileName += ".log";
                }
                Logger.AddFile(fileName);
            }
        }

        /// <summary>
        /// Hilfe-ID des helfenden Dialoges verwalten
        /// </summary>
        public string HilfeIdDownloadDlg
        {
            get
            {
                return EvdaniaHelpTopicId.UpdatesHerunterladen;
            }
            set
            {
                EvdaniaHelpTopicId.UpdatesHerunterladen = value;
            }
        }

        /// <summary>
        /// Name und Pfad (absoluter Pfad) der Hilfedatei verwalten
        /// </summary>
        public string HelpFile
        {
            get
            {
                return EvdaniaHelp.HelpFile;
            }
            set
            {
                EvdaniaHelp.HelpFile = value;
            }
        }

        /// <summary>
        /// Sucht nach Updates.
        /// </summary>
        public void CheckForUpdates(bool force)
        {
            // The flag is static, so a call on any instance while Read is still running on another
            // thread only writes a log message.
            if (!bCheckInProgress)
            {
                bCheckInProgress = true;
                m_bForceCheck = force;

                // Elapsed time since the last saved search, compared in days with the configured
                // frequency. After 3.5 days, a frequency of 3 starts a check; a frequency of 4
                // clears the flag and returns without saving the time.
                TimeSpan t = DateTime.Now - this.m_sett.LastUpdateSearch;
                if(force)
                {
                    Thread t1 = new Thread(new ThreadStart(Read));
                    // An STA apartment is set because Read runs WinForms forms with
                    // Application.Run on this thread.
                    t1.SetApartmentState(ApartmentState.STA);
                    t1.Start();
                }
                else if(t.TotalDays > this.m_sett.UpdateSuchFrequenz)
                {
                    Thread t1 = new Thread(new ThreadStart(Read));
                    t1.SetApartmentState(ApartmentState.STA);
                    t1.Start();
                }
                else
                {
                    bCheckInProgress = false;
                    return;
                }
                // The time is saved right after the thread starts, so it is stored whether or not
                // the check later succeeds.
                this.m_sett.LastUpdateSearch = DateTime.Now;
                this.m_sett.Save();
            }
            else
            {
                Logger.Log.Message("Updateprüfung nicht durchgeführt da noch eine andere läuft wird.");
            }
        }

        /// <summary>
        /// Sucht nach Updates.
        /// </summary>
        public void CheckForUpdates()
        {
            // Non-forced check: it runs only when the configured frequency has passed, and it
            // waits m_iWait seconds before downloading.
            this.CheckForUpdates(false);
        }

		/// <summary>
		/// übernimmt für ein Xmldokument die Werte
		/// </summary>
		private void Read()
		{
		    // Only automatic checks wait; m_iWait is in seconds, so 30 gives a 30000 ms sleep,
		    // while forced checks go ahead at once.
		    if (!this.m_bForceCheck)
		    {
		        System.Threading.Thread.Sleep(m_iWait * 1000);
		    }

		    // Reset so that a success from an earlier check on this instance does not carry over.
		    this.m_bCheckSuccess = false;

            //Version ermitteln
            FileVersionInfo version = FileVersionInfo.GetVersionInfo( System.Windows.Forms.Application.ExecutablePath );
            
            // OpenStream returns null when the request fails. A using block accepts null and then
            // disposes nothing, so the null branch records the failure.
            using (System.IO.Stream striem = OpenStream())
            {
                try
                {
                    if (striem != null)
                    {
                        ReadStream(striem);
                    }
                    else
                    {
                        m_bCheckSuccess = false;
                    }
                }
                catch (Exception ex)
                {
                    // Parsing errors such as a missing Identification node or a non-numeric
                    // Version attribute end up here and count as a failed check.
                    m_bCheckSuccess = false;
			        Logger.Log.Message(ex);
                }
            }

		    // On success with an update, FrmUpdateMeldung2 gets this instance so it can read
		    // ListUpdateInfos. Success without an update is shown only for forced checks. A
		    // failure is always logged and shown only for forced checks.
		    if (m_bCheckSuccess)
		    {
		        if (this.m_bUpdateVerfuegbar)
		        {
                    FrmUpdateMeldung2 f1 = new FrmUpdateMeldung2(this);
                    Application.Run(f1);
		        }
		        else
		        {
		            if (this.m_bForceCheck)
		            {
		                Application.Run(new FrmMessage("Nachricht",
                            Evdania.Updater.Properties.Resources.KeineAktuellereVersion));
		            }
		        }
		    }
		    else
		    {
                Logger.Log.Message(Properties.Resources.FehlerLadenUpdateInfo);
		        if (this.m_bForceCheck)
		        {
		            Application.Run(new FrmMessage("Nachricht",
                            Properties.Resources.FehlerLadenUpdateInfo));
		        }
		    }
            // Both flags are reset only after any form has closed, so no new check can start while
            // a dialog from this one is open.
            m_bForceCheck = false;
            bCheckInProgress = false;
		}

        /// <summary>
        /// Lese Datei ein.
        /// </summary>
        /// <param name="striem">Stream auf die Update-Datei</param>
	    private void ReadStream(System.IO.Stream striem)
        {
            // The list is emptied first so that repeated checks on the same instance do not pile
            // up entries.
            m_lstUpdateinfos.Clear();
            XmlDocument doc = new XmlDocument();
            // With no resolver, loading does not fetch external resources such as DTDs referenced
            // by the downloaded file.
            doc.XmlResolver = null;
            doc.Load(striem);

			// If the Identification element is missing, SelectSingleNode returns null, so reading
			// InnerText throws and Read treats the check as failed.
			XmlNode nodIdent = doc.SelectSingleNode("/data/Identification");
			if (nodIdent.InnerText == KENNUNG)
			{
			    //Version ermitteln
			    FileVersionInfo version = FileVersionInfo.GetVersionInfo(System.Windows.Forms.Application.ExecutablePath);

			    XmlNodeList listMajors = doc.SelectNodes("/data/Major");
                foreach (XmlNode nodMjr in listMajors)
			    {
			        // Only Major and Minor elements equal to the running version are used. A
			        // program at 2.5.x looks at Major Version="2" and, inside it, Minor
			        // Version="5"; every Major still needs a numeric Version attribute or
			        // int.Parse throws.
			        int majorVersion = int.Parse(nodMjr.Attributes["Version"].InnerText);
			        if (majorVersion == version.FileMajorPart)
			        {
			            XmlNodeList listMinors = nodMjr.SelectNodes("./Minor");
			            foreach (XmlNode nodMnr in listMinors)
			            {
			                int minorVersion = int.Parse(nodMnr.Attributes["Version"].InnerText);
			                if (minorVersion == version.FileMinorPart)
			                {
			                    XmlNodeList listRevision = nodMnr.SelectNodes("./Revision");
			                    LookForUpdateRevision(listRevision, version);
			                }
			            }
			        }
			    }

			    // Upgrades are read when the settings enable them, when the check was forced, or
			    // when a revision update has already been found.
			    if (Einstellungen.Instance.UpgradeSuche || this.m_bForceCheck || this.m_bUpdateVerfuegbar)
			    {
			        this.LookForUpgrades(doc);
			    }
			    // Success means only that the file was valid and read, not that an update exists.
			    this.m_bCheckSuccess = true;
			}
			else
			{
			    this.m_bCheckSuccess = false;
                Logger.Log.Message("Kennung 'UPDATEINFO' wurde nicht in der Update-Datei gefunden.");				
			}
        }

        /// <summary>
        /// sucht nach aktuellen Versionen
        /// </summary>
        /// <param name="doc"></param>
        private void LookForUpgrades(XmlDocument doc)
        {
            // Only the first Upgrade/Version node is used. If it is absent, m_bUpdateVerfuegbar
            // keeps whatever the revision search set.
            XmlNode upgradeVersion = doc.SelectSingleNode("/data/Upgrade/Version");
            if (upgradeVersion != null)
            {
                UpdateInfo uInfo = new UpdateInfo();
                m_lstUpdateinfos.Add(uInfo);
                uInfo.ReadUpgrade(upgradeVersion);
                this.m_bUpdateVerfuegbar = true;
            }
        }

        /// <summary>
        /// Liest ein Revisions-Update ein
        /// </summary>
        /// <param name="listRevision">Alle Revisionsinformationen des aktuellen Hauptversions-Nebenversions-Elements</param>
        /// <param name="version">Aktuelle Programmversion</param>
        private void LookForUpdateRevision(XmlNodeList listRevision, FileVersionInfo version)
        {
            // Example with installed build 3 and Revisions 4 (not cumulative), 5 (cumulative,
            // minimum 2) and 6 (cumulative, minimum 4): 4 becomes nodRevision, 5 becomes
            // nodCumulative and raises the maximum to 5, and 6 is skipped because 4 > 3. Build 5
            // is chosen.
            XmlNode nodCumulative = null;
            XmlNode nodRevision = null;
            int maxRevisionVersion = version.FileBuildPart;
            foreach (XmlNode nodRevi in listRevision)
            {
                int revisionVersion = int.Parse(nodRevi.Attributes["Version"].InnerText);
                // Every Revision needs a Kumulativ attribute that parses as a boolean, even a
                // non-cumulative one, or Boolean.Parse throws.
                bool cumulative = Boolean.Parse(nodRevi.Attributes["Kumulativ"].InnerText);

                if (revisionVersion > maxRevisionVersion)
                {
                    if (cumulative)
                    {
                        // A cumulative revision applies only if the installed build is at least
                        // MinKumulativVersion. Raising maxRevisionVersion means a later cumulative
                        // entry must also be newer than the one already taken.
                        int cumulativeVersion = int.Parse(nodRevi.Attributes["MinKumulativVersion"].InnerText);
                        if (cumulativeVersion <= version.FileBuildPart)
                        {
                            maxRevisionVersion = revisionVersion;
                            nodCumulative = nodRevi;
                        }
                    }
                }
                // Without a usable cumulative revision, the only fallback is the revision exactly
                // one build above the installed one.
                if (revisionVersion == version.FileBuildPart + 1)
                {
                    nodRevision = nodRevi;
                }
            }
            // A cumulative revision wins over the next single revision. If neither matches, the
            // flag is set to false, overwriting any earlier value.
            if (nodCumulative != null)
            {
                this.ParseUpdateRevision(nodCumulative, version);
                this.m_bUpdateVerfuegbar = true;
            }
            else if (nodRevision != null)
            {
                this.ParseUpdateRevision(nodRevision, version);
                this.m_bUpdateVerfuegbar = true;
            }
            else
            {
                this.m_bUpdateVerfuegbar = false;
            }
        }

        /// <summary>
        /// Einlesen der einzelnen Aktualisierungen anstoßen.
        /// </summary>
        /// <param name="nodRevision">Node mit allen Infos für Programmrevisionen</param>
        /// <param name="version">Gefundene</param>
        private void ParseUpdateRevision(XmlNode nodRevision, FileVersionInfo version)
        {
            UpdateInfo uInfo = new UpdateInfo();
            m_lstUpdateinfos.Add(uInfo);
            // The version shown is built from the running major and minor numbers plus the Version
            // of the chosen Revision node.
            uInfo.ReadMetaData(nodRevision, version.FileMajorPart.ToString(), version.FileMinorPart.ToString());
        }

        /// <summary>
        /// Ermitteln des Webproxies für das Update.
        /// </summary>
        /// <returns>Webproxy für Request</returns>
        private WebProxy GetWebProxy()
        {
            // Host and port are joined with a colon, so "proxy" and 8080 give "proxy:8080". The
            // true argument bypasses the proxy for local addresses.
            return new WebProxy(this.m_sett.WebProxy + ":" + this.m_sett.WebProxyPort, true);
        }

		/// <summary>
		/// öffnet vom Request den Stream
		/// </summary>
		private System.IO.Stream OpenStream()
		{
		    // Returns null on any failure; the caller owns the returned stream and disposes it.
		    System.IO.Stream stream = null;
			try 
			{				
			    WebRequest webRequest = WebRequest.Create(this.m_strUpdateInfoURL);
			    //Eventuell Proxy und Authentifizierung
			    if (this.m_sett.UseWebProxy)
			    {
			        WebProxy myProxy = GetWebProxy();
			        if (this.m_sett.WebProxyAuthent)
			        {
			            // Credentials are built with an empty domain from the stored user and
			            // password.
			            myProxy.Credentials = new NetworkCredential(this.m_sett.WebProxyUser, this.m_sett.WebProxyPwd, string.Empty);
			        }
			        webRequest.Proxy = myProxy;
			    }

				WebResponse response = webRequest.GetResponse();

                stream = response.GetResponseStream();
			}
			catch (Exception ex)
			{
			    Logger.Log.Message(ex);
                string strlog = "UpdateURL : " + m_strUpdateInfoURL;

                if (this.m_sett.UseWebProxy)
                {
                    strlog += " Proxy : " +
                              this.m_sett.WebProxy +
                              ":" +
                              this.m_sett.WebProxyPort;
                    if (this.m_sett.WebProxyAuthent)
                    {
                        // Only the user name goes into the log; the password is replaced by
                        // asterisks.
                        strlog += this.m_sett.WebProxyUser + ", **************";
                    }
                }
			    Logger.Log.Message(strlog);
			}
            return stream;
		}

        /// <summary>
        /// testet die Einstellungen für das Update
        /// </summary>
        public bool TestSettings(ref string strRespons)
        {
            // Uses the same request and proxy setup as OpenStream. It returns false and passes the
            // exception message back through the ref parameter on any failure.
            try
            {
                WebRequest webRequest = WebRequest.Create(this.m_strUpdateInfoURL);
                //Eventuell Proxy und Authentifizierung
                if (this.m_sett.UseWebProxy)
                {
                    WebProxy myProxy = GetWebProxy();
                    if (this.m_sett.WebProxyAuthent)
                    {
                        myProxy.Credentials = new NetworkCredential(this.m_sett.WebProxyUser, this.m_sett.WebProxyPwd, string.Empty);
                    }
                    webRequest.Proxy = myProxy;
                }

                WebResponse response = webRequest.GetResponse();

                // Getting the stream only shows that the request succeeded; its content is not
                // read.
                response.GetResponseStream();
            }
            catch (Exception ex)
            {
                strRespons = ex.Message;
                return false;
            }
            return true;
        }

    }
}
