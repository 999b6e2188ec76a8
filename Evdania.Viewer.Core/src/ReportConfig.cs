using Evdania.Viewer.Core.Report;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System;

namespace Evdania.Viewer.Core
{
  /// <summary>
  /// Klasse unterstützt das Laden von einer Reportkonfiguration
  /// </summary>
  public class ReportConfig
  {
    /// <summary>
    /// Es wird versucht ein Bericht mit der angegebenen ConfigName zu lesen
    /// Es wird dabei mittels XML-Inklusion alle unter dem Include-Tag angegebenen Configdateien
    /// geladen und deserialisiert. Die Abfrage erfolgt als Klassenvariable von Evdania.Viewer.Core.Report.Bericht
    /// </summary>
    /// <param name="configFile">Name der Configfile</param>
    /// <param name="custom">Bool. Wert, ob Custom-Verzeichnis verwendet werden soll oder nicht</param>
    /// <param name="docConfigFile">XmlDocument der Configfile</param>
    /// <param name="message">Eine Message wird angezeigt falls etwas nicht korrekt aufgeht.</param>
    /// <returns>Business Objekt Bericht welches die angeforderte Konfiguration enthält oder null im Fehlerfall</returns>
    public static Bericht GetBericht(string configFile, bool custom, out XmlDocument docConfigFile, out string message)
    {
      Bericht bericht = null;
      message = string.Empty;

      // Null means the main file was not found; the message then names the missing file.
      docConfigFile = ConfigFile.OpenXML(configFile, false, custom);
      if (docConfigFile != null)
      {
        XmlNode berichtenNode = docConfigFile.SelectSingleNode("/Bericht");

        foreach (XmlNode includeNode in docConfigFile.SelectNodes("/Bericht/Include"))
        {
          Boolean include_embedded = true;
          // Include is embedded unless an Embedded attribute exists with a value other than
          // "true".
          if (includeNode.Attributes["Embedded"] != null && includeNode.Attributes["Embedded"].Value != "true")
          {
            include_embedded = false;
          }

          XmlDocument xmlInclude = null;
          try
          {
            xmlInclude = ConfigFile.OpenXML(includeNode.InnerText, include_embedded, false);
          }
          catch (Exception logger)
          {
            Evdania.IO.Logger.Log.Message(logger);
          }

          // A missing include is logged and only the last such message is returned; the rest of
          // the report still loads.
          if (xmlInclude == null)
          {
            message = String.Format(Properties.Resources.IncludeNotFound, includeNode.InnerText);
            Evdania.IO.Logger.Log.Message(message);
          }
          else
          {
            // The children of the include root are copied into /Bericht.
            foreach (XmlNode einzelnerBericht in xmlInclude.DocumentElement.ChildNodes)
            {
              XmlNode einzelnerBerichtImportiert = docConfigFile.ImportNode(einzelnerBericht, true);
              berichtenNode.AppendChild(einzelnerBerichtImportiert);
            }
          }
        }

        // The merged document is reparsed with no resolver, so it cannot load any further external
        // resources.
        XmlTextReader xmlReader = new XmlTextReader(new StringReader(docConfigFile.OuterXml));
        xmlReader.XmlResolver = null;

        XmlSerializer ser = new XmlSerializer(typeof(Bericht));
        // A document that does not fit Bericht throws here to the caller.
        bericht = (Bericht)ser.Deserialize(xmlReader);
      }
      else
      {
        message = string.Format(Properties.Resources.BerichtConfigFehlt, configFile, configFile);
      }
      return bericht;
    }
  }
}
