/*
 * Lets the user pick a graph definition from the XML nodes passed in, choose the element for it
 * from query-filled lists, and then open it as a UcShowGraph. The constructor fills cbTyp with the
 * definitions the current program version and mode allow. Choosing an entry sets ganglinie and
 * refills cbElementTyp, which loads the variable lists through Variablenauswahl. Changes to the
 * filter text or group reload only the variable 1 list. btnShow, or any selection change while
 * btnShow is hidden, calls DoShowGanglinie to run the definition's SQL. The form shares ganglinie,
 * a per-query cache and the current group across its handlers, and it hides instead of closing so
 * that it can be reused.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Text;
using System.Windows.Forms;
using System.Xml;

using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.Core.Viewer;

using HEManagerInterface;


namespace Evdania.Viewer.Core
{
  public partial class FrmSelectGraph : FrmStandardFensterBasis
  {
    /// <summary>
    /// Graph definitions as given. Each node needs a DisplayName attribute, because selection
    /// matches nodes by that text.
    /// </summary>
    private XmlNodeList definitionen;
    /// <summary>
    /// Currently chosen definition, or null before a match. Variablenauswahl and DoShowGanglinie
    /// return at once while it is null.
    /// </summary>
    private XmlNode ganglinie;
    /// <summary>
    /// Konstante children of the current definition; only their count is used, to decide whether
    /// chkKonstanten is offered.
    /// </summary>
    private XmlNodeList listeKonstanten;
    /// <summary>
    /// Loaded lists keyed by the final query text. A query rewritten with a join gets its own
    /// entry, separate from the plain query, and name or group filtering never queries again.
    /// </summary>
    private readonly Dictionary<String, DataTable> auswahlisten;
    /// <summary>
    /// Optional factory for the manager that hosts a new graph; when null the graph is placed
    /// without a manager.
    /// </summary>
    private readonly GetUcManager ucManagerDelegate;
    /// <summary>
    /// Assigned only at the end of the constructor; everything that reads it runs after ganglinie
    /// is set, so the null period does no harm.
    /// </summary>
    private DatenbankManager datenbank;
    /// <summary>
    /// Group name passed to Variablenauswahl. The "(all)" entry is stored here too, but
    /// Variablenauswahl ignores the group while cbGruppe is at index 0.
    /// </summary>
    private String currentGroup = String.Empty;

    public FrmSelectGraph(XmlNodeList xmlGanglinien, GetUcManager ucManagerDelegate)
    {
      InitializeComponent();
      this.definitionen = xmlGanglinien;
      this.ucManagerDelegate = ucManagerDelegate;

      // When true, definitions marked HE7intern are offered as well.
      bool externGeneriert = HelperClassGeneral.HE7intern();

      foreach (XmlNode node in definitionen)
      {
        XmlNode node2 = node.SelectSingleNode("@AbVersion");
        // A definition without AbVersion always passes this check; otherwise it passes only if
        // Programmversion.CompareTo the attribute text gives zero or more.
        if (node2 == null || ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmversion.CompareTo(node2.Value) >= 0)
        {
          // AbVersion im DatenVersionsSatz gespeichert angegeben: Ganglinie wird nur angezeigt, wenn die aktuelle 
          // Programmversion gleich oder groeszer der Programmversion im DatenVersionsSatz ist.
          XmlNode attributeHE7intern = node.SelectSingleNode("@HE7intern");
          // Only HE7intern exactly "true" hides a definition outside the internal mode; "True" or
          // "1" still shows it. Each added node must carry DisplayName. cbTyp is Sorted, so
          // entries appear alphabetically, not in document order.
          if (attributeHE7intern == null || externGeneriert || !(attributeHE7intern.Value == "true"))
          {
            // interne Ganglinien nur anbieten, wenn HE7intern in der Prozessliste eingetragen ist.
            cbTyp.Items.Add(node.Attributes["DisplayName"].Value);
          }
        }
      }

      lblDateiname.Text = ViewerManager.Manager.AktuelleDatenbank.Basename;

      auswahlisten = new Dictionary<String, DataTable>();

      // Index 0 is always the "(all)" entry, and the group filter relies on that position.
      this.cbGruppe.Items.Add(String.Format("({0})", Resources.Alle));
      List<String> gruppennamen = ViewerManager.Manager.AktuelleDatenbank.DB.Gruppen.GetList();
      foreach (string gruppenname in gruppennamen)
      {
        this.cbGruppe.Items.Add(gruppenname);
      }

      // This raises cbGruppe_SelectedIndexChanged, which reaches Variablenauswahl; that returns
      // early because ganglinie is still null.
      this.cbGruppe.SelectedIndex = 0;
      // With no groups the box stays on "(all)" and cannot be changed.
      if (gruppennamen.Count == 0)
      {
        this.cbGruppe.Enabled = false;
      }

      // The filter text is empty at start, so the remove-filter button begins disabled.
      this.SetBtnFilterEntfernenEnable();

      this.datenbank = ViewerManager.Manager.AktuelleDatenbank;
    }

    
    /// <summary>
    /// Hiding keeps the instance with its selections and cache for the next time it is shown.
    /// </summary>
    private void btnAbort_Click(object sender, EventArgs e)
    {
      this.Hide();
    }

    /// <summary>
    /// Fills lbl and cb for variable number nr of the current definition from its Select query,
    /// optionally joined to an element-type table, then filters rows in memory by name substring
    /// and group membership. It hides both controls when the definition has no such variable.
    /// </summary>
    private void Variablenauswahl(int nr, Label lbl, ListControl cb, TypFilterElementtyp filterElemTyp, String filterElemName, String gruppeName)
    {
      if (ganglinie == null)
      {
        return;
      }

      XmlNode node = ganglinie.SelectSingleNode(String.Format("Variable[@Nummer=\"{0}\"]", nr));
      if (node != null)
      {
        lbl.Visible = true;
        cb.Visible = true;
        lbl.Text = node.Attributes["DisplayName"].Value;
        // The Variable node must have a Select child; this lookup sits outside the try below.
        string SQLString = node.SelectSingleNode("Select").InnerText;

        // Modifikation der zur Auswahl der Variablen verwendeten Datenbankabfragestrings um die Filterung nach dem ausgewaehlten ElementTyp in der Ergebnisliste.
        if (filterElemTyp != null && !SQLString.ToUpper().Contains("JOIN")) //wenn Abfrage schon einen JOIN enthaelt, wird diese nicht geaendert
        {
          // Splits on single spaces only. For "SELECT Name FROM A WHERE x=1" the tokens are
          // SELECT, Name, FROM, A, WHERE, x=1, which gives table A and column Name. Lowercase
          // "select", doubled spaces or a query with only four tokens fail the pattern, and the
          // query stays unchanged.
          String[] zerteilterSQLString = SQLString.Split(' ');

          String sourceTabel = "";
          String sourceColumn = "";
          if (zerteilterSQLString.Length > 4 && zerteilterSQLString[0].Equals("SELECT") && zerteilterSQLString[2].Equals("FROM"))
          {
            // Wenn in der Abfrage die Reihenfolge der vier Tokens stimmt und die passende Leerstellen dazwischen gelassen worden sind,
            // bestimme den Source-Namen.
            sourceTabel = zerteilterSQLString[3];
            sourceColumn = zerteilterSQLString[1];
          }

          // With filter table B and MatchColumn Id, the example becomes "SELECT Name FROM A INNER
          // JOIN B ON A.Name=B.Id  WHERE x=1". No join is added when the list already comes from
          // B.
          if (sourceTabel.Length > 0 && sourceColumn.Length > 0 && sourceTabel != filterElemTyp.Elementtyptabelle)
          {
            // Fuehle die Filterung nur ein, wenn die Abfrageselektion von einer anderen Tabelle stammt als der vom Nutzer eingegebene Filterveraenderungstabelle.
            // Initialisiere SQL-Verkettungstext fuer die Funktion der Elementedaten auf Filterbedingung.
            StringBuilder strInnerJoinElemTyp = new StringBuilder("INNER JOIN " + filterElemTyp.Elementtyptabelle + " ON " + sourceTabel + "." + sourceColumn + "=" + filterElemTyp.Elementtyptabelle + "." + filterElemTyp.MatchColumn);

            StringBuilder builder = new StringBuilder();
            if (zerteilterSQLString.Length >= 4)
            {
              // Angenommen, dass der Sources fuer die Ergebniswerteabstimmung an zerteilterSQLString[3] zu finden ist, s.o.
              builder.Append(zerteilterSQLString[0] + " " + zerteilterSQLString[1] + " " + zerteilterSQLString[2] + " " + zerteilterSQLString[3]);
              builder.Append(" " + strInnerJoinElemTyp + " ");

              for (int i = 4; i < zerteilterSQLString.Length; i++)
              {
                // Rest der Abfrage anhaengen.
                builder.Append(" " + zerteilterSQLString[i]);
              }
            }
            // The rewritten text is also the cache key used below.
            SQLString = builder.ToString();
          }
        }

        try
        {
          DataTable liste;
          if (!auswahlisten.ContainsKey(SQLString))
          {
            liste = new DataTable();
            // The reader returned by ReadSelect is loaded into a new table, and the table is
            // cached under the exact query text.
            liste.Load(datenbank.DB.ReadSelect(SQLString));
            auswahlisten.Add(SQLString, liste);
          }
          else
          {
            liste = auswahlisten[SQLString];
          }

          if (liste.Rows.Count > 0)
          {
            // The first column is both what the control displays and what the name and group
            // filters compare.
            String memberName = liste.Columns[0].ColumnName;

            bool filterungNachName = !String.IsNullOrEmpty(filterElemName);
            // Index 0 is "(all)", so any group text is ignored there.
            bool filterungNachGruppe = !String.IsNullOrEmpty(gruppeName) && this.cbGruppe.SelectedIndex != 0;
            if (filterungNachName || filterungNachGruppe)
            {
              // Clone copies only the schema; matching rows are copied in below.
              DataTable gefilterteElementeTable = liste.Clone();

              // Probiere, die Elemete zur ausgewaehlte Gruppe rauszufischen.
              Dictionary<String, List<Gruppenzuordnung>> gruppenzuordnungenMitName = null;
              if (filterungNachGruppe)
              {
                List<Gruppenzuordnung> gruppenzuordnungen = datenbank.DB.Gruppen.GetGruppe(gruppeName);
                // A group with no assignments turns group filtering off, so all rows that pass the
                // name filter show rather than none.
                if (gruppenzuordnungen.Count == 0)
                {
                  filterungNachGruppe = false;
                }
                else
                {
                  // Assignments are indexed by element name so each row needs only one lookup;
                  // only whether a key exists matters here.
                  gruppenzuordnungenMitName = new Dictionary<string, List<Gruppenzuordnung>>();
                  foreach (Gruppenzuordnung gruppenzuordnung in gruppenzuordnungen)
                  {
                    List<Gruppenzuordnung> gruppenzuordnungen2;
                    if (!gruppenzuordnungenMitName.TryGetValue(gruppenzuordnung.ElementName, out gruppenzuordnungen2))
                    {
                      gruppenzuordnungen2 = new List<Gruppenzuordnung>();
                      gruppenzuordnungenMitName.Add(gruppenzuordnung.ElementName, gruppenzuordnungen2);
                    }
                    gruppenzuordnungen2.Add(gruppenzuordnung);
                  }
                }
              }

              // Uebertrage die gewuenschte Elemente in die Ergebnissliste.
              foreach (DataRow dataRow in liste.Rows)
              {
                bool istElementUebertragen = true;

                if (filterungNachName)
                {
                  // Contains is case-sensitive: the filter "ab" does not match "AB12".
                  if (dataRow[memberName].ToString().Contains(filterElemName))
                  {
                    // Wenn das Elemente den Kriterium erfuellt, ruecksetze die gefilterte-Flag.
                    istElementUebertragen = true;
                  }
                  else
                  {
                    istElementUebertragen = false;
                  }
                }

                List<Gruppenzuordnung> listeFuerElement;
                // With group filtering, a row stays only if its first-column text equals an
                // element name in the group exactly.
                if (istElementUebertragen && filterungNachGruppe && !gruppenzuordnungenMitName.TryGetValue(dataRow[memberName].ToString(), out listeFuerElement))
                {
                  istElementUebertragen = false;
                }

                if (istElementUebertragen)
                {
                  DataRow gefilterteElementeDataRow = gefilterteElementeTable.NewRow();
                  gefilterteElementeDataRow.ItemArray = dataRow.ItemArray;
                  gefilterteElementeTable.Rows.Add(gefilterteElementeDataRow);
                }
              }

              // An empty filter result unbinds and disables the control instead of showing an
              // empty list.
              if (gefilterteElementeTable.Rows.Count > 0)
              {
                cb.DataSource = gefilterteElementeTable;
                cb.DisplayMember = memberName;
                cb.Enabled = true;
              }
              else
              {
                cb.DataSource = null;
                cb.Enabled = false;
              }
            }
            else
            {
              // Without filters the cached table itself is bound, so later calls bind the same
              // instance again.
              cb.DataSource = liste;
              cb.DisplayMember = memberName;
              cb.Enabled = true;
            }
          }
          else
          {
            cb.DataSource = null;
            cb.Enabled = false;
          }
        }
        catch (Exception ex)
        {
          // Query or load errors are reported and logged, and the control keeps its previous
          // binding.
          MessageBox.Show(Resources.FehlerAufgetreten + "\n" + ex.Message);
          Logger.Log.Message(ex);
        }
      }
      else
      {
        // When a variable is hidden, DoShowGanglinie leaves its placeholder unreplaced because it
        // checks Visible.
        lbl.Visible = false;
        cb.Visible = false;
      }
    }

    /// <summary>
    /// Resets ganglinie and then takes the first definition whose DisplayName equals the selected
    /// text. Duplicate names therefore resolve to the earliest node.
    /// </summary>
    private void cbTyp_SelectedValueChanged(object sender, EventArgs e)
    {
      ganglinie = null;
      if (cbTyp.SelectedItem == null)
      {
        return;
      }

      foreach (XmlNode node in definitionen)
      {
        if (node.Attributes["DisplayName"].Value == cbTyp.SelectedItem.ToString())
        {
          ganglinie = node;
          break;
        }
      }
      if (ganglinie == null)
      {
        return;
      }

      //Fuege die im Ganglinien-XML-Knoten vorhandene Filterelementtypdaten in die Comboboxinhalte ein.
      cbElementTyp.Items.Clear();
      // This string entry means no element-type filter; GetCurrentFilterElementTyp compares the
      // selection against it.
      cbElementTyp.Items.Add(Resources.Alles);
      // Each FilterElementtyp child must have DisplayName, Elementtyptabelle and MatchColumn
      // attributes.
      XmlNodeList filterelementtypen = ganglinie.SelectNodes("FilterElementtyp");
      if (filterelementtypen != null && filterelementtypen.Count > 0)
      {
        TypFilterElementtyp filterElementtyp = null;
        for (int i = 0; i < filterelementtypen.Count; i++)
        {
          XmlNode filterelementtyp = filterelementtypen.Item(i);
          filterElementtyp = new TypFilterElementtyp();
          filterElementtyp.DisplayName = filterelementtyp.Attributes["DisplayName"].Value;
          filterElementtyp.Elementtyptabelle = filterelementtyp.Attributes["Elementtyptabelle"].Value;
          filterElementtyp.MatchColumn = filterelementtyp.Attributes["MatchColumn"].Value;

          cbElementTyp.Items.Add(filterElementtyp);
        }
      }

      if (cbElementTyp.Items.Count > 0)
      {
        // The count is at least one because of the entry above. After Clear the index is -1, so
        // setting 0 raises cboxElemTyp_SelectedIndexChanged, which loads the variable lists.
        cbElementTyp.SelectedIndex = 0;
      }

      // Returns the group choice to "(all)" for the new definition whenever groups exist.
      if (this.cbGruppe.Enabled)
      {
        this.cbGruppe.SelectedIndex = 0;
      }
    }

    private void cboxElemTyp_SelectedIndexChanged(object sender, EventArgs e)
    {
      //.. fuehre Variablenauswahl aus und filtere bei Bedarf das Elementetyp aus und die Attributten nach den Angaben in der Ganglinien-Schemadatei.
      this.Cursor = Cursors.WaitCursor;

      // Clearing a non-empty filter raises txtbFilterSuche_TextChanged, which reloads variable 1
      // once before the calls below.
      txtbFilterSuche.Text = "";

      //holen des eventuellen Filters
      TypFilterElementtyp currentFilterElementtyp = GetCurrentFilterElementTyp();

      // Only variable 1 is filtered by element type and group; variable 2 always gets its full
      // list.
      Variablenauswahl(1, lblVariable1, listbVariable1, currentFilterElementtyp, null, currentGroup);
      Variablenauswahl(2, lblVariable2, cbVariable2, null, null, null);

      // Ermittle, ob Ganglinien-Konstanten-Menue angezeigt werden soll.
      listeKonstanten = ganglinie.SelectNodes("Konstante");
      // Offered constants start checked; the checked state is passed on to UcShowGraph.
      if (listeKonstanten != null && listeKonstanten.Count > 0)
      {
        chkKonstanten.Visible = true;
        chkKonstanten.Checked = true;
      }
      else
      {
        chkKonstanten.Visible = false;
      }
      this.Cursor = Cursors.Default;
    }

    /// <summary>
    /// Returns null for no selection or the "all" entry, otherwise the chosen TypFilterElementtyp.
    /// </summary>
    private TypFilterElementtyp GetCurrentFilterElementTyp()
    {
      TypFilterElementtyp filterElemTyp = null;

      if (cbElementTyp.SelectedIndex != -1 && !cbElementTyp.SelectedItem.Equals(Resources.Alles))
        filterElemTyp = cbElementTyp.SelectedItem as TypFilterElementtyp;
      return filterElemTyp;
    }

    public static List<DataTable> ReadGanglinienTables(XmlNode ganglinie, string element, string variable2)
    {
      //Auslesen der TreeIDs für Station und Kanal
      List<DataTable> ganglinienDataTables
        = new List<DataTable>();
      string SQLString = ganglinie.SelectSingleNode("SQL").InnerText;
      if (!String.IsNullOrEmpty(element))
      {
        SQLString = SQLString.Replace("@1", element.Replace("'", "''"));
        if (!String.IsNullOrEmpty(variable2))
        {
          SQLString = SQLString.Replace("@2", variable2.Replace("'", "''"));
        }

        DataTable dataTable = new DataTable();
        dataTable.Load(ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(SQLString));
        ganglinienDataTables.Add(dataTable);
      }
      if (ganglinie.SelectSingleNode("SQL2") != null)
      {
        SQLString = ganglinie.SelectSingleNode("SQL2").InnerText;
        if (!String.IsNullOrEmpty(element))
        {
          SQLString = SQLString.Replace("@1", element.Replace("'", "''"));
          if (!String.IsNullOrEmpty(variable2))
          {
            SQLString = SQLString.Replace("@2", variable2.Replace("'", "''"));
          }

          DataTable dataTable2 = new DataTable();
          dataTable2.Load(ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(SQLString));
          ganglinienDataTables.Add(dataTable2);
        }
      }
      return ganglinienDataTables;
    }

    private void btnShow_Click(object sender, EventArgs e)
    {
      DoShowGanglinie();
    }

    /// <summary>
    /// Runs the definition's SQL with the texts of the visible variable controls substituted, adds
    /// a non-empty SQL2 result as a second curve, and places a new UcShowGraph.
    /// </summary>
    private void DoShowGanglinie()
    {
      if (ganglinie == null)
      {
        return;
      }

      this.Cursor = Cursors.WaitCursor;

      string SQLString = ganglinie.SelectSingleNode("SQL").InnerText;
      string text = "";
      // text stays empty when variable 1 is hidden; it is also used as the graph title and in the
      // no-data message.
      if (listbVariable1.Visible)
      {
        text = listbVariable1.Text;

        // VARIABLE 1 ERSETZEN
        SQLString = SQLString.Replace("@1", text.Replace("'","''"));
      }

      if (cbVariable2.Visible)
      {
        // VARIABLE 2 ERSETZEN
        SQLString = SQLString.Replace("@2", cbVariable2.Text.Replace("'","''"));
      }

      DataTable ganglinieDerVariable1 = new DataTable();
      // This first query is outside the try, so its errors leave the method; failures of the
      // second query below are ignored.
      ganglinieDerVariable1.Load(datenbank.DB.ReadSelect(SQLString));

      List<DataTable> ganglinienTables = new List<DataTable>();
      ganglinienTables.Add(ganglinieDerVariable1);

      try
      {
        // VARIABLE 2 als 2. Kurve zuweisen
        if (ganglinie.SelectSingleNode("SQL2") != null)
        {
          string var2SQLstring = ganglinie.SelectSingleNode("SQL2").InnerText;
          if (listbVariable1.Visible)
          {
            var2SQLstring = var2SQLstring.Replace("@1", text.Replace("'","''"));
          }

          if (cbVariable2.Visible)
          {
            var2SQLstring = var2SQLstring.Replace("@2", cbVariable2.Text.Replace("'","''"));
          }

          DataTable secondGanglinie
            = new DataTable();
          secondGanglinie.Load(datenbank.DB.ReadSelect(var2SQLstring));
          // Only a second result with rows becomes an extra curve.
          if (secondGanglinie != null && secondGanglinie.Rows.Count > 0)
          {
            ganglinienTables.Add(secondGanglinie);
          }
        }
      }
      catch
      {
      }

      // A result of zero or one row is reported as no graph, for example a single row shows
      // KeineGanglinie with the element name.
      if (ganglinieDerVariable1.Rows.Count > 1)
      {
        // -1 is the position passed to UcShowGraph.
        int userControlPos = -1;
        UcShowGraph ucShowGraph = new UcShowGraph(ganglinienTables, text, cbVariable2.Text, datenbank.Basename, chkKonstanten.Checked, ganglinie, userControlPos, ViewerManager.Manager.AktuelleDatenbank);

        // Without a delegate the graph is placed without a manager and no caption update happens.
        if (ucManagerDelegate != null)
        {
          var ucManager = ucManagerDelegate();
          ucShowGraph.UcManager = ucManager;
          ucManager.SetCaption();
        }

        // aus Klasse UcShowGraph
        ucShowGraph.PlaceUserControl();

        this.Cursor = Cursors.Default;
      }
      else
      {
        this.Cursor = Cursors.Default;
        MessageBox.Show(String.Format(Resources.KeineGanglinie, text));
      }
    }

    /// <summary>
    /// Cancelling the close and hiding keeps the form and its state alive for the next time it is
    /// shown.
    /// </summary>
    private void FrmSelectGraph_FormClosing(object sender, FormClosingEventArgs e)
    {
      this.Hide();
      e.Cancel = true;
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.GanglinienDefinieren);
    }

    /// <summary>
    /// Shows the filter controls only while a definition is selected. While btnShow is hidden, a
    /// selection change redraws the graph directly.
    /// </summary>
    private void cbTyp_SelectedIndexChanged(object sender, EventArgs e)
    {
      bool sichtbar = true;
      if (cbTyp.SelectedIndex == -1)
      {
        sichtbar = false;
      }

      //Verbergen oder Zeigen der Filter-Steuerelemente.
      lbElemTyp.Visible = sichtbar;
      cbElementTyp.Visible = sichtbar;
      txtbFilterSuche.Visible = sichtbar;
      btnFilter.Visible = sichtbar;

      if (!btnShow.Visible)
      {
        //nach Ausblenden des Refresh-Buttons, Ganglinie einmalig generieren
        DoShowGanglinie();
      }
    }

    /// <summary>
    /// Clearing the text already triggers a reload through TextChanged; the explicit call below
    /// reloads again with an empty filter.
    /// </summary>
    private void btnFilterEntf_Click(object sender, EventArgs e)
    {
      txtbFilterSuche.Text = "";

      //holen des eventuellen Filters
      TypFilterElementtyp currentFilterElementtyp = GetCurrentFilterElementTyp();
      Variablenauswahl(1, lblVariable1, listbVariable1, currentFilterElementtyp, txtbFilterSuche.Text.Trim(), currentGroup);
    }

    private void txtbFilterSuche_TextChanged(object sender, EventArgs e)
    {
      //holen des eventuellen Filters
      TypFilterElementtyp currentFilterElementtyp = GetCurrentFilterElementTyp();
      // Runs on every keystroke; after the first load it reads from the cache and filters only in
      // memory.
      Variablenauswahl(1, lblVariable1, listbVariable1, currentFilterElementtyp, txtbFilterSuche.Text.Trim(), currentGroup);

      SetBtnFilterEntfernenEnable();
    }

    /// <summary>
    /// Setzt den "Filter entfernen"-Button aktiv, falls im Filter-Textfeld ein nicht-leerer Text ist.
    /// </summary>
    private void SetBtnFilterEntfernenEnable()
    {
      this.btnFilterEntf.Enabled = (txtbFilterSuche.Text.Length > 0);
    }
    
    /// <summary>
    /// The text of the row type name appears while a data source is bound before DisplayMember is
    /// set; skipping it prevents a draw for that text.
    /// </summary>
    private void listbVariable1_SelectedValueChanged(object sender, EventArgs e)
    {
      if (listbVariable1.Text.Equals("System.Data.DataRowView"))
      {
        //dieser Fall tritt wohl auf, wenn beim Variablenauswahl nur selectiert wird.
        // DerrFall wird aber offekenbar auch beim Aktualisieren der listbVariable1-Bereich aufgerufen.
        return;
      }

      if (!btnShow.Visible)
      {
        //nach Ausblenden des Refresh-Buttons, Ganglinie einmalig generieren
        DoShowGanglinie();
      }
    }

    /// <summary>
    /// Index -1 (for example after the list is rebuilt) clears the group filter; any other
    /// selection reloads variable 1 with that group.
    /// </summary>
    private void cbGruppe_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.cbGruppe.SelectedIndex != -1)
      {
        this.currentGroup = this.cbGruppe.SelectedItem.ToString();
      }
      else
      {
        this.currentGroup = String.Empty;
      }

      TypFilterElementtyp currentFilterElementtyp = GetCurrentFilterElementTyp();
      Variablenauswahl(1, lblVariable1, listbVariable1, currentFilterElementtyp, txtbFilterSuche.Text.Trim(), this.currentGroup);
    }

    /// <summary>
    /// Rebuilds the list from the database each time it opens, so groups created since the form was
    /// built appear. Clearing removes the current selection, and the "(all)" entry keeps index 0.
    /// </summary>
    private void cbGruppe_DropDown(object sender, EventArgs e)
    {
      this.cbGruppe.Items.Clear();

      this.cbGruppe.Items.Add(String.Format("({0})", Resources.Alle));
      List<String> gruppennamen = datenbank.DB.Gruppen.GetList();
      foreach (string gruppenname in gruppennamen)
      {
        this.cbGruppe.Items.Add(gruppenname);
      }
    }

  }
}
