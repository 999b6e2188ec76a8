/*
 * Edits the stored CSV measurement-data format descriptions in a dialog, with a live preview in
 * ucMessdatenImportPreview1. The constructor loads all descriptions and binds them to
 * cbMessdatenFormat. Load reads the target tables from the MESSDATEN view config, then shows or
 * creates a format, and only then attaches the change handlers for separators, check boxes and
 * target table. Every handler writes straight into currentFormat, and the grid rows hold their
 * column definition in Tag. ShowFormatDetails, UpdateListMessdatenSpalten and ValidateAll rebuild
 * the controls, grid, preview and messages from that state. Save is called only from btnOK_Click,
 * after nameless descriptions have been dropped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Viewer;
using TypTabelle = Evdania.Viewer.Core.Viewer.TypTabelle;

namespace Evdania.Viewer.Core
{
  public partial class FrmMessdatenFormat : FrmBaseWithViewerLogo
  {
    /// <summary>
    /// The whole set of descriptions, loaded in the constructor and saved by btnOK_Click; its
    /// Messdatenformat list is the data source of cbMessdatenFormat, so adding or removing entries
    /// needs RefreshComboboxFormate to show the change.
    /// </summary>
    private MessdatenFormatbeschreibung vorhandeneFormatbeschreibungen;
    /// <summary>
    /// The description the detail controls edit; null when nothing is selected, and most handlers
    /// check for that before writing into its TypMessdatenCSV item.
    /// </summary>
    private TypMessdatenFormatbeschreibung currentFormat;
    /// <summary>
    /// Keyed by target table name, holds cloned column mappings of a table the user switched away
    /// from, so switching back to that table restores them instead of creating defaults.
    /// </summary>
    private Dictionary<string, List<TypMessdatenCSVTabelleMessdatenSpalte>> dictTempTabellenSpaltenDef;
    /// <summary>
    /// Target tables accepted from the view config in Load; data source of cbZieltabelle.
    /// </summary>
    private List<TypTabelle> listTabellenConfigLookup;
    /// <summary>
    /// Visible columns of the currently selected target table, rebuilt by UpdateListSpaltenConfig;
    /// it feeds the grid's display-name choices, the unit lookup in UebernehmeDaten and the
    /// defaults in cbZieltabelle_SelectedIndexChanged.
    /// </summary>
    private List<TypSpalte> listSpaltenConfigLookup;
    /// <summary>
    /// One message per control; ValidateAll joins these into the tooltip of lbStatus.
    /// </summary>
    private Dictionary<Control, string> dictValidierungsMeldungen;
    /// <summary>
    /// Set while dataGridView1_CellValidated refreshes, so ShowDetailsDataGridView does not clear
    /// and rebuild the rows from inside the grid's own validation event.
    /// </summary>
    private bool isCellValidatedRunning;

    /// <summary>
    /// Gibt den Namen des ausgewählten Formats zurück.
    /// </summary>
    public string GetSelectedFormat()
    {
      // Falls back in order: the combo's selected item as text, then the name of currentFormat,
      // then an empty string.
      if (cbMessdatenFormat.SelectedItem != null)
      {
        return cbMessdatenFormat.SelectedItem.ToString();
      }
      if (currentFormat != null)
      {
        return currentFormat.Name;
      }
      return "";
    }

    /// <summary>
    /// Setzt das angegebene Format
    /// </summary>
    /// <param name="nameAktuelleFormatbeschreibung"></param>
    public void SetSelectedFormat(string nameAktuelleFormatbeschreibung)
    {
      // Names are compared with string.Equals, so case matters; the first match is selected and,
      // with no match, the selection stays unchanged.
      foreach (TypMessdatenFormatbeschreibung formatBeschreibung in vorhandeneFormatbeschreibungen.Messdatenformat)
      {
        if (formatBeschreibung.Name.Equals(nameAktuelleFormatbeschreibung))
        {
          // Selecting the item raises cbMessdatenFormat_SelectedIndexChanged, which writes back
          // the previous format and shows this one.
          cbMessdatenFormat.SelectedItem = formatBeschreibung;
          break;
        }
      }
    }

    /// <summary>
    /// Call before the dialog loads: Load creates a new description automatically only when the
    /// preview already holds a source file name.
    /// </summary>
    public void SetQuelldatei(string quelldatei)
    {
      ucMessdatenImportPreview1.SetQuelldateiname(quelldatei);
    }

    public FrmMessdatenFormat()
    {
      InitializeComponent();
      // The lookups and dictionaries are created before any handler that might use them can run.
      listTabellenConfigLookup = new List<TypTabelle>();
      listSpaltenConfigLookup = new List<TypSpalte>();
      dictTempTabellenSpaltenDef = new Dictionary<string, List<TypMessdatenCSVTabelleMessdatenSpalte>>();
      dictValidierungsMeldungen = new Dictionary<Control, string>();
      Exception err;
      // On a load error the dialog starts with an empty format list, bound in Load.
      MessdatenFormatbeschreibung.Load(out vorhandeneFormatbeschreibungen, out err);
      // On a load error the list is replaced by an empty set, so the dialog still works and Save
      // later writes only what is added here.
      if (err != null)
      {
        MessageBox.Show(Properties.Resources.MessdatenFormatDateiLadenFehler + "\n\n" + err.Message);
        vorhandeneFormatbeschreibungen = new MessdatenFormatbeschreibung();
      }
      else
      {
        // Bound only on success; in the error case the combo stays unbound until
        // RefreshComboboxFormate binds the empty set.
        cbMessdatenFormat.DataSource = vorhandeneFormatbeschreibungen.Messdatenformat;
      }
      // The separator strings come from the preview control; a stored separator is only shown as
      // selected in ShowFormatDetails if it equals one of these items.
      cbFeldtrennzeichen.Items.Add(ucMessdatenImportPreview1.TrennzeichenKomma);
      cbFeldtrennzeichen.Items.Add(ucMessdatenImportPreview1.TrennzeichenSemikolon);
      cbFeldtrennzeichen.Items.Add(ucMessdatenImportPreview1.TrennzeichenTabulator);

      // The comma appears in both lists, so the defaults from CreateNewFormatbeschreibung (comma
      // for both) can be shown.
      cbDezTrennzeichen.Items.Add(ucMessdatenImportPreview1.TrennzeichenKomma);
      cbDezTrennzeichen.Items.Add(ucMessdatenImportPreview1.TrennzeichenPunkt);
    }

    private void FrmMessdatenFormat_Load(object sender, EventArgs e)
    {
      Viewdefinition viewdef;
      Exception err;
      // When loading fails without an exception, the table list stays empty and no message is
      // shown.
      if (Viewdefinition.LoadFromFile(DatenbankManager.PathConfigfiles + "\\MESSDATEN.view.config.xml", out viewdef, out err))
      {
        foreach (ViewdefinitionTabelle viewdefTabelle in viewdef.Tabelle)
        {
          // A table is accepted if it is visible or its name contains "LAU_", but never if it
          // contains "LAU_MAX"; for example a hidden "LAU_GL_S" passes, "LAU_MAX_S" does not.
          if (viewdefTabelle.Visible || viewdefTabelle.Name.Contains("LAU_"))
          {
            if (!viewdefTabelle.Name.Contains("LAU_MAX"))
            {
              // The table's primary-key column name must match one of its columns by exact string
              // comparison, otherwise the table is left out.
              bool bPkExists = false;
              string pkColumn = viewdefTabelle.PKeySpalte;
              foreach (TypSpalte viewdefSpalte in viewdefTabelle.Spalte)
              {
                if (viewdefSpalte.Name.Equals(pkColumn))
                {
                  bPkExists = true;
                  break;
                }
              }
              // Muss einen PK haben und darf noch nicht in der Liste sein
              if (bPkExists && !listTabellenConfigLookup.Contains(viewdefTabelle))
              {
                listTabellenConfigLookup.Add(viewdefTabelle);
              }
            }
          }
        }

        // Displaynames aus den Resourcen holen
        System.Resources.ResourceManager rm = Properties.ConfigRessources.ResourceManager;
        // The display names are replaced in place on the loaded objects, so the grid's combo items
        // and the SpalteDisplayName comparisons in ShowDetailsDataGridView all use the resolved
        // texts.
        foreach (TypTabelle tabelle in listTabellenConfigLookup)
        {
          string readableDisplayName = HelperClassGeneral.ReplaceDisplayTexts(tabelle.DisplayName, rm);
          tabelle.DisplayName = readableDisplayName;

          foreach (TypSpalte spalte in tabelle.Spalte)
          {
            if (!string.IsNullOrEmpty(spalte.DisplayName))
            {
              string readableSpalteDName = HelperClassGeneral.ReplaceDisplayTexts(spalte.DisplayName, rm);
              spalte.DisplayName = readableSpalteDName;
            }
          }
        }
        // Binding selects the first table; resetting to -1 leaves no target table chosen until a
        // format is shown. No handler is attached yet, so nothing is written into a format here.
        cbZieltabelle.DataSource = listTabellenConfigLookup;
        cbZieltabelle.SelectedIndex = -1;
      }
      else if (err != null)
      {
        // The error is logged and shown; the dialog still opens with an empty target table list.
        Logger.Log.Message(err);
        MessageBox.Show(Properties.Resources.MessdatenViewDateiLadenFehler + "\n\n" + err.Message);
      }

      // zunächst einmal ist keine Formatbeschreibung selektiert
      if (cbMessdatenFormat.SelectedItem == null)
      {
        // Reached only when no format could be selected, for example when the stored list is empty
        // or failed to load.
        if (!string.IsNullOrEmpty(ucMessdatenImportPreview1.GetQuelldatei()))
        {
          // eine neue ist erstellt worden, die auch bereit gestellt wird.
          CreateNewFormatbeschreibung();
        }
        else
        {
          // es wurde nichts abgesprochen, deshalb ist alles nur leer
          currentFormat = null;
          // RefreshComboboxFormate(null) binds the list and calls ShowFormatDetails, which resets
          // all detail controls while currentFormat is null.
          RefreshComboboxFormate(null);
          // Set after the refresh because its ValidateAll disables btnNeu when the combo text is
          // empty, which would leave no way to create a first format.
          btnNeu.Enabled = true;
        }
      }
      else
      {
        // ein Format ist selektiert
        ShowFormatDetails();
      }

      // jetzt erst die Eventhandler koppeln, da es sonst in den übergeordneten Teilen des ersten Konstruktors zu einem abheben der Eventhandler kommt.
      cbZieltabelle.SelectedIndexChanged += cbZieltabelle_SelectedIndexChanged;
      cbFeldtrennzeichen.SelectedIndexChanged += cbFeldtrennzeichen_SelectedIndexChanged;
      checkbFTZzusammen.CheckedChanged += checkbFTZzusammen_CheckedChanged;
      cbDezTrennzeichen.SelectedIndexChanged += cbDezTrennzeichen_SelectedIndexChanged;
      checkbDatumZeitGetr.CheckedChanged += checkbDatumZeitGetr_CheckedChanged;
      cbIgnorFirstRow.CheckedChanged += cbIgnorFirstRow_CheckedChanged;
    }

    private void SetDataViewGridsControlsEnabled()
    {
      // Moving is only offered within an assigned target table and for a current row.
      bool isTableSelected = cbZieltabelle.SelectedItem != null;
      bool isCellSelected = dataGridView1.CurrentRow != null;
      btnSpalteHinzu.Enabled = isTableSelected;
      btnSpaltenEntfernen.Enabled = isTableSelected && isCellSelected;
      btnSpalteHoch.Enabled = false;
      btnSpalteRunter.Enabled = false;

      if (isTableSelected && isCellSelected)
      {
        // Example with three rows: on row 0 only down is enabled, on row 2 only up, on row 1 both.
        if (dataGridView1.CurrentRow.Index > 0)
        {
          btnSpalteHoch.Enabled = true;
        }
        if (dataGridView1.CurrentRow.Index < dataGridView1.Rows.Count - 1)
        {
          btnSpalteRunter.Enabled = true;
        }
      }
    }

    private void ShowDetailsDataGridView()
    {
      // See isCellValidatedRunning; the caller still refreshes buttons and preview.
      if (isCellValidatedRunning)
      {
        return;
      }

      // The text of the ignore entry in the display-name column, built from the resource text, so
      // its presence can be detected by Contains in dataGridView1_CellValidated.
      string valIgnoreDisplayname = "-- " + Properties.Resources.Ignorieren + " --";

      dataGridView1.CellValidated -= dataGridView1_CellValidated;
      dataGridView1.Rows.Clear();
      // Eventhandler wieder an Datagrid andocken, da vorher nur eine temporäre
      // Abkopplung war, da sonst zu viele aufrufe entstehen, wenn die Grid mit
      // Daten befüllt wird.
      dataGridView1.CellValidated += dataGridView1_CellValidated;

      // The choices are cleared before the null check, so with no format the display-name column
      // offers nothing.
      cSpaltenDisplayname.Items.Clear();

      if (currentFormat == null)
      {
        return;
      }


      // stelle fest ob zu der Zieltabelle, die DisplayNames aufgeführt werden müssen.
      if ((currentFormat.Item as TypMessdatenCSV).Tabelle != null
        && listSpaltenConfigLookup != null)
      {
        // nur vorhandene hinzufügen
        foreach (TypSpalte spalte in listSpaltenConfigLookup)
        {
          // A display name already in the list is replaced by another ignore entry, so the ignore
          // entry can occur more than once among the choices.
          if (!cSpaltenDisplayname.Items.Contains(spalte.DisplayName))
          {
            cSpaltenDisplayname.Items.Add(spalte.DisplayName);
          }
          else
          {
            cSpaltenDisplayname.Items.Add(valIgnoreDisplayname);
          }
        }
        // The ignore entry is always offered at the end, whatever the table's columns.
        cSpaltenDisplayname.Items.Add(valIgnoreDisplayname);
      }

      // die Tabellendefinition ist vorhanden.
      if (currentFormat != null
        && currentFormat.Item is TypMessdatenCSV
        && (currentFormat.Item as TypMessdatenCSV).Tabelle != null)
      {
        // The definitions are expected in sorted order here; ShowFormatDetails and the grid
        // handlers call Sort before this runs.
        int index = 0;
        foreach (TypMessdatenCSVTabelleMessdatenSpalte spaltenDef in
          (currentFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte)
        {
          // Renumbers the source column indexes to the list positions 0, 1, 2 …; for example the
          // defaults created with 1 and 2 in cbZieltabelle_SelectedIndexChanged become 0 and 1.
          // The move buttons rely on index equalling row position.
          if (spaltenDef.IndexQuellSpalte != index)
          {
            spaltenDef.IndexQuellSpalte = index;
          }

          string spaltenDisplayName = "";
          // Ignored columns show the ignore entry regardless of their stored display name.
          if (spaltenDef.Ueberlesen)
          {
            spaltenDisplayName = valIgnoreDisplayname;
          }
          else
          {
            // ermittle die RelevatenSpaltenDisplayName anhand der SpaltenNameZielinternalName aus den Tabellenkonfigurationen.
            foreach (object displayName in cSpaltenDisplayname.Items)
            {
              // A stored display name not among the current choices, for example a column that is
              // no longer visible, leaves the cell empty.
              if (spaltenDef.SpalteDisplayName == displayName.ToString())
              {
                spaltenDisplayName = displayName.ToString();
                break;
              }
            }
          }

          // Order matches the grid columns cIndex, cSpaltenDisplayname, cEinheit and cAusfallKenn.
          string[] columnValues = { spaltenDef.IndexQuellSpalte.ToString(), spaltenDisplayName,
            spaltenDef.Einheit, spaltenDef.Ausfallkennung };

          dataGridView1.Rows.Add(columnValues);
          // The row keeps a reference to its definition; removing, moving and editing rows go
          // through this Tag, and rows added by btnSpalteHinzu have no Tag until a column is
          // chosen.
          dataGridView1.Rows[dataGridView1.Rows.Count - 1].Tag = spaltenDef;
          index++;
        }
      }
    }

    /// <summary>
    /// Erzeugt die Combobox mit den vorhanden Formaten neu, ohne diese neu einlesen zu müssen.
    /// In der Combobox wird dann das übergebene Format ausgewählt oder ansonten das erste Format.
    /// Verwendung nach dem Hinzufügen/Ändern/Entfernen von Formatbeschreibungen.
    /// </summary>
    /// <param name="aktuellesFormat">Falls dieses noch in der ComboBox vorhanden ist,
    /// wird dieses ausgewählt. Im Zweifelsfall, wenn ausgewählte nicht vorhanden, wird das erste als ausgewählt gesetzt.</param>
    private void RefreshComboboxFormate(TypMessdatenFormatbeschreibung aktuellesFormat)
    {
      // Detached so rebinding does not run cbMessdatenFormat_SelectedIndexChanged, which would
      // write the controls into the previous format.
      cbMessdatenFormat.SelectedIndexChanged -= cbMessdatenFormat_SelectedIndexChanged;

      // die Datenliste erneut laden und einweisen.
      if (cbMessdatenFormat.DataSource != null)
      {
        // Clearing first makes the following assignment a real change of data source, so entries
        // added to or removed from the same list are shown.
        cbMessdatenFormat.DataSource = null;
      }
      if (vorhandeneFormatbeschreibungen != null)
      {
        cbMessdatenFormat.DataSource = vorhandeneFormatbeschreibungen.Messdatenformat;
        // wenn eine Formatbeschreibung selektiert ist, diese erneut selektieren
        if (aktuellesFormat != null)
        {
          // Selects the given object itself; if it is no longer in the list the selection is left
          // as the binding set it.
          cbMessdatenFormat.SelectedItem = aktuellesFormat;
        }
        else if (cbMessdatenFormat.Items.Count > 0)
        {
          // ansonsten die erste Formatbeschreibung (falls diese existiert) selektieren
          cbMessdatenFormat.SelectedIndex = 0;
        }
        else
        {
          // An empty list leaves nothing selected.
          cbMessdatenFormat.SelectedIndex = -1;
        }
      }

      // Reattached only after the selection is settled.
      cbMessdatenFormat.SelectedIndexChanged += cbMessdatenFormat_SelectedIndexChanged;

      // Called directly because the handler was detached; it shows currentFormat, so callers set
      // currentFormat before calling this.
      ShowFormatDetails();
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // OK gedrückt!!!!!
      // Änderungen übernehmen
      if (currentFormat != null)
      {
        // With a format open, an invalid name (empty or already used by another description) keeps
        // the dialog open and shows the message.
        if (ValidateMessdatenFormatName())
        {
          // Other validation failures do not stop saving; they only set IsValid on the format
          // before the controls are written back.
          ValidateAll();
          UebernehmeDaten();
        }
        else
        {
          MessageBox.Show(ValidateName(), Properties.Resources.Fehler,
            MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }
      }

      // Anzahl zählen, wieviele Formatbeschreibungen keinen Namen haben
      int cntNamenlos = 0;
      // Liste der namenlosen Formatbeschreibungen
      List<TypMessdatenFormatbeschreibung> lstNamenlos =
        new List<TypMessdatenFormatbeschreibung>();
      // Collected first and removed afterwards, because removing from the list inside its own
      // foreach would throw.
      foreach (TypMessdatenFormatbeschreibung formatBeschreibung in
        vorhandeneFormatbeschreibungen.Messdatenformat)
      {
        if (string.IsNullOrEmpty(formatBeschreibung.Name))
        {
          // entferne die leeren Namen
          cntNamenlos++;
          lstNamenlos.Add(formatBeschreibung);
        }
      }
      foreach (TypMessdatenFormatbeschreibung formatBeschreibung in lstNamenlos)
      {
        vorhandeneFormatbeschreibungen.Messdatenformat.Remove(formatBeschreibung);
      }

      // Example: two nameless descriptions give the plural message with "2"; one gives the
      // singular message.
      if (cntNamenlos > 0)
      {
        // Namenlose Formatbeschreibungen gefunden
        string msg = Properties.Resources.MessdatenFormatbeschr_OhneNamenSing;
        if (cntNamenlos > 1)
        {
          // Mehrzahl
          msg = string.Format(Properties.Resources.MessdatenFormatbeschr_OhneNamenPlur,
            cntNamenlos.ToString("N0"));
        }
        MessageBox.Show(msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }

      // All descriptions are saved, not just the current one.
      vorhandeneFormatbeschreibungen.Save();
      DialogResult = DialogResult.OK;
      Close();
    }

    private void UebernehmeDaten()
    {
      // Copies the detail controls into currentFormat; callers must ensure it is not null.
      currentFormat.Kommentar = tbKommentar.Text;
      if (currentFormat.Item is TypMessdatenCSV)
      {
        // CSV Dateiformat
        string errMsgDezTr = "";
        string errMsgFeldTr = "";
        TypMessdatenCSV csv = currentFormat.Item as TypMessdatenCSV;
        // A missing separator is stored as null, logged, and reported together with the other
        // missing separator in one message box; saving is not stopped.
        if (cbDezTrennzeichen.SelectedItem != null)
        {
          csv.Dezimaltrennzeichen = cbDezTrennzeichen.SelectedItem.ToString();
        }
        else
        {
          csv.Dezimaltrennzeichen = null;
          errMsgDezTr = Properties.Resources.MessdatenDezTrennzeichenFehlt;
          Logger.Log.Message(string.Format(Properties.Resources.MessdatenFormatSpeichern,
            currentFormat.Name) + "; " + errMsgDezTr);
        }
        if (cbFeldtrennzeichen.SelectedItem != null)
        {
          csv.Feldtrennzeichen = cbFeldtrennzeichen.SelectedItem.ToString();
        }
        else
        {
          csv.Feldtrennzeichen = null;
          errMsgFeldTr = Properties.Resources.MessdatenFeldTrennzeichenFehlt;
          Logger.Log.Message(string.Format(Properties.Resources.MessdatenFormatSpeichern,
            currentFormat.Name) + "; " + errMsgFeldTr);
        }
        if (!string.IsNullOrEmpty(errMsgDezTr) || !string.IsNullOrEmpty(errMsgFeldTr))
        {
          MessageBox.Show(errMsgDezTr + " " + errMsgFeldTr, "Interner Fehler", MessageBoxButtons.OK,
            MessageBoxIcon.Error);
        }
        // The check boxes are copied without checks.
        csv.FeldtrennzeichenZusammen = checkbFTZzusammen.Checked;
        csv.DatumZeitGetrennt = checkbDatumZeitGetr.Checked;
        csv.IgnoreFirstRow = cbIgnorFirstRow.Checked;

        // Without a target table there are no column definitions whose units could be refreshed.
        if (csv.Tabelle == null)
        {
          return;
        }
        // alle Tabellenspalten durchgehen und nach TypTabelle.TypTabellenspalte sehen und davon die Einheit holen.
        (currentFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte.Sort();

        // Units are looked up by target column name in the columns of the selected table; an empty
        // unit becomes the "without unit" text, and a name not found, such as the ignore text of
        // ignored columns, gives null.
        foreach (TypMessdatenCSVTabelleMessdatenSpalte msSpalte in csv.Tabelle.MessdatenSpalte)
        {
          // Einheit besorgen
          TypSpalte tabSpalte = listSpaltenConfigLookup.Find(r => r.Name.Equals(msSpalte.SpaltennameZiel));
          if (tabSpalte != null)
          {
            if (string.IsNullOrEmpty(tabSpalte.Unit))
            {
              msSpalte.Einheit = Properties.Resources.TextOhneEinheit;
            }
            else
            {
              msSpalte.Einheit = tabSpalte.Unit;
            }
          }
          else
          {
            msSpalte.Einheit = null;
          }
        }
      }
    }

    private void btnAbort_Click(object sender, EventArgs e)
    {
      // The edited objects are not saved on this path, since Save is called only in btnOK_Click.
      DialogResult = DialogResult.Cancel;
      Close();
    }

    private void btnHelp_Click(object sender, EventArgs e)
    {
      Help.ShowHelp(EvdaniaHelp.SecretHelpParentWindow, EvdaniaHelp.HelpFile, HelpNavigator.TopicId, EvdaniaHelpTopicId_HEViewer.MessdatenFormatbeschreibung);
    }

    private void cbMessdatenFormat_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Messages belong to the format being left, so they are cleared before anything is shown.
      ClearAllValidierungsmeldungen();
      // No selection leaves currentFormat unchanged.
      if (cbMessdatenFormat.SelectedIndex == -1)
      {
        return;
      }
      Cursor = Cursors.WaitCursor;

      // das neue Format aktivieren und alle kontrollen updaten.
      // wenn das vorherige Format gültig gewesen ist, dann die Daten übernehmen
      object selectedItem = cbMessdatenFormat.SelectedItem;
      if (selectedItem is TypMessdatenFormatbeschreibung)
      {
        // The old format must be written back while currentFormat still refers to it; assigning
        // the new one first would copy the old control values into the new format.
        if (currentFormat != null && currentFormat != (selectedItem as TypMessdatenFormatbeschreibung))
        {
          UebernehmeDaten();
          ShowFormatDetails();
        }
        // letztes Formatitem zuweisen
        currentFormat = selectedItem as TypMessdatenFormatbeschreibung;

      }
      else
      {
        currentFormat = null;
      }

      // Shows the newly selected format, or clears the controls when the item is not a format
      // description.
      ShowFormatDetails();

      Cursor = Cursors.Default;
    }

    private void ShowFormatDetails()
    {
      // Only CSV items have details to show; any other item type resets the controls like a null
      // format.
      if (currentFormat != null && currentFormat.Item is TypMessdatenCSV)
      {
        TypMessdatenCSV csv = currentFormat.Item as TypMessdatenCSV;
        tbKommentar.Text = currentFormat.Kommentar;

        // After Load these assignments raise the change handlers, which compare with the stored
        // values and so leave the format and preview alone when nothing differs.
        cbDezTrennzeichen.SelectedItem = csv.Dezimaltrennzeichen;
        cbFeldtrennzeichen.SelectedItem = csv.Feldtrennzeichen;
        checkbFTZzusammen.Checked = csv.FeldtrennzeichenZusammen;
        checkbDatumZeitGetr.Checked = csv.DatumZeitGetrennt;
        cbIgnorFirstRow.Checked = csv.IgnoreFirstRow;

        if (csv.Tabelle != null)
        {
          // Sorted so ShowDetailsDataGridView can renumber the indexes in list order.
          csv.Tabelle.MessdatenSpalte.Sort();
        }
        if (csv.Tabelle != null && !string.IsNullOrEmpty(csv.Tabelle.TabellennameZiel))
        {
          // A table name not found among the accepted tables selects nothing.
          cbZieltabelle.SelectedItem = listTabellenConfigLookup.Find(e => e.Name.Equals(csv.Tabelle.TabellennameZiel));

          // cbzielspalten automatisch füllen
          // erstmal neu einlesen.
          UpdateListSpaltenConfig();
        }
        else
        {
          // No target table stored: the selection is cleared.
          cbZieltabelle.SelectedIndex = -1;
        }
      }
      else
      {
        // Werte zurücksetzen
        tbKommentar.Text = "";

        cbDezTrennzeichen.SelectedIndex = -1;
        cbFeldtrennzeichen.SelectedIndex = -1;
        checkbFTZzusammen.Checked = false;
        checkbDatumZeitGetr.Checked = false;
        cbZieltabelle.SelectedIndex = -1;
        cbIgnorFirstRow.Checked = false;

      }

      // Rebuilds grid, buttons and preview only after the target table and column lookup are set,
      // because the grid choices depend on them.
      UpdateListMessdatenSpalten();

      // Validation runs last so the messages describe the values just shown.
      ValidateAll();
      SetFormatDetailControlsEnable();
    }

    private void SetFormatDetailControlsEnable()
    {
      // With no format only btnNeu (and Cancel and Help) leads anywhere; even the format combo is
      // disabled.
      bool isItemSelected = currentFormat != null;
      cbMessdatenFormat.Enabled = isItemSelected;
      tbKommentar.Enabled = isItemSelected;
      cbFeldtrennzeichen.Enabled = isItemSelected;
      cbDezTrennzeichen.Enabled = isItemSelected;
      checkbFTZzusammen.Enabled = isItemSelected;
      btnEntfernen.Enabled = isItemSelected;
      cbZieltabelle.Enabled = isItemSelected;
      ucMessdatenImportPreview1.Enabled = isItemSelected;
    }

    /// <summary>
    /// Entfernt das aktuell im Listenfeld ausgewählte Format
    /// </summary>
    private void btnEntfernen_Click(object sender, EventArgs e)
    {
      // Nothing is removed without a current format.
      if (currentFormat == null)
      {
        // nichts zu entfernen
        return;
      }
      // Only confirming with OK removes the format; the removal is saved only if the dialog is
      // later closed with OK.
      if (MessageBox.Show(string.Format(Properties.Resources.MessdatenFormatLoeschenFrage, currentFormat.Name),
          Properties.Resources.Frage, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
      {
        // ggf. löschen

        vorhandeneFormatbeschreibungen.Messdatenformat.Remove(currentFormat);
        // ein Format ist nun gelöscht worden. Um keinen Fehler zu bekommen und um ein sauberes fahren im Programm zu gewährleisten, muss die CombobBox neu erzeugt werden.

        if (vorhandeneFormatbeschreibungen.Messdatenformat.Count > 0)
        {
          // eine Listeneinstellung mit dem allerersten Format in die Combobox einsetzen
          currentFormat = vorhandeneFormatbeschreibungen.Messdatenformat[0];
        }
        else
        {
          // nichts selektieren
          currentFormat = null;
        }
        // The messages may refer to the removed format, so they are cleared before the refresh
        // shows the next one.
        ClearAllValidierungsmeldungen();
        RefreshComboboxFormate(currentFormat);
      }
    }

    private void btnNeu_Click(object sender, EventArgs e)
    {
      // Adds a new description and shows it as the current one.
      CreateNewFormatbeschreibung();
    }

    private void CreateNewFormatbeschreibung()
    {
      // fülle die neu hinzugefügten Formatbeschreibung mit Standardtextdaten
      TypMessdatenFormatbeschreibung neueFormatbeschreibung = new TypMessdatenFormatbeschreibung(EMessdatenQuellTyp.DateiCSV);
      // The name starts empty, so ValidateName reports it missing until the user types a name into
      // the format combo; cbMessdatenFormat_Validated then copies the text into Name. btnOK_Click
      // drops descriptions that are still nameless.
      neueFormatbeschreibung.Name = "";

      // Standard auf CSV kommaseparierte Felder
      (neueFormatbeschreibung.Item as TypMessdatenCSV).Dezimaltrennzeichen = ucMessdatenImportPreview1.TrennzeichenKomma;
      (neueFormatbeschreibung.Item as TypMessdatenCSV).Feldtrennzeichen = ucMessdatenImportPreview1.TrennzeichenKomma;
      (neueFormatbeschreibung.Item as TypMessdatenCSV).FeldtrennzeichenZusammen = false;
      (neueFormatbeschreibung.Item as TypMessdatenCSV).DatumZeitGetrennt = false;

      // Added to the shared list first, so the refresh can select it.
      vorhandeneFormatbeschreibungen.Messdatenformat.Add(neueFormatbeschreibung);
      // die Datenliste erneut laden und einweisen.
      currentFormat = neueFormatbeschreibung;
      RefreshComboboxFormate(currentFormat);
    }

    private static string[] SplitCSVDatenzeile(string FeldtrZeichenShort, bool mehrereFTZeichen, string line, bool anzahlColsBeschr)
    {
      // Joined separators are handled by dropping empty entries: "a;;b" split at ";" gives "a",
      // "", "b" normally and "a", "b" when mehrereFTZeichen is true.
      StringSplitOptions strSplitOption = StringSplitOptions.None;
      if (mehrereFTZeichen)
      {
        strSplitOption = StringSplitOptions.RemoveEmptyEntries;
      }
      // With anzahlColsBeschr at most MaxAnzahlCols parts are returned, the last one holding the
      // rest of the line.
      if (anzahlColsBeschr)
      {
        return line.Split(new string[] { FeldtrZeichenShort }, UcMessdatenImportPreview.MaxAnzahlCols, strSplitOption);
      }
      return line.Split(new string[] { FeldtrZeichenShort }, strSplitOption);
    }

    private void FrmMessdatenFormat_ResizeBegin(object sender, EventArgs e)
    {

    }

    private void FrmMessdatenFormat_Resize(object sender, EventArgs e)
    {

    }

    private void FrmMessdatenFormat_ResizeEnd(object sender, EventArgs e)
    {

    }

    private void cbZieltabelle_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Clearing the selection only refreshes the grid and validation.
      if (cbZieltabelle.SelectedItem != null)
      {
        // Relies on currentFormat being a CSV description; the table definition is created on the
        // first pick of a target table.
        TypMessdatenCSVTabelle tabDef = (currentFormat.Item as TypMessdatenCSV).Tabelle;
        if (tabDef == null)
        {
          tabDef = new TypMessdatenCSVTabelle();
          (currentFormat.Item as TypMessdatenCSV).Tabelle = tabDef;
        }
        // Nothing is reset when the same table is selected again, as happens when
        // ShowFormatDetails shows a format's stored table.
        if (tabDef.TabellennameZiel != (cbZieltabelle.SelectedItem as TypTabelle).Name)
        {
          // wenn die andere Tabelle gewählt wird, dann merke die aktuelle Tabellenbeschreibung, da man möglicher Weise wieder auf diese Tabelle wechselt.

          if (!string.IsNullOrEmpty(tabDef.TabellennameZiel)
            && tabDef.MessdatenSpalte.Count > 0)
          {
            // erstelle eine Kopie vom MessdatenspaltenDefinitionen um diese unabhängig von der TypMessdatenCSVTabelle lebensfähig zu machen.
            List<TypMessdatenCSVTabelleMessdatenSpalte> listMsdSpaltenDef = new List<TypMessdatenCSVTabelleMessdatenSpalte>();
            // Clones are stored because the live list is cleared or replaced below; an older
            // snapshot for the same table is replaced.
            foreach (TypMessdatenCSVTabelleMessdatenSpalte spaltenDef in tabDef.MessdatenSpalte)
            {
              TypMessdatenCSVTabelleMessdatenSpalte clone = spaltenDef.Clone();
              listMsdSpaltenDef.Add(clone);
            }

            if (dictTempTabellenSpaltenDef.ContainsKey(tabDef.TabellennameZiel))
            {
              dictTempTabellenSpaltenDef.Remove(tabDef.TabellennameZiel);
            }
            dictTempTabellenSpaltenDef.Add(tabDef.TabellennameZiel, listMsdSpaltenDef);
          }

          // wenn eine andere Tabelle ausgewählt worden ist, dann löschen
          tabDef.TabellennameZiel = (cbZieltabelle.SelectedItem as TypTabelle).Name;
          // Both the internal name and the resolved display name of the new table are stored.
          tabDef.TabelleDisplayName = (cbZieltabelle.SelectedItem as TypTabelle).DisplayName;

          // Loads the new table's columns before they are used for the defaults below and for the
          // grid choices.
          UpdateListSpaltenConfig();

          // The mappings of the previous table do not carry over to the new one.
          tabDef.MessdatenSpalte.Clear();
          // wenn eine andere Tabelle selektiert wurde, musste jemand auf ein Tabellenformat zugegriffen haben, sonst wäre ein anderer Messdatenitem vorhanden gewesen.
          // prüfen ob bereits eine Tabellenspaltenzuweisung existierte.
          if (dictTempTabellenSpaltenDef.ContainsKey(tabDef.TabellennameZiel))
          {
            List<TypMessdatenCSVTabelleMessdatenSpalte> listMsdSpaltenDef = null;
            // The cached list itself becomes the table's list, so later edits change the cached
            // object too, until the next switch replaces the entry.
            if (dictTempTabellenSpaltenDef.TryGetValue(tabDef.TabellennameZiel, out listMsdSpaltenDef))
            {
              tabDef.MessdatenSpalte = listMsdSpaltenDef;
            }
          }
          else
          {
            // erstelle automatisch Standardeinträge, wenn die Tabelle noch nicht im Dictionary vorhanden war.
            // ZEITPUNKT-Zuweisung, falls vorhanden
            TypMessdatenCSVTabelleMessdatenSpalte msSpalten = new TypMessdatenCSVTabelleMessdatenSpalte();
            // A fresh table gets ZEITPUNKT mapped to source index 1 if the table has such a
            // visible column.
            TypSpalte spalte = listSpaltenConfigLookup.Find(sp => sp.Name.Equals("ZEITPUNKT"));
            if (spalte != null)
            {
              msSpalten = CreateNewMessdatenSpaltenDef(spalte, 1, false);
              tabDef.MessdatenSpalte.Add(msSpalten);
            }

            // The second default depends on the table: DURCHFLUSS for LAU_GL_EL, WASSERSTAND for
            // LAU_GL_S; for other tables no column name is chosen here, so normally only ZEITPUNKT
            // is mapped.
            string name2telSpalte = "";
            if (tabDef.TabellennameZiel.Equals("LAU_GL_EL"))
            {
              name2telSpalte = "DURCHFLUSS";
            }
            else if (tabDef.TabellennameZiel.Equals("LAU_GL_S"))
            {
              name2telSpalte = "WASSERSTAND";
            }

            spalte = null;
            spalte = listSpaltenConfigLookup.Find(sp2 => sp2.Name.Equals(name2telSpalte));
            if (spalte != null)
            {
              // Index 2 follows ZEITPUNKT; ShowDetailsDataGridView renumbers the pair to 0 and 1.
              msSpalten = CreateNewMessdatenSpaltenDef(spalte, 2, false);
              tabDef.MessdatenSpalte.Add(msSpalten);
            }
          }
        }
      }
      // Runs for every selection change, including a cleared one, so grid, preview and messages
      // follow the table.
      UpdateListMessdatenSpalten();
      ValidateAll();
    }

    /// <summary>
    /// Ermittelt die Spalten aus dem Tabellenkonfigurationsdatei zu der zugewiesenen Zieltabelle.
    /// Somit kann der Nutzer diese Spaltennamen in der Datagridview auswählen, um die Zuordnung vornehmen zu können.
    /// </summary>
    private void UpdateListSpaltenConfig()
    {
      // Cleared even when no table is selected, leaving no choices.
      listSpaltenConfigLookup.Clear();
      Dictionary<string, string> eindeutigeSpaltenDispayname = new Dictionary<string, string>();

      if (cbZieltabelle.SelectedItem != null)
      {
        foreach (TypSpalte spalte in (cbZieltabelle.SelectedItem as TypTabelle).Spalte)
        {
          // Only visible columns can be mapped; the dictionary's Add throws if two visible columns
          // share a name.
          if (spalte.Visible)
          {
            listSpaltenConfigLookup.Add(spalte);
            eindeutigeSpaltenDispayname.Add(spalte.Name, spalte.DisplayName);
          }
        }
      }
    }

    private void UpdateListMessdatenSpalten()
    {
      // Order matters: the buttons depend on the current row of the rebuilt grid, and the preview
      // gets the source index of that row.
      ShowDetailsDataGridView();

      SetDataViewGridsControlsEnabled();

      ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
    }

    private void btnSpaltenEntfernen_Click(object sender, EventArgs e)
    {
      // Only the selected row is removed; a row without a definition in Tag simply disappears on
      // rebuild.
      if (dataGridView1.SelectedRows.Count > 0)
      {
        TypMessdatenCSVTabelleMessdatenSpalte spalteInQz = dataGridView1.Rows[dataGridView1.SelectedRows[0].Index].Tag as TypMessdatenCSVTabelleMessdatenSpalte;
        if (spalteInQz != null)
        {
          (currentFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte.Remove(spalteInQz);
        }
        // The remaining definitions are renumbered by the rebuild, for example indexes 0, 1, 2
        // become 0, 1 after removing 1.
        UpdateListMessdatenSpalten();
        ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
      }
    }

    private void btnSpalteHinzu_Click(object sender, EventArgs e)
    {
      // An empty row without Tag; its definition is created in dataGridView1_CellValidated once a
      // display name is chosen.
      dataGridView1.Rows.Add();
    }

    private void btnSpalteHoch_Click(object sender, EventArgs e)
    {
      // muss mehr als 0 sein

      if (dataGridView1.SelectedRows.Count == 1 && dataGridView1.SelectedRows[0].Index > 0)
      {
        // Stays -1 when the row has no definition, so no row is selected afterwards.
        int newRowIndex = -1;
        TypMessdatenCSVTabelleMessdatenSpalte tt = dataGridView1.Rows[dataGridView1.SelectedRows[0].Index].Tag as TypMessdatenCSVTabelleMessdatenSpalte;
        if (tt != null)
        {
          // Swaps by index: with rows 0, 1, 2 and row 2 selected, it becomes 1 and the definition
          // that had 1 becomes 2. This depends on indexes equalling row positions.
          tt.IndexQuellSpalte--;
          newRowIndex = tt.IndexQuellSpalte;
          foreach (TypMessdatenCSVTabelleMessdatenSpalte ttdt in (currentFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte)
          {
            if (ttdt != tt)
            {
              if (ttdt.IndexQuellSpalte == tt.IndexQuellSpalte)
              {
                ttdt.IndexQuellSpalte++;
              }
            }
          }
        }

        (currentFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte.Sort();

        // After Sort the rebuild renumbers in list order, and the moved row is then found at
        // newRowIndex.
        UpdateListMessdatenSpalten();
        if (newRowIndex >= 0)
        {
          // Selects the unit cell of the moved row so it stays marked.
          dataGridView1.Rows[newRowIndex].Cells[2].Selected = true;
        }
        ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
      }
    }

    private void btnSpalteRunter_Click(object sender, EventArgs e)
    {
      // muss kleiner als Anzahl Datagridview-Spalten -1 sein
      if (dataGridView1.SelectedRows.Count == 1 && dataGridView1.SelectedRows[0].Index < dataGridView1.Rows.Count - 1)
      {
        // Same as moving up, mirrored; see btnSpalteHoch_Click.
        int newRowIndex = -1;
        TypMessdatenCSVTabelleMessdatenSpalte tt = dataGridView1.Rows[dataGridView1.SelectedRows[0].Index].Tag as TypMessdatenCSVTabelleMessdatenSpalte;
        if (tt != null)
        {
          // With rows 0, 1, 2 and row 0 selected, it becomes 1 and the definition that had 1
          // becomes 0.
          tt.IndexQuellSpalte++;
          newRowIndex = tt.IndexQuellSpalte;
          foreach (TypMessdatenCSVTabelleMessdatenSpalte ttdt in (currentFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte)
          {
            if (ttdt != tt)
            {
              if (ttdt.IndexQuellSpalte == tt.IndexQuellSpalte)
              {
                ttdt.IndexQuellSpalte--;
              }
            }
          }
        }

        (currentFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte.Sort();

        UpdateListMessdatenSpalten();
        // The extra upper bound keeps the selection within the rebuilt rows.
        if (newRowIndex >= 0 && newRowIndex < dataGridView1.Rows.Count)
        {
          dataGridView1.Rows[newRowIndex].Cells[2].Selected = true;
        }
        ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
      }
    }

    private void cbIgnorFirstRow_CheckedChanged(object sender, EventArgs e)
    {
      if (currentFormat != null && currentFormat.Item is TypMessdatenCSV)
      {
        TypMessdatenCSV csv = currentFormat.Item as TypMessdatenCSV;
        // Only a real change is written and previewed, so the assignments in ShowFormatDetails
        // cause no extra preview update.
        if (csv.IgnoreFirstRow != cbIgnorFirstRow.Checked)
        {
          csv.IgnoreFirstRow = cbIgnorFirstRow.Checked;
          ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
        }
      }
    }

    private void cbDezTrennzeichen_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (currentFormat != null && currentFormat.Item is TypMessdatenCSV)
      {
        TypMessdatenCSV csv = currentFormat.Item as TypMessdatenCSV;
        // Writes when either side is null or the texts differ; a cleared selection stores null.
        if (csv.Dezimaltrennzeichen == null
          || cbDezTrennzeichen.SelectedItem == null
          || cbDezTrennzeichen.SelectedItem.ToString() != csv.Dezimaltrennzeichen)
        {
          if (cbDezTrennzeichen.SelectedItem != null)
          {
            csv.Dezimaltrennzeichen = cbDezTrennzeichen.SelectedItem.ToString();
          }
          else
          {
            csv.Dezimaltrennzeichen = null;
          }
          ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
        }
      }
    }

    private void cbFeldtrennzeichen_SelectedIndexChanged(object sender, EventArgs e)
    {
      // While the name is valid and no field separator is chosen, the change is not written into
      // the format.
      if (!ValdiateFeldtrennzeichen())
      {
        return;
      }

      if (currentFormat != null && currentFormat.Item is TypMessdatenCSV)
      {
        TypMessdatenCSV csv = currentFormat.Item as TypMessdatenCSV;
        // Same comparison as for the decimal separator.
        if (csv.Feldtrennzeichen == null
          || cbFeldtrennzeichen.SelectedItem == null
          || cbFeldtrennzeichen.SelectedItem.ToString() != csv.Feldtrennzeichen)
        {
          // Feldtrennzeichen ist geändert worden
          if (cbFeldtrennzeichen.SelectedItem != null)
          {
            csv.Feldtrennzeichen = cbFeldtrennzeichen.SelectedItem.ToString();
          }
          else
          {
            csv.Feldtrennzeichen = null;
          }
          ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
        }
      }
    }

    private void checkbFTZzusammen_CheckedChanged(object sender, EventArgs e)
    {
      if (currentFormat != null && currentFormat.Item is TypMessdatenCSV)
      {
        TypMessdatenCSV csv = currentFormat.Item as TypMessdatenCSV;
        // Only a real change is written and previewed.
        if (csv.FeldtrennzeichenZusammen != checkbFTZzusammen.Checked)
        {
          csv.FeldtrennzeichenZusammen = checkbFTZzusammen.Checked;
          ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
        }
      }
    }

    private void checkbDatumZeitGetr_CheckedChanged(object sender, EventArgs e)
    {
      if (currentFormat != null && currentFormat.Item is TypMessdatenCSV)
      {
        TypMessdatenCSV csv = currentFormat.Item as TypMessdatenCSV;
        // Only a real change is written and previewed.
        if (csv.DatumZeitGetrennt != checkbDatumZeitGetr.Checked)
        {
          csv.DatumZeitGetrennt = checkbDatumZeitGetr.Checked;
          ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
        }
      }
    }

    private void cbMessdatenFormat_Validated(object sender, EventArgs e)
    {
      // aktuell eingetragene Zeichenfolge übernehmen
      if (ValidateMessdatenFormatName())
      {
        // nur im güntigstem Fall nehme den Text aus der Combobox, wenn diese valid ist.
        if (currentFormat != null)
        {
          // The name is taken from the combo text only when it is non-empty and not used by
          // another description; otherwise the old name stays and the error is shown.
          currentFormat.Name = cbMessdatenFormat.Text;
        }
      }
      // Updates all messages and the OK and New buttons after the name change.
      ValidateAll();
    }

    private void cbFeldtrennzeichen_Validated(object sender, EventArgs e)
    {
      // Rechecks all fields when the control loses focus.
      ValidateAll();
    }

    private void cbDezTrennzeichen_Validated(object sender, EventArgs e)
    {
      ValidateAll();
    }

    private void cbZieltabelle_Validated(object sender, EventArgs e)
    {
      ValidateAll();
    }

    private void dataGridView1_Validated(object sender, EventArgs e)
    {
      ValidateAll();
    }

    /// <summary>
    /// Prüft ob der Name der aktuellen Formatbeschreibung in Ordnung ist. Fall der aktuellen Formatbeschreibung den Namen in der Combobox
    /// übernommen.
    /// </summary>
    /// <returns></returns>
    private bool ValidateMessdatenFormatName()
    {
      // Without a current format the name counts as valid and no message is changed.
      bool isNameValid = true;
      if (currentFormat != null)
      {
        string meldung = ValidateName();

        if (!string.IsNullOrEmpty(meldung))
        {
          // The name is shown with the error provider, unlike the other checks, which use the
          // warning provider.
          ManageValidierungsmeldungen(cbMessdatenFormat, meldung, true);
          isNameValid = false;
        }
        else
        {
          ManageValidierungsmeldungen(cbMessdatenFormat, "", true);
        }
      }
      return isNameValid;
    }

    private bool NameIsValid
    {
      get
      {
        // Same check as ValidateMessdatenFormatName but without setting any message.
        return string.IsNullOrEmpty(ValidateName());
      }
    }

    /// <summary>
    /// Prüft ob der aktuelle Name gültig ist. Als Fehler zählt wenn diese leer ist, oder bereits existiert.
    /// </summary>
    /// <returns></returns>
    private string ValidateName()
    {
      string meldung = "";
      bool isNameValid = true;

      // An empty combo text is always an error, even with no current format.
      if (string.IsNullOrEmpty(cbMessdatenFormat.Text))
      {
        isNameValid = false;
        meldung = Properties.Resources.MessdatenformatNameFehlt;
      }
      else if (currentFormat != null)
      {
        string formatName = cbMessdatenFormat.Text;
        // While the combo already shows another item, the stored name of currentFormat is checked
        // instead of the text.
        if (cbMessdatenFormat.SelectedItem != null && !cbMessdatenFormat.SelectedItem.Equals(currentFormat))
        {
          formatName = currentFormat.Name;
        }

        foreach (TypMessdatenFormatbeschreibung formatBeschreibung in
          vorhandeneFormatbeschreibungen.Messdatenformat)
        {
          // prüfe ob diese nicht selber als Namensofer gefunden wird.
          if (formatBeschreibung != currentFormat && formatBeschreibung.Name.Equals(formatName))
          {
            isNameValid = false;

            break;
          }
        }
        if (!isNameValid)
        {
          meldung = Properties.Resources.MessdatenformatNameNotUnique;
        }
      }
      // An empty string means the name is valid.
      return meldung;
    }

    private void ManageValidierungsmeldungen(Control c, string meldung, bool isfehler)
    {
      // A control keeps only its first message; a different later message is shown by the provider
      // but not stored. An empty message removes the entry and clears the icon.
      if (!string.IsNullOrEmpty(meldung))
      {
        if (!dictValidierungsMeldungen.ContainsKey(c))
        {
          dictValidierungsMeldungen.Add(c, meldung);
        }
      }
      else
      {
        if (dictValidierungsMeldungen.ContainsKey(c))
        {
          dictValidierungsMeldungen.Remove(c);
        }
      }
      // Error and warning icons are set independently, so clearing one provider leaves the other
      // as it was.
      if (isfehler)
      {
        errorProviderFehler.SetError(c, meldung);
      }
      else
      {
        errorProviderWarnung.SetError(c, meldung);
      }
    }

    /// <summary>
    /// Prüft ob ein gültiges Feldtrennzeichen ausgewählt ist.
    /// </summary>
    /// <returns></returns>
    private bool ValdiateFeldtrennzeichen()
    {
      // With an invalid name the check is skipped, any old message stays, and true is returned.
      bool isValid = true;
      if (NameIsValid)
      {
        // NameIsValid bedeutet auch, der aktuellen Formatfeld != null

        // jetzt die Trennzeichen prüfen
        if (currentFormat != null && cbFeldtrennzeichen.SelectedItem == null)
        {
          // Reported as a warning, not as an error.
          ManageValidierungsmeldungen(cbFeldtrennzeichen, Properties.Resources.MessdatenformatFeldtrennzFehlt, false);
          isValid = false;
        }
        else
        {
          ManageValidierungsmeldungen(cbFeldtrennzeichen, "", false);
        }
      }
      return isValid;
    }

    /// <summary>
    /// Prüft ob ein gültiges Dezimaltrennzeichen ausgewählt ist.
    /// </summary>
    /// <returns></returns>
    private bool ValidateDezTrennzeichen()
    {
      // Same rules as ValdiateFeldtrennzeichen, for the decimal separator.
      bool isValid = true;
      if (NameIsValid)
      {
        // NameIsValid bedeutet auch, der aktuellen Formatfeld != null

        // jetzt die Trennzeichen prüfen
        if (currentFormat != null && cbDezTrennzeichen.SelectedItem == null)
        {
          ManageValidierungsmeldungen(cbDezTrennzeichen, Properties.Resources.MessdatenformatDezimaltrennzFehlt, false);
          isValid = false;
        }
        else
        {
          ManageValidierungsmeldungen(cbDezTrennzeichen, "", false);
        }
      }
      return isValid;
    }

    /// <summary>
    /// Prüft ob eine gültige Zieltabelle ausgewählt ist.
    /// </summary>
    /// <returns></returns>
    private bool ValidateZieltabelle()
    {
      // Same rules as ValdiateFeldtrennzeichen, for the target table.
      bool isValid = true;
      if (NameIsValid)
      {
        // NameIsValid bedeutet auch, der aktuellen Formatfeld != null

        // jetzt die Zieltabelle prüfen
        if (currentFormat != null && cbZieltabelle.SelectedItem == null)
        {
          ManageValidierungsmeldungen(cbZieltabelle, Properties.Resources.MessdatenformatZieltabelleFehlt, false);
          isValid = false;
        }
        else
        {
          ManageValidierungsmeldungen(cbZieltabelle, "", false);
        }
      }
      return isValid;
    }

    private bool ValidateZielspalten()
    {
      bool isValid = true;

      // Only checked with a valid name and a selected target table; otherwise true is returned and
      // the grid message is left as it is.
      if (NameIsValid && cbZieltabelle.SelectedItem != null)
      {
        if (currentFormat.Item is TypMessdatenCSV)
        {
          TypMessdatenCSV csvItem = currentFormat.Item as TypMessdatenCSV;
          int cntZugewiesen = 0;
          bool IsZeitpunktSpalteUnassigned = true;
          bool HasDuplikateSpaltenZuweisung = false;
          // Example: (0, ZEITPUNKT), (1, DURCHFLUSS), (2, ZEITPUNKT) is a duplicate; (0,
          // ZEITPUNKT) with only ignored columns besides fails the minimum of two.
          foreach (TypMessdatenCSVTabelleMessdatenSpalte spaltenDef in csvItem.Tabelle.MessdatenSpalte)
          {
            if (!spaltenDef.Ueberlesen)
            {
              cntZugewiesen++;

              foreach (TypMessdatenCSVTabelleMessdatenSpalte spaltenDef2 in csvItem.Tabelle.MessdatenSpalte)
              {
                // Two definitions conflict when they read different source indexes but write to
                // the same target column.
                if (spaltenDef.IndexQuellSpalte != spaltenDef2.IndexQuellSpalte &&
                  spaltenDef.SpaltennameZiel.Equals(spaltenDef2.SpaltennameZiel))
                {
                  HasDuplikateSpaltenZuweisung = true;
                  break;
                }
              }
            }
            // Stops at the first duplicate; the counts are then incomplete, but the duplicate
            // message takes precedence.
            if (HasDuplikateSpaltenZuweisung)
            {
              // Duplikatekennung ist vorhanden, nicht weiter prüfen.
              break;
            }

            // Ignored columns also pass this check, but their target name is the ignore text.
            if (!string.IsNullOrEmpty(spaltenDef.SpaltennameZiel) && spaltenDef.SpaltennameZiel.Equals("ZEITPUNKT"))
            {
              IsZeitpunktSpalteUnassigned = false;
            }
          }

          // Only one message is shown, in this order: duplicate target, fewer than two mapped
          // columns, no ZEITPUNKT column.
          if (HasDuplikateSpaltenZuweisung)
          {
            ManageValidierungsmeldungen(dataGridView1, Properties.Resources.MessdatenZielspalteMehrfach, false);
            isValid = false;
          }
          else if (cntZugewiesen < 2)
          {
            ManageValidierungsmeldungen(dataGridView1, Properties.Resources.MessdatenZielspaltenMind2, false);
            isValid = false;
          }
          else if (IsZeitpunktSpalteUnassigned)
          {

            ManageValidierungsmeldungen(dataGridView1, Properties.Resources.MessdatenZielspaltenZeitpunktFehlt, false);
            isValid = false;
          }
          if (isValid)
          {
            // Cleared only when all checks passed.
            ManageValidierungsmeldungen(dataGridView1, "", false);
          }
        }
      }
      return isValid;
    }

    private void ClearAllValidierungsmeldungen()
    {
      // The format name is cleared on the error provider, the others on the warning provider.
      ManageValidierungsmeldungen(cbMessdatenFormat, "", true);
      ManageValidierungsmeldungen(cbDezTrennzeichen, "", false);
      ManageValidierungsmeldungen(cbFeldtrennzeichen, "", false);
      ManageValidierungsmeldungen(cbZieltabelle, "", false);
      ManageValidierungsmeldungen(dataGridView1, "", false);
      // lbStatus carries the summary on both providers, so both are cleared.
      ManageValidierungsmeldungen(lbStatus, "", false);
      ManageValidierungsmeldungen(lbStatus, "", true);
    }

    private void ValidateAll()
    {
      // Uses & instead of && so every check runs and sets its own icon even after an earlier one
      // fails.
      bool isValid = ValidateMessdatenFormatName()
        & ValidateDezTrennzeichen()
        & ValdiateFeldtrennzeichen()
        & ValidateZieltabelle()
        & ValidateZielspalten();

      if (currentFormat != null)
      {
        // The result is stored on the format itself; saving does not depend on it.
        currentFormat.IsValid = isValid;
      }

      // The summary on lbStatus is rebuilt from the dictionary each time.
      errorProviderFehler.SetError(lbStatus, "");
      errorProviderWarnung.SetError(lbStatus, "");
      if (dictValidierungsMeldungen.Count > 0)
      {
        // A name error is shown alone with the error icon; otherwise all warnings are joined one
        // per line.
        if (dictValidierungsMeldungen.ContainsKey(cbMessdatenFormat))
        {
          string msgInDict = "";
          if (dictValidierungsMeldungen.TryGetValue(cbMessdatenFormat, out msgInDict))
          {
            errorProviderFehler.SetError(lbStatus, msgInDict);
          }
        }
        else
        {
          StringBuilder sb = new StringBuilder();
          foreach (KeyValuePair<Control, string> pair in dictValidierungsMeldungen)
          {
            if (sb.Length > 0)
            {
              sb.Append("\n");
            }
            sb.Append(pair.Value);
          }
          errorProviderWarnung.SetError(lbStatus, sb.ToString());
        }
      }
      // OK only requires a valid name; warnings about separators, table or columns do not block
      // it.
      btnOK.Enabled = currentFormat == null || NameIsValid;
      // A new format can only be created while the current name is valid, which also keeps more
      // than one nameless description from piling up.
      btnNeu.Enabled = NameIsValid;
    }

    private void dataGridView1_CellValidated(object sender, DataGridViewCellEventArgs e)
    {
      // The unit column is read-only and is filled from the chosen target column.
      string colName = dataGridView1.Columns[e.ColumnIndex].Name;
      if (colName.Equals("cEinheit"))
      {
        return;
      }

      // Used below for the failure-mark column; it is null on rows not yet bound to a definition.
      TypMessdatenCSVTabelleMessdatenSpalte msSpalte = dataGridView1.CurrentRow.Tag as TypMessdatenCSVTabelleMessdatenSpalte;

      // Wenn ausgewählt Spalte "cSpaltenDisplayname"
      if (colName.Equals("cSpaltenDisplayname"))
      {
        // The chosen display name is resolved to the first visible column of the table with that
        // display name; no match leaves spalteDef null.
        string spaltenName = "";
        if (dataGridView1.CurrentCell.Value != null)
        {
          spaltenName = dataGridView1.CurrentCell.Value.ToString();
        }

        // finde den Eintrag in der TypTABELLE.spalte
        TypSpalte spalteDef = null;
        foreach (TypSpalte spalte in listSpaltenConfigLookup)
        {
          if (spaltenName.Equals(spalte.DisplayName))
          {
            spalteDef = spalte;
            break;
          }
        }
        DataGridViewRow curRow = dataGridView1.CurrentRow;

        TypMessdatenCSVTabelleMessdatenSpalte msSpalteInRow = curRow.Tag as TypMessdatenCSVTabelleMessdatenSpalte;
        TypMessdatenCSVTabelleMessdatenSpalte msSpalteNeu = null;
        // neue Spalte hinzugefügt
        if (msSpalteInRow == null)
        {
          // A new row takes its position as source index.
          int index = curRow.Index;
          // The ignore entry contains the resource text, so this detects it.
          if (spaltenName.Contains(Properties.Resources.Ignorieren))
          {
            msSpalteNeu = CreateNewMessdatenSpaltenDef(null, index, true);
          }
          else
          {
            msSpalteNeu = CreateNewMessdatenSpaltenDef(spalteDef, index, false);
          }

          // With no matching column and no ignore entry nothing is created, and the row stays
          // unbound.
          if (msSpalteNeu != null)
          {
            curRow.Cells["cIndex"].Value = index.ToString();
            curRow.Tag = msSpalteNeu;
            curRow.Cells["cEinheit"].Value = msSpalteNeu.Einheit;
            (currentFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte.Add(msSpalteNeu);
          }
        }
        // vorhandene Spalte ändern
        else if (msSpalteInRow.SpalteDisplayName != spaltenName)
        {
          // entferne vorhandend und füge neu hinzu. Das ermöglicht die Sortierung, die dazu führt, dass die Einheit die Anzeigeposition ändert.
          int index = -1;
          // An unparsable index falls back to 0.
          if (!int.TryParse(curRow.Cells["cIndex"].Value.ToString(), out index))
          {
            index = 0;
          }
          if (spaltenName.Contains(Properties.Resources.Ignorieren))
          {
            msSpalteNeu = CreateNewMessdatenSpaltenDef(null, index, true);
          }
          else
          {
            msSpalteNeu = CreateNewMessdatenSpaltenDef(spalteDef, index, false);
          }

          if (msSpalteNeu != null)
          {
            (currentFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte.Remove(msSpalteInRow);
            curRow.Tag = msSpalteNeu;
            curRow.Cells["cEinheit"].Value = msSpalteNeu.Einheit;
            (currentFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte.Add(msSpalteNeu);
          }
        }
      }
      else if (colName.Equals("cAusfallKenn"))
      {
        if (msSpalte != null)
        {
          // A changed value is copied; an empty cell stores an empty failure mark.
          if (dataGridView1.CurrentCell.Value != null && msSpalte.Ausfallkennung != dataGridView1.CurrentCell.Value.ToString())
          {
            msSpalte.Ausfallkennung = dataGridView1.CurrentCell.Value.ToString();
          }
          else if (dataGridView1.CurrentCell.Value == null)
          {
            msSpalte.Ausfallkennung = "";
          }
        }
      }

      if (currentFormat != null)
      {
        (currentFormat.Item as TypMessdatenCSV).Tabelle.MessdatenSpalte.Sort();
      }

      // The rebuild is skipped while the flag is set; buttons and preview are still refreshed.
      isCellValidatedRunning = true;
      UpdateListMessdatenSpalten();
      isCellValidatedRunning = false;
      // Passes the source index of the current row so the preview marks that column.
      ucMessdatenImportPreview1.SetMessdatenFormatbeschreibung(currentFormat, GetSpaltenIndexOfCurrCol());
    }

    private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
    {
      // Rows without a chosen display name, such as fresh empty rows, do not change the highlight.
      if (dataGridView1.CurrentRow != null && dataGridView1.CurrentRow.Cells["cSpaltenDisplayname"].Value != null)
      {
        SetDataViewGridsControlsEnabled();

        int indexQSp = -1;
        if (int.TryParse(dataGridView1.CurrentRow.Cells["cIndex"].Value.ToString(), out indexQSp))
        {
          ucMessdatenImportPreview1.SetColumnHighlighted(indexQSp);
        }
      }
      // Updates only the grid's message, not the summary on lbStatus.
      ValidateZielspalten();
    }

    private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
    {
      // Grid data errors are only logged; handling this event keeps the grid from showing its own
      // error dialog.
      Logger.Log.Message(e.Exception);
    }

    private int GetSpaltenIndexOfCurrCol()
    {
      // -1 means no current row or no index value; an unparsable text yields 0, because
      // int.TryParse writes 0 on failure.
      int spaltenIndex = -1;
      if (dataGridView1.CurrentRow != null && dataGridView1.CurrentRow.Cells["cIndex"].Value != null)
      {
        int.TryParse(dataGridView1.CurrentRow.Cells["cIndex"].Value.ToString(), out spaltenIndex);
      }
      return spaltenIndex;
    }

    private TypMessdatenCSVTabelleMessdatenSpalte CreateNewMessdatenSpaltenDef(TypSpalte spaltenTyp, int index, bool isIgnorColumn)
    {
      // Returns null when there is neither a target column nor an ignore request.
      if (spaltenTyp == null && !isIgnorColumn)
      {
        return null;
      }

      TypMessdatenCSVTabelleMessdatenSpalte msSpalte = new TypMessdatenCSVTabelleMessdatenSpalte();
      if (isIgnorColumn)
      {
        msSpalte = new TypMessdatenCSVTabelleMessdatenSpalte();
        msSpalte.IndexQuellSpalte = index;
        // An ignored column uses the ignore text as both target and display name and has an empty
        // unit.
        msSpalte.SpaltennameZiel = Properties.Resources.Ignorieren;
        msSpalte.SpalteDisplayName = Properties.Resources.Ignorieren;
        msSpalte.Einheit = "";
        msSpalte.Ueberlesen = true;
      }
      else if (spaltenTyp != null)
      {
        msSpalte.IndexQuellSpalte = index;
        msSpalte.SpaltennameZiel = spaltenTyp.Name;
        msSpalte.SpalteDisplayName = spaltenTyp.DisplayName;
        // The unit is copied as stored and may be empty; UebernehmeDaten replaces an empty unit
        // with the "without unit" text on saving.
        msSpalte.Einheit = spaltenTyp.Unit;
        msSpalte.Ueberlesen = false;
      }

      return msSpalte;
    }
  }
}
