/*
 * Shows a table in a grid window and keeps its column layout between sessions, with menu and
 * toolbar commands for form view, printing, CSV export, copying, filtering and groups. Every
 * constructor except the parameterless one creates an EvdaniaTableManager, and nearly every event
 * handler hands its work to it. On load the manager builds the grid, then saved width, visibility
 * and order are applied from ViewerManager.Settings using the title before " - " as the key. Close
 * writes the current layout back under the same key and deletes the temporary layout file created
 * on load.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Common;
using System.Xml;
using System.Linq;

using Evdania.Gui.Controls;
using C1.Win.C1TrueDBGrid;
using Evdania.IO;
using Evdania.Viewer.Core.Viewer;

namespace Evdania.Viewer.Core
{
  public partial class UcShowTable : UcBasis, IEvdaniaTableControl, Evdania.HE_Viewer.Controls.IUcShowTable
  {
    /// <summary>
    /// Static, so it is shared by every instance: each window built from a bare reader gets the
    /// next number, giving names such as "Select_0", then "Select_1".
    /// </summary>
    private static int zaehler = 0;
    /// <summary>
    /// Starts empty so the constructors can set TableName on it; the DataTable constructor replaces
    /// it with the passed table instead.
    /// </summary>
    protected DataTable table = new DataTable();
    public string TableText;
    /// <summary>
    /// Stays null only with the parameterless constructor; most members below call it without a
    /// check, so they need one of the other constructors.
    /// </summary>
    private EvdaniaTableManager tableManager = null;
    private string helpId = null;
    protected string uniqueFenstername;
    protected List<SpaltenInfo> listColumnInfos;
    private bool closeReader = true;
    #region Properties
    /// <summary>
    /// Art der Objekttabelle
    /// </summary>
    public string Art
    {
      get
      {
        // Reads straight through to the manager, so it requires a constructor that created
        // tableManager.
        return tableManager.Art;
      }
    }
    private TypTabelleObjekttyp? objekttyp = null;

    /// <summary>
    /// Objekttyp, der angezeigt wird.
    /// </summary>
    public TypTabelleObjekttyp? Objekttyp
    {
      get { return objekttyp; }
      set { objekttyp = value; }
    }

    /// <summary>
    /// Tabelle soll nach Abfrage, ob sich erwas geändert hat, neuangezeigt werden?
    /// </summary>
    public bool RefreshTable
    {
      get
      {
        // Without a manager there is nothing to refresh, so the answer is false rather than an
        // exception.
        if (tableManager == null)
          return false;
        return tableManager.RefreshTable;
      }
    }
    
    /// <summary>
    /// Recreated empty on every load, before the manager displays the table.
    /// </summary>
    Dictionary<string, double> colsMitFaktor = null;
    /// <summary>
    /// bei welchen Spalten muss ein Umrechnungsfaktor zur Darstellung berücksichtigt werden?
    /// </summary>
    public Dictionary<string, double> ColumnsMitFaktor
    {
      get { return colsMitFaktor; }
    }

    /// <summary>
    /// Werden die Sondertabellenspalten angezeigt?
    /// </summary>
    public bool ShowAggregateValues
    {
      get { return showAggregateValues; }
    }
    protected bool showAggregateValues = true;

    /// <summary>
    /// When false, Load still restores the window size but skips the saved column width, visibility
    /// and order.
    /// </summary>
    protected bool doSetColPropFromEinstellungen = true;

    /// <summary>
    /// Spaltenbreite, Sichtbarkeit und Reihenfolge aus den gespeicherten Einstellungen übernehmen?
    /// </summary>
    public bool DoSetColPropFromEinstellungen
    {
      get { return doSetColPropFromEinstellungen; }
      set { doSetColPropFromEinstellungen = value; }
    }

    /// <summary>
    /// Combobox mit Gruppen
    /// </summary>
    public ToolStripComboBox ComboBoxGruppen
    {
      get { return this.cbGruppen; }
    }

    /// <summary>
    /// Schaltfläche im Menü, um eine neue Gruppe zu erstellen.
    /// </summary>
    public ToolStripButton ButtonNewGroup
    {
      get { return this.btnNewGroup; }
    }

    /// <summary>
    /// Menüpunkt im Menü, um eine neue Gruppe zu erstellen.
    /// </summary>
    public ToolStripMenuItem MenuItemNewGroup
    {
      get { return this.mnuNeueGruppe; }
    }


    /// <summary>
    /// Captured on load right after Display, so it holds the grid's view as first built.
    /// </summary>
    protected DataViewEnum dataViewDefaultState;
    public DataViewEnum DataViewDefaultState
    {
      get { return dataViewDefaultState; }
    }

    private SelectionTabelleNetz selection = null;

    public SelectionTabelleNetz Selection
    {
      get { return selection; }
      set
      {
        selection = value;
        // A selection that cannot read its view mode disables the net-to-table filter; a readable
        // one leaves the enabled state as it was and does not re-enable it.
        if(!(selection == null))
          if (!selection.ReadViewModus())
          {
            btnFilterNetz2Tabelle.Enabled = false;
            mnuFilterNetz2Tabelle.Enabled = false;
          }
        // With no selection the filter commands are hidden, so mnuFilterNetz2Tabelle_Click, which
        // uses selection without a null check, cannot be reached from them.
        if (selection == null)
        {
          btnFilterNetz2Tabelle.Visible = false;
          mnuFilterNetz2Tabelle.Visible = false;
        }
      }
    }

    #endregion

    #region Konstruktoren
    public UcShowTable()
      : base(ViewerManager.Manager.MainForm)
    {
      // Creates no tableManager, so Load, the exports and most handlers need a different
      // constructor.
      InitializeComponent();

      // Falls back to the tree view's manager delegate only when the base class left UcManager
      // unset.
      if (this.UcManager == null)
        this.SetCustomUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);
    }


    /// <summary>
    /// erzeuge eine neue UserControl-Instanz der Klasse UcShowTable und lies 
    /// <br>dabei den Inhalt des DbDataReader-Objekts aus, das als Parameter übergeben wird.</br>
    /// 
    /// </summary>
    /// <param name="dataReader"></param>
    /// <param name="dateiname">Für den Export von Bedingung, die nicht in Tabellenfeldern abgelegt sind</param>
    public UcShowTable(string dateiname, DbDataReader dataReader, ViewModus viewMode, string art, DatenbankManager datenbank, bool closeReader = true)
     :base(ViewerManager.Manager.MainForm)
    {
      InitializeComponent();

      // The manager gets this control, so it can reach the grid and labels through the
      // IEvdaniaTableControl members below.
      tableManager = new EvdaniaTableManager(this, dataReader, viewMode, art, datenbank, dateiname, closeReader);
      // Called here, before any CheckedChanged event, so the form-view button starts with its
      // image and tooltip.
      tableManager.SetFormularansichtImageTooltip();

      helpId = EvdaniaHelpTopicId_HEViewer.ArbeitTabellenfenster;

      if (this.UcManager == null)
        this.SetCustomUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);

    }
    /// <summary>
    /// erzeuge eine neue UserControl-Instanz der Klasse UcShowTable und lies 
    /// <br>dabei den Inhalt des DataSet-Objekts aus, das als Parameter übergeben wird.</br>
    /// 
    /// </summary>
    /// <param name="dataset"></param>
    /// <param name="dateiname">Für den Export von Bedingung, die nicht in Tabellenfeldern abgelegt sind</param>
    public UcShowTable(string dateiname, DataSet dataset, ViewModus viewMode, DatenbankManager datenbank, string title)
      : base(ViewerManager.Manager.MainForm)
    {
      InitializeComponent();

      tableManager = new EvdaniaTableManager(this, dataset, viewMode, datenbank, dateiname);
      tableManager.SetFormularansichtImageTooltip();

      helpId = EvdaniaHelpTopicId_HEViewer.ArbeitTabellenfenster;

      if (this.UcManager == null)
        this.SetCustomUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);

      this.Text = title;

      // A table from a DataSet is shown without the form view, so both of its commands are
      // disabled.
      mnuFormular.Enabled = false;
      btnFormularansicht.Enabled = false;
    }

    /// <summary>
    /// ueberladener Konstruktor fuer UcShowTable.
    /// </summary>
    /// <param name="datenbank">Der Datenbankmanager fuer das gewuenschte Projekt.</param>
    /// <param name="tabellenName">Name der darzustellenden Tabelle.</param>
    /// <param name="title">Der Titel des Tabellenfensters.</param>
    /// <param name="mode">Der Bearbeitungsmodus der Tabelle.</param>
    public UcShowTable(DatenbankManager datenbank, string tabellenName, string title, ViewModus mode, string was, string dateiname, string sql)
      : this(dateiname, datenbank.DB.ReadSelect(sql), mode, was, datenbank)
    {
      // Runs after the chained constructor has built the manager from ReadSelect(sql), so the name
      // is set on the table afterwards.
      table.TableName = tabellenName;
      this.TableText = table.TableName;
      if (this.tableManager != null)
        this.tableManager.Fenstertitel = title;

      this.Text = title;
    }

    public UcShowTable(DatenbankManager datenbank, string tabellenName, string title, ViewModus mode, string was, string dateiname)
      : this(dateiname, datenbank.DB.ReadTable(tabellenName), mode, was, datenbank)
    {
      // Same as the SQL overload, but the reader comes from ReadTable(tabellenName).
      table.TableName = tabellenName;
      this.TableText = table.TableName;
      if (this.tableManager != null)
        this.tableManager.Fenstertitel = title;
      
      this.Text = title;
    }

    /// <summary>
    /// ueberladener Konstruktor fuer UcShowTable.
    /// </summary>
    /// <param name="datenbank">Der Datenbankmanager fuer das gewuenschte Projekt.</param>
    /// <param name="reader"></param>
    /// <param name="tabellenName">Name der darzustellenden Tabelle.</param>
    /// <param name="title">Der Titel des Tabellenfensters.</param>
    /// <param name="mode">Der Bearbeitungsmodus der Tabelle.</param>
    public UcShowTable(DatenbankManager datenbank, DbDataReader reader, string tabellenName, string title, ViewModus mode, string was, string dateiname)
      : this(dateiname, reader, mode, was, datenbank)
    {
      table.TableName = tabellenName;
      this.TableText = table.TableName;
      if (this.tableManager != null)
        this.tableManager.Fenstertitel = title;
      
      this.Text = title;
    }



    /// <summary>
    /// ueberladener Konstruktor fuer UcShowtable.
    /// Erzeugt u.a. vor als Attribut table.
    /// </summary>
    /// <param name="reader">Der DbDataReader aus dem die Tabelle gelesen werden soll.</param>
    /// <param name="text">Der Befehlstext, der im reader liegt.</param>
    /// <param name="title">Der Titel des Tabellenfenster.</param>
    /// <param name="mode">Der Bearbeitungsmodus der Tabelle.</param>
    public UcShowTable(DbDataReader reader, string text, string title, ViewModus mode, string was, string dateiname)
      : this(dateiname, reader, mode, was, null)
    {
      table.TableName = text;
      this.TableText = table.TableName;
      this.Text = title;
    }

    /// <summary>
    /// ueberladener Konstruktor fuer UcShowtable.
    /// Erzeugt u.a. vor als Attribut table.
    /// </summary>
    /// <param name="reader">Der DbDataReader aus dem die Tabelle gelesen werden soll.</param>
    /// <param name="title">Der Titel des Tabellenfenster.</param>
    public UcShowTable(DbDataReader reader, string dateiname, string title)
      : this(dateiname, reader, null, "", null)
    {
      // The counter is read first and then incremented, so this window takes the current number
      // and the next window the one after.
      table.TableName = string.Format("Select_{0}", zaehler);
      this.TableText = table.TableName;
      zaehler++;

      this.Text = title;
    }

    /// <summary>
    /// ueberladener Konstruktor fuer UcShowtable.
    /// </summary>
    /// <param name="tab">Die darzustellende Tabelle.</param>
    /// <param name="title">Der Titel des Tabellenfensters.</param>
    public UcShowTable(DataTable tab, string title, string dateiname)
      : this(dateiname, null, null, "", null)
    {
      // The chained call passed no reader, so the manager was built without one; the given table
      // then replaces the empty default.
      table = tab;
      this.TableText = table.TableName;

      this.Text = title;
    }

    /// <summary>
    /// ueberladener Konstruktor fuer UcShowTable.
    /// </summary>
    /// <param name="configDocument">Die XmlDatei, in welcher das Format der Tabelle beschrieben ist.</param>
    /// <param name="xmlTabellendefinition">Der Abschnitt der XmlDatei, in welchem das Format der Tabelle beschrieben ist.</param>
    public UcShowTable(DataTable table, string title, string dateiname, XmlDocument configDocument, XmlNode xmlTabellendefinition,
        bool doSetColPropsFromEinstellungen, string helpId, string startverzeichnis)
      : this(table, title, dateiname)
    {
      // No null check is needed because the chained constructor always created the manager.
      tableManager.SetConfigData(configDocument, xmlTabellendefinition);
            this.doSetColPropFromEinstellungen = doSetColPropsFromEinstellungen;

            this.helpId = helpId;
      if (this.tableManager != null)
        this.tableManager.Fenstertitel = startverzeichnis;
      // The start directory is appended to the title with a space, e.g. "Haltungen" and "Projekt1"
      // give "Haltungen Projekt1".
      this.Text = this.Text + " " + startverzeichnis;
    }


    /// <summary>
    /// ueberladener Konstruktor fuer UcShowtable.
    /// </summary>
    /// <param name="reader">Der DbDataReader aus dem die Tabelle gelesen werden soll.</param>
    /// <param name="closeReader">Reader beim Schliessen des Tabellenfensters schliessen?</param>
    public UcShowTable(DbDataReader reader, string dateiname, bool closeReader=true)
      : this(dateiname, reader, null,"",null, closeReader)
    {
      table.TableName = string.Format("Select_{0}", zaehler);
      this.TableText = table.TableName;
      zaehler++;
      // Unlike the other reader overloads, the window title is the generated name itself.
      this.Text = table.TableName;
      // Also kept on the control, besides being passed to the manager.
      this.closeReader = closeReader;
    }
    #endregion

    #region bearbeitete Methoden
    private void UcShowTable_Load(object sender, EventArgs e)
    {
      // The designer loads the control without a running viewer, so everything below is skipped
      // there.
      if (DesignMode)
        return;
      ViewerManager.Manager.Cursor = Cursors.WaitCursor;
      // Group commands appear only when the HE viewer is running, and the next check turns them
      // off again for one program.
      bool showGroupsFunctionality = ViewerManager.Manager.IsHeViewerStarted;

      // nur für den Viewer die neue Datenanforderungsfunktionalität erst einmal ausblenden
      if (LizenzManager.ITWHPROGRAMM == EvdaniaProgram.HE_DATENANFORDERUNG_UND_MANAGER)
        showGroupsFunctionality = false;

      btnNewGroup.Visible = showGroupsFunctionality;
      mnuNeueGruppe.Visible = showGroupsFunctionality;
      toolStripSeparator2.Visible = showGroupsFunctionality;
      
      // Both collections are replaced before Display, so a reload starts from empty column info
      // and factor lists.
      listColumnInfos = new List<SpaltenInfo>();
      colsMitFaktor = new Dictionary<string, double>();
      tableManager.Display();
      // The name combines the table name with the runtime type, so subclasses showing the same
      // table keep separate layout files. For example, "Haltung_Evdania.Viewer.Core.UcShowTable".
      this.uniqueFenstername = table.TableName + "_" + this.GetType().ToString();
      // Saved right after Display, so the file holds the layout as the manager built it, before
      // the user's settings are applied.
      HelperClassGeneral.SaveFileGridLayout(this.grid,this.uniqueFenstername);
      this.dataViewDefaultState = grid.DataView;

      // Load and Close look up the settings with the same key, so saving and restoring meet on one
      // entry.
      string title = TitleSearch();
      EinstellungenTabellenfenster efg = ViewerManager.Settings.Tabellenfenster.Find(delegate (EinstellungenTabellenfenster f) { return f.Title == title; });

      mnuTabelle.Visible = true;

      if (efg != null)
      {
        this.Height = efg.Height;
        this.Width = efg.Width;

        // Saved settings are applied only if every grid column has a saved entry with the same
        // name (ignoring case) and level; one unknown column skips the whole restore.
        bool unterschiedlicheSpaltenVorhanden = false;
        // überprüfen, ob in der Tabelle dieselben Spalten vorhanden sind, wie beim gespeicherten Layout
        foreach (C1DisplayColumn c1dc in this.grid.Splits[0].DisplayColumns)
        {
          bool gefunden = false;
          foreach (EinstellungenTabellenfensterTabellenspalte spalte in efg.Tabellenspalte)
            if (c1dc.DataColumn.DataField.Equals(spalte.Name, StringComparison.CurrentCultureIgnoreCase)
              &&
              c1dc.DataColumn.Level == spalte.Level)
            {
              gefunden = true;
              break;
            }

          if (!gefunden)
          {
            unterschiedlicheSpaltenVorhanden = true;
            break;
          }
        }

        if (!unterschiedlicheSpaltenVorhanden && doSetColPropFromEinstellungen)
        {
          // Sorting by saved index makes the columns placed so far occupy positions 0 to k-1 when
          // the next is placed at k, so moving it from a position at or after k leaves them in
          // place.
          efg.Tabellenspalte.Sort(EinstellungenTabellenfensterTabellenspalte.CompareSpaltenindex);
          foreach (EinstellungenTabellenfensterTabellenspalte spalte in efg.Tabellenspalte)
          {
            int sichtbareSpalte = 0;
            foreach (C1DisplayColumn c1dc in this.grid.Splits[0].DisplayColumns)
            {
              // This match is case-sensitive, unlike the check above, so a saved name differing
              // only in case gets no width, visibility or position.
              if (c1dc.DataColumn.DataField.Equals(spalte.Name) &&
                  c1dc.DataColumn.Level == spalte.Level)
              {
                // A saved width of 0 marks a hidden column, as Close writes it.
                if (spalte.Spaltenbreite > 0)
                {
                  c1dc.Visible = true;
                  c1dc.Width = spalte.Spaltenbreite;
                }
                else
                {
                  c1dc.Visible = false;
                }

                // No move is needed when the column is already at its saved position or the saved
                // position lies outside the grid.
                if (spalte.Spaltenindex == sichtbareSpalte || spalte.Spaltenindex >= this.grid.Splits[0].DisplayColumns.Count)
                    break;

                C1DisplayColumn temp = this.grid.Splits[0].DisplayColumns[c1dc.DataColumn];

                // Example: a column found at position 3 with saved index 1 is removed from 3 and
                // inserted at 1, moving the former columns 1 and 2 to 2 and 3.
                this.grid.Splits[0].DisplayColumns.RemoveAt(sichtbareSpalte);
                this.grid.Splits[0].DisplayColumns.Insert(spalte.Spaltenindex, temp);

                // After the one matching column is handled, the search stops and the next saved
                // column starts again from position 0.
                break;
              }
              sichtbareSpalte++;
            }
          }

        }
      }

      // Button and menu states are set only after the layout is final, so they match the restored
      // view.
      this.tableManager.SetFunctionsEnabled();

      this.SetCaption();

      ViewerManager.Manager.Cursor = Cursors.Default;
    }

    private string beschreibung = string.Empty;

    public string Beschreibung
    {
      get { return beschreibung; }
      set {
        beschreibung = value;
        // The info button is usable only with a non-empty description, which also becomes its
        // tooltip.
        btnInfo.Enabled = !string.IsNullOrEmpty(beschreibung);
        toolTip1.SetToolTip(this.btnInfo, beschreibung);
      }
    }
    /// <summary>
    /// Subclasses override these hooks to change grid setup, filling and layout reset; the base
    /// versions use the manager's general implementation.
    /// </summary>
    public virtual void SetWeitereGridDisplayColumnsEigenschaften()
    {
      tableManager.SetWeitereGridDisplayColumnsEigenschaftenAllgemein();
    }

    public virtual void FillDataTable()
    {
      tableManager.FillDataTableAllgemein();
    }

    protected virtual void ResetGridLayout()
    {
      tableManager.ResetGridLayoutAllgemein();
    }

    private string TitleSearch()
    {
      // Cuts at the first " - ", e.g. "Haltungen - Projekt A" gives "Haltungen"; a title without
      // it is used whole.
      string title = this.Text;

      if (title.Contains(" - "))
      {
        title = title.Substring(0, title.IndexOf(" - "));
      }
      return title;
    }

    private void mnuFormular_Click(object sender, EventArgs e)
    {
      // CheckOnClick has already flipped the check when Click arrives, so only the view switch is
      // left to do.
      tableManager.ChangeGridView();
    }

    private void btnFormularansicht_Click(object sender, EventArgs e)
    {
      // The button flips the menu check by hand, which raises CheckedChanged and updates the
      // tooltip, and then switches the view like the menu.
      mnuFormular.Checked = !mnuFormular.Checked;
      tableManager.ChangeGridView();
    }

    private void mnuPrint_Click(object sender, EventArgs e)
    {
      Cursor = Cursors.WaitCursor;
      // The report window is shown without blocking, so the wait cursor stays only while it is
      // being created.
      FrmShowReportTable frm = new FrmShowReportTable(this.grid, this.Text);
      frm.Show();
      Cursor = Cursors.Default;
    }

    private void mnuCSVExport_Click(object sender, EventArgs e)
    {
      // The default name is the table name with ".txt"; the dialog's DefaultExt is "csv".
      saveFileDialog1.FileName = this.table.TableName + ".txt";
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        CSVWriter writer = new CSVWriter(saveFileDialog1.FileName);
        // Exports the whole table, whereas the second export writes only what the current view
        // shows.
        tableManager.CSVExportKomplett(writer, true);
        writer.Close();
      }
    }

    private void mnuCSVExport2_Click(object sender, EventArgs e)
    {
      saveFileDialog1.FileName = this.table.TableName + ".txt";
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        CSVWriter writer = new CSVWriter(saveFileDialog1.FileName);
        tableManager.CSVExportWieAnsicht(writer, true);
        writer.Close();
      }
    }

    /// <summary>
    /// Finalizer des UcShowTable, schließt den Reader.
    /// </summary>
    ~UcShowTable()
    {
      // Closes the reader through the manager when the garbage collector finalizes the control.
      if (tableManager != null)
        tableManager.CloseReader();
    }

    public override void Close()
    {
      try
      {
        string title = TitleSearch();
        EinstellungenTabellenfenster efg = ViewerManager.Settings.Tabellenfenster.Find(delegate (EinstellungenTabellenfenster f) { return f.Title == title; });

        // The first close of a window with a new title creates its settings entry, which Load then
        // finds next time.
        if (efg == null)
        {
          efg = new EinstellungenTabellenfenster();
          efg.Title = title;
          ViewerManager.Settings.Tabellenfenster.Add(efg);
        }

        // In form view the grid columns are not saved, so the last saved grid layout stays.
        if (!mnuFormular.Checked)
        {
          // Counts every display column in grid order, hidden ones included, so the saved indices
          // match DisplayColumns positions on the next load.
          int spaltenindex = 0;
          foreach (C1DisplayColumn c1dc in this.grid.Splits[0].DisplayColumns)
          {
            EinstellungenTabellenfensterTabellenspalte esw = null;

            bool gefunden = false;
            foreach (EinstellungenTabellenfensterTabellenspalte spalte in efg.Tabellenspalte)
              if (spalte.Name.Equals(c1dc.DataColumn.DataField) &&
                spalte.Level == c1dc.DataColumn.Level)
              {
                esw = spalte;
                gefunden = true;
                break;
              }

            // A column without an entry gets a new one, so the name-and-level check in Load finds
            // it next time.
            if (!gefunden)
            {
              esw = new EinstellungenTabellenfensterTabellenspalte();
              esw.Name = c1dc.DataColumn.DataField;
              esw.Level = c1dc.DataColumn.Level;
              efg.Tabellenspalte.Add(esw);
            }

            // Hidden columns are stored with width 0; Load reads 0 back as hidden.
            if (c1dc.Visible)
              esw.Spaltenbreite = c1dc.Width;
            else
              esw.Spaltenbreite = 0;
            esw.Spaltenindex = spaltenindex++;
          }
        }
      }
      catch (Exception ex)
      {
        MessageBox.Show(ex.Message);
        Logger.Log.Message(ex);
      }
      // remove layout file
      HelperClassGeneral.DeleteFileGridLayout(this.uniqueFenstername);
      
      base.Close();
    }

    private void mnuHelp_Click(object sender, EventArgs e)
    {
      EvdaniaHelp.ShowHelp(helpId);
    }

    private void mnuCopy_Click(object sender, EventArgs e)
    {
      // All copies every row and column, AsSeen copies the current view, and SelectedCells only
      // the marked cells.
      this.tableManager.CopyIntoClipboard(MyCopyTableKind.All);
    }

    private void mnuCopy2_Click(object sender, EventArgs e)
    {
      this.tableManager.CopyIntoClipboard(MyCopyTableKind.AsSeen);
    }

    private void grid_FilterChange(object sender, EventArgs e)
    {
      // Filtering can take a while on large tables, so the wait cursor is shown until the manager
      // has finished.
      Cursor = Cursors.WaitCursor;
      tableManager.DoGridFilterChanged();
      Cursor = Cursors.Default;
    }
    #endregion

    #region weitere Funktionen

    private void mnuFormular_CheckedChanged(object sender, EventArgs e)
    {
      tableManager.SetFormularansichtImageTooltip();
    }

    private void mnuResetAnsicht_Click(object sender, EventArgs e)
    {
      tableManager.ResetGridLayoutAllgemein();
      // Growing the control by one pixel each way changes Size and so raises its resize handling
      // after the layout reset; each reset leaves it one pixel larger.
      this.Size = new Size(this.Width + 1, this.Height + 1);
    }

    private void grid_MouseDown(object sender, MouseEventArgs e)
    {
      tableManager.DoGridMouseDown(e);
    }

    private void grid_MouseDoubleClick(object sender, MouseEventArgs e)
    {
      tableManager.DoGridMouseDoubleClick(e);
    }

    private void mnuVerglTabelle_Click(object sender, EventArgs e)
    {
      tableManager.OpenVergleichstabelle();
    }

    private void mnuFilterNetz2Tabelle_Click(object sender, EventArgs e)
    {
      this.selection.FilterTabelle();
      // The footer is refreshed after filtering so the count and filter labels match the new rows.
      SetTabellenfussInfos();
    }

    private void toolStrip1_MouseEnter(object sender, EventArgs e)
    {
      // Enabled states are refreshed whenever the mouse enters the toolbar, moves over the grid or
      // opens the menu, so they follow the current selection without a separate selection event.
      tableManager.SetFunctionsEnabled();
    }


    public virtual void SetTabellenfussInfos()
    {
      tableManager.SetTabellenfussInfosAllgemein();
    }


    #endregion

    #region IEvdaniaTableControl-Methoden

    public bool IsFormularOn
    {
      // Backed by the menu item's check, so setting it raises CheckedChanged and updates the
      // form-view image and tooltip.
      get { return mnuFormular.Checked; }
      set { mnuFormular.Checked = value; }
    }

    public C1TrueDBGrid Grid
    {
      get { return grid; }
    }

    public DataTable Table
    {
      get { return table; }
    }

    public string UniqueFenstername
    {
      get { return uniqueFenstername; }
    }

    public string LabelAnzahlText
    {
      set {
        lblAnzahl.Text = value;
      }
    }

    public string LabelDatenbankText
    {
      get
      {
        return lblDatenbank.Text;
      }
      set
      {
        lblDatenbank.Text = value;
      }
    }

    public string LabelGefiltertText
    {
      set {
        lblGefiltert.Text = value;
      }
    }

    public void SetVergleichstabelleEnabled(bool value)
    {
      mnuVerglTabelle.Enabled = value;
      btnVerglTabelle.Enabled = value;
    }

    public void SetFilterNetz2TabelleEnabled(bool value)
    {
      mnuFilterNetz2Tabelle.Enabled = value;
      btnFilterNetz2Tabelle.Enabled = value;
    }

    public void SetFilterAufAuswahlEnabled(bool value)
    {
      mnuAufAuswahlSelektieren.Enabled = value;
      btnAufAuswahlSelektieren.Enabled = value;
    }

    public string Tabellentitel
    {
      get { return this.Text; }
    }

    public void SetFormularansichtImageTooltiptext(Image image, string text)
    {
      // A null image keeps the current button image and changes only the tooltip text of button
      // and menu item.
      if (image != null)
        btnFormularansicht.Image = image;
      btnFormularansicht.ToolTipText = text;
      mnuFormular.ToolTipText = text;
    }




    #endregion

    private void mnuCopySelectedCells_Click(object sender, EventArgs e)
    {
      this.tableManager.CopyIntoClipboard(MyCopyTableKind.SelectedCells);
    }



    // strg-Taste funktioniert zusammen mit c nicht.
    private void grid_KeyDown(object sender, KeyEventArgs e)
    {
      // KeyDown does the copy and sets the flag, because the grid also gets a KeyPress for the
      // same keystroke.
      if (e.Control && e.KeyCode == Keys.C)
      {
        tableManager.CopyIntoClipboard(MyCopyTableKind.SelectedCells);
        is_CtrlC_On = true;
      }
    }
    bool is_CtrlC_On = false;

    private void grid_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Marks that KeyPress as handled and clears the flag, so only the one keystroke after Ctrl+C
      // is swallowed.
      if (is_CtrlC_On)
      {
        e.Handled = true;
        is_CtrlC_On = false;
      }
    }

    private void mnuFilterEntfernen_Click(object sender, EventArgs e)
    {
      this.tableManager.ExecuteFilterEntfernen();
    }
    private void mnuAufAuswahlSelektieren_Click(object sender, EventArgs e)
    {
      this.tableManager.ExecuteAufAuswahlSelektieren();
    }

    private void grid_MouseMove(object sender, MouseEventArgs e)
    {
      tableManager.SetFunctionsEnabled();
    }

    private void aktionToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
    {
      tableManager.SetFunctionsEnabled();
    }

    private void cbGruppen_SelectedIndexChanged(object sender, EventArgs e)
    {
      Cursor = Cursors.WaitCursor;
      // The guard allows the control from the parameterless constructor, which has no manager, to
      // change the group selection without an exception.
      if (tableManager != null)
        tableManager.DoGridFilterChanged();
      Cursor = Cursors.Default;
    }

    private void cbGruppen_EnabledChanged(object sender, EventArgs e)
    {
      // Keeps the group label's enabled look in step with its combo box.
      this.lblGruppen.Enabled = this.cbGruppen.Enabled;
    }

    private void btnNewGroup_Click(object sender, EventArgs e)
    {
      // After creating a group, the list is reread, the combo box refilled and the group tree
      // loaded if needed, in that order, so both show the new group.
      this.tableManager.ExecuteNewGroup();
      this.tableManager.RefreshGruppen();
      this.tableManager.RefreshGruppenCB();
      this.tableManager.LoadGruppenTreeViewIfNecessary();
    }

    private void cbGruppen_DropDown(object sender, EventArgs e)
    {
      // The group list is reread just before the drop-down opens, so it shows groups added in
      // other windows.
      this.tableManager.RefreshGruppen();
    }

    private void UcShowTable_VisibleChanged(object sender, EventArgs e)
    {
      // Only becoming visible triggers a refresh; hiding the control does nothing.
      if (this.Visible)
      {
        tableManager.RefreshGruppen();
        tableManager.RefreshGruppenCB();
      }
    }

    private void grid_FetchCellStyle(object sender, FetchCellStyleEventArgs e)
    {
      // Only columns whose tag is "IsColor" are colored; all others keep their normal style.
      if (e.Column.DataColumn.Tag == null)
        return;
      if (e.Column.DataColumn.Tag.ToString() != "IsColor")
        return;

      // Empty or missing values leave the cell style unchanged.
      object o = grid[e.Row, e.Column.Name];
      if (o == null)
        return;
      if (o.ToString() == string.Empty)
        return;

      int colorCode;
      // The value is read as a 32-bit ARGB code, e.g. -65536 gives opaque red; text that is not a
      // number is ignored.
      if (int.TryParse(o.ToString(), out colorCode))
      {
        Color c = Color.FromArgb(colorCode);
        // Foreground and background get the same color, so the number is hidden and the cell shows
        // only the color.
        e.CellStyle.BackColor = c;
        e.CellStyle.ForeColor = c;
      }
    }

    private void btnInfo_Click(object sender, EventArgs e)
    {
      // Requires Ctrl alone, as ModifierKeys must equal Keys.Control, plus HE7intern; then an
      // editor opens with the description, grid and XML definition instead of the view-only
      // window.
      if (HelperClassGeneral.HE7intern() && ModifierKeys == Keys.Control)
      {
        FrmTabelleBeschreibungBearbeiten frmTBB = new FrmTabelleBeschreibungBearbeiten();
        frmTBB.Beschreibung = this.Beschreibung;
        frmTBB.Tabelle = this.grid;
        frmTBB.Definition = this.tableManager.XmlTabelle;
        frmTBB.Show();
        return;
      }
      FrmTabelleBeschreibung frmTB = new FrmTabelleBeschreibung(this.Text, this.Beschreibung);
      frmTB.Show();
    }
  }
}
