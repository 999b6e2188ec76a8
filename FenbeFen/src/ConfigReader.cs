/*
 * Loads program settings from a namespace-qualified XML configuration file into properties. The
 * file-name constructor does all the work. It resolves the path, loads the document, finds the
 * FenbeFen element under configuration and copies its child elements into the properties. Every
 * setting except LizenzURL is required, and a missing one stops construction with an exception.
 * The parameterless constructor leaves the strings null and the flags false.
 */
using System;
using System.Security;
using System.Xml;
using System.Xml.Schema;
using System.Reflection;
using System.IO;
using System.Linq;

namespace FenbeFen
{
    internal class ConfigReader
    {
        private string m_filename;
        private XmlDocument m_XmlDocument;
        private XmlNamespaceManager m_NsManager;

        private string m_NameLizenzdatei;
        private string m_ProgrammBezeichnung;
        private string m_ProgrammVersion;
        private bool m_NurEinzelplatz;
        private bool m_ResetImmerZulassen;
        private bool m_AktivierungZulassen;
        public bool m_Debugmeldungen;
        private string m_lizenzURL;

        public ConfigReader()
        {
        }

        /// <summary>
        /// A name containing a backslash is used unchanged, even when it is relative to the current
        /// directory. Any other name is resolved in the executing assembly's folder, so
        /// "settings.xml" becomes that folder plus "settings.xml".
        /// </summary>
        private static string CompleteFileName(string strFileName)
        {
            if (strFileName.Contains(@"\"))
                return strFileName;

            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), strFileName);
        }

        public ConfigReader(string filename)
        {
            m_filename = CompleteFileName(filename);

            string elementNamespace = "http://www.tempuri.org";
            string elementNamespacePrefix = "def";

            XmlReaderSettings settings = new XmlReaderSettings();
            // The schema only carries the prefix-to-namespace mapping; with ValidationType.None
            // the reader does not check the document against it.
            XmlSchema schema = new XmlSchema();
            schema.SourceUri = elementNamespace;
            schema.Namespaces.Add(elementNamespacePrefix, elementNamespace);
            settings.Schemas.Add(schema);
            settings.ValidationType = ValidationType.None;

            using (XmlReader reader = XmlReader.Create(m_filename, settings))
            {
                m_XmlDocument = new XmlDocument();
                // XPath has no default namespace, so elements in the configuration's namespace can
                // only be matched through the prefix registered here; queries without def: would
                // find nothing.
                m_NsManager = new XmlNamespaceManager(m_XmlDocument.NameTable);
                m_NsManager.AddNamespace(elementNamespacePrefix, elementNamespace);
                m_XmlDocument.Schemas.Add(schema);

                m_XmlDocument.Load(reader);

                // Both the configuration element and its FenbeFen child must be in that namespace,
                // and every later lookup is relative to this node.
                XmlNode nodeRoot = m_XmlDocument.SelectSingleNode("/" + elementNamespacePrefix + ":configuration/" + elementNamespacePrefix + ":FenbeFen", m_NsManager);

                XmlNode xmlNode;

                // Lookups run in a fixed order and the first missing element throws, so the
                // remaining settings are never read and no instance is produced.
                xmlNode = nodeRoot.SelectSingleNode("./" + elementNamespacePrefix + ":Programmbezeichnung", m_NsManager);
                if (xmlNode != null)
                    ProgrammBezeichnung = xmlNode.InnerText;
                else
                    throw new Exception("Configuration file incomplete please reinstall program");

                xmlNode = nodeRoot.SelectSingleNode("./" + elementNamespacePrefix + ":NameLizenzdatei", m_NsManager);
                if (xmlNode != null)
                    NameLizenzdatei = xmlNode.InnerText;
                else
                    throw new Exception("Configuration file incomplete please reinstall program");

                xmlNode = nodeRoot.SelectSingleNode("./" + elementNamespacePrefix + ":ProgrammVersion", m_NsManager);
                if (xmlNode != null)
                    ProgrammVersion = xmlNode.InnerText;
                else
                    throw new Exception("Configuration file incomplete please reinstall program");

                // Nur als Einzelplatz-Lizenz funktionsfähig?
                xmlNode = nodeRoot.SelectSingleNode("./" + elementNamespacePrefix + ":NurEinzelplatz", m_NsManager);
                // bool.Parse accepts True or False in any letter case, with surrounding
                // whitespace. Other text such as "1" or "yes" throws FormatException and aborts
                // construction.
                if (xmlNode != null)
                    NurEinzelplatz = bool.Parse(xmlNode.InnerText);
                else
                    throw new Exception("Configuration file incomplete please reinstall program");

                // Datei zurücksetzen immer zulassen?
                xmlNode = nodeRoot.SelectSingleNode("./" + elementNamespacePrefix + ":ResetImmerZulassen", m_NsManager);
                if (xmlNode != null)
                    ResetImmerZulassen = bool.Parse(xmlNode.InnerText);
                else
                    throw new Exception("Configuration file incomplete please reinstall program");

                // Aktivierung durch den Anwender selber?
                xmlNode = nodeRoot.SelectSingleNode("./" + elementNamespacePrefix + ":AktivierungZulassen", m_NsManager);
                if (xmlNode != null)
                    AktivierungZulassen = bool.Parse(xmlNode.InnerText);
                else
                    throw new Exception("Configuration file incomplete please reinstall program");

                // Debugmeldungen?
                xmlNode = nodeRoot.SelectSingleNode("./" + elementNamespacePrefix + ":Debugmeldungen", m_NsManager);
                if (xmlNode != null)
                    Debugmeldungen = bool.Parse(xmlNode.InnerText);
                else
                    throw new Exception("Configuration file incomplete please reinstall program");

                // URL
                xmlNode = nodeRoot.SelectSingleNode("./" + elementNamespacePrefix + ":LizenzURL", m_NsManager);
                // This is the only optional element: when it is absent, the URL comes from the
                // application settings instead of the file.
                if (xmlNode != null)
                    LizenzURL = xmlNode.InnerText;
                else
                    LizenzURL = Properties.Settings.Default.LizenzURL;
            }
        }
        public string NameLizenzdatei
        {
            get => m_NameLizenzdatei;
            set => m_NameLizenzdatei = value;
        }
        public string ProgrammBezeichnung
        {
            get => m_ProgrammBezeichnung;
            set => m_ProgrammBezeichnung = value;
        }
        public string ProgrammVersion
        {
            get => m_ProgrammVersion;
            set => m_ProgrammVersion = value;
        }
        public bool NurEinzelplatz
        {
            get => m_NurEinzelplatz;
            set => m_NurEinzelplatz = value;
        }
        public bool ResetImmerZulassen
        {
            get => m_ResetImmerZulassen;
            set => m_ResetImmerZulassen = value;
        }
        public bool AktivierungZulassen
        {
            get => m_AktivierungZulassen;
            set => m_AktivierungZulassen = value;
        }
        public bool Debugmeldungen
        {
            get => m_Debugmeldungen;
            set => m_Debugmeldungen = value;
        }
        public string LizenzURL
        {
            get => m_lizenzURL;
            set => m_lizenzURL = value;
        }
    }
}
