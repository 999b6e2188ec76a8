/*
 * Main window of the viewer, which ties one ViewerManager to the tree of open databases, the map
 * or network view, the docking area and two parallel sets of menus. The constructor hands the
 * controls to the manager. When the manager runs as the Kosim viewer, the constructor swaps the
 * map for the network view. The manager then drives the window through IFrmViewerMain: it pushes
 * recent files, the current database and status texts, and reads back toggle states. Search by
 * name goes through IEvdaniaSucheInNetzansicht over the objects of the network view's document,
 * and the hits are kept in one shared list. Most menu and toolbar handlers only forward to
 * viewerManager or netzansicht. Several menus recompute which items are enabled each time their
 * drop-down opens.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core;
using Evdania.Viewer.Core.Coloring;
using Evdania.Viewer.Controls;
using Northwoods.Go;

namespace Evdania.Viewer
{
    /// <summary>
    /// Hauptfenster des Viewers: Baum der geöffneten Datenbanken, Karte bzw. Netzansicht, Andockbereich der Fenster.
    /// Die Menüpunkte rufen die Aktionen des ViewerManagers und der Netzansicht; das Fenster sucht in der Netzansicht
    /// (ViewerManager.SucheInNetzansicht ohne eigenen Sucher).
    /// </summary>
    public partial class FrmViewerMain : Form, IFrmViewerMain, IEvdaniaSucheInNetzansicht
    {
        /// <summary>
        /// Container for the form's components. Dispose releases it only when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Set once in the constructor and never replaced. Nearly every handler forwards to it, so
        /// the form holds no database state of its own.
        /// </summary>
        private readonly ViewerManager viewerManager;
        /// <summary>
        /// Starts false. It is set by the two curve menu items just before ShowCurveManager runs,
        /// so anything that reads IsGLmitKonstanten during or after that call sees which of the two
        /// items opened the curve manager.
        /// </summary>
        private bool glMitKonstanten;

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel lblDateityp;
        private System.Windows.Forms.ToolStripStatusLabel lblDateidatum;
        private System.Windows.Forms.ToolStripStatusLabel lblAnzahl;
        private System.Windows.Forms.ToolStripStatusLabel lblDocScale;
        private System.Windows.Forms.ToolStripStatusLabel txtboxDocScale;
        private System.Windows.Forms.ToolStripDropDownButton btnPickKBS;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
        private System.Windows.Forms.Panel tabAnsicht;
        /// <summary>
        /// Given to the manager as EvdaniaMap in the constructor. In Kosim viewer mode it is taken
        /// out of tabAnsicht, but the manager keeps the reference.
        /// </summary>
        private Evdania.Gis.UI.EvdaniaMap evdaniaMap1;
        private C1.Win.C1Command.C1CommandDock dockBottom;
        private System.Windows.Forms.Label lbFehlerStatus;
        private C1.Win.C1Command.C1DockingTab dockTabDiagramm;
        private C1.Win.C1Command.C1CommandDock dockSide;
        private C1.Win.C1Command.C1DockingTab dockTabTree;
        private C1.Win.C1Command.C1DockingTabPage pageTree;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TabControl tabBaum;
        private System.Windows.Forms.TabPage pageBaumansicht;
        private Evdania.HE_Viewer.Controls.UcTreeView ucTreeView1;
        private System.Windows.Forms.TabPage pageKartenansicht;
        private DotSpatial.Controls.Legend mapLegend;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabOverview;
        /// <summary>
        /// Overview of the network view. It observes netzansicht only when the constructor runs in
        /// Kosim viewer mode; otherwise nothing here assigns it an observed view.
        /// </summary>
        private Northwoods.Go.GoOverview netzansichtÜbersicht;
        private System.Windows.Forms.TabPage tabInfo;
        private System.Windows.Forms.PropertyGrid pgridInfo;
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.MenuStrip mnuMainv2;
        private System.Windows.Forms.ToolStripMenuItem mnuFilev2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileClosev2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExportv2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivev2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivInputv2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivOutputv2;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivAllesv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuProjFileOpenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuProjFileSavev2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLastv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExitv2;
        private System.Windows.Forms.ToolStripMenuItem mnuImportv2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtOnlinekartenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlinekartenTopPlusOpenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlinekartenWMSv2;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlinekartenWFSv2;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlinekartenOpenStreetMapv2;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlinekartenBingv2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem mnuImportev2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnalysev2;
        private System.Windows.Forms.ToolStripMenuItem mnuGangliniev2;
        private System.Windows.Forms.ToolStripMenuItem mnuGLmitKonstantenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem mnuToolsv2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem mnuMassenauswertgv2;
        private System.Windows.Forms.ToolStripMenuItem mnuMaximalauswrtgv2;
        private System.Windows.Forms.ToolStripMenuItem mnuErgebnisvergleichv2;
        private System.Windows.Forms.ToolStripMenuItem mnuModellvergleichv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem mnuSQLv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem mnuLaengsschnittv2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnimationv2;
        private System.Windows.Forms.ToolStripMenuItem mnuBerichtev2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtv2;
        private System.Windows.Forms.ToolStripMenuItem mnuElementSuchenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtEinfaerbenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtElementauswahlNachFarbev2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtKoordinatenIgnorierenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtSpeichernv2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtKopierenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtDruckenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasv2;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasEinstellungenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasAlleFensterSchließenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasProblemberichtv2;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasLizenzassistentv2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfev2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeInhaltv2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeIndexv2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeSuchenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator32;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeDokuv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator34;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeAufzaehlungenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator33;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeitwhHomepagev2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeitwhProduktFAQv2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeitwhRegendatenv2;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeitwhYoutubeKanalv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator36;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeFehlerMeldenv2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator35;
        private System.Windows.Forms.ToolStripMenuItem mnuHilfeInfoÜberHEv2;
        /// <summary>
        /// Search box of the network view. Its suggestions are refilled each time it gets focus,
        /// and choosing an entry runs the search and zooms to the first hit.
        /// </summary>
        private Evdania.Gui.Controls.AutocompleteTextbox mnuTextBoxSucheV2;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuFileClose;
        private System.Windows.Forms.ToolStripSeparator sepDatei1;
        private System.Windows.Forms.ToolStripMenuItem mnuFileImport;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExport;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchiv;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivInput;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivOutput;
        private System.Windows.Forms.ToolStripMenuItem mnuFileArchivAlles;
        private System.Windows.Forms.ToolStripSeparator sepDatei2;
        private System.Windows.Forms.ToolStripMenuItem mnuProjFileOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuProjFileSave;
        private System.Windows.Forms.ToolStripSeparator sepDatei3;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLast;
        private System.Windows.Forms.ToolStripSeparator sepDatei4;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsicht;
        private System.Windows.Forms.ToolStripMenuItem mnuGanglinie;
        private System.Windows.Forms.ToolStripSeparator sepAnsicht1;
        private System.Windows.Forms.ToolStripMenuItem mnuGLmitKonstanten;
        private System.Windows.Forms.ToolStripMenuItem mnuAnsichtExtern;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansicht;
        private System.Windows.Forms.ToolStripMenuItem mnu0KoordsIgnore;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzShowEinfaerbungen;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtOnlinekarten;
        private System.Windows.Forms.ToolStripMenuItem topPlusWebOpenHinzufügenToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuWebMapServic;
        private System.Windows.Forms.ToolStripMenuItem mnuWFSFeatureabruf;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlinekartenOpenStreetMapKarte;
        private System.Windows.Forms.ToolStripMenuItem mnuOnlineKartenBing;
        private System.Windows.Forms.ToolStripMenuItem mnuBingLuftbild;
        private System.Windows.Forms.ToolStripMenuItem mnuBingHybrid;
        private System.Windows.Forms.ToolStripMenuItem mnuBingStrassen;
        private System.Windows.Forms.ToolStripSeparator sepNetzansicht1;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtZoomOut;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtZoomIn;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtAlles;
        private System.Windows.Forms.ToolStripSeparator sepNetzansicht2;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtSearch;
        private System.Windows.Forms.ToolStripSeparator sepNetzansicht3;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtColor;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtAuswahlNachFarbe;
        private System.Windows.Forms.ToolStripSeparator sepNetzansicht4;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtSpeichern;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtKopieren;
        private System.Windows.Forms.ToolStripMenuItem mnuNetzansichtDrucken;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem mnuLaengsschnitt;
        private System.Windows.Forms.ToolStripMenuItem mnuExtras;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasEinstellungen;
        private System.Windows.Forms.ToolStripSeparator sepExtras1;
        private System.Windows.Forms.ToolStripMenuItem mnuExtrasTools;
        private System.Windows.Forms.ToolStripMenuItem mnuMassenauswertg;
        private System.Windows.Forms.ToolStripMenuItem mnuMaximalauswrtg;
        private System.Windows.Forms.ToolStripMenuItem mnuErgebnisvergleich;
        private System.Windows.Forms.ToolStripMenuItem mnuModelvergleich;
        private System.Windows.Forms.ToolStripSeparator sepSQL;
        private System.Windows.Forms.ToolStripMenuItem mnuSQL;
        private System.Windows.Forms.ToolStripMenuItem mnuAnimation;
        private System.Windows.Forms.ToolStripSeparator sepExtras3;
        private System.Windows.Forms.ToolStripMenuItem problemberichtToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem mnuLizenzassistent;
        private System.Windows.Forms.ToolStripMenuItem mnuFenster;
        private System.Windows.Forms.ToolStripMenuItem mnuFensterGanglinien;
        private System.Windows.Forms.ToolStripMenuItem mnuFensterTabellen;
        private System.Windows.Forms.ToolStripMenuItem mnuFensterLaengsschnitte;
        private System.Windows.Forms.ToolStripSeparator sepFenster1;
        private System.Windows.Forms.ToolStripMenuItem mnuFensterClose;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpInhalt;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpSuchen;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpDokumentation;
        private System.Windows.Forms.ToolStripSeparator sepHilfe1;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpHomepage;
        private System.Windows.Forms.ToolStripSeparator sepHilfe2;
        private System.Windows.Forms.ToolStripMenuItem fehlerMeldenToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpInfo;
        private System.Windows.Forms.ToolStrip toolStripNetzansichtV2;
        private System.Windows.Forms.ToolStripButton btnVorherigeAnsicht;
        private System.Windows.Forms.ToolStripButton btnNaechsteAnsicht;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton btnOpenV2;
        private System.Windows.Forms.ToolStripButton btnSaveV2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripButton btnBerichte;
        private System.Windows.Forms.ToolStripComboBox cbProdukte;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnToolDefault;
        private System.Windows.Forms.ToolStripButton btnUnselect;
        private System.Windows.Forms.ToolStripButton btnPanTool;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripButton btnZoomTool;
        private System.Windows.Forms.ToolStripButton btnZoomIn;
        private System.Windows.Forms.ToolStripButton btnZoomOut;
        private System.Windows.Forms.ToolStripButton btnZoomToFit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator40;
        private System.Windows.Forms.ToolStripButton btnDarstellprofVerwalten;
        private System.Windows.Forms.ToolStripComboBox cbDarstellungsprofile;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator42;
        private System.Windows.Forms.ToolStripSplitButton btnGruppenfilter;
        private Evdania.Gui.Controls.AutocompleteTextbox txtFiltertext;
        private System.Windows.Forms.ToolStripButton btnGruppeAusSelection;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator26;
        private System.Windows.Forms.ToolStripButton btnEinfaerbenAnzeigen;
        private System.Windows.Forms.ToolStripButton btnNetzelementeEinfaereben;
        private System.Windows.Forms.ToolStripButton btnElemAuswahlNachFarbe;
        private System.Windows.Forms.ToolStripButton btnResetColoring;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator41;
        private System.Windows.Forms.ToolStripButton btnSynchronisiereNetze;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveBitmapDialog;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageListFehler;
        private C1.Win.C1SuperTooltip.C1SuperTooltip tooltipMap;
        private System.Windows.Forms.OpenFileDialog openLayerDialog;
        private System.Windows.Forms.SaveFileDialog saveLayerDialog;
        /// <summary>
        /// Network view. It is placed in tabAnsicht only in Kosim viewer mode, yet the search,
        /// zoom, tool, colouring and longitudinal-section handlers use it in either mode.
        /// </summary>
        private Evdania.Viewer.Core.NetzansichtView netzansicht;

        public FrmViewerMain(ViewerManager viewerManager)
        {
            // Must come first: until it runs, every control field is null, and the following lines
            // pass those controls to the manager.
            InitializeComponent();
            this.viewerManager = viewerManager;
            // The manager gets the form before the tree view is registered, so it can already call
            // back into IFrmViewerMain while the tree control is set up.
            viewerManager.MainForm = this;
            viewerManager.SetTreeViewControl(ucTreeView1, false, "> ", true, true, true);
            viewerManager.TooltipMap = tooltipMap;
            viewerManager.EvdaniaMap = evdaniaMap1;
            // The mode is read once here; switching between map and network view later is not
            // handled by this form.
            if (viewerManager.IsKosimViewer)
            {
                // Die Ergebnisse dieses Programms zeigt die Netzansicht an Stelle der Karte.
                tabAnsicht.Controls.Remove(evdaniaMap1);
                // netzansicht replaces the map in the same panel, so the later ZeigeNetzansicht
                // calls paint into the visible area.
                tabAnsicht.Controls.Add(netzansicht);
                netzansichtÜbersicht.Observed = netzansicht;
            }
        }

        /// <summary>
        /// Only managed components are released, and only on an explicit dispose; the base class is
        /// always called last.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region IFrmViewerMain
        /// <summary>
        /// The bottom dock and the docking tab template, through which the manager places new
        /// windows.
        /// </summary>
        public C1CommandDock DockBottom => dockBottom;
        public C1DockingTab DockTabVorlage => dockTabDiagramm;
        public Form GetForm() => this;
        /// <summary>
        /// Reflects which curve menu item was clicked last, not the state of any checkbox.
        /// </summary>
        public bool IsGLmitKonstanten => glMitKonstanten;
        public NetzansichtView Netzansicht => netzansicht;
        public EvdaniaMap MapAnsicht => evdaniaMap1;
        /// <summary>
        /// These two flags read different controls. ToggleShowEinfaerbungen writes both together,
        /// so after it they agree.
        /// </summary>
        public bool IsShowEinfaerbungenOn => mnuNetzShowEinfaerbungen.Checked;
        public bool IsBtnEinfaerbungenAnzeugenOn => btnEinfaerbenAnzeigen.Checked;
        public bool IsZoomToolOn => btnZoomTool.Checked;

        /// <summary>
        /// The manager fills both the old and the v2 recent-files menus through the same helper,
        /// one call for each menu.
        /// </summary>
        public void SetLastFiles(StringCollection lastFiles) => FillLastFiles(mnuFileLast, lastFiles);
        public void SetLastFilesv2(StringCollection lastFiles) => FillLastFiles(mnuFileLastv2, lastFiles);

        /// <summary>
        /// Clears first, so repeated calls replace the list instead of appending to it. A null list
        /// leaves the menu empty. Each entry's handler captures its own file, because the foreach
        /// variable is fresh per iteration. For example, the list ["a.idbm", "b.idbm"] gives two
        /// items, and clicking the second opens b.idbm.
        /// </summary>
        private void FillLastFiles(ToolStripMenuItem menu, StringCollection lastFiles)
        {
            menu.DropDownItems.Clear();
            if (lastFiles == null)
                return;
            foreach (string file in lastFiles)
                menu.DropDownItems.Add(file, null, (s, e) => viewerManager.OpenDatabase(file));
        }

        /// <summary>
        /// Selects the product by its text among the items that SetzeAktuelleDatenbank loaded from
        /// GetResultTypeList.
        /// </summary>
        public void SetProduktSelected(string produktname) => cbProdukte.SelectedItem = produktname;

        /// <summary>
        /// Keeps both "ignore zero coordinates" menu items in step before anything else. When the
        /// view already has the requested state it stops there and avoids rereading the network.
        /// Otherwise it changes the view's flag and forces a reread of the current database, which
        /// also applies the standard colouring again.
        /// </summary>
        public void Toggle0KoordsIgnoreChecked(bool isChecked)
        {
            mnu0KoordsIgnore.Checked = mnuAnsichtKoordinatenIgnorierenv2.Checked = isChecked;
            if (netzansicht.Koordinaten0Ignoriert == isChecked)
                return;
            // Die Netzansicht neu gelesen: Elemente mit Koordinate 0 ausgeblendet bzw. wieder gezeigt
            netzansicht.Koordinaten0Ignoriert = isChecked;
            ZeigeNetzansicht(viewerManager.AktuelleDatenbank, true);
        }

        /// <summary>
        /// Flips the current state, as read from the menu item, through the two-argument overload.
        /// </summary>
        public void ToggleShowEinfaerbungen() => ToggleShowEinfaerbungen(!IsShowEinfaerbungenOn);

        /// <summary>
        /// Without force, a call with the state already shown changes nothing. With force, both
        /// controls are written anyway. The menu item and the toolbar button are set in one
        /// statement, so they cannot drift apart through this method.
        /// </summary>
        public void ToggleShowEinfaerbungen(bool isChecked, bool force = false)
        {
            if (!force && isChecked == IsShowEinfaerbungenOn)
                return;
            mnuNetzShowEinfaerbungen.Checked = btnEinfaerbenAnzeigen.Checked = isChecked;
        }

        /// <summary>
        /// Title is the database file name. With no database, or an empty file name, the form's
        /// Name is used instead. The product box is emptied and refilled from the manager on each
        /// call, then the group filter text is updated. The network view is shown without forcing a
        /// reread, so a database that was shown before gets back its stored document.
        /// </summary>
        public void SetzeAktuelleDatenbank(DatenbankManager db)
        {
            Text = db == null || string.IsNullOrEmpty(db.Dateiname) ? Name : db.Dateiname;
            cbProdukte.Items.Clear();
            foreach (string produkt in viewerManager.GetResultTypeList())
                cbProdukte.Items.Add(produkt);
            SetGruppenfilter();
            ZeigeNetzansicht(db, false);
        }

        /// <summary>
        /// Die Netzansicht der Datenbank: beim ersten Mal (oder neu) gelesen, danach ihre gemerkte Ansicht; ohne geöffnete
        /// Datenbank leer.
        /// </summary>
        private void ZeigeNetzansicht(DatenbankManager db, bool neuLesen)
        {
            // With no database, or a closed one, the view gets a fresh empty document, so the
            // network of a previously active database does not stay on screen.
            if (db == null || !db.IsOpen)
            {
                netzansicht.Document = new GoDocument();
                return;
            }
            // True only when no reread is asked for and the database already holds a network
            // document. For example, the first call for a database has NetzansichtDocument null,
            // so the flag is false and an empty document is handed over to be filled. A later
            // switch back reuses the stored document with the flag true. The flag is passed both
            // by ref and by value.
            bool isNetzGelesen = !neuLesen && db.NetzansichtDocument != null;
            netzansicht.ShowNetzansicht(isNetzGelesen ? db.NetzansichtDocument : new GoDocument(), false, new DarstellungEinstellungen(), ref isNetzGelesen, isNetzGelesen, false);
            // Standard colouring runs only after a forced reread, as from
            // Toggle0KoordsIgnoreChecked, and not on an ordinary database switch.
            if (neuLesen)
                NetzEinfaerben.StandardEinfaerbung();
        }

        /// <summary>
        /// Status bar count and info box texts are set exactly as the manager passes them.
        /// </summary>
        public void SetLabelAnzahlText(string text) => lblAnzahl.Text = text;
        public void SetInfoText(string text) => txtInfo.Text = text;
        public void UpdateLabelFehlerStatus() { }
        /// <summary>
        /// With no current database the null-conditional yields null for the filter text.
        /// </summary>
        public void SetGruppenfilter() => txtFiltertext.Text = viewerManager.AktuelleDatenbank?.GruppenFilter;
        #endregion

        #region IEvdaniaSucheInNetzansicht
        /// <summary>
        /// One list, reused for every search. It is emptied at the start of each search, and the
        /// property hands out this same instance, so callers holding it see the hits of later
        /// searches.
        /// </summary>
        private readonly List<GefundenesNetzobjekt> gefundeneNetzobjekte = new List<GefundenesNetzobjekt>();

        public List<GefundenesNetzobjekt> ListeGefundenerNetzobjekte2 => gefundeneNetzobjekte;

        /// <summary>
        /// Wählt die Knoten und Kanten des Namens in der Netzansicht aus; die Treffer stehen danach in
        /// ListeGefundenerNetzobjekte2.
        /// </summary>
        public void DoSearchAndSelectInNetzansicht(string name)
        {
            // Both the previous hits and the previous selection are dropped, so the selection
            // afterwards shows exactly the matches of this name.
            gefundeneNetzobjekte.Clear();
            netzansicht.Selection.Clear();
            // Walks every object of the document. AlsNetzobjekt skips anything that is neither a
            // node nor a link.
            foreach (GoObject obj in netzansicht.Document)
            {
                GefundenesNetzobjekt netzobjekt = AlsNetzobjekt(obj);
                // The name match ignores case, and only objects the view reports as selectable
                // count. Searching "s1" selects both a node "S1" and a link "S1" when both are
                // selectable, and both are added to the hit list in document order.
                if (netzobjekt != null && string.Equals(netzobjekt.name, name, StringComparison.OrdinalIgnoreCase) && NetzansichtView.GetIsSelectable(obj))
                {
                    netzansicht.Selection.Add(obj);
                    gefundeneNetzobjekte.Add(netzobjekt);
                }
            }
        }

        /// <summary>
        /// Wählt das Netzelement aus und zeigt es in der Mitte der Netzansicht, mindestens im Maßstab 1 (Knoten in ihrer
        /// Standardgröße) und dem des ganzen Netzes.
        /// </summary>
        public void DoZoomToObj(string name, string elementtyp, int id)
        {
            // The first object whose name, type and id all match exactly, with case-sensitive
            // names, unlike the search. Links that are not DiagramLinkKosim carry id -1, so they
            // are found only with -1. When nothing matches, the selection and the zoom stay as
            // they were.
            GoObject obj = netzansicht.Document.FirstOrDefault(o => AlsNetzobjekt(o) is GefundenesNetzobjekt n && n.name == name && n.elementtyp == elementtyp && n.Id == id);
            if (obj == null)
                return;
            netzansicht.Selection.Select(obj);
            // New scale is the largest of the current scale, 1 and the zoom-to-fit scale, centred
            // on the object. For example, current 0.4 and fit 0.6 give 1, while a current scale of
            // 2.5 is kept, so this never zooms out.
            netzansicht.RescaleWithCenter(Math.Max(Math.Max(netzansicht.DocScale, 1f), netzansicht.GetDocScaleForZoomToFit()), obj.Center);
            // Stores the new view in the zoom history, so the back button returns to the view
            // before the jump.
            netzansicht.RememberZoomScaleStatus(true);
        }

        /// <summary>
        /// Turns a node or link into a search record. Nodes must be KosimViewerNode. Links take
        /// name and type from DiagramLink and their id only from DiagramLinkKosim, otherwise -1.
        /// Every other object gives null, and callers filter that out.
        /// </summary>
        private static GefundenesNetzobjekt AlsNetzobjekt(GoObject obj)
        {
            if (obj is KosimViewerNode knoten)
                return new GefundenesNetzobjekt { name = knoten.Name, elementtyp = knoten.Art, Id = knoten.Id };
            if (obj is DiagramLink kante)
                return new GefundenesNetzobjekt { name = kante.Name, elementtyp = kante.Art, Id = (kante as DiagramLinkKosim)?.Id ?? -1 };
            return null;
        }
        #endregion

        /// <summary>
        /// Menüpunkte, die eine geöffnete Datenbank brauchen, nur mit einer; den Längsschnitt nur, wo ihre Viewdefinition
        /// einen beschreibt (ohne liest LaengsschnittLauncher nichts).
        /// </summary>
        private void SetzeMenuestatus()
        {
            // Enabled state is derived from the current database each time a menu opens, not
            // stored.
            DatenbankManager db = viewerManager.AktuelleDatenbank;
            bool offen = db != null && db.IsOpen;
            // Closing the database and loading or saving project settings, in both menu sets, need
            // an open database.
            mnuFileClose.Enabled = mnuFileClosev2.Enabled = mnuProjFileOpen.Enabled = mnuProjFileOpenv2.Enabled = mnuProjFileSave.Enabled = mnuProjFileSavev2.Enabled = offen;
            // The longitudinal section needs, besides an open database, a Laengsschnitt node under
            // /Viewdefinition/Netzansicht in the current mode's configuration. A missing mode or
            // configuration makes the null-conditional chain yield null, which disables the item.
            mnuLaengsschnitt.Enabled = mnuLaengsschnittv2.Enabled = offen && db.CurrentMode?.Config?.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt") != null;
        }

        #region Ereignisse
        private void btnPickKBS_Click(object sender, EventArgs e) { }
        private void lbFehlerStatus_Click(object sender, EventArgs e) { }
        private void dockTabDiagramm_SizeChanged(object sender, EventArgs e) { }
        private void dockSide_ControlAdded(object sender, ControlEventArgs e) { }
        private void dockSide_ControlRemoved(object sender, ControlEventArgs e) { }
        private void dockSide_Resize(object sender, EventArgs e) { }
        /// <summary>
        /// Moving the frame in the overview changes the main view without passing through the
        /// view's own zoom commands, so it is recorded here for the back and forward buttons.
        /// </summary>
        private void netzansichtÜbersicht_MouseUp(object sender, MouseEventArgs e)
        {
            // Die in der Übersicht verschobene Ansicht in den Zoomverlauf
            netzansicht.RememberZoomScaleStatus(true);
        }

        private void netzansichtÜbersicht_Resize(object sender, EventArgs e) { }
        private void mnuFile_DropDownOpening(object sender, EventArgs e) => SetzeMenuestatus();
        /// <summary>
        /// The dialog's selected files are passed as one list, so several databases can be opened
        /// in one go.
        /// </summary>
        private void mnuDatabaseOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                viewerManager.OpenDatabase(new List<string>(openFileDialog1.FileNames));
        }

        private void mnuFileClose_Click(object sender, EventArgs e)
        {
            viewerManager.FileClose();
        }

        private void mnuFileArchivInput_Click(object sender, EventArgs e) { }
        private void mnuFileArchivOutput_Click(object sender, EventArgs e) { }
        private void mnuFileArchivAlles_Click(object sender, EventArgs e) { }
        /// <summary>
        /// The dialog filters on HelperClassLaengsschnitt.FileExtension. Without a current database
        /// the method returns before the dialog is shown.
        /// </summary>
        private void mnuProjFileOpen_Click(object sender, EventArgs e)
        {
            DatenbankManager db = viewerManager.AktuelleDatenbank;
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "*" + HelperClassLaengsschnitt.FileExtension + "|*" + HelperClassLaengsschnitt.FileExtension })
            {
                if (db == null || dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                // On a load failure, the message of the returned exception is shown and no
                // settings dialog opens.
                if (!Projekteinstellung.LoadFromFile(dialog.FileName, out Projekteinstellung einstellung, out Exception fehler))
                {
                    MessageBox.Show(this, fehler.Message);
                    return;
                }
                // The database's report settings are created on first use and stored on the
                // database, so the dialog works on the database's own instance rather than a
                // throwaway one.
                new FrmProjEinstellungenLoad(einstellung, db.CurrentMode.XmlGanglinien, db.Reporteinstellungen ?? (db.Reporteinstellungen = new ReportEinstellung())).ShowDialog(this);
            }
        }

        /// <summary>
        /// Project settings are built from the database together with the view manager's
        /// zero-coordinate setting and saved under the current mode's program name.
        /// </summary>
        private void mnuProjFileSave_Click(object sender, EventArgs e)
        {
            DatenbankManager db = viewerManager.AktuelleDatenbank;
            if (db != null)
                new FrmProjEinstellungenSave(db.GetProjekteinstellung(viewerManager.ViewManager.Ignoriere0Koordinaten), db.CurrentMode.Programmname).ShowDialog(this);
        }

        /// <summary>
        /// Close goes through Form1_FormClosing, which closes the windows and databases.
        /// </summary>
        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void mnuImportv2_DropDownOpening(object sender, EventArgs e) { }
        private void topPlusWebOpenHinzufügenToolStripMenuItem_Click(object sender, EventArgs e) { }
        private void mnuWebMapServic_Click(object sender, EventArgs e) { }
        private void mnuWFSFeatureabruf_Click(object sender, EventArgs e) { }
        private void mnuOnlinekarten_Click(object sender, EventArgs e) { }
        private void mnuAnalysev2_DropDownOpening(object sender, EventArgs e) => SetzeMenuestatus();
        /// <summary>
        /// Plain curves: the flag is cleared before the curve manager opens, with the tree view's
        /// delegate as the source of the window.
        /// </summary>
        private void mnuGanglinie_Click(object sender, EventArgs e)
        {
            glMitKonstanten = false;
            viewerManager.ShowCurveManager(ucTreeView1.UcManagerDelegate);
        }

        /// <summary>
        /// Same as the plain curve item, but the flag is set, so IsGLmitKonstanten reports curves
        /// with constants.
        /// </summary>
        private void mnuGLmitKonstanten_Click(object sender, EventArgs e)
        {
            glMitKonstanten = true;
            viewerManager.ShowCurveManager(ucTreeView1.UcManagerDelegate);
        }

        /// <summary>
        /// The mass evaluation, maximum evaluation and the two comparisons are opened entirely by
        /// the manager.
        /// </summary>
        private void mnuMassenauswertg_Click(object sender, EventArgs e)
        {
            viewerManager.ShowMassDataAnalysis();
        }

        private void mnuMaximalauswrtg_Click(object sender, EventArgs e)
        {
            viewerManager.ShowMaximumDataAnalysis();
        }

        private void mnuErgebnisvergleich_Click(object sender, EventArgs e)
        {
            viewerManager.ShowErgebnisvergleich();
        }

        private void mnuModelvergleich_Click(object sender, EventArgs e)
        {
            viewerManager.ShowModelvergleich();
        }

        private void mnuSQL_Click(object sender, EventArgs e) { }
        /// <summary>
        /// Builds the section from the selected links in the view's selection order. The first node
        /// is the start node of the first link, and every link then adds its end node. For example,
        /// links K1 (A to B) and K2 (B to C) give nodes A, B, C, links K1, K2 and the name "A - C".
        /// Nodes that are not IViewerNode enter as null.
        /// </summary>
        private void mnuLaengsschnitt_Click(object sender, EventArgs e)
        {
            // Der Längsschnitt entlang der gewählten Kanten in der Reihenfolge ihrer Wahl: der obere Knoten der ersten,
            // dann je der untere
            List<DiagramLink> kanten = netzansicht.Selection.OfType<DiagramLink>().ToList();
            // Without any selected link there is nothing to build, so the user gets a message
            // titled with the menu text.
            if (kanten.Count == 0)
            {
                MessageBox.Show(this, "Keine Kanten für den Längsschnitt ausgewählt.", mnuLaengsschnitt.Text);
                return;
            }
            TypLaengsschnitt laengsschnitt = new TypLaengsschnitt();
            laengsschnitt.Knotenliste.Add((kanten[0].FromNode as IViewerNode)?.Name);
            foreach (DiagramLink kante in kanten)
            {
                laengsschnitt.Kantenliste.Add(kante.Name);
                laengsschnitt.Knotenliste.Add((kante.ToNode as IViewerNode)?.Name);
            }
            // Name of the section: its first and last node, joined by " - ".
            laengsschnitt.Name = laengsschnitt.Knotenliste.First() + " - " + laengsschnitt.Knotenliste.Last();
            netzansicht.ShowLaengsschnitt(0, laengsschnitt);
        }

        private void mnuAnimation_Click(object sender, EventArgs e)
        {
            // Shown through the animation form's static ShowInstance rather than a new form here.
            FrmAnimation.ShowInstance();
        }

        private void mnuNetzansichtSearch_Click(object sender, EventArgs e)
        {
            // Search from the menu only moves the focus to the search box. That triggers its Enter
            // handler, which loads the suggestions.
            mnuTextBoxSucheV2.Focus();
        }

        private void mnuNetzansichtColor_Click(object sender, EventArgs e)
        {
            // Colouring dialog for the current database, opened modally, with the viewer as the
            // executing program.
            new FrmColoring(EExecutingProgram.Viewer, viewerManager.AktuelleDatenbank, false).ShowDialog(this);
        }

        /// <summary>
        /// Offers the colours that the network view currently shows, node colours first and then
        /// link colours.
        /// </summary>
        private void mnuNetzansichtAuswahlNachFarbe_Click(object sender, EventArgs e)
        {
            // Die Farben, die die Netzansicht zeigt
            using (FrmNetzelementAuswahlNachFarbe dialog = new FrmNetzelementAuswahlNachFarbe(netzansicht, netzansicht.ListeFarbenKnoten.Concat(netzansicht.ListeFarbenKanten)))
                dialog.ShowDialog(this);
        }

        /// <summary>
        /// The v2 menu item passes its own checked state. Toggle0KoordsIgnoreChecked copies it to
        /// the other item.
        /// </summary>
        private void mnuAnsichtKoordinatenIgnorierenv2_Click(object sender, EventArgs e)
        {
            Toggle0KoordsIgnoreChecked(mnuAnsichtKoordinatenIgnorierenv2.Checked);
        }

        /// <summary>
        /// Saves the view as a bitmap only after the user confirms a file name.
        /// </summary>
        private void mnuNetzansichtSpeichern_Click(object sender, EventArgs e)
        {
            if (saveBitmapDialog.ShowDialog(this) == DialogResult.OK)
                netzansicht.SaveBitmap(saveBitmapDialog.FileName);
        }

        /// <summary>
        /// Renders the whole document, not only the visible part, and puts the image on the
        /// clipboard.
        /// </summary>
        private void mnuNetzansichtKopieren_Click(object sender, EventArgs e)
        {
            Clipboard.SetImage(netzansicht.GetBitmapFromCollection(netzansicht.Document));
        }

        private void mnuNetzansichtDrucken_Click(object sender, EventArgs e)
        {
            netzansicht.PrintPreview();
        }

        /// <summary>
        /// The curve settings page is always present. The coordinate system page is added only for
        /// an open current database, since it is built from that database.
        /// </summary>
        private void mnuExtrasEinstellungen_Click(object sender, EventArgs e)
        {
            // Die Seiten: Diagramme, mit einer geöffneten Datenbank ihr Koordinatensystem
            List<UserControl> seiten = new List<UserControl> { viewerManager.GetEinstellungenGanglinien() };
            if (viewerManager.AktuelleDatenbank?.IsOpen == true)
                seiten.Add(new UCEinstellungenKoordinatensystem(viewerManager.AktuelleDatenbank));
            using (FrmEinstellungen dialog = new FrmEinstellungen(seiten.ToArray()))
                dialog.ShowDialog(this);
        }
        /// <summary>
        /// All windows the manager handles are closed, while the databases stay open.
        /// </summary>
        private void mnuFensterClose_Click(object sender, EventArgs e)
        {
            viewerManager.CloseAllWindows();
        }

        private void problemberichtToolStripMenuItem_Click(object sender, EventArgs e) { }
        /// <summary>
        /// Starts the licence assistant through the LizenzManager singleton with a null argument
        /// array.
        /// </summary>
        private void mnuLizenzassistent_Click(object sender, EventArgs e)
        {
            // Der Lizenzassistent des Programms, wie das Hauptprogramm ihn startet
            Evdania.Kosim.View.Licence.LizenzManager.Instance.StartAssistent((string[])null);
        }

        private void mnuHelp_Click(object sender, EventArgs e) { }
        /// <summary>
        /// Each help item opens the same help at a different navigator: contents, index or search.
        /// </summary>
        private void mnuHelpInhalt_Click(object sender, EventArgs e) => EvdaniaHelp.ShowHelp(HelpNavigator.TableOfContents);
        private void mnuHilfeIndexv2_Click(object sender, EventArgs e) => EvdaniaHelp.ShowHelp(HelpNavigator.Index);
        private void mnuHelpSuchen_Click(object sender, EventArgs e) => EvdaniaHelp.ShowHelp(HelpNavigator.Find);
        private void mnuHelpDokumentation_Click(object sender, EventArgs e) { }
        private void mnuHilfeAufzaehlungenv2_Click(object sender, EventArgs e) { }
        private void mnuHelpHomepage_Click(object sender, EventArgs e) { }
        private void mnuHilfeitwhProduktFAQv2_Click(object sender, EventArgs e) { }
        private void mnuHilfeitwhRegendatenv2_Click(object sender, EventArgs e) { }
        private void mnuHilfeitwhYoutubeKanalv2_Click(object sender, EventArgs e) { }
        private void mnuHilfeFehlerMeldenv2_Click(object sender, EventArgs e) { }
        private void mnuHelpInfo_Click(object sender, EventArgs e)
        {
            // Version text comes from the manager and is shown in an information box titled with
            // the menu item.
            MessageBox.Show(this, viewerManager.GetVersion(), mnuHelpInfo.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The text is trimmed before searching, so "  S1 " finds S1. Every match is selected, and
        /// the view then zooms to the first one in document order. With no match, DoZoomToObj is
        /// not called and the view stays put.
        /// </summary>
        private void mnuTextBoxSucheV2_SelectEvent(object sender, EventArgs e)
        {
            // Gesucht nach dem Namen; das erste gefundene Element gezeigt
            DoSearchAndSelectInNetzansicht(mnuTextBoxSucheV2.Text.Trim());
            GefundenesNetzobjekt treffer = gefundeneNetzobjekte.FirstOrDefault();
            if (treffer != null)
                DoZoomToObj(treffer.name, treffer.elementtyp, treffer.Id);
        }

        /// <summary>
        /// Suggestions are rebuilt from the current document each time the box gets focus, so they
        /// follow database switches. Names are deduplicated by exact spelling, so "S1" and "s1"
        /// both appear.
        /// </summary>
        private void mnuTextBoxSucheV2_Enter(object sender, EventArgs e)
        {
            // Die Vorschläge: die Namen der Netzelemente
            mnuTextBoxSucheV2.SetValues(netzansicht.Document.Select(AlsNetzobjekt).Where(n => n != null).Select(n => n.name).Distinct());
        }

        private void mnuAnsicht_DropDownOpening(object sender, EventArgs e) => SetzeMenuestatus();
        private void mnuNetzansicht_DropDownOpening(object sender, EventArgs e) => SetzeMenuestatus();
        /// <summary>
        /// The old menu item passes its checked state, which Toggle0KoordsIgnoreChecked copies to
        /// the v2 item.
        /// </summary>
        private void mnu0KoordsIgnore_Click(object sender, EventArgs e)
        {
            Toggle0KoordsIgnoreChecked(mnu0KoordsIgnore.Checked);
        }

        /// <summary>
        /// Flips the colouring display through ToggleShowEinfaerbungen, which keeps the toolbar
        /// button in step.
        /// </summary>
        private void mnuNetzEinfaerbungen_Click(object sender, EventArgs e)
        {
            ToggleShowEinfaerbungen();
        }

        /// <summary>
        /// Zoom commands go straight to the network view.
        /// </summary>
        private void mnuNetzansichtZoomOut_Click(object sender, EventArgs e) => netzansicht.ExecuteZoomOut();
        private void mnuNetzansichtZoomIn_Click(object sender, EventArgs e) => netzansicht.ExecuteZoomIn();
        private void mnuNetzansichtZoomAll_Click(object sender, EventArgs e) => netzansicht.ExecuteZoomToFit();
        private void mnuExtras_DropDownOpening(object sender, EventArgs e) => SetzeMenuestatus();
        /// <summary>
        /// Steps back through the zoom history only when it holds an entry. The forward button
        /// below works the same way with the forward history.
        /// </summary>
        private void btnVorherigeAnsicht_Click(object sender, EventArgs e)
        {
            if (!netzansicht.IsZoomSkaleVerlaufLeer)
                netzansicht.SetLastZoomScaleStatus();
        }

        private void btnNaechsteAnsicht_Click(object sender, EventArgs e)
        {
            if (!netzansicht.IsZoomSkaleVerlaufVorwaertsLeer)
                netzansicht.SetNextZoomScaleStatus();
        }

        /// <summary>
        /// The report assistant is shown by the manager.
        /// </summary>
        private void mnuReports_Click(object sender, EventArgs e)
        {
            viewerManager.ShowReportAssistant();
        }

        /// <summary>
        /// The combo box text, a product name from GetResultTypeList, is passed on as the active
        /// result type.
        /// </summary>
        private void cbProdukte_SelectedIndexChanged(object sender, EventArgs e)
        {
            viewerManager.SetActiveResultType(cbProdukte.Text);
        }

        /// <summary>
        /// Choosing the default or pan tool unchecks the zoom tool button, so the button does not
        /// show a tool that is no longer active.
        /// </summary>
        private void btnToolDefault_Click(object sender, EventArgs e)
        {
            btnZoomTool.Checked = false;
            netzansicht.SetToolDefault();
        }

        /// <summary>
        /// Clears the view's selection only; the list of search hits is kept.
        /// </summary>
        private void btnUnselectV2_Click(object sender, EventArgs e) => netzansicht.ClearSelection();
        private void btnPanTool_Click(object sender, EventArgs e)
        {
            btnZoomTool.Checked = false;
            netzansicht.SetToolPan();
        }

        /// <summary>
        /// Follows the button's checked state after the click: checked turns on zooming, unchecked
        /// returns to the default tool.
        /// </summary>
        private void btnZoomTool_Click(object sender, EventArgs e)
        {
            // Ein- und ausgeschaltet (CheckOnClick); ausgeschaltet wieder das Standardwerkzeug
            if (btnZoomTool.Checked)
                netzansicht.SetToolZooming();
            else
                netzansicht.SetToolDefault();
        }

        private void cbDarstellungsprofile_SelectedIndexChanged(object sender, EventArgs e) { }
        /// <summary>
        /// Rebuilt on every opening. With no open database the menu stays empty. The first entry,
        /// null and shown as "Alle", removes the filter, and the group names follow. Each entry
        /// captures its group and the database current at opening time. The group object is looked
        /// up only when the entry is clicked, and the filter text is read back from the current
        /// database afterwards.
        /// </summary>
        private void btnGruppenfilter_DropDownOpening(object sender, EventArgs e)
        {
            // Die Gruppen der aktiven Datenbank, davor "Alle", das den Filter aufhebt
            btnGruppenfilter.DropDownItems.Clear();
            DatenbankManager db = viewerManager.AktuelleDatenbank;
            if (db == null || !db.IsOpen)
                return;
            foreach (string gruppe in new string[] { null }.Concat(db.DB.Gruppen.GetList()))
            {
                btnGruppenfilter.DropDownItems.Add(gruppe ?? "Alle", null, (s, a) =>
                {
                    netzansicht.ShowGruppe(gruppe == null ? null : db.DB.Gruppen.GetGruppe(gruppe), false);
                    SetGruppenfilter();
                });
            }
        }
        /// <summary>
        /// Resets the colouring of the current database, which may be null.
        /// </summary>
        private void btnResetColoringV2_Click(object sender, EventArgs e)
        {
            NetzEinfaerben.Reset(viewerManager.AktuelleDatenbank);
        }

        private void btnSynchronisiereNetze_Click(object sender, EventArgs e) { }
        /// <summary>
        /// Windows are closed before the databases they may show, on every way the form closes,
        /// including the Exit item.
        /// </summary>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            viewerManager.CloseAllWindows();
            viewerManager.CloseAllDatabases();
        }

        /// <summary>
        /// Settings are loaded before the recent files are pushed, so the menus are filled from the
        /// loaded settings.
        /// </summary>
        private void FrmViewerMain_Load(object sender, EventArgs e)
        {
            viewerManager.LoadSettings();
            viewerManager.SetLastFiles();
        }

        private void Form1_Shown(object sender, EventArgs e) { }
        /// <summary>
        /// Dropped files are opened like files chosen in the open dialog. DragEnter only allows
        /// file drops, so the data is a string array of paths.
        /// </summary>
        private void Form1_DragDrop(object sender, DragEventArgs e)
        {
            viewerManager.OpenDatabase(new List<string>((string[])e.Data.GetData(DataFormats.FileDrop)));
        }

        /// <summary>
        /// Only file drops are accepted, shown as a copy. Anything else is refused, so DragDrop
        /// never sees other formats.
        /// </summary>
        private void Form1_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void FrmViewerMain_Resize(object sender, EventArgs e) { }
        #endregion
    }
}
