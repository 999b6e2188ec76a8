using System;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Inventory.Classifiers;
using Evdania.Kosim.Data.Inventory.Classifiers.Controls;
using Evdania.Kosim.Data.Inventory.Classifiers.EmissionDatabase;
using Evdania.Kosim.Data.Inventory.Classifiers.Technology;
using Evdania.Kosim.Data.Inventory.Classifiers.Sector;
using Evdania.Kosim.Data.Inventory.Classifiers.Projections;
using Evdania.Kosim.Data.Inventory.CollectionList;
using Evdania.Kosim.Data.Inventory.EIProject;
using Evdania.Kosim.Data.Inventory.EIProject.Projections;
using Evdania.Kosim.Data.Inventory.EmissionInventory.EmissionMeasures;
using Evdania.Kosim.Data.Inventory.EmissionInventory;
using Evdania.Kosim.Data.Inventory.EmissionInventory.Projections;
using Evdania.Kosim.Data.Inventory.Errors;
using Evdania.Kosim.Data.Inventory.Help;
using Evdania.Kosim.Data.Inventory.Layers;
using Evdania.Kosim.Data.Inventory.Optimization;
using Evdania.Kosim.Data.Inventory.Output;
using Evdania.Kosim.Data.Inventory.Output.InventoryReport;
using Evdania.Kosim.Data.Inventory.Technology;
using Evdania.Kosim.Data.Inventory.Project;
using Evdania.Kosim.Data.Inventory.Project.Protocol;
using Evdania.Kosim.Data.Inventory.Data;
using Evdania.Kosim.Data.Inventory.Data.Emissions;
using Evdania.Kosim.Data.Inventory.Data.Information;
using Evdania.Kosim.Data.Inventory.Data.Population;
using Evdania.Kosim.Data.Inventory.References;
using Evdania.Kosim.Data.Inventory.Sector;
using Evdania.Kosim.Data.Inventory.Security;
using Evdania.Kosim.Data.Inventory.Views;
using Evdania.Kosim.Data.TimeSeries.CalculationTimeSeries;
using Evdania.Kosim.Data.TimeSeries.DataTimeSeries;
using Evdania.Kosim.Data.TimeSeries.ObjectData;
using Evdania.Kosim.Data.TimeSeries.ParameterData;
using Evdania.Kosim.Data.TimeSeries.Samples;
using Evdania.Kosim.Data.TimeSeries.Validation;
using Evdania.Kosim.Data.TimeSeriesCalculation;
using Evdania.Kosim.Data.Emissions;
using Evdania.Kosim.Data.AreaSource;
using Evdania.IO;
using Evdania.BaseStructures;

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
