/*
 * Checks a remote XML description for newer builds of a given version and shows the result in a
 * form. CheckForUpdates decides from the force flag and the days since the last search whether to
 * start a background STA thread running Read. Read waits unless forced, opens the response through
 * OpenStream, and ReadStream walks the Major, Minor and Revision nodes that match the version to
 * fill the UpdateInfo list and the availability flag. The busy flag, version and language are
 * static, so they are shared by every instance. TestSettings sends the same request only to report
 * a connection error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Evdania.Updater.Properties;

namespace Evdania.Updater
{
    public sealed class UpdateChecker
    {
        /// <summary>
        /// ReadStream accepts the document only when /data/Identification has exactly this inner
        /// text.
        /// </summary>
        private const string KENNUNG = "UPDATEINFO";

        /// <summary>
        /// Set true only at the end of a successful ReadStream; Read uses it to choose between the
        /// update form and the error message.
        /// </summary>
        private bool m_bCheckSuccess;

        /// <summary>
        /// Set by LookForUpdateRevision and LookForUpgrades, and also read in ReadStream to decide
        /// whether upgrades are looked up.
        /// </summary>
        private bool m_bUpdateVerfuegbar;

        private List<UpdateInfo> m_lstUpdateinfos = new List<UpdateInfo>();

        private string m_strUpdateInfoURL;

        private bool m_bForceCheck;

        private Einstellungen m_sett;

        /// <summary>
        /// Delay in seconds before a check that was not forced.
        /// </summary>
        private int m_iWait;

        /// <summary>
        /// Static and shared by all instances; set when a check thread starts and cleared at the
        /// end of Read, or at once when no check is due.
        /// </summary>
        private static bool bCheckInProgress;

        /// <summary>
        /// Static; Read fills it from the executing assembly's version when it is still null. The
        /// two-argument constructor leaves it alone, so a version set by an earlier instance stays
        /// in effect.
        /// </summary>
        private static Version m_version;

        /// <summary>
        /// Static; Init fills it with the UI culture's two-letter code only when it is null or
        /// empty, so a language set by an earlier instance persists.
        /// </summary>
        private static string m_sprache;

        private Thread m_CheckerThread;

        public bool UpdateVerfuegbar
        {
            get
            {
                return m_bUpdateVerfuegbar;
            }
        }

        public List<UpdateInfo> ListUpdateInfos
        {
            get
            {
                return m_lstUpdateinfos;
            }
        }

        /// <summary>
        /// The language is stored before Init runs so that Init's fallback to the UI culture does
        /// not replace it.
        /// </summary>
        public UpdateChecker(string strURL, int iWait, Version version, string sprache)
        {
            m_sprache = sprache;
            Init(strURL, iWait);
            m_version = version;
        }

        public UpdateChecker(string strURL, int iWait, Version version)
        {
            Init(strURL, iWait);
            m_version = version;
        }

        public UpdateChecker(string strURL, int iWait)
        {
            Init(strURL, iWait);
        }

        /// <summary>
        /// Derives a log file name only when the logger has none yet, e.g. "App.exe" becomes
        /// "app.exe" and then "app.log", and "tool" becomes "tool.log".
        /// </summary>
        private void Init(string strURL, int iWait)
        {
            m_sett = Einstellungen.Instance;
            m_strUpdateInfoURL = strURL;
            m_iWait = iWait;
            if (string.IsNullOrEmpty(Evdania.IO.Logger.Log.Filename))
            {
                string logFile = AppDomain.CurrentDomain.FriendlyName.ToLower();
                if (Path.HasExtension(logFile))
                {
                    logFile = Path.ChangeExtension(logFile, "log");
                }
                else
                {
                    logFile += ".log";
                }
                Evdania.Logger.AddFile(logFile);
            }
            if (string.IsNullOrEmpty(m_sprache))
            {
                m_sprache = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;
            }
        }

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
        /// Forced checks always start. Otherwise a check starts only when more days than
        /// UpdateSuchFrequenz have passed, e.g. frequency 7 and last search 8.5 days ago starts
        /// one. The settings are saved in every branch, including the rejected one.
        /// </summary>
        public void CheckForUpdates(bool force)
        {
            if (bCheckInProgress)
            {
                Evdania.IO.Logger.Log.Message("Updateprüfung nicht durchgeführt da noch eine andere läuft.");
                return;
            }
            bCheckInProgress = true;
            m_bForceCheck = force;
            TimeSpan timeSpan = DateTime.Now - m_sett.LastUpdateSearch;
            if (force)
            {
                // The search time is recorded before the thread starts, so a failed check still
                // postpones the next automatic one.
                m_sett.LastUpdateSearch = DateTime.Now;
                m_CheckerThread = new Thread(Read);
                // STA is set because the thread runs a WinForms message loop through
                // Application.Run. Copying the UI culture makes the resource strings in those
                // forms match the caller's language.
                m_CheckerThread.SetApartmentState(ApartmentState.STA);
                m_CheckerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                m_CheckerThread.Start();
            }
            else if (timeSpan.TotalDays > m_sett.UpdateSuchFrequenz)
            {
                m_sett.LastUpdateSearch = DateTime.Now;
                m_CheckerThread = new Thread(Read);
                m_CheckerThread.SetApartmentState(ApartmentState.STA);
                m_CheckerThread.CurrentUICulture = Thread.CurrentThread.CurrentUICulture;
                m_CheckerThread.Start();
            }
            else
            {
                bCheckInProgress = false;
            }
            m_sett.Save();
        }

        /// <summary>
        /// Aborts a running check thread and ignores any exception from doing so.
        /// </summary>
        public void Quit()
        {
            if (m_CheckerThread == null)
            {
                return;
            }
            try
            {
                if (m_CheckerThread.IsAlive)
                {
                    m_CheckerThread.Abort();
                }
            }
            catch
            {
            }
        }

        public void CheckForUpdates()
        {
            CheckForUpdates(force: false);
        }

        /// <summary>
        /// Runs on the worker thread. Both flags are reset at the end so that a later
        /// CheckForUpdates call is not turned away.
        /// </summary>
        private void Read()
        {
            if (!m_bForceCheck)
            {
                // Converts seconds to milliseconds, e.g. 30 becomes 30000.
                Thread.Sleep(m_iWait * 1000);
            }
            m_bCheckSuccess = false;
            if (m_version == null)
            {
                m_version = Assembly.GetExecutingAssembly().GetName().Version;
            }
            Evdania.IO.Logger.Log.Message("Prüfe auf Updates : " + m_strUpdateInfoURL);
            // OpenStream returns null when the request fails, and that case counts as a failed
            // check. A using block accepts a null resource.
            using (Stream stream = OpenStream())
            {
                try
                {
                    if (stream != null)
                    {
                        ReadStream(stream);
                    }
                    else
                    {
                        m_bCheckSuccess = false;
                    }
                }
                catch (Exception ex)
                {
                    m_bCheckSuccess = false;
                    Evdania.IO.Logger.Log.Message(ex);
                }
            }
            if (m_bCheckSuccess)
            {
                if (m_bUpdateVerfuegbar)
                {
                    // Application.Run blocks this worker thread until the form closes, so the
                    // check stays marked as in progress until then.
                    Application.Run(new FrmUpdateMeldung2(this));
                }
                else if (m_bForceCheck)
                {
                    Application.Run(new FrmMessage(Resources.Nachricht, Resources.KeineAktuellereVersion));
                }
            }
            else
            {
                Evdania.IO.Logger.Log.Message(Resources.FehlerLadenUpdateInfo);
                if (m_bForceCheck)
                {
                    Application.Run(new FrmMessage(Resources.Nachricht, Resources.FehlerLadenUpdateInfo));
                }
            }
            m_bForceCheck = false;
            bCheckInProgress = false;
        }

        private void ReadStream(Stream stream)
        {
            m_lstUpdateinfos.Clear();
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external DTDs and entities referenced by the downloaded XML are
            // not fetched.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(stream);
            XmlNode xmlNode = xmlDocument.SelectSingleNode("/data/Identification");
            if (xmlNode.InnerText == KENNUNG)
            {
                foreach (XmlNode majorNode in xmlDocument.SelectNodes("/data/Major"))
                {
                    if (int.Parse(majorNode.Attributes["Version"].InnerText) == m_version.Major)
                    {
                        foreach (XmlNode minorNode in majorNode.SelectNodes("./Minor"))
                        {
                            if (int.Parse(minorNode.Attributes["Version"].InnerText) == m_version.Minor)
                            {
                                XmlNodeList listRevision = minorNode.SelectNodes("./Revision");
                                LookForUpdateRevision(listRevision, m_version);
                            }
                        }
                    }
                }
                // Upgrades are looked up when the UpgradeSuche setting is on or when a revision
                // update was already found. Any upgrade entry is added after the revision entries.
                if (Einstellungen.Instance.UpgradeSuche || m_bUpdateVerfuegbar)
                {
                    LookForUpgrades(xmlDocument);
                }
                m_bCheckSuccess = true;
            }
            else
            {
                m_bCheckSuccess = false;
                Evdania.IO.Logger.Log.Message("Kennung 'UPDATEINFO' wurde nicht in der Update-Datei gefunden.");
            }
        }

        /// <summary>
        /// Only the first /data/Upgrade/Version node is used. Finding it marks an update as
        /// available.
        /// </summary>
        private void LookForUpgrades(XmlDocument doc)
        {
            XmlNode xmlNode = doc.SelectSingleNode("/data/Upgrade/Version");
            if (xmlNode != null)
            {
                UpdateInfo updateInfo = new UpdateInfo();
                m_lstUpdateinfos.Add(updateInfo);
                updateInfo.ReadUpgrade(xmlNode, m_sprache);
                m_bUpdateVerfuegbar = true;
            }
        }

        /// <summary>
        /// Prefers the highest cumulative revision whose MinKumulativVersion is at most the current
        /// build, and otherwise uses the revision exactly one above the build. Example with build
        /// 5: revision 7 (cumulative, min 4) is chosen, 9 (cumulative, min 6) is skipped, and 6
        /// becomes only the fallback.
        /// </summary>
        private void LookForUpdateRevision(XmlNodeList listRevision, Version version)
        {
            XmlNode cumulativeNode = null;
            XmlNode nextNode = null;
            int highestBuild = version.Build;
            foreach (XmlNode item in listRevision)
            {
                int revision = int.Parse(item.Attributes["Version"].InnerText);
                bool cumulative = bool.Parse(item.Attributes["Kumulativ"].InnerText);
                // MinKumulativVersion is parsed only when the first two conditions hold. Kumulativ
                // must be present on every Revision node, and bool.Parse accepts "true" or "false"
                // in any case.
                if (revision > highestBuild && cumulative && int.Parse(item.Attributes["MinKumulativVersion"].InnerText) <= version.Build)
                {
                    highestBuild = revision;
                    cumulativeNode = item;
                }
                if (revision == version.Build + 1)
                {
                    nextNode = item;
                }
            }
            if (cumulativeNode != null)
            {
                ParseUpdateRevision(cumulativeNode, version);
                m_bUpdateVerfuegbar = true;
            }
            else if (nextNode != null)
            {
                ParseUpdateRevision(nextNode, version);
                m_bUpdateVerfuegbar = true;
            }
            else
            {
                m_bUpdateVerfuegbar = false;
            }
        }

        /// <summary>
        /// Adds one entry per chosen revision and passes major and minor as strings together with
        /// the language.
        /// </summary>
        private void ParseUpdateRevision(XmlNode nodRevision, Version version)
        {
            UpdateInfo updateInfo = new UpdateInfo();
            m_lstUpdateinfos.Add(updateInfo);
            updateInfo.ReadMetaData(nodRevision, version.Major.ToString(), version.Minor.ToString(), m_sprache);
        }

        private WebProxy GetWebProxy()
        {
            // Builds the proxy address as "host:port" and bypasses the proxy for local addresses.
            return new WebProxy(m_sett.WebProxy + ":" + m_sett.WebProxyPort, BypassOnLocal: true);
        }

        /// <summary>
        /// Any exception is logged along with the URL and proxy, with the password shown as
        /// asterisks, and null is returned. The request is sent with the process's default
        /// credentials.
        /// </summary>
        private Stream OpenStream()
        {
            Stream result = null;
            try
            {
                WebRequest webRequest = WebRequest.Create(m_strUpdateInfoURL);
                webRequest.Credentials = CredentialCache.DefaultCredentials;
                if (m_sett.UseWebProxy)
                {
                    WebProxy webProxy = GetWebProxy();
                    if (m_sett.WebProxyAuthent)
                    {
                        webProxy.Credentials = new NetworkCredential(m_sett.WebProxyUser, m_sett.WebProxyPwd, string.Empty);
                    }
                    webRequest.Proxy = webProxy;
                }
                WebResponse response = webRequest.GetResponse();
                result = response.GetResponseStream();
            }
            catch (Exception ex)
            {
                Evdania.IO.Logger.Log.Message(ex);
                string info = "UpdateURL : " + m_strUpdateInfoURL;
                if (m_sett.UseWebProxy)
                {
                    info = info + " Proxy : " + m_sett.WebProxy + ":" + m_sett.WebProxyPort;
                    if (m_sett.WebProxyAuthent)
                    {
                        info = info + m_sett.WebProxyUser + ", **************";
                    }
                }
                Evdania.IO.Logger.Log.Message(info);
            }
            return result;
        }

        /// <summary>
        /// Sends the same request as OpenStream, but without default credentials, and disposes the
        /// response right away. On failure it writes the exception message into strRespons and
        /// returns false. On success strRespons keeps its old value.
        /// </summary>
        public bool TestSettings(ref string strRespons)
        {
            try
            {
                WebRequest webRequest = WebRequest.Create(m_strUpdateInfoURL);
                if (m_sett.UseWebProxy)
                {
                    WebProxy webProxy = GetWebProxy();
                    if (m_sett.WebProxyAuthent)
                    {
                        webProxy.Credentials = new NetworkCredential(m_sett.WebProxyUser, m_sett.WebProxyPwd, string.Empty);
                    }
                    webRequest.Proxy = webProxy;
                }
                using (WebResponse response = webRequest.GetResponse())
                using (Stream responseStream = response.GetResponseStream())
                {
                }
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
