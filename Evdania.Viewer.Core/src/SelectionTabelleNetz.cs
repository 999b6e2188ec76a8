/*
 * Keeps a DataTable shown as a grid and the selection in a network view in step, in both
 * directions. The view is either a GIS view (m_DsView) or, when that is null, a Northwoods GoView.
 * FilterTabelle turns the keys of the selected objects into a RowFilter on the table, and
 * SelectNetz reads that RowFilter back to select the matching nodes or links. Tabelle, DataTable
 * and ViewModus must be set before either call; object type and key column come from the setters
 * or are read once from the ViewModus XML by ReadViewModus. SqlHelper separately picks an SQL
 * statement by database dialect and reads the evaluation type from the database.
 */
using Evdania.Viewer.Core.Viewer;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;

namespace Evdania.Viewer.Core
{
  /// <summary>
  /// All configuration is write-only from outside and is read only by the filter and selection
  /// methods below.
  /// </summary>
  public class SelectionTabelleNetz : ISelectionTabelleNetz
  {
    private Northwoods.Go.GoView m_GoView;
    private Gis.UI.EvdaniaView m_DsView;
    private string m_Tabelle;
    private string m_TabelleAnsicht;
    private string m_Column;
    private string m_Objekttyp;
    private DataTable m_DataTable;
    private ViewModus m_ViewModus;

    /// <summary>
    /// Caches the ReadViewModus result, with null meaning not read yet, so the XML lookup runs at
    /// most once per instance. Later changes to Tabelle or TabelleAnsicht do not trigger a new
    /// lookup.
    /// </summary>
    private bool? m_bReadViewModus = null;

    public string Objekttyp
    {
      set { m_Objekttyp = value; }
    }
    public string Column
    {
      set { m_Column = value; }
    }
    public string Tabelle
    {
      set { m_Tabelle = value; }
    }
    public string TabelleAnsicht
    {
      set { m_TabelleAnsicht = value; }
    }
    public DataTable DataTable
    {
      set { m_DataTable = value; }
    }
    public ViewModus ViewModus
    {
      set { m_ViewModus = value; }
    }
    /// <param name="goView"></param>
    /// <param name="dsView"></param>
    public SelectionTabelleNetz(Northwoods.Go.GoView goView, Gis.UI.EvdaniaView dsView)
    {
      m_GoView = goView;
      m_DsView = dsView;
    }

    /// <summary>
    /// Returns false unless Tabelle, DataTable and ViewModus are set. If object type or key column
    /// is still missing, the outcome is the cached ReadViewModus result, which may also fill both
    /// fields. If both were set through the setters, the XML is never consulted.
    /// </summary>
    private bool FilterMoeglich()
    {
      bool result = true;

      if (m_Tabelle == null || m_DataTable == null || m_ViewModus == null)
      {
        return false;
      }

      if (m_Objekttyp == null || m_Column == null)
      {
        if (m_bReadViewModus == null)
        {
          m_bReadViewModus = ReadViewModus();
        }
        result = (bool)m_bReadViewModus;
      }

      return result;
    }

    /// <summary>
    /// True only when filtering is possible and the active view has a selection: ExistsSelection of
    /// the GIS view if present, otherwise a non-empty GoView selection.
    /// </summary>
    public bool FilterVorhanden()
    {
      bool result = FilterMoeglich();
      if (result)
      {
        if (m_DsView != null)
        {
          result = m_DsView.ExistsSelection;
        }
        else
        {
          result = (m_GoView.Selection.Count > 0);
        }
      }
      return result;
    }

    /// <summary>
    /// Collects the keys of the selected objects of type m_Objekttyp and filters the table to rows
    /// whose key column holds one of them. Only "Knoten" and "Kante" are read from the GoView; the
    /// other types are read only from the GIS view, and an unknown type yields no keys.
    /// </summary>
    public bool FilterTabelle()
    {
      bool result = FilterMoeglich();
      if (!result)
        return false;


      List<string> keys = new List<string>();
      if (m_Objekttyp == "Knoten")
      {
        if (m_DsView != null)
          keys.AddRange((m_DsView as Gis.Viewer.EvdaniaViewerView).GetListSelected<Gis.Viewer.MapNode>());
        else
        {
          foreach (Northwoods.Go.GoObject goObject in m_GoView.Selection)
          {
            if (goObject is IViewerNode)
            {
              keys.Add((goObject as IViewerNode).Name);
            }
          }
        }
      }
      else if (m_Objekttyp == "Kante")
      {
        if (m_DsView != null)
          keys.AddRange((m_DsView as Gis.Viewer.EvdaniaViewerView).GetListSelected<Gis.Viewer.MapLink>());
        else
        {
          foreach (Northwoods.Go.GoObject goObject in m_GoView.Selection)
          {
            if (goObject is DiagramLink)
            {
              keys.Add((goObject as DiagramLink).Name);
            }
          }
        }
      }
      else if (m_Objekttyp == "Einzeleinleiter")
      {
        if (m_DsView != null)
          keys.AddRange((m_DsView as Gis.Viewer.EvdaniaViewerView).GetListSelected<Gis.Viewer.MapEinzeleinleiter>());
      }
      else if (m_Objekttyp == "Aussengebiet")
      {
        if (m_DsView != null)
          keys.AddRange((m_DsView as Gis.Viewer.EvdaniaViewerView).GetListSelected<Gis.Viewer.MapAussengebiet>());
      }
      else if (m_Objekttyp == "Strassenablauf")
      {
        if (m_DsView != null)
          keys.AddRange((m_DsView as Gis.Viewer.EvdaniaViewerView).GetListSelected<Gis.Viewer.MapStrassenablauf>());
      }
      else if (m_Objekttyp == "Einzelflaeche")
      {
        if (m_DsView != null)
          keys.AddRange((m_DsView as Gis.Viewer.EvdaniaViewerView).GetListSelected<Gis.Viewer.MapEinzelflaeche>());
      }
      else if (m_Objekttyp == "Einzugsflaeche")
      {
        if (m_DsView != null)
          keys.AddRange((m_DsView as Gis.Viewer.EvdaniaViewerView).GetListSelected<Gis.Viewer.MapEinzugsflaeche>());
      }
      else if (m_Objekttyp == "Regenschreiber")
      {
        if (m_DsView != null)
          keys.AddRange((m_DsView as Gis.Viewer.EvdaniaViewerView).GetListSelected<Gis.Viewer.MapRegenschreiber>());
      }
      else if (m_Objekttyp == "Regenwasserbehandlung")
      {
        if (m_DsView != null)
          keys.AddRange((m_DsView as Gis.Viewer.EvdaniaViewerView).GetListSelected<Gis.Viewer.MapRegenwasserbehandlung>());
      }

      // For keys A and O'B with column NAME this builds NAME in ('A','O''B'); quotes are doubled
      // because filter literals are delimited by single quotes.
      StringBuilder stringBuilder = new StringBuilder();

      foreach (string key in keys)
      {
        if (stringBuilder.Length == 0)
        {
          stringBuilder.Append(m_Column + " in (");
        }
        else
        {
          stringBuilder.Append(",");
        }

        stringBuilder.Append("'");
        stringBuilder.Append(key.Replace("'", "''"));
        stringBuilder.Append("'");
      }

      // With no keys the builder stays empty, so after the message the RowFilter is set to an
      // empty string, which removes any filter and shows all rows; result stays true in that case.
      if (keys.Count > 0)
      {
        stringBuilder.Append(")");
      }
      else
      {
        System.Windows.Forms.MessageBox.Show(Core.Properties.Resources.KeineSelektionVorhanden);
      }

      // An expression the DataView cannot parse or evaluate, for example an unknown column name,
      // throws here; it is shown, logged and turned into false.
      try
      {
        m_DataTable.DefaultView.RowFilter = stringBuilder.ToString();
      }
      catch (System.Exception ex)
      {
        System.Windows.Forms.MessageBox.Show(Properties.Resources.FehlerImFilterausdruck + ": " + ex.Message);
        Evdania.IO.Logger.Log.Message(ex);
        result = false;
      }

      return result;
    }

    /// <summary>
    /// Reverse direction: evaluates the current RowFilter to find the matching rows, clears the
    /// view's selection and selects the corresponding objects. Only "Kante" and "Knoten" change the
    /// selection; other types return true with the selection untouched.
    /// </summary>
    public bool SelectNetz()
    {
      bool result = FilterMoeglich();
      if (!result)
        return result;

      if (m_DataTable.DefaultView.RowFilter == null)
        return true;
      
      // Applies the same expression to the table itself, giving the matching rows as an array so
      // each key value can be looked up in the view.
      DataRow[] selectedRows = m_DataTable.Select(m_DataTable.DefaultView.RowFilter);

      if (m_Objekttyp == "Kante")
      {
        if (m_DsView != null)
        {
          m_DsView.NetzansichtClearSelection();
          List<string> lstSelection = new List<string>();
          foreach (DataRow dr in selectedRows)
          {
            lstSelection.Add(dr[m_Column].ToString());
          }
          (m_DsView as Gis.Viewer.EvdaniaViewerView).SelectLinks(lstSelection);
        }
        else
        {
          m_GoView.Selection.Clear();
          foreach (DataRow dr in selectedRows)
          {
            // Rows whose key has no link in the document are skipped without notice.
            Northwoods.Go.GoObject node = DiagramLink.FindGoObject(dr[m_Column].ToString(), m_GoView.Document);
            if (node != null)
            {
              m_GoView.Selection.Add(node);
            }
          }
        }
      }
      else if (m_Objekttyp == "Knoten")
      {
        if (m_DsView != null)
        {
          m_DsView.NetzansichtClearSelection();
          List<string> lstSelection = new List<string>();
          foreach (DataRow dr in selectedRows)
          {
            lstSelection.Add(dr[m_Column].ToString());
          }
          (m_DsView as Gis.Viewer.EvdaniaViewerView).SelectNodes(lstSelection);
        }
        else
        {
          m_GoView.Selection.Clear();
          foreach (DataRow dr in selectedRows)
          {
            // Nodes are looked up the same way; the found IViewerNode is added to the selection as
            // a GoObject.
            IViewerNode node = DiagramNode<ViewerNode>.FindNode(dr[m_Column].ToString(), m_GoView.Document);
            if (node != null)
            {
              m_GoView.Selection.Add(node as Northwoods.Go.GoObject);
            }
          }
        }
      }

      return result;
    }

    public bool ReadViewModus()
    {
      bool bResult = true;

      string xPath;
      XmlNode xmlNameNode = null;
      try
      {
        if (m_TabelleAnsicht != null)
        {
          // m_Tabelle and m_TabelleAnsicht go into the XPath as they are, so a value that makes
          // the expression invalid throws and ends in the catch with false.
          xPath = string.Format("/Viewdefinition/{0}[@Name=\"{1}\"]", m_TabelleAnsicht, m_Tabelle);
          xmlNameNode = m_ViewModus.Config.SelectSingleNode(xPath + "/@Name");
        }
        else
        {
          xPath = string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", m_Tabelle);
          xmlNameNode = m_ViewModus.Config.SelectSingleNode(xPath + "/@Name");
          if(xmlNameNode == null)
          {
            xPath = string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", m_Tabelle);
            xmlNameNode = m_ViewModus.Config.SelectSingleNode(xPath + "/@Name");
          }
        }

        // TabellenParameter holen
        if (xmlNameNode != null)
        {
          XmlNode node;

          // xPath is absolute, so it is evaluated from the document root even though it is called
          // on the attribute node. Attributes found here override values set through the setters.
          node = xmlNameNode.SelectSingleNode(xPath + "/@Objekttyp");
          if (node != null)
          {
            m_Objekttyp = node.Value;
          }

          node = xmlNameNode.SelectSingleNode(xPath + "/@PKeySpalte");
          if (node != null)
          {
            m_Column = node.Value;
          }
        }

        // fehlende Einstellungen durch Standardwerte ersetzen
        if (m_Column == null)
        {
          // Without a PKeySpalte attribute or a column from the setter, the key column defaults to
          // NAME.
          m_Column = "NAME";
        }

        // A missing object type has no default, so the table cannot be filtered and the result is
        // false.
        if (m_Objekttyp == null)
        {
          bResult = false;
        }
      }
      catch (System.Exception)
      {
        // Any exception, including a missing Config, gives false, which FilterMoeglich then
        // caches.
        return false;
      }

      return bResult;
    }
  }
  /// <summary>
  /// Static helpers for choosing an SQL statement by database dialect and for reading the
  /// evaluation type from the database.
  /// </summary>
  public static class SqlHelper
  {
    /// <summary>
    /// Liefert das für den angegebenen Datenbanktype passende Statement
    /// aus der Liste der angegebenen Statements.    
    /// </summary>
    /// <param name="sqlExpressions">Liste der sqlexpressions</param>
    /// <param name="dbType"></param>
    /// <returns>
    /// Gibt das Statement, das zu einem angegebenen SQL-Dialekt passt
    /// ODER
    /// in einer der Sql-Expressions dialect="unspecified" (0) enthält
    /// nachrangig wird das erste Statement genommen
    /// </returns>
    public static string GetSuitableSqlStatement(List<Report.SingleSqlExpression> sqlExpressions, Extran.Database.EnumDbManagerType dbType)
    {
      // keine Express, keine Rückgabe
      if (sqlExpressions == null || !sqlExpressions.Any())
        return null;

      // diesen Dialekt zum Datenbanktype suchen
      Report.SqlDialect requestedDialect = Report.SqlDialect.firebird;
      // Every database type other than SQLite is treated as Firebird.
      if (dbType == Extran.Database.EnumDbManagerType.SQLite)
      {
        requestedDialect = Report.SqlDialect.sqlite;
      }

      // Rückgabe Variable
      Report.SingleSqlExpression relevantExpression = null;
      // Picks the first entry with the exact dialect; failing that, the last unspecified entry,
      // since each later unspecified one overwrites the earlier. Example with [unspecified A,
      // firebird B, unspecified C]: for SQLite A then C is kept, result C; for Firebird A then B
      // and stop, result B. With no exact or unspecified entry the result is null.
      foreach (Report.SingleSqlExpression singleExpression in sqlExpressions)
      {
        // passender dialect
        if (singleExpression.Dialect == requestedDialect || singleExpression.Dialect == Report.SqlDialect.unspecified)
        {
          relevantExpression = singleExpression;

          // wenns der richtige Dialekt ist, sind wir zufrieden
          if (relevantExpression.Dialect == requestedDialect)
            break;
        }
      }

      return relevantExpression?.Value;
    }

    /// <summary>
    /// Liefert das für den angegebenen Datenbanktype passende Statement
    /// aus der Liste der angegebenen Statements.    
    /// </summary>
    /// <param name="sqlExpressions">Liste der sqlexpressions</param>
    /// <param name="dbType"></param>
    /// <returns>
    /// Gibt das Statement, das zu einem angegebenen SQL-Dialekt passt
    /// ODER
    /// in einer der Sql-Expressions dialect="unspecified" (0) enthält
    /// nachrangig wird das erste Statement genommen
    /// </returns>
    public static string GetSuitableSqlStatement(List<Viewer.SingleSqlExpression> sqlExpressions, Extran.Database.EnumDbManagerType dbType)
    {
      // keine Express, keine Rückgabe
      if (sqlExpressions == null || !sqlExpressions.Any())
        return null;

      // diesen Dialekt zum Datenbanktype suchen
      SqlDialect requestedDialect = SqlDialect.firebird;
      if (dbType == Extran.Database.EnumDbManagerType.SQLite)
      {
        requestedDialect = SqlDialect.sqlite;
      }

      // Rückgabe Variable
      SingleSqlExpression relevantExpression = null;
      // Same choice as the overload above, for the expression types of the Viewer namespace.
      foreach (SingleSqlExpression singleExpression in sqlExpressions)
      {
        // passender dialect
        if (singleExpression.Dialect == requestedDialect || singleExpression.Dialect == SqlDialect.unspecified)
        {
          relevantExpression = singleExpression;

          // wenns der richtige Dialekt ist, sind wir zufrieden
          if (relevantExpression.Dialect == requestedDialect)
            break;
        }
      }

      return relevantExpression?.Value;
    }

    /// <summary>
    /// Reads the variable Function from EVDANIA$VARIABLEN, looking only at the first row. Minimum,
    /// Maximum, Differenz, Summe and OTTKOE give true and a localized label in strTyp; no row, NULL
    /// or any other value gives false and an empty string.
    /// </summary>
    public static bool IstErgebnisAuswertung(Extran.Database.DirectDatabase db, out string strTyp)
    {
      bool bResult = false;
      strTyp = string.Empty;
      System.Data.Common.DbDataReader dr = db.ReadSelect("SELECT INHALT FROM EVDANIA$VARIABLEN WHERE NAME = 'Function'");
      if (dr.Read() && !dr.IsDBNull(0))
      {
        switch (dr.GetString(0))
        {
          case "Minimum":
            strTyp = Properties.Resources.ErgAuswertungMinimum;
            bResult = true;
            break;
          case "Maximum":
            strTyp = Properties.Resources.ErgAuswertungMaximum;
            bResult = true;
            break;
          case "Differenz":
            strTyp = Properties.Resources.ErgAuswertungDifferenz;
            bResult = true;
            break;
          case "Summe":
            strTyp = Properties.Resources.ErgAuswertungSumme;
            bResult = true;
            break;
          case "OTTKOE":
            strTyp = Properties.Resources.ErgAuswertungOtterKoeniger;
            bResult = true;
            break;
        }
      }
      return bResult;
    }

    /// <summary>
    /// Turns each XML node into an expression holding its InnerText. The Dialect attribute must
    /// equal the enum name exactly, firebird or sqlite with case, otherwise the entry counts as
    /// unspecified and thus fits every database. Null or empty input gives an empty list, never
    /// null.
    /// </summary>
    public static List<Viewer.SingleSqlExpression> GetSqlStatements(XmlNodeList nodes)
    {
      List<Viewer.SingleSqlExpression> result = new List<SingleSqlExpression>();
      if (nodes == null || nodes.Count < 1)
      {
        return result;
      }
      foreach (XmlNode node in nodes)
      {
        SqlDialect dialect = SqlDialect.unspecified;
        XmlAttribute dialectAttribute = node.Attributes?["Dialect"];
        if (dialectAttribute != null)
        {
          if (dialectAttribute.Value == SqlDialect.firebird.ToString())
          {
            dialect = SqlDialect.firebird;
          }
          else if (dialectAttribute.Value == SqlDialect.sqlite.ToString())
          {
            dialect = SqlDialect.sqlite;
          }
        }

        // Statement anhängen
        SingleSqlExpression expression = new SingleSqlExpression()
        {
          Dialect = dialect,
          Value = node.InnerText
        };

        result.Add(expression);
      }

      return result;
    }

    /// <summary>
    /// Combines parsing and choice, so null or empty input yields null.
    /// </summary>
    public static string GetSuitableSqlStatement(XmlNodeList nodes, Extran.Database.EnumDbManagerType dbType)
    {
      var expressions = GetSqlStatements(nodes);
      return GetSuitableSqlStatement(expressions, dbType);
    }
  }
}
