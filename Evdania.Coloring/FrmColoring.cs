/*
 * Builds the coloring dialog. It is a tabbed form whose pages each select a coloring, show its
 * conditions in a grid and show statistics, plus a trace page that colors everything reachable
 * from a start node. FrmColoring keeps the pages in a dictionary keyed by name.
 * EinfaerbenErgebnisse fills it with one UCEinfaerbenPage per category, and Init then turns each
 * entry into a tab and docks the two button bars below. When a page's selection changes, it reads
 * that coloring through the shared IEinfaerbungReadWrite and passes it to a GridSetter, which
 * binds the grid and wires up color display and the color dialog. Pages and bars have to be
 * assigned before Init runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Gui.Controls;

namespace Evdania.Coloring
{
    /// <summary>
    /// Die Tabelle der Bedingungen einer Seite und die Einfärbung, die sie gerade zeigt
    /// </summary>
    public interface IEinfaerbungUI
    {
        DataTable GetTable();

        IEinfaerbung ActiveEinfaerbung { get; }
    }

    /// <summary>
    /// Eine Seite des Einfärbedialogs (eine Elementart)
    /// </summary>
    public interface IEinfaerbenPage
    {
        EinfaerbungenSetzenErgebnis EinfaerbungenSetzen { get; set; }

        IEinfaerbungUI EinfaerbungUI { get; }

        void Import();

        void Save();

        void Loeschen();
    }

    /// <summary>
    /// Wo die Statistik einer Seite erscheint
    /// </summary>
    public interface IStatistikUI
    {
        IEinfaerbenPage EinfaerbenPage { get; }

        void ShowStatistik(string text);
    }

    /// <summary>
    /// Der Einfärbedialog mit seinen Seiten, Knopfleisten, dem Lesen/Schreiben und dem Anwenden der Einfärbungen
    /// </summary>
    public interface IColoringUI
    {
        Dictionary<string, IEinfaerbenPage> EinfaerbenPages { get; }

        /// <summary>
        /// Schlüssel der gezeigten Seite
        /// </summary>
        string ActivePage { get; }

        EinfaerbenLoeschenSpeichernImport EinfaerbenLoeschenSpeichernImport { get; set; }

        EinfaerbenZuruecksAnzeigenSchliessenHilfe EinfaerbenZuruecksAnzeigenSchliessenHilfe { get; set; }

        IEinfaerbungReadWrite EinfaerbungReadWrite { get; set; }

        EinfaerbungenSetzenErgebnis EinfaerbungenSetzen { get; set; }
    }

    /// <summary>
    /// Richtet ein Gitter für eine Bedingungstabelle ein: die Farbspalte zeigt die Farbe, ein Doppelklick auf sie
    /// öffnet den Farbdialog (mit UseEditor).
    /// </summary>
    public class GridSetter
    {
        public GridSetter(bool useEditor)
        {
            UseEditor = useEditor;
        }

        public bool UseEditor { get; set; }

        /// <summary>
        /// Runs again on every selection change of a page. Each handler is removed before it is
        /// added, so repeated calls leave one subscription per grid. A null coloring binds no data
        /// source, which empties the grid.
        /// </summary>
        public virtual void Setup(DataGridView grid, IEinfaerbung einfaerbung)
        {
            grid.AutoGenerateColumns = true;
            // die Spalten entstehen bei jedem Binden neu (auch erst, wenn das Gitter im Fenster steht)
            grid.DataBindingComplete -= SpaltenSperren;
            // Subscribed before DataSource is assigned, so the binding raised by that assignment
            // already locks the columns.
            grid.DataBindingComplete += SpaltenSperren;
            grid.DataSource = einfaerbung?.Bedingungen;
            grid.CellFormatting -= FarbeZeigen;
            grid.CellFormatting += FarbeZeigen;
            // Removed whatever UseEditor says, so a later Setup with UseEditor false also drops a
            // handler attached by an earlier call.
            grid.CellDoubleClick -= FarbeWaehlen;
            if (UseEditor)
                grid.CellDoubleClick += FarbeWaehlen;
        }

        /// <summary>
        /// Die Farbe kommt aus dem Farbdialog (eine Bearbeitung der Zelle schriebe beim Beenden ihren leeren Text
        /// zurück), die Anzahl aus dem Einfärben.
        /// </summary>
        private static void SpaltenSperren(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            foreach (DataGridViewColumn spalte in grid.Columns)
                spalte.ReadOnly |= IstFarbspalte(grid, spalte.Index);
            // The last column is locked by position, whatever its name. The guard skips a grid
            // that has no columns yet.
            if (grid.Columns.Count > 0)
                grid.Columns[grid.Columns.Count - 1].ReadOnly = true;
        }

        /// <summary>
        /// Die Spalte der Farbe (der ersten Spalte der Bedingungen); beim neuen Binden bleibt eine eingefügte Spalte
        /// (die Gruppenauswahl) vor den erzeugten stehen.
        /// </summary>
        private static bool IstFarbspalte(DataGridView grid, int spalte)
        {
            // Matches by bound property name rather than by index, so a column inserted in front
            // does not shift the check. A negative index comes from header cells and yields false,
            // as does a grid bound to anything other than a DataTable.
            return spalte >= 0 && grid.DataSource is DataTable table && grid.Columns[spalte].DataPropertyName == table.Columns[0].ColumnName;
        }

        private static void FarbeZeigen(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Paints the cell background with the stored Color and blanks the text.
            // FormattingApplied stops the grid from turning the Color into text itself. Cells
            // whose value is not a Color, such as DBNull in a new row, keep their normal look.
            if (IstFarbspalte((DataGridView)sender, e.ColumnIndex) && e.Value is Color farbe)
            {
                e.CellStyle.BackColor = farbe;
                e.Value = string.Empty;
                e.FormattingApplied = true;
            }
        }

        private static void FarbeWaehlen(object sender, DataGridViewCellEventArgs e)
        {
            DataGridView grid = (DataGridView)sender;
            // Rejects header clicks (row -1) and any index past the table's rows, which is the
            // grid's empty new-row line when adding is allowed. The table row is then taken at the
            // same index as the grid row.
            if (!IstFarbspalte(grid, e.ColumnIndex) || e.RowIndex < 0 || !(grid.DataSource is DataTable table) || e.RowIndex >= table.Rows.Count)
                return;
            using (ColorDialog dialog = new ColorDialog())
            {
                // Preselects the current color. Column 0 is written only when the dialog closes
                // with OK, so Cancel leaves the row unchanged.
                if (table.Rows[e.RowIndex][0] is Color alt)
                    dialog.Color = alt;
                if (dialog.ShowDialog() == DialogResult.OK)
                    table.Rows[e.RowIndex][0] = dialog.Color;
            }
        }
    }

    /// <summary>
    /// Gitter einer Ergebnisdatenbank: in einer Gruppeneinfärbung wählt die Gruppenspalte aus den Gruppen der Datenbank.
    /// </summary>
    public class GridSetterErgebnis : GridSetter
    {
        private readonly DirectDatabase database;

        public GridSetterErgebnis(DirectDatabase database, bool useEditor)
            : base(useEditor)
        {
            this.database = database;
        }

        public override void Setup(DataGridView grid, IEinfaerbung einfaerbung)
        {
            base.Setup(grid, einfaerbung);
            // Only a group coloring gets the combo. The count guard also covers a null coloring or
            // a binding with fewer than two columns.
            if (einfaerbung?.SubKategorie != ESubKategorie.Gruppe || grid.Columns.Count < 2)
                return;
            // The combo takes over the binding and header of the second column, so it reads and
            // writes the same field. Its choices come from the list the database returns for its
            // groups.
            DataGridViewComboBoxColumn gruppen = new DataGridViewComboBoxColumn
            {
                DataPropertyName = grid.Columns[1].DataPropertyName,
                HeaderText = grid.Columns[1].HeaderText,
                DataSource = database.Gruppen.GetList(),
            };
            // The generated column is removed before the combo goes in at index 1, so the field is
            // bound by one column only and the color column stays first.
            grid.Columns.RemoveAt(1);
            grid.Columns.Insert(1, gruppen);
        }
    }

    /// <summary>
    /// Knopfleiste Import, Speichern, Löschen
    /// </summary>
    public class EinfaerbenLoeschenSpeichernImport : UserControl
    {
        /// <summary>
        /// Docked at the bottom of its host at a fixed height of 32. The buttons flow left to right
        /// in the order they are added.
        /// </summary>
        public EinfaerbenLoeschenSpeichernImport()
        {
            Height = 32;
            Dock = DockStyle.Bottom;
            FlowLayoutPanel leiste = new FlowLayoutPanel { Dock = DockStyle.Fill };
            leiste.Controls.Add(Knopf("Import", btnImport_Click));
            leiste.Controls.Add(Knopf("Speichern", btnSave_Click));
            leiste.Controls.Add(Knopf("Löschen", btnDelete_Click));
            Controls.Add(leiste);
        }

        /// <summary>
        /// Shared by both button bars. AutoSize lets each button grow to fit its caption.
        /// </summary>
        internal static Button Knopf(string text, EventHandler click)
        {
            Button button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        /// <summary>
        /// The three handlers are empty here. A derived bar overrides them to give the buttons an
        /// effect.
        /// </summary>
        protected virtual void btnImport_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnSave_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnDelete_Click(object sender, EventArgs e)
        {
        }
    }

    /// <summary>
    /// Knopfleiste Einfärben, Zurücksetzen, Alles zurücksetzen, Schließen, Hilfe
    /// </summary>
    public class EinfaerbenZuruecksAnzeigenSchliessenHilfe : UserControl
    {
        public EinfaerbenZuruecksAnzeigenSchliessenHilfe()
        {
            Height = 32;
            Dock = DockStyle.Bottom;
            FlowLayoutPanel leiste = new FlowLayoutPanel { Dock = DockStyle.Fill };
            leiste.Controls.Add(EinfaerbenLoeschenSpeichernImport.Knopf("Einfärben", btnEinfaerben_Click));
            leiste.Controls.Add(EinfaerbenLoeschenSpeichernImport.Knopf("Zurücksetzen", btnZuruecksetzen_Click));
            leiste.Controls.Add(EinfaerbenLoeschenSpeichernImport.Knopf("Alles zurücksetzen", btnAllesZuruecksetzen_Click));
            leiste.Controls.Add(EinfaerbenLoeschenSpeichernImport.Knopf("Schließen", btnSchliessen_Click));
            leiste.Controls.Add(EinfaerbenLoeschenSpeichernImport.Knopf("Hilfe", btnHilfe_Click));
            Controls.Add(leiste);
        }

        /// <summary>
        /// Public and empty, so these buttons do nothing until a derived bar overrides the
        /// handlers. Because they are public, they can also be called directly.
        /// </summary>
        public virtual void btnEinfaerben_Click(object sender, EventArgs e)
        {
        }

        public virtual void btnZuruecksetzen_Click(object sender, EventArgs e)
        {
        }

        public virtual void btnAllesZuruecksetzen_Click(object sender, EventArgs e)
        {
        }

        public virtual void btnSchliessen_Click(object sender, EventArgs e)
        {
        }

        public virtual void btnHilfe_Click(object sender, EventArgs e)
        {
        }
    }

    /// <summary>
    /// Seite einer Elementart: Auswahl der Einfärbung, ihre Bedingungen, Statistik
    /// </summary>
    public class UCEinfaerbenPage : UserControl, IEinfaerbenPage, IEinfaerbungUI, IStatistikUI
    {
        /// <summary>
        /// DropDownList limits the choice to the supplied colorings. Its SelectedItem is the page's
        /// active coloring.
        /// </summary>
        private readonly ComboBox auswahl = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill };
        private readonly TextBox statistik = new TextBox { Dock = DockStyle.Bottom, Multiline = true, ReadOnly = true, Height = 64 };
        private readonly IEinfaerbungReadWrite readWrite;
        private readonly GridSetter gridSetter;

        public UCEinfaerbenPage(IEinfaerbungReadWrite readWrite, GridSetter gridSetter, List<IEinfaerbung> einfaerbungen)
        {
            this.readWrite = readWrite;
            this.gridSetter = gridSetter;
            // The Fill grid is added first because WinForms docks the last-added control first.
            // That way the top combo and the bottom statistics box get their space, and the grid
            // fills the rest.
            Controls.Add(grid);
            Controls.Add(statistik);
            Controls.Add(auswahl);
            auswahl.Items.AddRange(einfaerbungen.Cast<object>().ToArray());
            // The handler is attached before the first entry is selected, so that selection
            // already runs Zeigen and loads and binds the first coloring. With an empty list
            // nothing is selected and the grid stays unbound.
            auswahl.SelectedIndexChanged += (s, e) => Zeigen();
            if (auswahl.Items.Count > 0)
                auswahl.SelectedIndex = 0;
        }

        private void Zeigen()
        {
            // Reads the conditions from storage before binding, so the grid shows the stored rows.
            // With no selection, Setup receives null and the grid is cleared.
            IEinfaerbung einfaerbung = ActiveEinfaerbung;
            if (einfaerbung != null)
                readWrite.Read(einfaerbung);
            gridSetter.Setup(grid, einfaerbung);
        }

        public EinfaerbungenSetzenErgebnis EinfaerbungenSetzen { get; set; }

        public IEinfaerbungUI EinfaerbungUI { get { return this; } }

        public IEinfaerbenPage EinfaerbenPage { get { return this; } }

        /// <summary>
        /// Null when nothing is selected. GetTable, Import, Save and Loeschen all depend on this
        /// value.
        /// </summary>
        public IEinfaerbung ActiveEinfaerbung { get { return auswahl.SelectedItem as IEinfaerbung; } }

        public DataTable GetTable()
        {
            return ActiveEinfaerbung?.Bedingungen;
        }

        public void ShowStatistik(string text)
        {
            statistik.Text = text;
        }

        /// <summary>
        /// Liest Bedingungen aus einer Textdatei: je Zeile Rot;Grün;Blau;von;bis (Zahlen mit Punkt).
        /// </summary>
        public void Import()
        {
            DataTable table = GetTable();
            // A null table means no coloring is selected. Group colorings are not imported.
            if (table == null || ActiveEinfaerbung.SubKategorie == ESubKategorie.Gruppe)
                return;
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Einfärbung (*.csv;*.txt)|*.csv;*.txt|Alle Dateien (*.*)|*.*" })
            {
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                ImportFile(table, dialog.FileName);
            }
        }

        public static void ImportFile(DataTable table, string datei)
        {
            // Replaces the whole table. Rows are cleared first, even if the file then yields no
            // valid line.
            table.Rows.Clear();
            foreach (string zeile in File.ReadAllLines(datei))
            {
                string[] felder = zeile.Split(';');
                // A line needs at least five semicolon fields, and extra fields are ignored. Red,
                // green and blue are parsed with the current culture, and a line that fails is
                // skipped.
                if (felder.Length < 5 || !int.TryParse(felder[0], out int r) || !int.TryParse(felder[1], out int g) || !int.TryParse(felder[2], out int b))
                    continue;
                // The bounds are parsed with InvariantCulture, so a decimal comma causes the line
                // to be skipped. Example: '0;128;255;2.5;10' gives the color (0,128,255) with from
                // 2.5 and to 10.
                if (!double.TryParse(felder[3], NumberStyles.Float, CultureInfo.InvariantCulture, out double von)
                    || !double.TryParse(felder[4], NumberStyles.Float, CultureInfo.InvariantCulture, out double bis))
                    continue;
                // Alpha is fixed at 255, and Rows.Add fills the table's columns by position. If a
                // component is outside 0 to 255, Color.FromArgb throws, which ends the import but
                // keeps the rows added so far.
                table.Rows.Add(Color.FromArgb(255, r, g, b), von, bis);
            }
        }

        public void Save()
        {
            // Saving and deleting go through the shared read/write object and act only on the
            // selected coloring. With none selected they do nothing.
            if (ActiveEinfaerbung != null)
                readWrite.Save(ActiveEinfaerbung);
        }

        public void Loeschen()
        {
            if (ActiveEinfaerbung != null)
                readWrite.Delete(ActiveEinfaerbung);
        }
    }

    /// <summary>
    /// Die Seiten der Ergebnisse: Knoten, Kanten, Gruppen
    /// </summary>
    public class EinfaerbenErgebnisse
    {
        private readonly IColoringUI coloring;

        public EinfaerbenErgebnisse(IColoringUI coloring)
        {
            this.coloring = coloring;
        }

        /// <summary>
        /// Straßenabläufe werden angeboten (eine Seite für sie gibt es in Ergebnisdatenbanken nicht).
        /// </summary>
        public bool OptionStrassenablaeufeVisible { get; private set; }

        /// <summary>
        /// Creates one page each for Knoten, Kante and Gruppe. All three share the same read/write
        /// object, grid setter and result setter. The keys are the enum names, so an earlier page
        /// with the same key is replaced. Druckleitungsknoten and Direkteinleiter get no page here.
        /// </summary>
        public void Init(IEinfaerbungReadWrite readWrite, GridSetter gridSetter, EinfaerbungenSetzenErgebnis einfaerbungenSetzen, bool optionStrassenablaeufeVisible)
        {
            OptionStrassenablaeufeVisible = optionStrassenablaeufeVisible;
            foreach (ESubKategorie kategorie in new[] { ESubKategorie.Knoten, ESubKategorie.Kante, ESubKategorie.Gruppe })
            {
                // GetEinfaerbungen supplies the entries of the page's selection list, and the page
                // reads its first entry right away.
                UCEinfaerbenPage page = new UCEinfaerbenPage(readWrite, gridSetter, readWrite.GetEinfaerbungen(kategorie))
                {
                    EinfaerbungenSetzen = einfaerbungenSetzen,
                };
                coloring.EinfaerbenPages[kategorie.ToString()] = page;
            }
        }
    }

    /// <summary>
    /// Der Einfärbedialog: eine Registerkarte je Seite, darunter die beiden Knopfleisten. Abgeleitete Dialoge setzen
    /// Lesen/Schreiben, Gitter und Knopfleisten und rufen Init.
    /// </summary>
    public class FrmColoring : FrmBaseWithViewerLogo, IColoringUI
    {
        private readonly TabControl seiten = new TabControl { Dock = DockStyle.Fill };
        protected readonly EinfaerbenErgebnisse _ergebnisse;

        public FrmColoring(EExecutingProgram program)
        {
            Program = program;
            Text = "Einfärben";
            Size = new Size(560, 520);
            // Created with this form as its IColoringUI, so its Init writes straight into
            // EinfaerbenPages.
            _ergebnisse = new EinfaerbenErgebnisse(this);
        }

        public EExecutingProgram Program { get; }

        /// <summary>
        /// Farben werden im Gitter mit dem Farbdialog gewählt.
        /// </summary>
        public bool UseEditor { get; set; } = true;

        public Dictionary<string, IEinfaerbenPage> EinfaerbenPages { get; } = new Dictionary<string, IEinfaerbenPage>();

        /// <summary>
        /// Init sets each tab's Name to its dictionary key, so this returns the key of the shown
        /// page. It is null before any tab exists.
        /// </summary>
        public string ActivePage { get { return seiten.SelectedTab?.Name; } }

        public EinfaerbenLoeschenSpeichernImport EinfaerbenLoeschenSpeichernImport { get; set; }

        public EinfaerbenZuruecksAnzeigenSchliessenHilfe EinfaerbenZuruecksAnzeigenSchliessenHilfe { get; set; }

        public IEinfaerbungReadWrite EinfaerbungReadWrite { get; set; }

        public EinfaerbungenSetzenErgebnis EinfaerbungenSetzen { get; set; }

        /// <summary>
        /// Legt die Registerkarten der Seiten und die Knopfleisten an.
        /// </summary>
        public void Init()
        {
            // Tabs follow the dictionary's enumeration order. A page that is not a Control still
            // gets a tab, but an empty one. Pages added after Init get no tab.
            foreach (KeyValuePair<string, IEinfaerbenPage> page in EinfaerbenPages)
            {
                TabPage tab = new TabPage(page.Key) { Name = page.Key };
                if (page.Value is Control control)
                {
                    control.Dock = DockStyle.Fill;
                    tab.Controls.Add(control);
                }
                seiten.TabPages.Add(tab);
            }
            // The tab control is added first and the bars after it. Since the last-added control
            // docks first, the second bar sits at the very bottom, the first sits above it, and
            // the tabs fill the rest. A null bar is left out.
            Controls.Add(seiten);
            if (EinfaerbenLoeschenSpeichernImport != null)
                Controls.Add(EinfaerbenLoeschenSpeichernImport);
            if (EinfaerbenZuruecksAnzeigenSchliessenHilfe != null)
                Controls.Add(EinfaerbenZuruecksAnzeigenSchliessenHilfe);
        }

        /// <summary>
        /// Der Klassenassistent einer Seite
        /// </summary>
        public virtual IEinfaerbenAssistentManager GetEinfaerbenAssistentManager(IStatistikUI statistikui)
        {
            // Returns null here. A derived dialog overrides it to supply an assistant for the
            // given page.
            return null;
        }
    }

    /// <summary>
    /// Netzverfolgung: färbt vom Startknoten aus alle Kanten und Knoten, die in Fließrichtung (oder gegen sie) über die
    /// Kantentabelle erreichbar sind (Spalten: Name der Kante, Knoten oben, Knoten unten).
    /// </summary>
    public class UCNetzverfolgung : UserControl, IEinfaerbenPage, IEinfaerbungUI
    {
        private readonly DirectDatabase database;
        private readonly string kantenAbfrage;
        private readonly TextBox start = new TextBox { Dock = DockStyle.Top };
        private readonly CheckBox gegenFliessrichtung = new CheckBox { Dock = DockStyle.Top, Text = "gegen die Fließrichtung" };

        /// <param name="kantenAbfrage">SQL mit den Spalten Kantenname, Knoten oben, Knoten unten</param>
        public UCNetzverfolgung(DirectDatabase database, string kantenAbfrage)
        {
            this.database = database;
            this.kantenAbfrage = kantenAbfrage;
            // Both controls dock at the top. The text box is added last, so it docks first and
            // sits above the check box.
            Controls.Add(gegenFliessrichtung);
            Controls.Add(start);
        }

        public Color Farbe { get; set; } = Color.Magenta;

        /// <summary>
        /// Trimmed, so a start made only of blanks counts as empty in Einfaerben.
        /// </summary>
        public string Startknoten { get { return start.Text.Trim(); } set { start.Text = value; } }

        public bool GegenFliessrichtung { get { return gegenFliessrichtung.Checked; } set { gegenFliessrichtung.Checked = value; } }

        public EinfaerbungenSetzenErgebnis EinfaerbungenSetzen { get; set; }

        public IEinfaerbungUI EinfaerbungUI { get { return this; } }

        /// <summary>
        /// The trace has no stored coloring or condition table, so both members return null, and
        /// Import, Save and Loeschen do nothing.
        /// </summary>
        public IEinfaerbung ActiveEinfaerbung { get { return null; } }

        public DataTable GetTable()
        {
            return null;
        }

        /// <summary>
        /// Knoten und Kanten, die vom Startknoten aus erreichbar sind
        /// </summary>
        public (List<string> Knoten, List<string> Kanten) Verfolgen()
        {
            // Every edge row is read into memory before the search starts. Convert.ToString turns
            // DBNull into an empty string.
            var kanten = new List<(string Name, string Oben, string Unten)>();
            using (var reader = database.ReadSelect(kantenAbfrage))
            {
                while (reader.Read())
                    kanten.Add((Convert.ToString(reader.GetValue(0)), Convert.ToString(reader.GetValue(1)), Convert.ToString(reader.GetValue(2))));
            }
            // Breadth-first search that uses knoten as both the result and the queue: the index
            // runs on while new nodes are appended. Example with edges K1 A→B, K2 B→C, K3 D→B and
            // start A: A takes K1 and adds B, B takes K2 and adds C, C adds nothing. The result is
            // nodes A, B, C and edges K1, K2. Against the flow from B, the edges whose lower node
            // is B lead to A and D.
            List<string> knoten = new List<string> { Startknoten };
            List<string> gefundeneKanten = new List<string>();
            for (int i = 0; i < knoten.Count; i++)
            {
                foreach (var kante in kanten)
                {
                    string von = GegenFliessrichtung ? kante.Unten : kante.Oben;
                    string nach = GegenFliessrichtung ? kante.Oben : kante.Unten;
                    // Each edge name is taken at most once. The start node stays in the result
                    // even when no edge leaves it. Every node scans the whole edge list.
                    if (von != knoten[i] || gefundeneKanten.Contains(kante.Name))
                        continue;
                    gefundeneKanten.Add(kante.Name);
                    if (!knoten.Contains(nach))
                        knoten.Add(nach);
                }
            }
            return (knoten, gefundeneKanten);
        }

        public void Einfaerben()
        {
            // Nothing happens without a start node or without a result setter to color with.
            if (string.IsNullOrEmpty(Startknoten) || EinfaerbungenSetzen == null)
                return;
            var (knoten, kanten) = Verfolgen();
            EinfaerbungenSetzen.Einfaerben(knoten, kanten, new EvdaniaColor(Farbe));
        }

        public void Aufheben()
        {
            // Hands the clearing of the colors to the result setter, if one is set.
            EinfaerbungenSetzen?.Aufheben();
        }

        public void Import()
        {
        }

        public void Save()
        {
        }

        public void Loeschen()
        {
        }
    }
}
