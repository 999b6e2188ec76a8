using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using Evdania.Kosim.Data.Inventory;
using Evdania.IO;

namespace Evdania.Kosim.Misc
{
    public class TransformFehlerLog
    {
        /// <summary>
        /// Holds no state; the instance exists only to call WriteHtml.
        /// </summary>
        public TransformFehlerLog()
        {

        }
        /// <summary>
        /// Erstellt aus einer XML-Errorlogdatei eine gleichnamige Datei mit der Endung .html mit HTML-Markup.
        /// </summary>
        /// <param name="logFileName">XML-Datei farbloses xml-Fehlerlog</param>
        public void WriteHtml(string logFileName)
        {
            // XslTransform is the older XSLT processor type; the stylesheet is compiled here on
            // every call, so each log conversion pays the load cost again.
            XslTransform xfrom = new XslTransform();
            // The HTML file sits next to the log with only the extension swapped, so "errors.xml"
            // becomes "errors.html" and an existing HTML file of that name is overwritten.
            string sHtmlFileName = Path.ChangeExtension(logFileName, ".html");
            try
            {
                // The stylesheet path is relative, so it is resolved against the process working
                // directory, not the folder of the log file.
                xfrom.Load("FehlerLog.xsl");
                // Only XML, XPath and XSLT compile errors are caught below; a missing file or an
                // IO failure propagates to the caller.
                xfrom.Transform(logFileName, sHtmlFileName);
            }
            catch (XmlException ex)
            {
                //Fehler beim Anzeigen der (Fehlerlog)-Datei: (Datei) ist keine XML-Datei
                Console.Write(ex);
            }
            catch (XPathException ex)
            {
                //Fehler beim Zugriff auf die Fehlerlog-Datei: (Datei) ist keine normale Errorlog-Datei
                Console.Write(ex);
            }
            catch (XsltCompileException ex)
            {
                //Fehler bei der Verarbeitung von der Fehlerlog-Datei: (Datei) verfuegt nicht ueber die richtige logische Struktur
                Console.Write(ex);
            }

        }
    }
}
