/*
 * Collects what one update offers from an XML update description: the version text, the update
 * page, the download URL and hash for the process bitness, whether it can be downloaded, and the
 * info lines in the user's language. ReadMetaData fills it from a revision node and ReadUpgrade
 * from an upgrade node. Both look up an info id under their node and call ReadInfos, which finds
 * /data/Infos in the same document; ReadInfoNode then appends the lines of the matching Info entry
 * to the list that InfoCount and Infos expose. The list is never cleared, so a second read into
 * the same instance adds its lines to the first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace Evdania.Updater
{
    public class UpdateInfo
    {
        private List<string> m_List = new List<string>();

        private string m_strUpdateURL = string.Empty;

        private string m_strDownloadseite = string.Empty;

        /// <summary>
        /// Version, DownloadURL and Hash start as null, while UpdateUrl starts as an empty text.
        /// </summary>
        private string m_strNewVersion;

        private string m_strDownloadURL;

        private string m_strHash;

        private bool m_bDownloadabel;

        public string Hash
        {
            get
            {
                return m_strHash;
            }
        }

        public bool Downloadabel
        {
            get
            {
                return m_bDownloadabel;
            }
        }

        public string DownloadURL
        {
            get
            {
                return m_strDownloadURL;
            }
        }

        public string Version
        {
            get
            {
                return m_strNewVersion;
            }
        }

        public string UpdateUrl
        {
            get
            {
                return m_strUpdateURL;
            }
        }

        public int InfoCount
        {
            get
            {
                return m_List.Count;
            }
        }

        public IEnumerable Infos
        {
            get
            {
                foreach (string s in m_List)
                {
                    yield return s;
                }
            }
        }

        public void ReadMetaData(XmlNode nodRevision, string strMajor, string strMinor, string sprache)
        {
            // The bitness picks the element names to read: a 64-bit process reads DownloadURL64
            // and Hash64, a 32-bit one DownloadURL32 and Hash32.
            string bitversion = Environment.Is64BitProcess ? "64" : "32";

            // The Version attribute must exist and hold an integer, or this line throws.
            int revision = int.Parse(nodRevision.Attributes["Version"].InnerText);
            string programName = "";
            XmlNode xmlNode = nodRevision.OwnerDocument.SelectSingleNode("/data/ProgramName");
            if (xmlNode != null)
            {
                programName = xmlNode.InnerText;
            }
            // With ProgramName "Tool", major "3", minor "1" and Version "7" this gives "Tool
            // 3.1.7"; without ProgramName the text starts with a space.
            m_strNewVersion = programName + " " + strMajor + "." + strMinor + "." + revision;
            xmlNode = nodRevision.SelectSingleNode("./Page");
            if (xmlNode != null)
            {
                m_strUpdateURL = xmlNode.InnerText;
            }
            xmlNode = nodRevision.SelectSingleNode("./DownloadURL" + bitversion);
            if (xmlNode != null)
            {
                m_strDownloadURL = xmlNode.InnerText;
            }
            XmlNode hashNode = nodRevision.SelectSingleNode("./Hash" + bitversion);
            if (hashNode != null)
            {
                m_strHash = hashNode.InnerText;
            }
            // A revision read here always counts as downloadable, unlike ReadUpgrade, which reads
            // the flag from an attribute.
            m_bDownloadabel = true;
            XmlNode infoIdNode;
            // Any language text containing "de" counts as German; every other language first looks
            // for InfoIdEn and falls back to InfoId.
            if (sprache.Contains("de"))
            {
                infoIdNode = nodRevision.SelectSingleNode("./InfoId");
            }
            else
            {
                infoIdNode = nodRevision.SelectSingleNode("./InfoIdEn");
                if (infoIdNode == null)
                {
                    infoIdNode = nodRevision.SelectSingleNode("./InfoId");
                }
            }
            if (infoIdNode != null)
            {
                ReadInfos(infoIdNode, bDownloadable: true);
            }
        }

        /// <summary>
        /// The text of the node is the id; without an Infos element in the document nothing is
        /// added.
        /// </summary>
        public void ReadInfos(XmlNode nodInfo, bool bDownloadable)
        {
            XmlNode xmlNode = nodInfo.OwnerDocument.SelectSingleNode("/data/Infos");
            if (xmlNode != null)
            {
                ReadInfoNode(xmlNode, nodInfo.InnerText);
            }
        }

        private void ReadInfoNode(XmlNode nodInfos, string strInfoId)
        {
            // The id is put between double quotes in the XPath, so it must match the Id attribute
            // exactly.
            XmlNode xmlNode = nodInfos.SelectSingleNode("./Info[@Id=\"" + strInfoId + "\"]");
            if (xmlNode != null)
            {
                XmlNodeList xmlNodeList = xmlNode.SelectNodes("./Text");
                // Each Text child gives one line, trimmed, in document order.
                foreach (XmlNode item in xmlNodeList)
                {
                    m_List.Add(item.InnerText.Trim());
                }
            }
        }

        public void ReadUpgrade(XmlNode nodUpgrade, string strSprache)
        {
            // The name, major and minor attributes must exist, or this throws; the version has no
            // revision, for example "Tool 4.0".
            string name = nodUpgrade.Attributes["name"].InnerText;
            string major = nodUpgrade.Attributes["major"].InnerText;
            string minor = nodUpgrade.Attributes["minor"].InnerText;
            XmlNode xmlNode = nodUpgrade.SelectSingleNode("./Page");
            if (xmlNode != null)
            {
                m_strUpdateURL = xmlNode.InnerText;
            }
            m_strNewVersion = name + " " + major + "." + minor;
            // Not downloadable unless the attribute says so: bool.TryParse accepts "true" or
            // "false" in any letter case, and any other text leaves it false.
            m_bDownloadabel = false;
            XmlAttribute xmlAttribute = nodUpgrade.Attributes["downloadable"];
            if (xmlAttribute != null)
            {
                string downloadable = xmlAttribute.InnerText;
                if (!string.IsNullOrEmpty(downloadable))
                {
                    bool result = false;
                    bool.TryParse(downloadable, out result);
                    m_bDownloadabel = result;
                }
            }
            XmlNode infoIdNode = null;
            if (strSprache.Contains("de"))
            {
                infoIdNode = nodUpgrade.SelectSingleNode("./InfoId");
            }
            else
            {
                // Unlike ReadMetaData, there is no fallback to InfoId here, so a non-German
                // language with no InfoIdEn gets no info lines.
                infoIdNode = nodUpgrade.SelectSingleNode("./InfoIdEn");
            }
            if (infoIdNode != null)
            {
                ReadInfos(infoIdNode, bDownloadable: true);
            }
        }
    }
}
