/*
 * Lets the user choose one of the reports defined in the current mode's view configuration, pick
 * which of its sections to print, set layout options and open a preview window, optionally
 * comparing against another open database of the same program. The constructor maps each display
 * name to its Bericht config node and fills the report list. Selecting index 0 triggers
 * lstBerichte_SelectedIndexChanged, which loads bericht and docConfigFile;
 * SetBerichtsEinstellungenToFrm, the Load handler, btnShow_Click and FormClosing all read that
 * shared report, so a selection must have loaded it first. The Load handler captures collapsed
 * heights, and two expand toggles add fixed deltas to them. FormClosing writes the own-curve
 * choices back into the shared ReportEinstellung so the next instance starts from them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Evdania.Gui.Controls;
using Evdania.HE_Viewer.Controls;
using Evdania.IO;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.Core.Report;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Formular um einen Bericht zu generieren.
    /// </summary>
    public class FrmReportManager : FrmStandardFensterBasis
    {
        #region Fields And Properties

        /// <summary>
        /// Set once in the constructor; supplies the current mode, the report settings, the table
        /// row-count overview and DB access used by every handler.
        /// </summary>
        private DatenbankManager DatenbankMan { get; set; }

        /// <summary>
        /// Gets or sets the mode.
        /// </summary>
        private ViewModus Mode { get; set; }

        /// <summary>
        /// Total row count of checked sections above which btnShow_Click asks before building the
        /// report; for example three sections of 400 rows each give 1200 &gt; 1000 and the question
        /// appears.
        /// </summary>
        private const int SchwellwertAnzDaten = 1000;

        /// <summary>
        /// Replaced on every report selection; Load, the show button, the curve button and
        /// FormClosing all dereference it and rely on the constructor's first selection having set
        /// it.
        /// </summary>
        private Bericht bericht = null;
        /// <summary>
        /// True while the extra options group is expanded; flipped by btnWeitereOptionen_Click and
        /// read by GetAdditionalHeightGBoxWeitereOpts.
        /// </summary>
        private bool isWeitereOptOn = false;
        /// <summary>
        /// True while the comparison group is expanded; flipped by btnVergleichsbericht_Click,
        /// which also mirrors it into cbVergleich.Checked.
        /// </summary>
        private bool isVergleichsberOn = false;

        /// <summary>
        /// During the constructor it holds each report config opened to read a display name; after
        /// that it is the config of the selected report, filled as an out value by
        /// ReportConfig.GetBericht and handed to the curve dialog and HatSelektierbareGanglinien.
        /// </summary>
        private XmlDocument docConfigFile = null;

        /// <summary>
        /// Die aktuell eingestellten Optionen für die Berichte, mit der Möglichkeit diese
        /// Optionen auch auf andere Berichte gleichzeitig zu übertragen.
        /// </summary>
        private readonly ReportEinstellung reportEinst;

        /// <summary>
        /// Die Dictionary enthält die Bericht zusammen mit ihrem Display-Namen.
        /// <para>Wenn in der Konfiguration eines Berichts das Attribut "DisplayName" nicht vorhanden ist,
        /// wird die Bezeichnung aus der Konfigurationsdatei des Berichts gelesen.</para>
        /// </summary>
        private readonly Dictionary<string, XmlNode> dictBerichtDisplayname;

        // from WindowsFormsDesigner
        //------------------
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the display names; the selected text is the key into dictBerichtDisplayname.
        /// </summary>
        private ListBox lstBerichte;
        private Label label1;
        private Label label2;
        private GroupBox gbOptionen;
        private Panel panel1;
        private Button btnKeineAuswahl;
        private Button btnAuswahlInvertieren;
        private Button btnAllesAuswaehlen;
        private GroupBox groupBox4;
        private Button btnFirmendaten;
        private CheckBox chkBerichtskopf;
        private GroupBox groupBox3;
        private NumericUpDown txtSeite;
        private Label lbSeite;
        private CheckBox chkSeitenzahl;
        private GroupBox groupBox2;
        private DateTimePicker txtDatum;
        private CheckBox chkDatum;
        private RadioButton rbSeite;
        private RadioButton rbSeiteMAnzahl;
        private GroupBox gbWeiterOpt;
        private CheckBox chkGanglinienSkalierung;
        private CheckBox chkInhaltsverzeichnis;
        private CheckBox chkDeckblatt;
        private CheckBox chkLeereAbschnitte;
        private Button btnWeitereOptionen;
        private Button btnGLsDefinieren;
        private Button btnHelp;
        private Button btnClose;
        private Button btnShow;
        private GroupBox gboxVergleich;
        private Label lbDiffAnzeigeModus;
        private ComboBox cboxVerglArt;
        private ComboBox cbDatenbankliste;
        private Label lbVergleich;
        private CheckBox cbVergleich;
        private Button btnVergleichsbericht;
        private ToolTip toolTip1;
        /// <summary>
        /// Checkbox list of the selected report's sections; each item's Tag holds its IAbschnitt
        /// and its Text is the lookup key used when the report is shown.
        /// </summary>
        private ListView lstThemen;
        /// <summary>
        /// The only column of lstThemen; its header is hidden and its width is set to the list
        /// width in the constructor so items span the full row.
        /// </summary>
        private ColumnHeader colForVerticalScrollbar;

        // auxiliary fields for FrmReportManager height calculations
        private const int deltaHeightGBoxVerglBericht = 40;
        /// <summary>
        /// Added to gbWeiterOpt, gbOptionen and the form when the extra options expand; independent
        /// of the comparison delta of 40, so with both expanded the form is the collapsed height
        /// plus 158.
        /// </summary>
        private const int deltaHeightWeitereOpts = 118;

        /// <summary>
        /// Form height with both groups collapsed, captured in the Load handler;
        /// GetCurrentHeightForm adds the active deltas to it.
        /// </summary>
        private int heightFrmCollapsed;
        /// <summary>
        /// Captured in Load; the comparison toggle sets the group back to exactly this height when
        /// collapsing.
        /// </summary>
        private int heightGBoxVerglBerichtCollapsed;
        /// <summary>
        /// Captured in Load; restored when the extra options collapse and used as the base when
        /// they expand.
        /// </summary>
        private int heightGBoxWeitereOptsCollapsed;
        //
        private int locationYGBoxWeitereOpts;
        /// <summary>
        /// Captured in Load together with the original top of gbOptionen; both toggles size or move
        /// from these saved values, not from the current layout, so repeated clicks never drift.
        /// </summary>
        private int heightGBoxOptionenCollapsed;
        private Label lblGruppen;
        /// <summary>
        /// Entry 0 is the "(all)" text added in the constructor; any higher index is a group name
        /// used as the report's group filter.
        /// </summary>
        private ComboBox cbGruppen;
        //------------------
        #endregion //Fields And Properties


        #region Constructors

        public FrmReportManager(
            DatenbankManager manager,
            ViewModus modus = null)
        {
            // The manager is stored before Mode because a null modus falls back to the manager's
            // current mode.
            this.DatenbankMan = manager;
            this.Mode = modus ?? this.DatenbankMan.CurrentMode;
            // Must run before the list, combo and picker controls below are touched.
            InitializeComponent();

            dictBerichtDisplayname = new Dictionary<string, XmlNode>();
            lstBerichte.Items.Clear();
            // Each Bericht element of the view definition becomes one list entry, except those
            // whose InvisibleKlasse attribute names a class the current mode hides.
            foreach (XmlNode nodeBericht in Mode.Config.SelectNodes("/Viewdefinition/Bericht"))
            {
                XmlNode invisibel = nodeBericht.SelectSingleNode("@InvisibleKlasse");
                if (invisibel != null && !string.IsNullOrEmpty(invisibel.Value) && Mode.IsInVisible(invisibel.Value))
                {
                    continue;
                }

                // The DisplayName attribute wins; otherwise the Bezeichnung attribute of the root
                // Bericht element in the report's own config file is used, and the name stays
                // empty if that file can't be opened or lacks that root.
                string displayname = "";
                XmlNode xnodeDisplayName = nodeBericht.SelectSingleNode("@DisplayName");

                if (xnodeDisplayName != null)
                {
                    displayname = xnodeDisplayName.Value;
                }
                else // der Attribut ist nicht vorhanden oder null ==> den Attribut von der Konfigurationsdatei bekommen
                {
                    // den Display-Name aus der Konfigurationsdatei holen
                    bool isCustomConfig = false; // says whatever it is the custom (true) or standard (false) config file
                    // Only the exact string "true" selects the custom config; any other value or a
                    // missing attribute means the standard config.
                    XmlNode xnodeCustomConfigFile = nodeBericht.SelectSingleNode("@Custom");
                    if (xnodeCustomConfigFile != null && xnodeCustomConfigFile.Value == "true")
                    {
                        isCustomConfig = true;
                    }

                    // Overwrites docConfigFile for every report without DisplayName; the field
                    // gets the selected report's config again once the selection loads it.
                    docConfigFile = ConfigFile.OpenXML(nodeBericht.SelectSingleNode("@ConfigFile").Value, false, isCustomConfig);
                    if (docConfigFile != null)
                    {
                        //Bericht-Bezeichnung
                        XmlNode xnodeBericht = docConfigFile.SelectSingleNode("/Bericht");
                        if (xnodeBericht != null)
                        {
                            displayname = xnodeBericht.SelectSingleNode("@Bezeichnung").Value;
                        }
                    }
                }

                // Dictionary.Add throws ArgumentException on a repeated key, so two reports
                // resolving to the same display name (including two empty names) abort the
                // constructor.
                dictBerichtDisplayname.Add(displayname, nodeBericht);
                // List order follows the order of the Bericht elements, and the list text is
                // exactly the dictionary key.
                lstBerichte.Items.Add(displayname);
            }
            // FormClosing writes the own-curve settings into this object, and the selection
            // handler reads them from it.
            this.reportEinst = DatenbankMan.Reporteinstellungen;

            if (lstBerichte.Items.Count > 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which loads bericht; the
                // SetBerichtsEinstellungenToFrm call below and the Load handler depend on this
                // having happened here.
                lstBerichte.SelectedIndex = 0;
            }
            else
            {
                // With no visible report the form cannot work, so construction fails and the
                // caller receives the exception.
                throw new InvalidOperationException(Resources.KeineBerichte);
            }

            txtDatum.Value = DateTime.Now;
            // Copies the loaded report's print flags into the checkboxes; the selection handler
            // has already done this once, so this repeats it with the same report.
            SetBerichtsEinstellungenToFrm();

            // Makes the single column as wide as the list so item text is not cut off.
            colForVerticalScrollbar.Width = lstThemen.Width;

            isWeitereOptOn = false;
            isVergleichsberOn = false;

            //beim Init. wird am Anfang die Alternative "Seitenzahlen im Format x von y" markiert "rbSeiteMAnzahl"
            rbSeiteMAnzahl.Checked = true;

            // Entry 0 is the "(all)" entry and is preselected, so by default no group filter
            // applies.
            var gruppen = DatenbankMan.DB.Gruppen.GetList();
            cbGruppen.Items.Add($"({Resources.Alle})");
            cbGruppen.SelectedIndex = 0;
            // With no groups in the database the combo stays disabled, and btnShow_Click then
            // leaves GruppenFilter empty.
            if (gruppen.Count == 0)
            {
                lblGruppen.Enabled = false;
                cbGruppen.Enabled = false;
            }
            else
            {
                // Group entries follow the "(all)" entry, so group i of the list sits at combo
                // index i + 1.
                cbGruppen.Items.AddRange(gruppen.ToArray());
            }

            // Anzahl auf maximal der Wert einer Int
            txtSeite.Maximum = Int32.MaxValue;
        }

        #endregion //Constructors


        #region Eventhandler methods

        private void FrmReportManager_Load(object sender, System.EventArgs e)
        {
            // Appends the database's base name to the title set by the designer resources.
            this.Text += " - " + DatenbankMan.Basename;

            // The curve button is enabled when the report config offers selectable curves or the
            // database has predefined curves for this report; both checks use the report loaded by
            // the last selection.
            bool vordefGLsVorhanden = bericht.GetListVordefinierteGanglinien(DatenbankMan.DB).Count > 0;
            btnGLsDefinieren.Enabled = bericht.HatSelektierbareGanglinien(docConfigFile) || vordefGLsVorhanden;

            // Höhen bekommen, um später die Berichts-Form darauf anpassen zu können        
            heightFrmCollapsed = this.Height;
            // Measured here, after layout has been applied and before any toggle, so these are the
            // collapsed sizes.
            heightGBoxVerglBerichtCollapsed = gboxVergleich.Height;
            heightGBoxWeitereOptsCollapsed = gbWeiterOpt.Height;
            heightGBoxOptionenCollapsed = gbOptionen.Height;
            // Original top of gbOptionen; the comparison toggle offsets from this value so
            // expanding and collapsing return to the same place.
            locationYGBoxWeitereOpts = gbOptionen.Location.Y;

            // nur, wenn mind. eine weitere Datenbank geöffnet ist für den selben Viewer, werden die Optionen "Vergleich" aktiviert
            bool isVergChecked = false;
            // Comparison is offered only when another open database has a different file name and
            // runs the same program as this mode; with a single open database the group stays
            // disabled.
            if (ViewerManager.Manager.DatenbankListe.Count > 1)
            {
                // The loop stops at the first suitable database, so this counter ends as 0 or 1.
                int anzVergfaehigeDb = 0; //Anzahl der möglichen Datenbanken für Vergleich (wegen gleichem HE) inkl.[-1]

                foreach (var db in ViewerManager.Manager.DatenbankListe)
                {
                    if ((!db.Dateiname.Equals(this.DatenbankMan.Dateiname))
                        && (db.CurrentMode.Programmname.Equals(Mode.Programmname)))
                    {
                        anzVergfaehigeDb++;
                    }
                    if (anzVergfaehigeDb > 0)
                    {
                        break;
                    }
                }

                // True as soon as one comparable database was found.
                isVergChecked = (anzVergfaehigeDb >= 1) ? true : false;
            }

            // Disables the whole comparison group, including its expand button, when nothing can
            // be compared.
            this.gboxVergleich.Enabled = isVergChecked;

            if (isVergChecked)
            {
                // Combobox befüllen mit Art und Weise der Vergleich-Anzeige            
                this.cboxVerglArt.Items.Clear();
                // Names are added from last to first, so the combo lists the modes in reverse
                // declaration order and the last declared mode becomes the default; names A, B, C
                // appear as C, B, A with C selected.
                string[] var = Enum.GetNames(typeof(EReportDiffAnzeigeModus));
                for (int i = var.Length - 1; i >= 0; i--) //Invertiert die Reihenfolge der Optionen für bessere Anzeige in GUI
                {
                    ReportDiffAnzeigeModus verglModus = new ReportDiffAnzeigeModus((EReportDiffAnzeigeModus)Enum.Parse(typeof(EReportDiffAnzeigeModus), var[i]));
                    this.cboxVerglArt.Items.Add(verglModus);
                }
                // Selects the first entry so btnShow_Click normally finds a mode; it still falls
                // back to Alles if none is selected.
                if (cboxVerglArt.Items.Count > 0)
                {
                    cboxVerglArt.SelectedIndex = 0;
                }
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            // Closing raises FormClosing, which saves the own-curve settings of the current
            // report.
            this.Close();
        }

        private void chkDatum_CheckedChanged(object sender, System.EventArgs e)
        {
            // The date picker is editable only while the date is printed.
            txtDatum.Enabled = chkDatum.Checked;
        }

        private void chkSeitenzahl_CheckedChanged(object sender, System.EventArgs e)
        {
            // Page number start, label and both format options follow the page number checkbox
            // together.
            txtSeite.Enabled = chkSeitenzahl.Checked;
            lbSeite.Enabled = chkSeitenzahl.Checked;
            rbSeite.Enabled = chkSeitenzahl.Checked;
            rbSeiteMAnzahl.Enabled = chkSeitenzahl.Checked;
        }

        private void btnShow_Click(object sender, System.EventArgs e)
        {
            // Without a loaded report the click does nothing.
            if (bericht != null)
            {
                this.Cursor = Cursors.WaitCursor;
                // Sums the row counts of checked sections whose relevant table is already in the
                // manager's overview; sections without such an entry add nothing.
                int anzDaten = 0;
                List<string> langeAbschnitte = new List<string>();
                foreach (ListViewItem item in lstThemen.Items)
                {
                    // The item text is the section's Bezeichnung and serves as lookup key; the
                    // item's check state is written into Anzeigen so the report prints only
                    // checked sections.
                    IAbschnitt abschnitt = bericht.GetAbschnitt(item.Text);

                    if (abschnitt != null)
                    {
                        abschnitt.Anzeigen = item.Checked;
                    }

                    if (abschnitt.Anzeigen)
                    {
                        if ((abschnitt.RelevanteTabelle != null) && DatenbankMan.Uebersicht.ContainsKey(abschnitt.RelevanteTabelle))
                        {
                            int anzDaten1 = DatenbankMan.Uebersicht[abschnitt.RelevanteTabelle].Anzahl;
                            anzDaten += anzDaten1;

                            // Sections above 500 rows are named in the question; for example 600
                            // and 450 rows give 1050 > 1000, so the dialog appears listing only
                            // the 600-row section.
                            if (anzDaten1 > 500)
                            {
                                langeAbschnitte.Add(abschnitt.Bezeichnung);
                            }
                        }
                    }
                }

                // Wenn viele Datensätze ausgedruckt werden, wird eine Nachfrage angezeigt        
                if (anzDaten > SchwellwertAnzDaten)
                {
                    // The dialog is shown unless a saved settings entry whose Title equals the
                    // dialog caption has Anzeigen switched off; with no entry it is shown.
                    bool showDlg = true;

                    // Prüfen ob die Lang vorgang abgeschaltet ist
                    FrmReportLangNachfrage dlg = new FrmReportLangNachfrage();
                    EinstellungenAbschaltbarerDialog dlgSettings = null;

                    dlgSettings = ViewerManager.Settings.AbschaltbarerDialog.Find(f => f.Title == dlg.Text);

                    if (dlgSettings != null)
                    {
                        if (!dlgSettings.Anzeigen)
                        {
                            showDlg = false;
                        }
                    }

                    if (showDlg == true)
                    {
                        // One long section gets the singular heading, several get the plural, then
                        // one line per section; if the total exceeds 1000 with no section above
                        // 500 (e.g. 3 × 400) the details text stays empty.
                        string text = string.Empty;

                        if (langeAbschnitte.Count == 1)
                        {
                            text = Resources.Bericht_GenerierungLangerAbschnitt;
                        }
                        else if (langeAbschnitte.Count > 1)
                        {
                            text = Resources.Bericht_GenerierungLangeAbschnitte;
                        }

                        foreach (string abschnitt in langeAbschnitte)
                        {
                            text += $"\r\n {abschnitt}";
                        }

                        dlg.SetDetailsText(text);

                        // Any answer but Yes restores the cursor and returns before the options
                        // are copied and before a preview opens.
                        if (dlg.ShowDialog() != DialogResult.Yes)
                        {
                            this.Cursor = Cursors.Default;
                            return;
                        }
                    }
                }

                // The print options reach the report only here, at click time; toggling controls
                // before that changes nothing in bericht.
                bericht.MitBerichtskopf = chkBerichtskopf.Checked;
                bericht.MitDatum = chkDatum.Checked;
                bericht.MitSeitenzahl = chkSeitenzahl.Checked;
                bericht.MitSeitenanzahl = rbSeiteMAnzahl.Checked;
                bericht.Inhaltsverzeichnis = chkInhaltsverzeichnis.Checked;
                bericht.Deckblatt = chkDeckblatt.Checked;
                bericht.GemeinsameSkalierung = chkGanglinienSkalierung.Checked;
                bericht.LeereAbschnitteDrucken = chkLeereAbschnitte.Checked;

                // An empty filter means all groups; a filter is set only when the combo is enabled
                // and a real group (index > 0) is chosen.
                bericht.GruppenFilter = String.Empty;
                if (cbGruppen.Enabled && cbGruppen.SelectedIndex > 0)
                {
                    bericht.GruppenFilter = cbGruppen.SelectedItem.ToString();
                }
                else
                {
                    bericht.GruppenFilter = String.Empty;
                }

                FrmShowReport frmShow = null;
                // Compares only when the checkbox is on and the database combo holds a selected
                // manager; otherwise the plain preview is built.
                if (cbVergleich.Checked && cbDatenbankliste.SelectedItem is DatenbankManager)
                {
                    var db = (DatenbankManager)cbDatenbankliste.SelectedItem;

                    ReportDiffAnzeigeModus verglModus = (ReportDiffAnzeigeModus)this.cboxVerglArt.SelectedItem;
                    if (verglModus == null)
                    {
                        verglModus = new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.Alles);
                    }
                    // Passes the picked database and display mode together with the print date and
                    // first page number from the controls.
                    frmShow = new FrmShowReport(this.DatenbankMan, this.Mode, db, verglModus, bericht, txtDatum.Value, (int)txtSeite.Value);
                }
                else
                {
                    frmShow = new FrmShowReport(this.DatenbankMan, this.Mode, bericht, txtDatum.Value, (int)txtSeite.Value);
                }
                // Shown non-modally, so this form stays open and can start further previews with
                // the same report object.
                frmShow.Show();

                this.Cursor = Cursors.Default;
            }
        }

        private void lstBerichte_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Wird der Konstruktor von Bericht gänzlich mit der ausgewähltenen
            // Berichtskonfiguration übergeben, kann bericht erst zugewiesen werden
            // - diese Tatsache muss bei Event-Aufruf berücksichtigt werden
            object selBericht = lstBerichte.SelectedItem;
            // Cleared first so a failed or missing load leaves no stale sections.
            lstThemen.Items.Clear();

            if (selBericht != null)
            {
                XmlNode nodeBericht = null;

                // The selected text is the dictionary key built in the constructor.
                if (dictBerichtDisplayname.TryGetValue(selBericht.ToString(), out nodeBericht))
                {
                    // Path of the report's own config file, passed to ReportConfig.GetBericht.
                    string cfgFile = nodeBericht.SelectSingleNode("@ConfigFile").Value;

                    try
                    {
                        // welche Konfigurations-Datei nehmen - wird bei der Erstellung vom Config-Designer ausgewählt
                        // ( Häkchen bei Config-Designer öffnet die Datei im Unterordner "Custom" (alle anderen Viewer-Konfigurationen sind fest verdrahtet))
                        bool isCustomConfig = false;

                        // Same rule as in the constructor: only the exact string "true" selects
                        // the custom config.
                        XmlNode xnodeCustomConfigFile = nodeBericht.SelectSingleNode("@Custom");
                        if (xnodeCustomConfigFile != null && xnodeCustomConfigFile.Value == "true")
                        {
                            isCustomConfig = true;
                        }

                        string errMsgAbschnitte; // enhaelt die Fehler, die beim Erstellen der Berichtsabschnitten aufgetreten sind
                        // Returns the report and fills docConfigFile and a text of section errors;
                        // errors are only shown, the form closes only if no report came back.
                        bericht = ReportConfig.GetBericht(
                            cfgFile,
                            isCustomConfig,
                            out docConfigFile,
                            out errMsgAbschnitte);

                        if (!string.IsNullOrEmpty(errMsgAbschnitte))
                        {
                            MessageBox.Show(errMsgAbschnitte);
                        }

                        // Without a report the form cannot work, so it closes itself.
                        if (bericht == null)
                        {
                            this.Close();
                            return;
                        }

                        // A Title attribute overrides the report's name; otherwise the list
                        // display name is used, so preview title and list entry match.
                        XmlNode xnode = nodeBericht.SelectSingleNode("@Title");
                        if (xnode != null)
                        {
                            bericht.Bezeichnung = xnode.Value;
                        }
                        else
                        {
                            if (!selBericht.ToString().Equals(bericht.Bezeichnung))
                            {
                                bericht.Bezeichnung = selBericht.ToString();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception while loading is logged, shown and ends the form.
                        Logger.Log.Message(ex);
                        MessageBox.Show(ex.Message);
                        this.Close();
                        return;
                    }
                }


                // Nutzereinträge aus letzter Instanz des Formulars               
                bericht.MitEigenerGanglinienliste = reportEinst.mitEigenerGLDef;
                // The previous instance's own-curve choices are applied before the section list is
                // filled, since filling reads MitEigenerGanglinienliste and ListeEigeneGanglinien.
                bericht.ListeEigeneGanglinien = reportEinst.listNachtrSelectedGLs;

                // Rebuilds the section list for the newly loaded report.
                FillBerichtsthemenliste();

                // Brings the checkboxes in line with the new report's defaults.
                SetBerichtsEinstellungenToFrm();
            }
        }

        private void FillBerichtsthemenliste()
        {
            lstThemen.Items.Clear();
            // Each section is checked for visibility and data; only those whose show condition
            // holds get a list item.
            foreach (IAbschnitt abschnitt in bericht.AlleAbschnitte)
            {
                // Stored on the section so lstThemen_ItemChecked can later refuse to check it.
                abschnitt.BedingungShowAbschnittResult = GetAbschnittBedingungShowResult(abschnitt);

                if (abschnitt is BerichtAbschnitt)
                {
                    var berichtAbschnitt = (BerichtAbschnitt)abschnitt;

                    // Min,Max,Sum haben einen Mehrwert wenn sie eine Gruppe enthalten. Eine aufsammelung aller Daten ist nicht gewünscht 
                    string kuerzel = DatenbankMan.DB.GetFunctionKuerzel();
                    // For these database function abbreviations, sections flagged NotInMinMaxSum
                    // are hidden and not listed.
                    if (kuerzel == "-MIN" || kuerzel == "-MAX" || kuerzel == "-SUM")
                    {
                        if (berichtAbschnitt.NotInMinMaxSum)
                        {
                            berichtAbschnitt.Anzeigen = false;
                            continue;
                        }
                    }

                    // Hidden only when Visible was explicitly specified and set to false.
                    if (berichtAbschnitt.VisibleSpecified && berichtAbschnitt.Visible == false)
                    {
                        berichtAbschnitt.Anzeigen = false;
                        continue;
                    }

                    // Prüfung, ob die Option <Internal> bei dem Abschnitt gesetzt ist
                    if (berichtAbschnitt.InternalUse && (!Evdania.Gui.Controls.HelperClassGeneral.HE7intern()))
                    {
                        // Internal sections are dropped unless the internal mode check returns
                        // true.
                        berichtAbschnitt.Anzeigen = false;
                        continue;
                    }

                    // AR:8575 Prüfung von SQLVisible
                    if (berichtAbschnitt.SQLVisible != null && berichtAbschnitt.SQLVisible.Length > 0)
                    {
                        // The query's single value is cast to string and parsed as bool; "True" or
                        // "false" in any case are accepted, a null value or other text makes
                        // bool.Parse throw.
                        var res = (string)DatenbankMan.DB.ReadSingleValue(berichtAbschnitt.SQLVisible);
                        if (!bool.Parse(res))
                        {
                            berichtAbschnitt.Anzeigen = false;
                            continue;
                        }
                    }

                    // Curve sections check their curves, other plain sections check the row count
                    // of their table.
                    abschnitt.HatDaten = GetAbschnittHatDaten(berichtAbschnitt);
                }
                else if (abschnitt is BerichtSammelabschnitt)
                {
                    // Collective sections have data when their relevant table has rows.
                    abschnitt.HatDaten = GetAbschnittTabelleHatDaten(abschnitt);
                }
                else
                {
                    // Any other section type counts as having data.
                    abschnitt.HatDaten = true;
                }

                ListViewItem item = new ListViewItem(abschnitt.Bezeichnung);

                // Sections without data appear grey and unchecked with an explanatory tooltip;
                // others start with their Anzeigen value.
                if (abschnitt.BedingungShowAbschnittResult == true)
                {
                    if (!abschnitt.HatDaten)
                    {
                        item.ForeColor = Color.Gray;
                        item.Checked = false;
                        item.ToolTipText = string.Format(Resources.ReportAbschnittKeineDaten, item.Text);
                    }
                    else
                    {
                        item.Checked = abschnitt.Anzeigen && abschnitt.BedingungShowAbschnittResult;
                    }

                    item.Tag = abschnitt;
                    bool additem = true;
                    // An empty section is listed only if it does not ask to hide itself when
                    // empty.
                    if (abschnitt.HatDaten == false)
                    {
                        additem = !abschnitt.HideEmpty;
                    }
                    if (additem)
                    {
                        lstThemen.Items.Add(item);
                    }

                }
            }

            // With an own curve list, curve sections are re-evaluated after the list exists.
            Set_BerichtsthemenNachtraeglDefinierteGanglinien_Checked();
        }

        private void Set_BerichtsthemenNachtraeglDefinierteGanglinien_Checked()
        {
            // Only relevant when the report uses the user's own curve list.
            if (!bericht.MitEigenerGanglinienliste)
            {
                return;
            }

            // Only curve sections (Item is TypGanglinie) are re-evaluated; other sections keep
            // their state.
            foreach (BerichtAbschnitt abschnitt in bericht.AbschnittListe)
            {
                if (!(abschnitt.Item is TypGanglinie))
                {
                    continue;
                }

                abschnitt.BedingungShowAbschnittResult = GetAbschnittBedingungShowResult(abschnitt);

                if (abschnitt.BedingungShowAbschnittResult == true)
                {
                    // Data and Anzeigen both depend on whether an own curve entry names this
                    // section.
                    bool abschnittHatDaten = GetAbschnittHatDaten(abschnitt);
                    abschnitt.HatDaten = abschnittHatDaten;
                    abschnitt.Anzeigen = abschnittHatDaten;

                    ListViewItem checkItem = null;

                    // Finds the list item by its Tag; sections that were never listed have no item
                    // and are skipped.
                    foreach (ListViewItem item in lstThemen.Items)
                    {
                        if (item.Tag.Equals(abschnitt))
                        {
                            checkItem = item;
                        }
                    }

                    if (checkItem != null)
                    {
                        bool checkValue = GetAbschnittHatNachtraeglichDefGLs(abschnitt);
                        // An unchecked item is checked only if the section shows, has data and has
                        // own curves; an already checked item keeps its check unless it has no
                        // data.
                        if (checkItem.Checked == false)
                        {
                            checkItem.Checked = abschnitt.Anzeigen && abschnitt.BedingungShowAbschnittResult && checkValue;
                        }

                        // Colour and tooltip are reset both ways, so a section that gained curves
                        // in the curve dialog turns from grey back to black.
                        if (!abschnitt.HatDaten)
                        {
                            checkItem.ForeColor = Color.Gray;
                            checkItem.Checked = false;
                            checkItem.ToolTipText = string.Format(Resources.ReportAbschnittKeineDaten, checkItem.Text);
                        }
                        else
                        {
                            checkItem.ForeColor = Color.Black;
                            checkItem.ToolTipText = String.Empty;
                        }
                    }
                }
            }
        }

        private void btnAllesAuswaehlen_Click(object sender, EventArgs e)
        {
            // Each check raises ItemChecked, which unchecks items whose show condition failed.
            foreach (ListViewItem item in lstThemen.Items)
            {
                item.Checked = true;
            }
        }

        private void btnAuswahlInvertieren_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstThemen.Items)
            {
                // Inverts each item; ItemChecked unchecks any newly checked item whose show
                // condition failed.
                item.Checked = !item.Checked;
            }
        }

        private void btnKeineAuswahl_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstThemen.Items)
            {
                item.Checked = false;
            }
        }

        private void btnFirmendaten_Click(object sender, EventArgs e)
        {
            // Modal company data dialog working on the viewer's settings.
            var gc = new FrmFirmendaten(ViewerManager.Settings);
            gc.ShowDialog();
        }

        /// <summary>
        /// Anzeigen der Hilfe.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.Berichtsassistent);
        }

        /// <summary>
        /// One-way copy from the report into the controls; rbSeite is set to the opposite of
        /// rbSeiteMAnzahl so exactly one is checked.
        /// </summary>
        private void SetBerichtsEinstellungenToFrm()
        {
            // UI...
            chkDatum.Checked = bericht.MitDatum;
            chkSeitenzahl.Checked = bericht.MitSeitenzahl;
            rbSeiteMAnzahl.Checked = bericht.MitSeitenanzahl;
            rbSeite.Checked = !bericht.MitSeitenanzahl;
            chkBerichtskopf.Checked = bericht.MitBerichtskopf;

            // UI...
            chkInhaltsverzeichnis.Checked = bericht.Inhaltsverzeichnis;
            chkDeckblatt.Checked = bericht.Deckblatt;
            chkGanglinienSkalierung.Checked = bericht.GemeinsameSkalierung;
            chkLeereAbschnitte.Checked = bericht.LeereAbschnitteDrucken;
        }

        private void btnWeitereOptionen_Click(object sender, EventArgs e)
        {
            // Toggles the expanded state of the extra options.
            isWeitereOptOn = isWeitereOptOn ? false : true;

            // Bild des Buttons umdrehen
            Assembly a = Assembly.GetExecutingAssembly();
            Stream picStream = null;
            if (isWeitereOptOn == true)
            {
                // The button image comes from an embedded resource; if the stream is missing the
                // current image is kept.
                picStream = a.GetManifestResourceStream("Evdania.Viewer.Icons.Collapse_large.bmp");
            }
            else
            {
                picStream = a.GetManifestResourceStream("Evdania.Viewer.Icons.Expand_large.bmp");
            }

            if (picStream != null)
            {
                btnWeitereOptionen.Image = Image.FromStream(picStream);
            }

            // The extra options are hidden while collapsed but keep their values and are still
            // copied into the report.
            chkDeckblatt.Visible = isWeitereOptOn;
            chkInhaltsverzeichnis.Visible = isWeitereOptOn;
            chkGanglinienSkalierung.Visible = isWeitereOptOn;
            chkLeereAbschnitte.Visible = isWeitereOptOn;
            btnGLsDefinieren.Visible = isWeitereOptOn;

            if (isWeitereOptOn == true)
            {
                // Inner and outer groups grow by 118; the form height is recomputed from both
                // toggles, e.g. collapsed height plus 118, or plus 158 when comparison is also
                // open.
                gbWeiterOpt.Size = new Size(gbWeiterOpt.Width, this.heightGBoxWeitereOptsCollapsed + deltaHeightWeitereOpts);
                gbOptionen.Size = new Size(gbOptionen.Width, this.heightGBoxOptionenCollapsed + deltaHeightWeitereOpts);
                this.Size = new Size(this.Width, GetCurrentHeightForm());
            }
            else  //isWeitereOptOn == false
            {
                gbWeiterOpt.Size = new Size(gbWeiterOpt.Width, this.heightGBoxWeitereOptsCollapsed);
                gbOptionen.Size = new Size(gbOptionen.Width, this.heightGBoxOptionenCollapsed);
                this.Size = new Size(this.Width, GetCurrentHeightForm());
            }
        }

        /// <summary>
        /// Ermöglicht das Bearbeiten von Ganglinien für die Berichte.
        /// </summary>
        private void btnGLsDefinieren_Click(object sender, EventArgs e)
        {
            // Modal curve selection for the current report and its config; on OK the curve
            // sections are re-evaluated so check marks and colours follow the new curves.
            var dialogResult = DatenbankMan.ShowGanglinienForReport(bericht, docConfigFile);

            if (dialogResult == DialogResult.OK)
            {
                Set_BerichtsthemenNachtraeglDefinierteGanglinien_Checked();
            }
        }

        /// <summary>
        /// Speicert die Berichteinstellungen
        /// </summary>
        private void FrmReportManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Saves the own-curve flag and list for the next form instance; a null list is stored
            // as an empty list.
            reportEinst.mitEigenerGLDef = bericht.MitEigenerGanglinienliste;
            if (bericht.ListeEigeneGanglinien != null)
            {
                reportEinst.listNachtrSelectedGLs = bericht.ListeEigeneGanglinien;
            }
            else
            {
                reportEinst.listNachtrSelectedGLs = new List<TypDiagrammausgabe>();
            }
        }

        /// <summary>
        /// Beim Checkboxaktivierung werden die DBs im Dropdown geladen.
        /// </summary>
        private void cbVergleich_CheckedChanged(object sender, EventArgs e)
        {
            // UI...
            lbVergleich.Enabled = cbVergleich.Checked;
            // Label, database combo and mode combo follow the comparison checkbox.
            cbDatenbankliste.Enabled = cbVergleich.Checked;
            lbDiffAnzeigeModus.Enabled = cbVergleich.Checked;
            cboxVerglArt.Enabled = cbVergleich.Checked;

            // die Inhalte der Dbs laden / entfernen
            cbDatenbankliste.Items.Clear();
            // The database list is rebuilt on each check: other files running the same program,
            // skipping file names already added; unchecking leaves it empty.
            if (cbVergleich.Checked)
            {
                foreach (var datenbankManager in ViewerManager.Manager.DatenbankListe)
                {
                    if (!datenbankManager.Dateiname.Equals(DatenbankMan.Dateiname) && (datenbankManager.CurrentMode.Programmname.Equals(Mode.Programmname)))
                    {
                        bool bereitsDrin = false;

                        foreach (var obj in cbDatenbankliste.Items)
                        {
                            if (((DatenbankManager)obj).Dateiname.Equals(datenbankManager.Dateiname))
                            {
                                bereitsDrin = true;
                                break;
                            }
                        }

                        if (!bereitsDrin)
                        {
                            cbDatenbankliste.Items.Add(datenbankManager);
                        }
                    }
                }

                if (cbDatenbankliste.Items.Count > 0)
                {
                    cbDatenbankliste.SelectedIndex = 0;
                    // Items are shown by their Basename property.
                    cbDatenbankliste.DisplayMember = "Basename";
                }
            }
        }


        /// <summary>
        /// Klappt die Anzeigen für Auswahl des Vergleichsberichts auf /zu.
        /// </summary>       
        private void btnVergleichsbericht_Click(object sender, EventArgs e)
        {
            // Flipping the state also sets cbVergleich, whose handler fills or clears the database
            // list, so collapsing the group also turns comparison off.
            isVergleichsberOn = isVergleichsberOn ? false : true;
            cbVergleich.Checked = isVergleichsberOn;

            // Bild des Buttons umdrehen
            Assembly a = Assembly.GetExecutingAssembly();
            Stream picStream = null;
            if (isVergleichsberOn == true)
            {
                picStream = a.GetManifestResourceStream("Evdania.Viewer.Icons.Collapse_large.bmp");
            }
            else
            {
                picStream = a.GetManifestResourceStream("Evdania.Viewer.Icons.Expand_large.bmp");
            }

            if (picStream != null)
            {
                btnVergleichsbericht.Image = Image.FromStream(picStream);
            }

            cbVergleich.Visible = isVergleichsberOn;
            lbVergleich.Visible = isVergleichsberOn;
            lbDiffAnzeigeModus.Visible = isVergleichsberOn;
            cbDatenbankliste.Visible = isVergleichsberOn;
            cboxVerglArt.Visible = isVergleichsberOn;

            if (isVergleichsberOn == true)
            {
                gboxVergleich.Size = new Size(gboxVergleich.Width, this.heightGBoxVerglBerichtCollapsed + deltaHeightGBoxVerglBericht);
                // gbOptionen moves down by 40 from its saved original top, and back to it when
                // collapsing.
                gbOptionen.Location = new System.Drawing.Point(gbOptionen.Location.X, this.locationYGBoxWeitereOpts + deltaHeightGBoxVerglBericht);
                this.Size = new Size(this.Width, GetCurrentHeightForm());
            }
            else   //isVergleichsberOn == false
            {
                gboxVergleich.Size = new Size(gboxVergleich.Width, heightGBoxVerglBerichtCollapsed);
                gbOptionen.Location = new Point(gbOptionen.Location.X, this.locationYGBoxWeitereOpts);
                this.Size = new Size(this.Width, GetCurrentHeightForm());
            }
        }

        /// <summary>
        /// Gibt den vollständigen Pfad der ausgewählten Datenbank als Tooltip aus.
        /// </summary>        
        private void cbDatenbankliste_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbDatenbankliste.SelectedItem != null && cbDatenbankliste.SelectedItem is DatenbankManager)
            {
                // The tooltip shows the full file name of the selected database, which the combo
                // shows only by base name.
                toolTip1.SetToolTip(cbDatenbankliste, ((DatenbankManager)cbDatenbankliste.SelectedItem).Dateiname);
            }
            else
            {
                toolTip1.SetToolTip(cbDatenbankliste, "");
            }
        }

        private void lstThemen_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Refuses checks on sections whose show condition failed; setting Checked to false
            // raises ItemChecked again, which then does nothing, so no loop arises.
            if (e.Item.Checked && e.Item.Tag != null && e.Item.Tag is BerichtAbschnitt && !((BerichtAbschnitt)e.Item.Tag).BedingungShowAbschnittResult)
            {
                e.Item.Checked = false;
            }
        }
        #endregion //Eventhandler methods

        #region Helper methods for height calculations

        /// <summary>
        /// 40 while the comparison group is expanded, otherwise 0.
        /// </summary>
        private int GetAdditionalHeightVerglBericht()
        {
            int additionalHeightVerglBericht = 0;           // der Normalzustand

            if (isVergleichsberOn == true)
            {
                additionalHeightVerglBericht = deltaHeightGBoxVerglBericht;
            }

            return additionalHeightVerglBericht;
        }

        /// <summary>
        /// 118 while the extra options are expanded, otherwise 0.
        /// </summary>
        private int GetAdditionalHeightGBoxWeitereOpts()
        {
            int additionalHeightGBoxWeitereOpts = 0;

            if (isWeitereOptOn == true)
            {
                additionalHeightGBoxWeitereOpts = deltaHeightWeitereOpts;
            }

            return additionalHeightGBoxWeitereOpts;
        }

        private int GetCurrentHeightForm()
        {
            // Collapsed form height plus both active deltas; e.g. a collapsed height of 500 with
            // both groups open gives 658.
            return heightFrmCollapsed + GetAdditionalHeightVerglBericht() + GetAdditionalHeightGBoxWeitereOpts();
        }
        #endregion //Helper methods for height calculations

        #region Helper methods for reports themenLists

        /// <summary>
        /// Prüft das erstellte Report2008 vom ReportConfigDesigner, ob der 
        /// Inhalt des jeweiligen Abschnitts anzuzeigen ist.
        /// </summary>
        /// <param name="abschnitt"></param>
        /// <returns></returns>
        private bool GetAbschnittBedingungShowResult(IAbschnitt abschnitt)
        {
            // Returns false only when the section names an InvisibleKlasse that the current mode
            // hides; otherwise true.
            bool checkBedingung = true;     //Default

            #region Bedingungen für BerichtAbschnitt-Klasse abprüfen

            // Den Abschnitt (bzw. Berichtsthema) nur anzeigen, wenn HE nicht im InVisibleMode ist.
            // Prüfen, ob der Abschnitt InvisibleKlasse hat, wenn ja wird diese wert genutzt um zu prüfen ob der aktuelle Modus diese umgeht, dann anzeige des abschnitts
            if (!string.IsNullOrEmpty(abschnitt.InvisibleKlasse) && Mode.IsInVisible(abschnitt.InvisibleKlasse))
            {
                return false;
            }
            #endregion //Bedingungen für BerichtAbschnitt-Klasse abprüfen

            return checkBedingung;
        }

        /// <summary>
        /// Prüft anhand der Konfigurationsdatei für den Bericht, ob alle benötigten Informationen gegeben sind,
        /// vorhanden sind und somit in der Formularliste angezeigt werden können.
        /// </summary>
        /// <param name="abschnitt"></param>
        /// <returns></returns>
        private bool GetAbschnittTabelleHatDaten(IAbschnitt abschnitt)
        {
            // Sections without a relevant table count as having data.
            bool abschnittHatDaten = true;    // Default

            if (abschnitt.RelevanteTabelle != null)
            {
                // Row counts are cached in the manager's overview: the first request counts the
                // table and stores it, later requests reuse that count.
                if (!DatenbankMan.Uebersicht.ContainsKey(abschnitt.RelevanteTabelle))
                {
                    TableInfo tableInfo = new TableInfo();
                    tableInfo.Name = abschnitt.RelevanteTabelle;
                    tableInfo.Anzahl = DatenbankMan.DB.RowCountTable(abschnitt.RelevanteTabelle);
                    tableInfo.Dialog = null;

                    DatenbankMan.Uebersicht.Add(abschnitt.RelevanteTabelle, tableInfo);
                }

                // Data exists when the cached count is above zero.
                abschnittHatDaten = DatenbankMan.Uebersicht[abschnitt.RelevanteTabelle].Anzahl > 0;
            }

            return abschnittHatDaten;
        }

        private bool GetAbschnittHatDaten(BerichtAbschnitt abschnitt)
        {
            // Curve sections without own curves, or with a null own list, count as empty.
            bool abschnittHatDaten = false;      // default

            if (abschnitt.Item is TypGanglinie)
            {
                bool checkValue = false;
                // Without an own list, the database's predefined variables for the curve decide;
                // with one, an entry naming this section decides.
                if (!bericht.MitEigenerGanglinienliste)
                {
                    //check des tables mit den definierten Variabeln
                    DataTable dtVarable = Bericht.GetVordefinierteVariablen(abschnitt.Item as TypGanglinie, DatenbankMan.DB);
                    checkValue = (dtVarable != null) && (dtVarable.Rows.Count > 0);
                }
                else
                {
                    if (bericht.ListeEigeneGanglinien != null)
                    {
                        checkValue = GetAbschnittHatNachtraeglichDefGLs(abschnitt);
                    }
                }

                abschnittHatDaten = checkValue;
            }
            else
            {
                abschnittHatDaten = GetAbschnittTabelleHatDaten(abschnitt);
            }

            return abschnittHatDaten;
        }

        private bool GetAbschnittHatNachtraeglichDefGLs(BerichtAbschnitt abschnitt)
        {
            // True as soon as one own curve entry's Abschnittsname equals the section's Name; a
            // null list gives false.
            bool abschnittHatDaten = false;  //default

            if (bericht.ListeEigeneGanglinien != null)
            {
                foreach (var glConfig in bericht.ListeEigeneGanglinien)
                {
                    if (glConfig.Abschnittsname.Equals(abschnitt.Name))
                    {
                        abschnittHatDaten = true;

                        break;
                    }
                }
            }
            return abschnittHatDaten;
        }
        #endregion //Helper methods for reports themenLists


        /// <summary>
        /// Widens the drop-down to the widest base name, plus the scrollbar width when more items
        /// exist than fit; it never narrows below the current width.
        /// </summary>
        private void cbDatenbankliste_DropDown(object sender, EventArgs e)
        {
            ComboBox senderComboBox = (ComboBox)sender;
            int width = senderComboBox.DropDownWidth;
            Graphics g = senderComboBox.CreateGraphics();
            Font font = senderComboBox.Font;
            int vertScrollBarWidth =
                (senderComboBox.Items.Count > senderComboBox.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

            int newWidth;
            foreach (DatenbankManager s in ((ComboBox)sender).Items)
            {
                newWidth = (int)g.MeasureString(s.Basename, font).Width + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }
            senderComboBox.DropDownWidth = width;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container (which holds the tooltip) before the
            // base form disposes its controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region FrmReportManager from WindowsFormsDesigner
        //------------------------------------------------------

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmReportManager));
            this.lstBerichte = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lstThemen = new System.Windows.Forms.ListView();
            this.colForVerticalScrollbar = new System.Windows.Forms.ColumnHeader();
            this.label2 = new System.Windows.Forms.Label();
            this.gbOptionen = new System.Windows.Forms.GroupBox();
            this.gbWeiterOpt = new System.Windows.Forms.GroupBox();
            this.btnGLsDefinieren = new System.Windows.Forms.Button();
            this.btnWeitereOptionen = new System.Windows.Forms.Button();
            this.chkGanglinienSkalierung = new System.Windows.Forms.CheckBox();
            this.chkInhaltsverzeichnis = new System.Windows.Forms.CheckBox();
            this.chkDeckblatt = new System.Windows.Forms.CheckBox();
            this.chkLeereAbschnitte = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnFirmendaten = new System.Windows.Forms.Button();
            this.chkBerichtskopf = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.rbSeiteMAnzahl = new System.Windows.Forms.RadioButton();
            this.rbSeite = new System.Windows.Forms.RadioButton();
            this.txtSeite = new System.Windows.Forms.NumericUpDown();
            this.lbSeite = new System.Windows.Forms.Label();
            this.chkSeitenzahl = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtDatum = new System.Windows.Forms.DateTimePicker();
            this.chkDatum = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnKeineAuswahl = new System.Windows.Forms.Button();
            this.btnAuswahlInvertieren = new System.Windows.Forms.Button();
            this.btnAllesAuswaehlen = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnShow = new System.Windows.Forms.Button();
            this.gboxVergleich = new System.Windows.Forms.GroupBox();
            this.btnVergleichsbericht = new System.Windows.Forms.Button();
            this.lbDiffAnzeigeModus = new System.Windows.Forms.Label();
            this.cboxVerglArt = new System.Windows.Forms.ComboBox();
            this.cbDatenbankliste = new System.Windows.Forms.ComboBox();
            this.lbVergleich = new System.Windows.Forms.Label();
            this.cbVergleich = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.lblGruppen = new System.Windows.Forms.Label();
            this.cbGruppen = new System.Windows.Forms.ComboBox();
            this.gbOptionen.SuspendLayout();
            this.gbWeiterOpt.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeite)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gboxVergleich.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstBerichte
            // 
            this.lstBerichte.FormattingEnabled = true;
            resources.ApplyResources(this.lstBerichte, "lstBerichte");
            this.lstBerichte.Name = "lstBerichte";
            this.lstBerichte.SelectedIndexChanged += new System.EventHandler(this.lstBerichte_SelectedIndexChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lstThemen
            // 
            this.lstThemen.CheckBoxes = true;
            this.lstThemen.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colForVerticalScrollbar});
            this.lstThemen.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lstThemen.HideSelection = false;
            resources.ApplyResources(this.lstThemen, "lstThemen");
            this.lstThemen.Name = "lstThemen";
            this.lstThemen.ShowGroups = false;
            this.lstThemen.ShowItemToolTips = true;
            this.lstThemen.UseCompatibleStateImageBehavior = false;
            this.lstThemen.View = System.Windows.Forms.View.Details;
            this.lstThemen.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstThemen_ItemChecked);
            // 
            // colForVerticalScrollbar
            // 
            resources.ApplyResources(this.colForVerticalScrollbar, "colForVerticalScrollbar");
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // gbOptionen
            // 
            this.gbOptionen.Controls.Add(this.gbWeiterOpt);
            this.gbOptionen.Controls.Add(this.groupBox4);
            this.gbOptionen.Controls.Add(this.groupBox3);
            this.gbOptionen.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.gbOptionen, "gbOptionen");
            this.gbOptionen.Name = "gbOptionen";
            this.gbOptionen.TabStop = false;
            // 
            // gbWeiterOpt
            // 
            this.gbWeiterOpt.Controls.Add(this.btnGLsDefinieren);
            this.gbWeiterOpt.Controls.Add(this.btnWeitereOptionen);
            this.gbWeiterOpt.Controls.Add(this.chkGanglinienSkalierung);
            this.gbWeiterOpt.Controls.Add(this.chkInhaltsverzeichnis);
            this.gbWeiterOpt.Controls.Add(this.chkDeckblatt);
            this.gbWeiterOpt.Controls.Add(this.chkLeereAbschnitte);
            this.gbWeiterOpt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            resources.ApplyResources(this.gbWeiterOpt, "gbWeiterOpt");
            this.gbWeiterOpt.Name = "gbWeiterOpt";
            this.gbWeiterOpt.TabStop = false;
            // 
            // btnGLsDefinieren
            // 
            resources.ApplyResources(this.btnGLsDefinieren, "btnGLsDefinieren");
            this.btnGLsDefinieren.Name = "btnGLsDefinieren";
            this.btnGLsDefinieren.UseVisualStyleBackColor = true;
            this.btnGLsDefinieren.Click += new System.EventHandler(this.btnGLsDefinieren_Click);
            // 
            // btnWeitereOptionen
            // 
            resources.ApplyResources(this.btnWeitereOptionen, "btnWeitereOptionen");
            this.btnWeitereOptionen.Name = "btnWeitereOptionen";
            this.btnWeitereOptionen.UseVisualStyleBackColor = true;
            this.btnWeitereOptionen.Click += new System.EventHandler(this.btnWeitereOptionen_Click);
            // 
            // chkGanglinienSkalierung
            // 
            resources.ApplyResources(this.chkGanglinienSkalierung, "chkGanglinienSkalierung");
            this.chkGanglinienSkalierung.Name = "chkGanglinienSkalierung";
            this.chkGanglinienSkalierung.UseVisualStyleBackColor = true;
            // 
            // chkInhaltsverzeichnis
            // 
            resources.ApplyResources(this.chkInhaltsverzeichnis, "chkInhaltsverzeichnis");
            this.chkInhaltsverzeichnis.Name = "chkInhaltsverzeichnis";
            this.chkInhaltsverzeichnis.UseVisualStyleBackColor = true;
            // 
            // chkDeckblatt
            // 
            resources.ApplyResources(this.chkDeckblatt, "chkDeckblatt");
            this.chkDeckblatt.Name = "chkDeckblatt";
            this.chkDeckblatt.UseVisualStyleBackColor = true;
            // 
            // chkLeereAbschnitte
            // 
            resources.ApplyResources(this.chkLeereAbschnitte, "chkLeereAbschnitte");
            this.chkLeereAbschnitte.Name = "chkLeereAbschnitte";
            this.chkLeereAbschnitte.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnFirmendaten);
            this.groupBox4.Controls.Add(this.chkBerichtskopf);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // btnFirmendaten
            // 
            resources.ApplyResources(this.btnFirmendaten, "btnFirmendaten");
            this.btnFirmendaten.Name = "btnFirmendaten";
            this.btnFirmendaten.UseVisualStyleBackColor = true;
            this.btnFirmendaten.Click += new System.EventHandler(this.btnFirmendaten_Click);
            // 
            // chkBerichtskopf
            // 
            resources.ApplyResources(this.chkBerichtskopf, "chkBerichtskopf");
            this.chkBerichtskopf.Checked = true;
            this.chkBerichtskopf.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkBerichtskopf.Name = "chkBerichtskopf";
            this.chkBerichtskopf.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.rbSeiteMAnzahl);
            this.groupBox3.Controls.Add(this.rbSeite);
            this.groupBox3.Controls.Add(this.txtSeite);
            this.groupBox3.Controls.Add(this.lbSeite);
            this.groupBox3.Controls.Add(this.chkSeitenzahl);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // rbSeiteMAnzahl
            // 
            resources.ApplyResources(this.rbSeiteMAnzahl, "rbSeiteMAnzahl");
            this.rbSeiteMAnzahl.Checked = true;
            this.rbSeiteMAnzahl.Name = "rbSeiteMAnzahl";
            this.rbSeiteMAnzahl.TabStop = true;
            this.rbSeiteMAnzahl.UseVisualStyleBackColor = true;
            // 
            // rbSeite
            // 
            resources.ApplyResources(this.rbSeite, "rbSeite");
            this.rbSeite.Name = "rbSeite";
            this.rbSeite.UseVisualStyleBackColor = true;
            // 
            // txtSeite
            // 
            resources.ApplyResources(this.txtSeite, "txtSeite");
            this.txtSeite.Name = "txtSeite";
            this.txtSeite.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lbSeite
            // 
            resources.ApplyResources(this.lbSeite, "lbSeite");
            this.lbSeite.Name = "lbSeite";
            // 
            // chkSeitenzahl
            // 
            resources.ApplyResources(this.chkSeitenzahl, "chkSeitenzahl");
            this.chkSeitenzahl.Checked = true;
            this.chkSeitenzahl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSeitenzahl.Name = "chkSeitenzahl";
            this.chkSeitenzahl.UseVisualStyleBackColor = true;
            this.chkSeitenzahl.CheckedChanged += new System.EventHandler(this.chkSeitenzahl_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtDatum);
            this.groupBox2.Controls.Add(this.chkDatum);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // txtDatum
            // 
            resources.ApplyResources(this.txtDatum, "txtDatum");
            this.txtDatum.Name = "txtDatum";
            this.txtDatum.Value = new System.DateTime(2009, 3, 31, 0, 0, 0, 0);
            // 
            // chkDatum
            // 
            resources.ApplyResources(this.chkDatum, "chkDatum");
            this.chkDatum.Checked = true;
            this.chkDatum.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkDatum.Name = "chkDatum";
            this.chkDatum.UseVisualStyleBackColor = true;
            this.chkDatum.CheckedChanged += new System.EventHandler(this.chkDatum_CheckedChanged);
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnKeineAuswahl);
            this.panel1.Controls.Add(this.btnAuswahlInvertieren);
            this.panel1.Controls.Add(this.btnAllesAuswaehlen);
            this.panel1.Name = "panel1";
            // 
            // btnKeineAuswahl
            // 
            resources.ApplyResources(this.btnKeineAuswahl, "btnKeineAuswahl");
            this.btnKeineAuswahl.Name = "btnKeineAuswahl";
            this.btnKeineAuswahl.UseVisualStyleBackColor = true;
            this.btnKeineAuswahl.Click += new System.EventHandler(this.btnKeineAuswahl_Click);
            // 
            // btnAuswahlInvertieren
            // 
            resources.ApplyResources(this.btnAuswahlInvertieren, "btnAuswahlInvertieren");
            this.btnAuswahlInvertieren.Name = "btnAuswahlInvertieren";
            this.btnAuswahlInvertieren.UseVisualStyleBackColor = true;
            this.btnAuswahlInvertieren.Click += new System.EventHandler(this.btnAuswahlInvertieren_Click);
            // 
            // btnAllesAuswaehlen
            // 
            resources.ApplyResources(this.btnAllesAuswaehlen, "btnAllesAuswaehlen");
            this.btnAllesAuswaehlen.Name = "btnAllesAuswaehlen";
            this.btnAllesAuswaehlen.UseVisualStyleBackColor = true;
            this.btnAllesAuswaehlen.Click += new System.EventHandler(this.btnAllesAuswaehlen_Click);
            // 
            // btnHelp
            // 
            resources.ApplyResources(this.btnHelp, "btnHelp");
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // btnShow
            // 
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // gboxVergleich
            // 
            this.gboxVergleich.Controls.Add(this.btnVergleichsbericht);
            this.gboxVergleich.Controls.Add(this.lbDiffAnzeigeModus);
            this.gboxVergleich.Controls.Add(this.cboxVerglArt);
            this.gboxVergleich.Controls.Add(this.cbDatenbankliste);
            this.gboxVergleich.Controls.Add(this.lbVergleich);
            this.gboxVergleich.Controls.Add(this.cbVergleich);
            resources.ApplyResources(this.gboxVergleich, "gboxVergleich");
            this.gboxVergleich.Name = "gboxVergleich";
            this.gboxVergleich.TabStop = false;
            // 
            // btnVergleichsbericht
            // 
            resources.ApplyResources(this.btnVergleichsbericht, "btnVergleichsbericht");
            this.btnVergleichsbericht.Name = "btnVergleichsbericht";
            this.btnVergleichsbericht.UseVisualStyleBackColor = true;
            this.btnVergleichsbericht.Click += new System.EventHandler(this.btnVergleichsbericht_Click);
            // 
            // lbDiffAnzeigeModus
            // 
            resources.ApplyResources(this.lbDiffAnzeigeModus, "lbDiffAnzeigeModus");
            this.lbDiffAnzeigeModus.Name = "lbDiffAnzeigeModus";
            // 
            // cboxVerglArt
            // 
            this.cboxVerglArt.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cboxVerglArt, "cboxVerglArt");
            this.cboxVerglArt.FormattingEnabled = true;
            this.cboxVerglArt.Name = "cboxVerglArt";
            // 
            // cbDatenbankliste
            // 
            this.cbDatenbankliste.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbDatenbankliste, "cbDatenbankliste");
            this.cbDatenbankliste.FormattingEnabled = true;
            this.cbDatenbankliste.Name = "cbDatenbankliste";
            this.cbDatenbankliste.DropDown += new System.EventHandler(this.cbDatenbankliste_DropDown);
            this.cbDatenbankliste.SelectedIndexChanged += new System.EventHandler(this.cbDatenbankliste_SelectedIndexChanged);
            // 
            // lbVergleich
            // 
            resources.ApplyResources(this.lbVergleich, "lbVergleich");
            this.lbVergleich.Name = "lbVergleich";
            // 
            // cbVergleich
            // 
            resources.ApplyResources(this.cbVergleich, "cbVergleich");
            this.cbVergleich.Name = "cbVergleich";
            this.cbVergleich.UseVisualStyleBackColor = true;
            this.cbVergleich.CheckedChanged += new System.EventHandler(this.cbVergleich_CheckedChanged);
            // 
            // lblGruppen
            // 
            resources.ApplyResources(this.lblGruppen, "lblGruppen");
            this.lblGruppen.Name = "lblGruppen";
            // 
            // cbGruppen
            // 
            this.cbGruppen.FormattingEnabled = true;
            resources.ApplyResources(this.cbGruppen, "cbGruppen");
            this.cbGruppen.Name = "cbGruppen";
            // 
            // FrmReportManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cbGruppen);
            this.Controls.Add(this.lblGruppen);
            this.Controls.Add(this.gboxVergleich);
            this.Controls.Add(this.btnShow);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.gbOptionen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstThemen);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstBerichte);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FrmReportManager";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmReportManager_FormClosing);
            this.Load += new System.EventHandler(this.FrmReportManager_Load);
            this.gbOptionen.ResumeLayout(false);
            this.gbWeiterOpt.ResumeLayout(false);
            this.gbWeiterOpt.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSeite)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.gboxVergleich.ResumeLayout(false);
            this.gboxVergleich.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        //------------------------------------------------------

    }
}
