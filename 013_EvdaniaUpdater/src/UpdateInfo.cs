using System;
using System.Collections.Generic;
using System.Xml;

namespace Evdania.Updater
{
    /// <summary>
    /// Enthält Informationen zum Update.
    /// </summary>
    public class UpdateInfo
    {
        /// <summary>
        /// Infolisten
        /// </summary>
        private List<String> m_List = new List<string>();
        /// <summary>
        /// Neue Version
        /// </summary>
        private string m_strNewVersion;
        /// <summary>
        /// URL für die manuelle Updatesuche auf den Homepages
        /// </summary>
        private string m_strUpdateURL = string.Empty;
        /// <summary>
        /// URL für den Direktdownload auf den Homepages
        /// </summary>
        private string m_strDownloadURL;
        /// <summary>
        /// URL für die Downloadseite für eine kostenpflichtige Installation auf den Homepages
        /// </summary>
        private string m_strDownloadseite = string.Empty;
        /// <summary>
        /// Prüfwert für den Download
        /// </summary>
        private string m_strHash;
        /// <summary>
        /// Speichert, ob eine Download unterstützt wird.
        /// </summary>
        private bool m_bDownloadabel;

        /// <summary>
        /// Prüfwert herausgeben.
        /// </summary>
        public string Hash
        {
            get
            {
                return m_strHash;
            }
        }

        /// <summary>
        /// Status ob Download möglich ist.
        /// </summary>
        public bool Downloadabel
        {
            get
            {
                return m_bDownloadabel;
            }
        }

        /// <summary>
        /// Download-URL
        /// </summary>
        public string DownloadURL
        {
            get
            {
                return m_strDownloadURL;
            }
        }

        /// <summary>
        /// Gibt die Version wieder.
        /// </summary>
        public string Version
        {
            get
            {
                return m_strNewVersion;
            }
        }

        /// <summary>
        /// Gibt die Updateseite wieder.
        /// </summary>
        public string UpdateUrl
        {
            get
            {
                return m_strUpdateURL;
            }
        }

        /// <summary>
        /// Liefert die Anzahl an Informationen.
        /// </summary>
        public int InfoCount
        {
            get
            {
                return m_List.Count;
            }
        }

        /// <summary>
        /// Liefert einen schreibgeschützten Enumerator für Zugriffe auf die Informationen
        /// </summary>
        public System.Collections.IEnumerable Infos
        {
            get
            {
                // Yielding one entry at a time keeps callers from modifying the list through this
                // property.
                foreach(string info in m_List)
                {
                    yield return info;
                }
            }
        }

        #region Read

        /// <summary>
        /// Liest die Metainformationen zu einem Update ein.
        /// </summary>
        /// <param name="nodRevision"></param>
        /// <param name="strMajor">Hauptversionsnummer</param>
        /// <param name="strMinor">Nebenversionsnummer</param>
        public void ReadMetaData(XmlNode nodRevision, string strMajor, string strMinor)
        {
            // Selects the DownloadURL64/Hash64 or DownloadURL32/Hash32 nodes according to
            // Utils.Is64BitMode.
            string strMode = Utils.Is64BitMode()? "64" : "32";
            int iRev = int.Parse(nodRevision.Attributes["Version"].InnerText);

            string strProgName = string.Empty;
            XmlNode nodName = nodRevision.OwnerDocument.SelectSingleNode("/data/ProgramName");
            if (nodName != null)
            {
                strProgName = nodName.InnerText;
            }
            // Example: ProgramName "Evdania", major "2", minor "1", revision 7 gives "Evdania
            // 2.1.7". Without a ProgramName node, the text starts with a space.
            m_strNewVersion = strProgName + " " + strMajor + "." + strMinor + "." + iRev;

            // URL für die manuelle Überprüfung auf den Homepages.
            XmlNode nodePage = nodRevision.SelectSingleNode("./Page");
            if (nodePage != null)
            {
                m_strUpdateURL = nodePage.InnerText;
            }

            // URL für die Download-URL die für die Direktdownload-Funtkion notwendig ist.
            XmlNode nodeURL = nodRevision.SelectSingleNode("./DownloadURL" + strMode);
            if (nodeURL != null)
            {
                // Stays null when the node for the current mode is missing.
                m_strDownloadURL = nodeURL.InnerText;
            }
            // Prüfwert lesen.
            XmlNode nodeHash = nodRevision.SelectSingleNode("./Hash" + strMode);
            if (nodeHash != null)
            {
                m_strHash = nodeHash.InnerText;
            }
            // Revision updates are always marked downloadable, even without a download URL or
            // hash.
            m_bDownloadabel = true;

            //Infos ermitteln
            XmlNode nodInfo = nodRevision.SelectSingleNode("./InfoId");
            if (nodInfo != null)
            {
                ReadInfos(nodInfo, true);
            }
        }

        /// <summary>
        /// Ermittelt alle Infotexte eines Updates.
        /// </summary>
        /// <param name="nodInfo">Node der Informationsknoten</param>
        /// <param name="bDownloadable">Ermittelt ob der Download möglich ist</param>
        public void ReadInfos(XmlNode nodInfo, bool bDownloadable)
        {
            // Info texts live under /data/Infos, shared by revisions and upgrades, and are
            // referenced by the InfoId text.
            XmlNode nodInfos = nodInfo.OwnerDocument.SelectSingleNode("/data/Infos");
            if (nodInfos != null)
            {
                ReadInfoNode(nodInfos, nodInfo.InnerText);
            }
        }

        /// <summary>
        /// Liest eine einzelne Info ein.
        /// </summary>
        /// <param name="nodInfos">Infosnode</param>
        /// <param name="strInfoId">Id der Info</param>
        private void ReadInfoNode(XmlNode nodInfos, string strInfoId)
        {
            // Only the first Info with a matching Id is used. Its Text children are added trimmed,
            // in document order.
            XmlNode nodInfo = nodInfos.SelectSingleNode("./Info[@Id=\"" + strInfoId + "\"]");
            if (nodInfo != null)
            {
                XmlNodeList nodList = nodInfo.SelectNodes("./Text");
                foreach (XmlNode text in nodList)
                {
                    m_List.Add(text.InnerText.Trim());
                }
            }
        }

        /// <summary>
        /// Liest eine Upgradeversion ein.
        /// </summary>
        /// <param name="nodUpgrade">Node der Upgradedaten</param>
        public void ReadUpgrade(XmlNode nodUpgrade)
        {
            // The name, major and minor attributes are required. A missing one throws, and the
            // check then fails.
            string strProgName = nodUpgrade.Attributes["name"].InnerText;
            string strMajor = nodUpgrade.Attributes["major"].InnerText;
            string strMinor = nodUpgrade.Attributes["minor"].InnerText;

            // URL für die manuelle Überprüfung der Homepages.
            XmlNode nodePage = nodUpgrade.SelectSingleNode("./Page");
            if (nodePage != null)
            {
                m_strUpdateURL = nodePage.InnerText;
            }
            // Upgrades carry no revision part, e.g. "Evdania 3.0".
            m_strNewVersion = strProgName + " " + strMajor + "." + strMinor;

            // Defaults to false. A missing, empty or unparseable "downloadable" attribute also
            // leaves it false.
            m_bDownloadabel = false;
            if (nodUpgrade.Attributes["downloadable"] != null)
            {
                string strDownload = nodUpgrade.Attributes["downloadable"].InnerText;
                if (!string.IsNullOrEmpty(strDownload))
                {
                    bool bDownload = false;
                    bool.TryParse(strDownload, out bDownload);
                    m_bDownloadabel = bDownload;
                }
            }
            XmlNode nodInfo = nodUpgrade.SelectSingleNode("./InfoId");
            if (nodInfo != null)
            {
                ReadInfos(nodInfo, m_bDownloadabel);
            }
        }

        #endregion
    }
}
