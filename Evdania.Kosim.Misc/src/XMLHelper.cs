using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Xsl;
using System.Data;
using Evdania.Kosim.Data.Inventory;
using Evdania.IO;
using System.IO;
using System.Xml.Serialization;
using System.Resources;
using System.Reflection;


namespace Evdania.Kosim.Misc
{
    /// <summary>
    /// Diese Klasse soll alle Methoden zusammenfassen, die etwas mit dem Handling von XML-Dateien zu tun haben.
    /// </summary>
    public class XMLHelper
    {
        /// <summary>
        /// Embedded resource names are the default namespace plus folder path, so the file name is
        /// appended to this prefix.
        /// </summary>
        public static string EmbeddedResourceNamespace = "Evdania.Kosim.View.Files.";

        /// <summary>
        /// Liest eine übergebene XML-Datei ein und läd sie in eine Stringvariable.
        /// </summary>
        /// <param name="str">XML-String bzw. Pfad zur XML-Datei.
        /// Hinweis: Beim Aufruf des Konstruktors muss die XML-Datei auf die untere Ebene des Toplevel-Paketes referenzieren.
        /// Grund: Beim Bilden des Assemblies werden die Dateien auf die Toplevel-Ebene geschoben.</param>
        /// <param name="pfad_oder_xmlString">Gibt an, ob es sich bei dem Übergabestring um einen String oder einen Pfad zur XML-Datei handelt.</param>
        /// <param name="rm">Die Instanz des ResourceManager, der die übersetzten Namen für das GUI bereithält.</param>
        /// <returns>XMLSring mit den Ersetzen Displaytexten der TrueDBCombos und C1Combos</returns>
        public static string OpenXML(string str, StringInhalt pfad_oder_xmlString, ResourceManager rm)
        {
            string sRueckgabe = string.Empty;

            // Any other enum value falls through and returns an empty string.
            if (pfad_oder_xmlString == StringInhalt.Pfad)
            {
                // The file is always read as UTF-8 regardless of the encoding declared in the XML
                // header.
                using (StreamReader sr = new StreamReader(str, System.Text.Encoding.UTF8))
                {
                    sRueckgabe = ReplaceDisplayTexts(sr.ReadToEnd(), rm);
                }
            }
            else if (pfad_oder_xmlString == StringInhalt.XMLString)
            {
                sRueckgabe = ReplaceDisplayTexts(str, rm);
            }
            return sRueckgabe;
        }

        /// <summary>
        /// Liest eine übergebene XML-Datei als Stream ein und läd sie in eine Stringvariable.
        /// </summary>
        /// <param name="str">XML-String bzw. Pfad zur XML-Datei.
        /// Hinweis: Beim Aufruf des Konstruktors muss die XML-Datei auf die untere Ebene des Toplevel-Paketes referenzieren.
        /// Grund: Beim Bilden des Assemblies werden die Dateien auf die Toplevel-Ebene geschoben.</param>
        /// <param name="rm">Die Instanz des ResourceManager, der die übersetzten Namen für das GUI bereithält.</param>
        /// <returns>XMLSring mit den Ersetzen Displaytexten der TrueDBCombos und C1Combos</returns>
        public static string OpenXML(Stream str, ResourceManager rm)
        {
            string sRueckgabe = string.Empty;
            try
            {
                // Disposing the reader also closes the stream passed in by the caller.
                using (StreamReader sr = new StreamReader(str, System.Text.Encoding.UTF8))
                {
                    sRueckgabe = ReplaceDisplayTexts(sr.ReadToEnd(), rm);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and the method then returns an empty string rather
                // than throwing.
                MessageBox.Show(ex.Message);
            }
            return sRueckgabe;
        }

        /// <summary>
        /// Diese Methode geht über eine XML-Datei in der Stringvariablen und ersetzt die Variablen zwischen "{" und "}" mit dem übersetzen String aus dem Resourcefile.
        /// Diese Methode ist erforderlich, um die TrueDBCombos und C1Combos zu übersetzen.
        /// </summary>
        /// <param name="strXML">Der XML-String, der im Resourcefile ersetzt werden soll</param>
        /// <param name="rm">Die Instanz des ResourceManager, der die übersetzten Namen für das GUI bereithält.</param>
        /// <returns>Der übersetzte XMLSring</returns>
        public static string ReplaceDisplayTexts(string strXML, ResourceManager rm)
        {
            Dictionary<string, string> replacements = new Dictionary<string, string>();

            // Matches the shortest run from "{" to the next "}" that contains no further "{", so
            // "{{Name}" yields "{Name}", and the match includes both braces.
            Regex regPattern = new Regex("\\{([^\\{]+)\\}", RegexOptions.IgnoreCase);
            MatchCollection matchCollection = regPattern.Matches(strXML);
            // With no matches the input comes back unchanged as a new string.
            if (matchCollection.Count > 0)
            {
                foreach (Match match in matchCollection)
                {
                    // Strips the leading and trailing brace to get the resource key: "{Speichern}"
                    // gives the key "Speichern".
                    string strValue = match.Value.Substring(1, match.Value.Length - 2);
                    // The same placeholder may occur many times; it is looked up once and every
                    // occurrence is replaced later by StringBuilder.Replace.
                    if (!replacements.ContainsKey(match.Value))
                        replacements.Add(match.Value, rm.GetString(strValue, System.Threading.Thread.CurrentThread.CurrentUICulture));
                }
            }

            StringBuilder sb = new StringBuilder(strXML);
            foreach (KeyValuePair<string, string> kv in replacements)
            {
                // A key with no resource entry, or with an empty translation, leaves the
                // placeholder text in place instead of erasing it.
                if (!string.IsNullOrEmpty(kv.Value))
                {
                    // Replacement runs over the whole text in dictionary order, so a translation
                    // that itself contains another placeholder's text can be replaced again.
                    sb.Replace(kv.Key, kv.Value);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Diese Methode übernimmt die Caption-Texte aus der Benutzerkonfiguration in den serialisierten XML-String und gibt diesen formatiert zurück.
        /// </summary>
        /// <param name="serializedXml">Der serialisierte XML-String</param>
        /// <param name="pathToUserConfigXml">Der Pfad zur Benutzerkonfiguration.xml </param>
        /// <returns>Der formatierte XMLSring</returns>
        public static string getXmlWithOriginalDisplayTexts(string serializedXml, string pathToUserConfigXml)
        {
            XmlDocument serializedXmlDoc = new XmlDocument();
            XmlDocument configXmlDoc = new XmlDocument();
            // A null resolver keeps both loads from fetching external DTDs or entities.
            serializedXmlDoc.XmlResolver = null;
            configXmlDoc.XmlResolver = null;
            configXmlDoc.Load(pathToUserConfigXml);
            serializedXmlDoc.LoadXml(serializedXml);

            // Die Caption tags lesen. wichtig, da in diesem Tags die übersetzen Strings stehen
            XmlNodeList configDocCaptionList = configXmlDoc.GetElementsByTagName("Caption");
            // Das Äquivalent aus der Datei holen
            XmlNodeList serailizedDocCaptionList = serializedXmlDoc.GetElementsByTagName("Caption");
            // Ersetze von Vorne nach hinten die Ennsprechenden Captionpaare
            if (configDocCaptionList.Count == serailizedDocCaptionList.Count)
            {
                for (int i = 0, n = configDocCaptionList.Count; i < n; i++)
                {
                    // Overwrites the translated caption with the one from the user configuration,
                    // so the saved file keeps the untranslated placeholder texts.
                    serailizedDocCaptionList[i].InnerText = configDocCaptionList[i].InnerText;
                }
            }
            // gib String nach dem Formatieren als String zurück.
            return FormatiereXml(serializedXmlDoc);
        }

        // Formatiert einen XML-Dokument
        public static string FormatiereXml(XmlDocument doc)
        {
            StringBuilder strBuilder = new StringBuilder();
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;//Identationen
            settings.IndentChars = "  ";//Einrückungszeichen
            settings.NewLineChars = "\r\n";//Zeilenumbruch
            // Line breaks inside text content are also normalized to CRLF, not only the ones added
            // for indentation.
            settings.NewLineHandling = NewLineHandling.Replace;
            using (XmlWriter writer = XmlWriter.Create(strBuilder, settings))
            {
                // Writing to a StringBuilder makes the XML declaration report UTF-16, whatever
                // encoding the document had.
                doc.Save(writer);
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Liefert die vom Assembly mitgelieferte kosim.config zurück als XmlStream
        /// </summary>
        public static Stream getOriginalKosimConfig()
        {
            // The entry assembly is the host executable, so the resource must be embedded there;
            // GetEntryAssembly is null when called from unmanaged hosts.
            Assembly assembly = Assembly.GetEntryAssembly();
            try
            {
                // Returns null when no resource of that name exists; the caller must check for
                // null and dispose the stream.
                return assembly.GetManifestResourceStream(EmbeddedResourceNamespace + "kosim.config");
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Definiert, ob der String eine XML-Datei (XMLString) oder ein Pfad zur Datei (Pfad) ist.
        /// </summary>
        public enum StringInhalt
        {
            /// <summary>
            /// Enthält die XML-Datei.
            /// </summary>
            XMLString, // Enthält die XML-Datei
            /// <summary>
            /// Enthält den Pfad zur XML-Datei.
            /// </summary>
            Pfad,      // Enthält den Pfad zur XML-Datei
        }
    }
}
