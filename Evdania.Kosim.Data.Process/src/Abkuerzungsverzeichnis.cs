/*
 * Loads the abbreviation list into the process data set's Abkuerzung table from an XML resource
 * embedded in the assembly. Read skips the load when the table already has rows. Otherwise it
 * replaces {key} markers in the XML text with localized strings through ReplaceDisplayTexts and
 * hands the result to ReadXML. ReadXML, ReadAbkuerzungsverzeichnis and ReadAbkuerzung then advance
 * one shared XmlTextReader: each level looks for the next element it handles and passes the reader
 * down, and a row is only added when its closing Abkuerzung tag is reached.
 */
using System.Text;
using System.Data;
using System.Xml;
using System.Diagnostics;
using System.IO;
using System;
using System.Reflection;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process.Properties;
using System.Text.RegularExpressions;
using Evdania.IO;
using System.Resources;
using System.Collections.Generic;
using System.Xml.Schema;
using System.Threading;

namespace Evdania.Kosim.Data.Process
{
    public class Abkuerzungsverzeichnis
    {
        public Abkuerzungsverzeichnis() { }
        #region Row
        #region Init
        /// <summary>
        /// The ID comes from ProcessManager.GetFreeID, so every parsed entry uses up one ID.
        /// </summary>
        private static void RowInit(ref KosimProcess.AbkuerzungRow row)
        {
            row.ID = ProcessManager.GetFreeID();
            row.Langtext = "";
            row.Einheit = "";
            row.Kuerzel = "";
            row.Kuerzel_tief = "";
            row.Teil = 0;
        }
        #endregion
        #endregion

        #region Read
        public static void Read(ref ProcessManager manager)
        {
            // Any existing row counts as already loaded, so repeated calls do not add duplicate
            // entries.
            if (manager.dsKosimProcess.Abkuerzung.Rows.Count > 0)
                return;
            Assembly myAssembly = Assembly.GetExecutingAssembly();
                string strAbkXml= "";
                // Any exception while loading is caught and ignored. Rows added before the failure
                // stay in the table, and Read returns without reporting anything.
                try
                {
                    // The resource name must match the embedded file's full manifest name exactly.
                    using (StreamReader stremReader = new StreamReader(myAssembly.GetManifestResourceStream("Evdania.Kosim.Data.Process.Abkuerzungsverzeichnis.xml")))
                    {
                        strAbkXml = stremReader.ReadToEnd();
                        // Markers are replaced in the raw text before parsing, so localized
                        // strings end up as ordinary element content.
                        strAbkXml = ReplaceDisplayTexts(strAbkXml, Resources.ResourceManager);
                        // The edited text is encoded again as UTF-8 bytes so the XML reader can
                        // read it from a stream.
                        Stream xmlStream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(strAbkXml));
                        ReadXML(ref manager, xmlStream);
                    }
                }
                catch {
                }
        }
        /// <summary>
        /// Collects every distinct {key} marker, looks up key in rm for the current UI culture and
        /// replaces all copies of the marker. For example, "{Xyz}" is looked up as "Xyz".
        /// </summary>
        public static string ReplaceDisplayTexts(string strXML, ResourceManager rm)
        {
            Dictionary<string, string> replaceText = new Dictionary<string, string>();
            // A match starts at '{' and contains no further '{' before its closing '}'.
            Regex regMarkers = new Regex(@"\{([^\{]+)\}", RegexOptions.IgnoreCase);
            MatchCollection lstMatches = regMarkers.Matches(strXML);
            if (lstMatches.Count > 0)
            {
                foreach (Match curMatch in lstMatches)
                {
                    // Removes the opening and closing braces to get the resource key.
                    string searchKey = curMatch.Value.Substring(1, curMatch.Value.Length - 2);
                    // A marker that appears several times is looked up only once;
                    // StringBuilder.Replace below then replaces every copy.
                    if(!replaceText.ContainsKey(curMatch.Value))
                        replaceText.Add(curMatch.Value, rm.GetString(searchKey, System.Threading.Thread.CurrentThread.CurrentUICulture));
                }
            }
            StringBuilder sbXml = new StringBuilder(strXML);
            foreach (KeyValuePair<string, string> curRepl in replaceText)
            {
                // When a key has no resource or maps to an empty string, the marker stays in the
                // text unchanged.
                if (!string.IsNullOrEmpty(curRepl.Value))
                {
                    sbXml.Replace(curRepl.Key, curRepl.Value);
                }               
            }
            return sbXml.ToString();
        }        
        private static void ReadXML(ref ProcessManager manager, Stream xmlStream)
        {
            // With no stream there is nothing to parse, so the error is passed to
            // ProcessManager.ReaderException and the table stays empty.
            if (xmlStream == null)
            {
                ProcessManager.ReaderException(ref manager, null);
                return;
            }

            XmlTextReader tr = new XmlTextReader(xmlStream);
            // Without a resolver, the reader does not fetch external DTDs or entities while
            // parsing.
            tr.XmlResolver = null;
            while (tr.Read())
            {
                if (tr.NodeType == XmlNodeType.Element && tr.Name.CompareTo("Abkuerzungsverzeichnis") == 0)
                    ReadAbkuerzungsverzeichnis(ref manager, ref tr);
            }
            tr.Close();
        }

        private static void ReadAbkuerzungsverzeichnis(ref ProcessManager manager, ref XmlTextReader tr)
        {
            // Keeps reading until the whole document is consumed, not just until this element
            // ends. Once it returns, ReadXML's own loop finds nothing more.
            while (tr.Read())
            {
                if (tr.NodeType == XmlNodeType.Element && tr.Name.CompareTo("Abkuerzung") == 0)
                    ReadAbkuerzung(ref manager, ref tr);
            }
        }

        private static void ReadAbkuerzung(ref ProcessManager manager, ref XmlTextReader tr)
        {
            KosimProcess.AbkuerzungRow procRow = manager.dsKosimProcess.Abkuerzung.NewAbkuerzungRow();
            RowInit(ref procRow);
            // Reads until the matching end tag. Child elements with other names are skipped, and
            // their columns keep the RowInit defaults.
            while (tr.Read())
            {
                string str = string.Intern(tr.Name);
                switch (tr.NodeType)
                {
                    case XmlNodeType.Element: //Start-Tag
                        // Names are matched exactly, with case, so an element written as
                        // "Kuerzel_tief" would not fill Kuerzel_tief.
                        if (tr.Name.CompareTo("Langtext") == 0)
                            procRow.Langtext = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Einheit") == 0)
                            procRow.Einheit = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Kuerzel") == 0)
                            procRow.Kuerzel = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Kuerzel_Tief") == 0)
                            procRow.Kuerzel_tief = XMLHelper.getElementString(tr);
                        else if (tr.Name.CompareTo("Teil") == 0)
                            procRow.Teil = XMLHelper.getElementInt32(tr);
                        break;
                    case System.Xml.XmlNodeType.EndElement: //End-Tag
                        // The row is added only here. If the document ends before this tag, the
                        // partly filled row is dropped.
                        if (tr.Name.CompareTo("Abkuerzung") == 0)
                        {
                            manager.dsKosimProcess.Abkuerzung.AddAbkuerzungRow(procRow);
                            return;
                        }
                        break;
                }
            }
        }
        #endregion

        #region Misc

        public static int GetDSCount(ref KosimProcess dsKosimProcess)
        {
            // The default view shows current rows, so deleted rows are not counted.
            DataView view = new DataView(dsKosimProcess.Abkuerzung);
            return view.Count;
        }
        #endregion
    }
}
