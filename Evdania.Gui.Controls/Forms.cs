/*
 * Provides the viewer's base forms and small dialogs. Every form here derives from
 * FrmBaseWithViewerLogo, which takes over the icon of an open form, and the dialog-like ones also
 * derive from FrmStandardFensterBasis. UcBasis decides where a viewer control lives: inside a
 * container given as UcManager, on a new tab page of the main window's docking area, or in a new
 * FrmUcFloating that then becomes its UcManager; SetCaption and Close reach the host through the
 * same paths. FrmShowReportTable builds a print document piece by piece, and GenerateDocument has
 * to come after all content has been added, because only then does the preview get the finished
 * document. FrmProjekteinstellungen builds the shared layout and leaves the button actions to
 * derived dialogs through virtual handlers.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using C1.C1Preview;
using C1.Win.C1TrueDBGrid;
using HEManagerInterface;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Grundform der Viewer-Fenster: trägt das Symbol des Hauptfensters.
    /// </summary>
    public class FrmBaseWithViewerLogo : Form
    {
        public FrmBaseWithViewerLogo()
        {
            // Takes the first form in Application.OpenForms; when no form is open or it has no
            // icon, the new form keeps its default icon.
            Form haupt = Application.OpenForms.Cast<Form>().FirstOrDefault();
            if (haupt != null && haupt.Icon != null)
                Icon = haupt.Icon;
        }
    }

    /// <summary>
    /// Grundform der Dialoge des Viewers: Viewer-Symbol, feste Größe, mittig über dem Hauptfenster, nicht in der Taskleiste
    /// </summary>
    public class FrmStandardFensterBasis : FrmBaseWithViewerLogo
    {
        public FrmStandardFensterBasis()
        {
            // Dialogs are centred over their parent, stay out of the taskbar and cannot be
            // minimised; the border style and the maximise box are left to the derived dialogs.
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
        }
    }

    /// <summary>
    /// Ein eigenes Fenster für ein Steuerelement des Viewers
    /// </summary>
    internal class FrmUcFloating : FrmBaseWithViewerLogo, IUcManagerCore
    {
        /// <summary>
        /// The hosted control; its Text is the source of this window's caption.
        /// </summary>
        private readonly UcBasis control;

        public FrmUcFloating(UcBasis control)
        {
            this.control = control;
            // Size includes the window frame, so 16 and 39 pixels are added on top of the content
            // size, which is first raised to at least 400×300; a 300×200 control gives a 416×339
            // window, a 600×500 control gives 616×539.
            Size = new Size(Math.Max(control.Width, 400) + 16, Math.Max(control.Height, 300) + 39);
            // Fill docking makes the control follow the window when it is resized.
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            // Copies the control's Text only now; later text changes reach this window when
            // UcBasis.SetCaption calls UcManager.SetCaption.
            SetCaption();
        }

        /// <summary>
        /// Set by UcBasis.PlaceUserControl from the control's own Database when the window is
        /// created.
        /// </summary>
        public string Database { get; set; }

        public void SetCaption()
        {
            Text = control.Text;
        }
    }

    /// <summary>
    /// Grundlage der Steuerelemente des Viewers (Tabellen, Diagramme …): jedes steht in einem Fenster (UcManager), als
    /// Registerkarte im Andockbereich des Hauptfensters oder in einem eigenen Fenster, und ist selbst ein Fenster der
    /// Fensterliste.
    /// </summary>
    public class UcBasis : UserControl, IUcManager
    {
        /// <summary>
        /// Wie neue Steuerelemente platziert werden
        /// </summary>
        public static eUcUse ucUseStandard = eUcUse.ucDocked;

        /// <summary>
        /// Read once at construction, so changing ucUseStandard later only affects controls created
        /// afterwards.
        /// </summary>
        private readonly eUcUse ucUse = ucUseStandard;

        /// <summary>
        /// Der Andockbereich des Hauptfensters; ohne einen bekommt das Steuerelement ein eigenes Fenster.
        /// </summary>
        private readonly IDockPageContainer dockPageContainer;

        /// <summary>
        /// Leaves dockPageContainer null, so PlaceUserControl cannot dock this control and falls
        /// back to a floating window unless a UcManager has been set.
        /// </summary>
        public UcBasis()
        {
        }

        public UcBasis(IDockPageContainer dockPageContainer)
        {
            this.dockPageContainer = dockPageContainer;
        }

        /// <summary>
        /// Das Fenster, in dem das Steuerelement steht
        /// </summary>
        public IUcManager UcManager { get; set; }

        /// <summary>
        /// Datenbank, deren Daten das Steuerelement zeigt
        /// </summary>
        public string Database { get; set; }

        /// <summary>
        /// Holt das Fenster vom Gastprogramm.
        /// </summary>
        public void SetCustomUcManager(GetUcManager ucManagerDelegate)
        {
            // A null delegate leaves the current UcManager untouched.
            if (ucManagerDelegate != null)
                UcManager = ucManagerDelegate();
        }

        /// <summary>
        /// Stellt das Steuerelement in sein Fenster: in das gegebene, wenn es ein Container ist, sonst als Registerkarte
        /// oder in ein eigenes Fenster, und zeigt es.
        /// </summary>
        public void PlaceUserControl()
        {
            // The cases are tried in order. A UcManager that is also a Control receives this
            // control as a filling child; FrmUcFloating is itself a Form, so after a floating
            // window has been assigned, a later call also takes this branch.
            if (UcManager is Control container)
            {
                Dock = DockStyle.Fill;
                container.Controls.Add(this);
                UcManager.SetCaption();
                return;
            }
            // Docking needs three things: no UcManager yet, the docked mode, and a docking area
            // with a tab template. UcManager stays null afterwards, so Close later goes through
            // the tab page branch.
            if (UcManager == null && ucUse == eUcUse.ucDocked && dockPageContainer?.DockTabVorlage != null)
            {
                // The tab title is the control's Text at this moment.
                C1.Win.C1Command.C1DockingTabPage page = new C1.Win.C1Command.C1DockingTabPage { Text = Text };
                Dock = DockStyle.Fill;
                page.Controls.Add(this);
                dockPageContainer.DockTabVorlage.TabPages.Add(page);
                // Selecting the new page brings the control to the front of the docking area.
                dockPageContainer.DockTabVorlage.SelectedTab = page;
                return;
            }
            // Reached when docking is not possible: the mode is not docked, or there is no
            // container or template. A UcManager that is not a Control gets nothing here.
            if (UcManager == null)
            {
                // The new window becomes the UcManager, so later SetCaption and Close calls go
                // through it.
                FrmUcFloating form = new FrmUcFloating(this) { Database = Database };
                UcManager = form;
                form.Show();
            }
        }

        /// <summary>
        /// Übernimmt den Text als Titel des Fensters bzw. der Registerkarte.
        /// </summary>
        public void SetCaption()
        {
            // Only a System.Windows.Forms.TabPage parent gets its title updated here; any other
            // host is updated through UcManager.
            if (Parent is TabPage page)
                page.Text = Text;
            // A docked control without UcManager updates only its tab.
            UcManager?.SetCaption();
        }

        /// <summary>
        /// Schließt das Fenster bzw. die Registerkarte mit dem Steuerelement.
        /// </summary>
        public virtual void Close()
        {
            // A control on a tab page closes by removing and disposing that page, and disposing
            // the page also disposes this control as its child.
            if (Parent is TabPage page)
            {
                page.Parent?.Controls.Remove(page);
                page.Dispose();
                return;
            }
            // UcManager is cleared before the manager is closed, so a manager whose Close leads
            // back into this control finds nothing left to close. The comparison with this skips a
            // control that is its own manager.
            IUcManager manager = UcManager;
            UcManager = null;
            if (manager != null && manager != this)
                manager.Close();
        }
    }

    /// <summary>
    /// Dialog einer Projekteinstellungsdatei (Laden, Speichern): Datei, Bezeichnung, Kommentar, die Schalter und die
    /// Knöpfe, die die abgeleiteten Dialoge belegen.
    /// </summary>
    public class FrmProjekteinstellungen : FrmStandardFensterBasis
    {
        /// <summary>
        /// Filled by derived dialogs before loading; while it is null, FrmProjEinstellungen_Load
        /// leaves the fields as the constructor made them.
        /// </summary>
        protected Projekteinstellung projekteinstellung;
        /// <summary>
        /// Compared with each entry's Produkt using ordinary string equality, so case and spelling
        /// must match exactly.
        /// </summary>
        protected string aktuellesProdukt;

        protected TextBox tbDateiname;
        protected TextBox tbProjBezeichnung;
        protected TextBox tbKommentar;
        protected CheckBox cbIgnoreKoordinate0;
        protected RadioButton rbtnVordefinierteGLs;
        protected RadioButton rbtnNachtraeglDefinierteGLs;
        protected Button btnSelect;
        protected Button btnGo;
        protected Button btnHelp;
        protected Button btnCancel;

        public FrmProjekteinstellungen()
        {
            ClientSize = new Size(480, 250);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            tbDateiname = new TextBox { Location = new Point(120, 12), Width = 300 };
            btnSelect = new Button { Location = new Point(426, 11), Width = 40, Text = "…" };
            tbProjBezeichnung = new TextBox { Location = new Point(120, 42), Width = 346 };
            tbKommentar = new TextBox { Location = new Point(120, 72), Width = 346, Height = 50, Multiline = true };
            cbIgnoreKoordinate0 = new CheckBox { Location = new Point(12, 132), Width = 454, Text = "Koordinaten 0 ignorieren" };
            // Both radio buttons sit directly on the form, so checking one clears the other;
            // predefined hydrographs are the default.
            rbtnVordefinierteGLs = new RadioButton { Location = new Point(12, 158), Width = 220, Text = "Vordefinierte Ganglinien", Checked = true };
            rbtnNachtraeglDefinierteGLs = new RadioButton { Location = new Point(240, 158), Width = 226, Text = "Nachträglich definierte Ganglinien" };
            // btnGo has no DialogResult, so the derived btnGo_Click has to set DialogResult or
            // close the form itself, while btnCancel closes a modal dialog with Cancel on its own.
            btnGo = new Button { Location = new Point(222, 210), Width = 78, Text = "OK" };
            btnCancel = new Button { Location = new Point(306, 210), Width = 78, Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            btnHelp = new Button { Location = new Point(390, 210), Width = 78, Text = "Hilfe" };
            Controls.AddRange(new Control[]
            {
                new Label { Location = new Point(12, 15), Width = 100, Text = "Datei" }, tbDateiname, btnSelect,
                new Label { Location = new Point(12, 45), Width = 100, Text = "Bezeichnung" }, tbProjBezeichnung,
                new Label { Location = new Point(12, 75), Width = 100, Text = "Kommentar" }, tbKommentar,
                cbIgnoreKoordinate0, rbtnVordefinierteGLs, rbtnNachtraeglDefinierteGLs, btnGo, btnCancel, btnHelp,
            });
            CancelButton = btnCancel;
            // The handlers are wired to virtual methods, so derived dialogs override them instead
            // of subscribing again.
            btnGo.Click += btnGo_Click;
            btnHelp.Click += btnHelp_Click;
            btnSelect.Click += btnSelect_Click;
        }

        protected virtual void btnGo_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnHelp_Click(object sender, EventArgs e)
        {
        }

        protected virtual void btnSelect_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Zeigt die Werte der Projekteinstellung.
        /// </summary>
        protected void FrmProjEinstellungen_Load(object sender, EventArgs e)
        {
            // This method is not subscribed to Load in this class, so a derived dialog has to
            // attach it.
            if (projekteinstellung == null)
                return;
            tbDateiname.Text = projekteinstellung.Dateiname;
            tbProjBezeichnung.Text = projekteinstellung.Projektbezeichnung;
            tbKommentar.Text = projekteinstellung.Kommentar;
            cbIgnoreKoordinate0.Checked = projekteinstellung.IgnoreKoordinate0;
            // Without product-specific report settings, the default choice of predefined
            // hydrographs stays in place.
            ProjekteinstellungProduktbezogeneEinstellungen produkt = GetProjEinstellungFuerAktuellesProdukt();
            if (produkt?.Berichtseinstellungen != null)
            {
                // Both buttons are set explicitly so the choice is right whichever button was
                // checked before.
                rbtnNachtraeglDefinierteGLs.Checked = produkt.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs;
                rbtnVordefinierteGLs.Checked = !produkt.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs;
            }
        }

        /// <summary>
        /// Die Einstellungen des aktuellen Produkts, null ohne
        /// </summary>
        protected ProjekteinstellungProduktbezogeneEinstellungen GetProjEinstellungFuerAktuellesProdukt()
        {
            // Returns the first entry for the product; it returns null if the setting, its list or
            // a matching entry is missing.
            return projekteinstellung?.ProduktbezogeneEinstellungen?.FirstOrDefault(p => p.Produkt == aktuellesProdukt);
        }

        /// <summary>
        /// Ein Längsschnitt braucht mindestens zwei Knoten und je eine Kante zwischen zwei Knoten.
        /// </summary>
        protected bool IsLaengsschnittValid(System.Collections.Generic.List<string> knotenliste, System.Collections.Generic.List<string> kantenliste)
        {
            // The edges link the nodes one after another. With 3 nodes and 2 edges the result is
            // true; 3 nodes and 3 edges give false, and so does 1 node with 0 edges.
            return knotenliste != null && kantenliste != null && knotenliste.Count >= 2 && kantenliste.Count == knotenliste.Count - 1;
        }
    }

    /// <summary>
    /// Druckvorschau von Tabellen: Kopfzeile, Deckblatt (Titel, verglichene Datenbanken), je Tabelle Überschrift und
    /// die sichtbaren Spalten und Zeilen des Gitters.
    /// </summary>
    public class FrmShowReportTable : FrmBaseWithViewerLogo
    {
        /// <summary>
        /// The body collects its parts in the order the Create and Add methods are called.
        /// </summary>
        private readonly C1PrintDocument document = new C1PrintDocument();
        private readonly PrintPreviewControl preview = new PrintPreviewControl { Dock = DockStyle.Fill };
        private readonly string titel;
        private readonly string datenbankA;
        private readonly string datenbankB;

        /// <summary>
        /// This constructor builds nothing. Callers then call CreatePageHeader, optionally
        /// CreateDeckblatt, AddGrid for each table and finally GenerateDocument.
        /// </summary>
        public FrmShowReportTable(string titel, string datenbankA, string datenbankB)
        {
            this.titel = titel;
            this.datenbankA = datenbankA;
            this.datenbankB = datenbankB;
            Text = titel;
            Size = new Size(800, 900);
            Controls.Add(preview);
        }

        /// <summary>
        /// Vorschau eines Gitters
        /// </summary>
        public FrmShowReportTable(C1TrueDBGrid grid, string titel)
            : this(titel, null, null)
        {
            // Runs the whole sequence for one grid, without a cover page and without a heading.
            CreatePageHeader();
            AddGrid(grid, null);
            GenerateDocument();
        }

        public void CreatePageHeader()
        {
            document.PageLayout.PageHeader = new RenderText { Text = titel };
        }

        public void CreateDeckblatt()
        {
            // BreakAfter starts the content that follows on a new page.
            RenderArea deckblatt = new RenderArea { BreakAfter = BreakEnum.Page };
            deckblatt.Children.Add(new RenderText { Text = titel });
            // A database line appears only when a name was given; the grid constructor passes null
            // for both.
            if (!string.IsNullOrEmpty(datenbankA))
                deckblatt.Children.Add(new RenderText { Text = "A: " + datenbankA });
            if (!string.IsNullOrEmpty(datenbankB))
                deckblatt.Children.Add(new RenderText { Text = "B: " + datenbankB });
            document.Body.Children.Add(deckblatt);
        }

        /// <summary>
        /// Fügt die sichtbaren Spalten und Zeilen des Gitters an, wie sie jetzt gefiltert sind.
        /// </summary>
        public void AddGrid(C1TrueDBGrid grid, string ueberschrift)
        {
            if (!string.IsNullOrEmpty(ueberschrift))
                document.Body.Children.Add(new RenderText { Text = ueberschrift });
            // Only the first split is read, and only its visible display columns in display order;
            // each one is mapped to its data column for the caption and the cell texts.
            C1DataColumn[] spalten = grid.Splits[0].DisplayColumns.Cast<C1DisplayColumn>()
                .Where(c => c.Visible).Select(c => c.DataColumn).ToArray();
            // Row 0 holds the captions and the grid rows follow from row 1, so 5 grid rows and 3
            // visible columns give a 6×3 table.
            RenderTable tabelle = new RenderTable(grid.RowCount + 1, spalten.Length);
            for (int s = 0; s < spalten.Length; s++)
            {
                tabelle.Cells[0, s].Text = spalten[s].Caption;
                for (int z = 0; z < grid.RowCount; z++)
                    tabelle.Cells[z + 1, s].Text = spalten[s].CellText(z);
            }
            document.Body.Children.Add(tabelle);
        }

        public void GenerateDocument()
        {
            // Must follow all Add and Create calls; the preview is only given the generated
            // document here.
            document.Generate();
            preview.Document = document.Document;
        }
    }

    /// <summary>
    /// Zeigt die Beschreibung einer Tabelle.
    /// </summary>
    public class FrmTabelleBeschreibung : FrmBaseWithViewerLogo
    {
        public FrmTabelleBeschreibung(string titel, string beschreibung)
        {
            Text = titel;
            Size = new Size(500, 350);
            Controls.Add(new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = beschreibung });
        }
    }

    /// <summary>
    /// Bearbeitet die Beschreibung einer Tabelle (intern): der Text, das Gitter und die Definition der Tabelle.
    /// </summary>
    public class FrmTabelleBeschreibungBearbeiten : FrmBaseWithViewerLogo
    {
        private readonly TextBox text = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Vertical };

        public FrmTabelleBeschreibungBearbeiten()
        {
            Size = new Size(600, 400);
            Controls.Add(text);
        }

        public string Beschreibung
        {
            get { return text.Text; }
            set { text.Text = value; }
        }

        public C1TrueDBGrid Tabelle { get; set; }

        /// <summary>
        /// Die Tabellendefinition der Ansicht; ihr Attribut Beschreibung wird beim Schließen gesetzt.
        /// </summary>
        public XmlNode Definition { get; set; }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The description is written only when the node has attributes and belongs to a
            // document, and it is written however the form was closed.
            if (Definition?.Attributes != null && Definition.OwnerDocument != null)
            {
                // An existing Beschreibung attribute is reused; otherwise a new one is created in
                // the node's own document, and Append attaches it.
                XmlAttribute attribute = Definition.Attributes["Beschreibung"] ?? Definition.OwnerDocument.CreateAttribute("Beschreibung");
                attribute.Value = Beschreibung;
                Definition.Attributes.Append(attribute);
            }
            base.OnFormClosed(e);
        }
    }

    /// <summary>
    /// Fragt Name und Kommentar einer neuen Gruppe.
    /// </summary>
    public class FrmGruppeBezeichnung : FrmStandardFensterBasis
    {
        private readonly TextBox gruppe = new TextBox { Location = new Point(100, 12), Width = 260 };
        private readonly TextBox kommentar = new TextBox { Location = new Point(100, 42), Width = 260 };

        public FrmGruppeBezeichnung()
        {
            Text = "Gruppe";
            ClientSize = new Size(372, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // Both buttons carry their DialogResult, so ShowDialog returns OK or Cancel without
            // handlers; Enter and Escape trigger them.
            Button ok = new Button { Location = new Point(200, 76), Text = "OK", DialogResult = DialogResult.OK };
            Button abbrechen = new Button { Location = new Point(285, 76), Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[]
            {
                new Label { Location = new Point(12, 15), Width = 85, Text = "Gruppe" }, gruppe,
                new Label { Location = new Point(12, 45), Width = 85, Text = "Kommentar" }, kommentar, ok, abbrechen,
            });
            AcceptButton = ok;
            CancelButton = abbrechen;
        }

        /// <summary>
        /// The group name is trimmed, while the comment is returned as typed.
        /// </summary>
        public string Gruppe { get { return gruppe.Text.Trim(); } }

        public string Kommentar { get { return kommentar.Text; } }
    }

    /// <summary>
    /// Fragt die Namen der Gruppen, die ein Vergleich anlegt: neue und geänderte Elemente.
    /// </summary>
    public class FrmVergleichsgruppenErzeugen : FrmStandardFensterBasis
    {
        private readonly TextBox neu = new TextBox { Location = new Point(130, 12), Width = 230 };
        private readonly TextBox geaendert = new TextBox { Location = new Point(130, 42), Width = 230 };

        public FrmVergleichsgruppenErzeugen(string titel)
        {
            Text = titel;
            ClientSize = new Size(372, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // The default names come from the title: "Vergleich" gives "Vergleich neu" and
            // "Vergleich geändert".
            neu.Text = titel + " neu";
            geaendert.Text = titel + " geändert";
            Button ok = new Button { Location = new Point(200, 76), Text = "OK", DialogResult = DialogResult.OK };
            Button abbrechen = new Button { Location = new Point(285, 76), Text = "Abbrechen", DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[]
            {
                new Label { Location = new Point(12, 15), Width = 115, Text = "Neue Elemente" }, neu,
                new Label { Location = new Point(12, 45), Width = 115, Text = "Geänderte Elemente" }, geaendert, ok, abbrechen,
            });
            AcceptButton = ok;
            CancelButton = abbrechen;
        }

        public string GroupNew { get { return neu.Text.Trim(); } }

        public string GroupChanged { get { return geaendert.Text.Trim(); } }
    }

    /// <summary>
    /// Warnt vor einer langen Berichtserstellung und fragt, ob sie laufen soll (Ja/Nein).
    /// </summary>
    public class FrmReportLangNachfrage : FrmStandardFensterBasis
    {
        private readonly TextBox details = new TextBox { Location = new Point(12, 40), Size = new Size(396, 120), Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        public FrmReportLangNachfrage()
        {
            Text = "Berichtserstellung";
            ClientSize = new Size(420, 210);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Button ja = new Button { Location = new Point(250, 172), Text = "Ja", DialogResult = DialogResult.Yes };
            Button nein = new Button { Location = new Point(333, 172), Text = "Nein", DialogResult = DialogResult.No };
            Controls.AddRange(new Control[]
            {
                new Label { Location = new Point(12, 12), Width = 396, Text = "Die Erstellung des Berichts kann lange dauern. Fortfahren?" },
                details, ja, nein,
            });
            // Enter answers Yes and Escape answers No.
            AcceptButton = ja;
            CancelButton = nein;
        }

        public void SetDetailsText(string text)
        {
            details.Text = text;
        }
    }

    /// <summary>
    /// Die Einstellungen des Viewers: je Seite (ISettingsUserControl) eine Registerkarte; OK prüft alle Seiten und
    /// speichert sie.
    /// </summary>
    public class FrmEinstellungen : FrmStandardFensterBasis
    {
        /// <summary>
        /// Keeps the pages in the same order as their tabs so that OK can check and save them.
        /// </summary>
        private readonly System.Collections.Generic.List<ISettingsUserControl> seiten = new System.Collections.Generic.List<ISettingsUserControl>();

        public FrmEinstellungen(params UserControl[] seiten)
        {
            Text = "Einstellungen";
            ClientSize = new Size(500, 520);
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            foreach (UserControl seite in seiten)
            {
                // Each page passed in must implement ISettingsUserControl; otherwise the cast
                // throws an InvalidCastException while the dialog is being built.
                ISettingsUserControl einstellung = (ISettingsUserControl)seite;
                this.seiten.Add(einstellung);
                string titel = einstellung.GetProgName();
                // GetProgName gives the tab title; when it is null or empty, the control's Name is
                // used.
                TabPage page = new TabPage(string.IsNullOrEmpty(titel) ? seite.Name : titel);
                seite.Dock = DockStyle.Fill;
                page.Controls.Add(seite);
                tabs.TabPages.Add(page);
            }
            Button ok = new Button { Text = "OK", Width = 78 };
            Button abbrechen = new Button { Text = "Abbrechen", Width = 78, DialogResult = DialogResult.Cancel };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            // With right-to-left flow, Abbrechen ends up rightmost and OK to its left.
            buttons.Controls.AddRange(new Control[] { abbrechen, ok });
            // Adding the tab control before the bottom panel lets the panel claim its strip first,
            // so the filled tab control takes only the space above it.
            Controls.Add(tabs);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = abbrechen;
            // OK has no DialogResult of its own, so the dialog stays open unless every page passes
            // Check and then every page saves. All stops at the first failure: a failed check
            // saves no page at all, while a failed save leaves the pages before it already saved.
            ok.Click += (s, e) =>
            {
                if (this.seiten.All(seite => seite.Check()) && this.seiten.All(seite => seite.Save()))
                    DialogResult = DialogResult.OK;
            };
        }
    }
}
