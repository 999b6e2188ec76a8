using System.Collections.Generic;
using System.Xml;
using System.Data;
using Evdania.Gui.Controls;
using System.Text;

namespace Evdania.Viewer.Core
{
  /// <summary>
  /// Diese Datenstruktur enthält die Anweisung zur Interpretation einer DB-Ansicht
  /// zum Zeichnen eines ToolTips
  /// </summary>
  public class Tooltip
  {
    public int ElementtypNr { get; private set; }

    /// <summary>
    /// Liste der Datensätze mit dem Kurznamen als Key; Wird bei 1. Benutzung gefüllt
    /// </summary>
    private Dictionary<string, DataRow> dictTooltipData;
    /// <summary>
    /// Data is loaded lazily on first access and then cached, so later data changes are not seen.
    /// </summary>
    private Dictionary<string, DataRow> DictTooltipData
    {
      get
      {
        if (dictTooltipData == null)
        {
          dictTooltipData = master.GetDataDictionary(ansicht);
        }
        return dictTooltipData;
      }
    }

    private XmlNode xmlAnsicht;
    private string ansicht;

    // Liste der ToolTipRows
    List<TooltipRow> tooltipRows = new List<TooltipRow>();

    private TooltipMaster master;

    public Tooltip(XmlNode xml, XmlDocument xmlDoc, ViewModus modus, TooltipMaster master)
    {
      this.master = master;
      XmlNode node;

      // ElementTypNummer liest aus dem Tooltipnode
      node = xml.SelectSingleNode("@ElementtypNummer");
      ElementtypNr = 0;
      if (node != null)
      {
        string strElementtypNr = xml.SelectSingleNode("@ElementtypNummer").Value;
        // A non-numeric ElementtypNummer throws FormatException; a missing one leaves 0.
        ElementtypNr = int.Parse(strElementtypNr);
      }

      // The Ansicht attribute is required; without it this line throws a NullReferenceException.
      ansicht = xml.SelectSingleNode("@Ansicht").Value;
      string ansichtXpath = string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", ansicht);

      // Tooltip node aufsuchen
      xmlAnsicht = xmlDoc.SelectSingleNode(ansichtXpath);
      if (xmlAnsicht == null)
      {
        throw new System.Exception(string.Format("Ansicht '{0}' für Tooltip nicht gefunden.", ansicht));
      }

      // alle Spalten dorthin parsen
      XmlNodeList spaltenList = xmlAnsicht.SelectNodes("Spalte");
      foreach (XmlNode spalte in spaltenList)
      {
        string name = spalte.SelectSingleNode("@Name").Value;

        // Kurzname interessiert nicht
        bool isVisible = true;
        // The NAME column is the lookup key and never shown as a tooltip row.
        if (name != "NAME")
        {
          XmlNode vis = spalte.SelectSingleNode("@Visible");
          if (vis != null)
          {
            isVisible = bool.Parse(vis.Value);
          }

          if (isVisible)
          {
            vis = spalte.SelectSingleNode("@InternalUse");
            // Internal-use columns are shown only when HE7intern allows it.
            if (vis != null && bool.Parse(vis.Value))
            {
              isVisible = HelperClassGeneral.HE7intern();
            }
          }

          if (isVisible)
          {
            // Neuen Eintrag für die Tooltipzeile erzeugen
            TooltipRow tooltipRow = new TooltipRow();

            // SQL-Spalte mit Datenwert 
            tooltipRow.SQL = name;

            // Display ist dei Beschreibung der ToolTip-Wertes
            node = spalte.SelectSingleNode("@DisplayName");
            if (node != null)
            {
              tooltipRow.Display = node.Value;
            }
            else
            {
              tooltipRow.Display = string.Empty;
            }

            // Unit und Format sind zunächst leer
            tooltipRow.Unit = string.Empty;
            tooltipRow.Format = string.Empty;

            // Nach UnitReference suchen
            node = spalte.SelectSingleNode("@UnitReference");
            if (node != null)
            {
              UnitReference uref = modus.GetUnitReference(node.Value);
              if (uref != null)
              {
                tooltipRow.Unit = uref.Text;
                tooltipRow.Format = uref.Format;
              }
            }

            // Nach einem Explizit vorgegebenen Format und einer expliziten Einheit suchen
            node = spalte.SelectSingleNode("@Format");
            if (node != null)
            {
              tooltipRow.Format = node.Value;
            }
            node = spalte.SelectSingleNode("@Unit");
            if (node != null)
            {
              tooltipRow.Unit = node.Value;
            }


            // Nach einer Enum-Übersetzung suchen
            node = spalte.SelectSingleNode("@Enum");
            if (node != null)
            {
              // Für die Enums sind Übersetzungen hinterlegt
              XmlNodeList nodeList = xmlDoc.SelectNodes(string.Format(
                "/Viewdefinition/Enum[@Name=\"{0}\"]/Wertepaar", node.Value));
              // SelectNodes returns an empty list when nothing matches, so an unknown enum gives
              // an empty translation and its values then produce no line. Duplicate Wert values
              // make Add throw.
              if (nodeList != null)
              {
                tooltipRow.EnumTranslation = new Dictionary<int, string>();
                foreach (XmlNode item in nodeList)
                {
                  int key = int.Parse(item.Attributes["Wert"].Value);
                  tooltipRow.EnumTranslation.Add(key, item.Attributes["DisplayName"].Value);
                }
              }
            }

            // Zeile in die Liste speichern
            tooltipRows.Add(tooltipRow);
          }
        }
      }
    }

    /// <summary>
    /// Haupt-Funktion: baut den Tooltipstring für ein Element zusammen
    /// </summary>
    /// <param name="name"></param>
    /// <param name="html">Prüfung auf die erste Zeile; kein <br> am Anfang vorsehen</param>
    /// <returns></returns>
    public string String(string name, bool html = false)
    {
      StringBuilder sb = new StringBuilder();
      DataRow dataRow;
      string wertText;
      if (DictTooltipData.TryGetValue(name, out dataRow))
      {
        foreach (TooltipRow tr in tooltipRows)
        {
          object wert = dataRow[tr.SQL];
          if (wert != null && wert != System.DBNull.Value)
          {
            // Only doubles use the format, e.g. format F2 turns 3.14159 into 3.14; enum
            // translation is only tried for non-double values.
            if (wert is double)
            {
              wertText = ((double)wert).ToString(tr.Format);
            }
            else if (tr.EnumTranslation != null)
            {
              // A value with no translation leaves wertText null, so that row is skipped.
              tr.EnumTranslation.TryGetValue(System.Convert.ToInt32(wert), out wertText);
            }
            else
            {
              wertText = wert.ToString();
            }

            bool contentWasAppended = false;

            if (!string.IsNullOrEmpty(wertText) && string.IsNullOrEmpty(tr.Display))
            {
              sb.AppendLine(string.Format("  {0} {1}", wertText, tr.Unit));
              contentWasAppended = true;
            }
            else if(!string.IsNullOrEmpty(wertText))
            {
              sb.AppendLine(string.Format("  {0} {1} {2}", tr.Display, wertText, tr.Unit));
              contentWasAppended = true;
            }

            // A br is added only after rows that produced text, so empty values leave no blank
            // lines.
            if (html & contentWasAppended)
              sb.AppendLine("<br>");
          }
        }
      }
      return sb.ToString();
    }
  }
  internal class TooltipRow
  {
    /// <summary>
    /// Name der Datenbankspalte
    /// </summary>
    public string SQL { get; set; }

    /// <summary>
    /// Hinweistext (Überschrift zum Wert)
    /// </summary>
    public string Display { get; set; }

    /// <summary>
    /// Format des Datenfeldes: Anzahl der anzuzeigenden Nachkommastellen
    /// </summary>
    public string Format { get; set; }

    /// <summary>
    /// Einheit: Sonderzeichen etc.
    /// </summary>
    public string Unit { get; set; }

    /// <summary>
    /// ggf. eine Dictionary von Integer auf Texte
    /// </summary>
    public Dictionary<int, string> EnumTranslation { get; set; }
  }
}
