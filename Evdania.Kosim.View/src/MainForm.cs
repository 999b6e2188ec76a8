/*
 * The main window builds its whole layout in code: tree above property grid on the left; the
 * current mode's view above the data table on the right; error panel, tool bar, menu and status
 * bar around them. It publishes itself, the text resources and the table filter through static
 * fields so other classes can reach them. The constructor wires the project's views, tree,
 * property grid and table into one SyncManager, then starts in the long-term simulation mode. New,
 * open and import first call the project's Close and stop when it returns false. New and open end
 * in AfterOpen, which rebinds the document and resets the mode and recent-files list. The settings
 * profile is written once the window has closed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.Data.Simulation;
using Evdania.Mofa.Data.Simulation;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.CustomControls;
using Evdania.Kosim.View.Licence;
using Northwoods.Go;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Das Hauptfenster: Baum, Eigenschaften, Ansicht des Modus, Tabelle und Fehlertabelle; Menü und Werkzeugleiste
	/// rufen die Aktionen des Projekts, der Ansichten und der Manager.
	/// </summary>
	public class MainForm : Form
	{
		/// <summary>Das Hauptfenster des Programms.</summary>
		public static MainForm App;
		/// <summary>Texte des Programms (Ressource general).</summary>
		public static ResourceManager Rm = general.ResourceManager;
		/// <summary>Der Filter der Tabelle.</summary>
		public static TabManager TabManager;

		private readonly GlobalSettings globalSettings;
		private readonly PersistManager persistManager;
		private readonly KosimProject kosimProject;
		private readonly TreeView treeView = new TreeView { Dock = DockStyle.Fill, HideSelection = false };
		private readonly TreeViewManager treeViewManager = new TreeViewManager();
		private readonly PropertyGrid propertyGrid = new PropertyGrid { Dock = DockStyle.Fill };
		private readonly PropertyGridManager propertyGridManager = new PropertyGridManager();
		private readonly SyncManager syncManager = new SyncManager();
		private readonly C1TrueDBGrid table = new C1TrueDBGrid { Dock = DockStyle.Fill };
		private readonly TableManager tableManager;
		private readonly ErrorTable errorTable;
		private readonly PanelErrorTable panelErrorTable;
		private readonly Panel viewPanel = new Panel { Dock = DockStyle.Fill };
		private readonly SplitContainer tableSplit = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
		private readonly StatusStrip statusStrip = new StatusStrip();
		private readonly ToolStripStatusLabel statusMessage = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
		private readonly ToolStripStatusLabel statusModus = new ToolStripStatusLabel();
		private readonly ToolStripStatusLabel statusZoom = new ToolStripStatusLabel();
		private readonly MenuStrip menu = new MenuStrip();
		private readonly ToolStrip toolBar = new ToolStrip();
		private readonly ToolStripMenuItem mnuRecent = new ToolStripMenuItem("Zuletzt geöffnet");
		private ToolStripItem[] fileItems, editItems, modusItems, viewItems, reportItems, nachweisItems;
		private ToolStripMenuItem mnuCut, mnuCopy, mnuPaste, mnuDelete, mnuUndo;
		private PaletteForm paletteForm;
		private string title;

		public MainForm()
		{
			// App is set first, so that code reached from the rest of the constructor can already
			// use MainForm.App.
			App = this;
			Text = "KOSIM";
			Size = new Size(1200, 800);

			globalSettings = GlobalSettings.Instance;
			// Settings must hold the startup, common and user data paths before PersistManager is
			// built from them.
			globalSettings.Init(Application.StartupPath, Application.CommonAppDataPath, Application.UserAppDataPath);
			persistManager = new PersistManager(globalSettings);
			TabManager = new TabManager(table);

			kosimProject = new KosimProject(this);
			kosimProject.Init(false);
			Control helpOwner = this;
			// KosimHelp.Init takes a ref Control, and this cannot be passed by ref, so a local
			// variable carries it.
			KosimHelp.Init(ref helpOwner);

			treeViewManager.TreeView = treeView;
			treeViewManager.Init();
			propertyGridManager.PropertyGrid = propertyGrid;
			propertyGridManager.Init();

			// The SyncManager receives every part before TableManager is created with the same
			// instance.
			syncManager.TreeView = treeView;
			syncManager.NachweisView = kosimProject.NachweisView;
			syncManager.BemessungView = kosimProject.BemessungView;
			syncManager.FiktivesZentralbeckenView = kosimProject.FiktivesZentralbeckenView;
			syncManager.OptimierungView = kosimProject.OptimierungView;
			syncManager.PropertyGrid = propertyGrid;
			syncManager.PersistManager = persistManager;
			syncManager.TrueDBGrid = table;
			// The document is bound here for the project state after Init. AfterOpen binds it
			// again after each open.
			syncManager.Document = KosimProject.KosimDoc;
			tableManager = new TableManager(table, syncManager);

			errorTable = new ErrorTable { Dock = DockStyle.Fill };
			// A ref argument must match the parameter type exactly, so the error table is first
			// put into a variable of type ErrorTableControl.
			ErrorTableControl etc = errorTable;
			panelErrorTable = new PanelErrorTable(ref etc) { Dock = DockStyle.Bottom, Height = 90 };

			// All five mode views are stacked hidden in one panel. Modus makes visible the one
			// that matches the mode.
			foreach (Control view in new Control[] { kosimProject.NachweisView, kosimProject.BemessungView, kosimProject.FiktivesZentralbeckenView, kosimProject.SensitivitaetView, kosimProject.OptimierungView })
			{
				view.Visible = false;
				viewPanel.Controls.Add(view);
			}

			SplitContainer left = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
			left.Panel1.Controls.Add(treeView);
			left.Panel2.Controls.Add(propertyGrid);
			tableSplit.Panel1.Controls.Add(viewPanel);
			tableSplit.Panel2.Controls.Add(table);
			SplitContainer main = new SplitContainer { Dock = DockStyle.Fill, FixedPanel = FixedPanel.Panel1 };
			main.Panel1.Controls.Add(left);
			main.Panel2.Controls.Add(tableSplit);

			statusStrip.Items.AddRange(new ToolStripItem[] { statusMessage, statusModus, statusZoom });
			CreateMenu();
			// Docked controls added later are laid out first. So the status strip takes the bottom
			// edge, the menu the top, the tool bar sits below the menu, the error panel sits above
			// the status strip, and main fills the rest.
			Controls.Add(main);
			Controls.Add(panelErrorTable);
			Controls.Add(toolBar);
			Controls.Add(menu);
			Controls.Add(statusStrip);
			// the splitters are placed once the panes have the window's size
			main.SplitterDistance = 300;
			// Two thirds go to the view pane; for example, a height of 600 gives 400 for the view
			// and the rest to the table.
			tableSplit.SplitterDistance = tableSplit.Height * 2 / 3;
			MainMenuStrip = menu;

			// The window opens in the long-term simulation mode, and the form info and
			// recent-files menu are filled for it.
			Modus(ModusKind.NachweisLangzeitsimulation);
			kosimProject.UpdateFormInfo(kosimProject.NachweisView);
			UpdateRecentFiles();
		}

		#region Zugriff auf die Teile des Fensters
		public GlobalSettings GlobalSettings { get { return globalSettings; } }
		/// <summary>
		/// Hiding the table collapses the lower pane of tableSplit, so the view takes its full
		/// height.
		/// </summary>
		public bool ShowTable { get { return !tableSplit.Panel2Collapsed; } set { tableSplit.Panel2Collapsed = !value; } }
		public KosimProject GetCurrentKosimProject() { return kosimProject; }
		public PersistManager GetCurrentPersistManager() { return persistManager; }
		public PropertyGridManager GetCurrentPropertyGridManager() { return propertyGridManager; }
		public PropertyGrid GetCurrentPropertyGrid() { return propertyGrid; }
		public SyncManager GetCurrentSyncManager() { return syncManager; }
		public TreeViewManager GetCurrentTreeViewManager() { return treeViewManager; }
		public TreeView GetCurrentTreeView() { return treeView; }
		public TableManager GetCurrentTableManager() { return tableManager; }
		public NachweisView GetCurrentNachweisView() { return kosimProject.NachweisView; }
		public BemessungView GetCurrentBemessungView() { return kosimProject.BemessungView; }
		public FiktivesZentralbeckenView GetCurrentFiktivesZentralbeckenView() { return kosimProject.FiktivesZentralbeckenView; }
		public GoViewKosim GetCurrentGoViewKosim() { return kosimProject.ViewKosim; }
		public GoView GetCurrentGoView() { return kosimProject.View; }
		public ErrorTable GetErrorTable() { return errorTable; }
		public ToolStripStatusLabel GetStatusMessagePanel() { return statusMessage; }
		#endregion

		#region Menü und Werkzeugleiste
		/// <summary>
		/// Menu entries are created without images; the handler is attached as Click.
		/// </summary>
		private ToolStripMenuItem Item(string text, EventHandler click)
		{
			return new ToolStripMenuItem(text, null, click);
		}

		/// <summary>
		/// Tool bar buttons show their text only.
		/// </summary>
		private ToolStripButton Button(string text, EventHandler click)
		{
			return new ToolStripButton(text, null, click) { DisplayStyle = ToolStripItemDisplayStyle.Text };
		}

		private void CreateMenu()
		{
			ToolStripMenuItem mnuSave, mnuSaveAs, mnuClose, mnuBackup, mnuImport, mnuIsybau;
			ToolStripMenuItem file = new ToolStripMenuItem("Datei");
			// The import entries close the current project first and continue only when Close
			// returns true. Unlike New and Open, they do not run AfterOpen.
			file.DropDownItems.AddRange(new ToolStripItem[] {
				Item("Neu", (s, e) => fileNew()),
				Item("Öffnen …", (s, e) => fileOpen()),
				mnuImport = Item("Importieren …", (s, e) => { if (kosimProject.Close()) kosimProject.Open("", true); }),
				mnuIsybau = Item("ISYBAU importieren …", (s, e) => { if (kosimProject.Close()) kosimProject.ImportISYBAU(); }),
				mnuSave = Item("Speichern", (s, e) => kosimProject.Save()),
				mnuSaveAs = Item("Speichern unter …", (s, e) => kosimProject.SaveAs()),
				mnuBackup = Item("Sicherung", (s, e) => kosimProject.Backup()),
				mnuClose = Item("Schließen", (s, e) => kosimProject.Close()),
				new ToolStripSeparator(), mnuRecent, new ToolStripSeparator(),
				Item("Beispiele kopieren", (s, e) => GlobalSettings.CopyExampleFiles(this)),
				Item("Beenden", (s, e) => Close()) });
			// Only Save, Save as, Backup and Close are grouped for EnableToolBarFileButtons. New,
			// Open, import and Exit are not in this group.
			fileItems = new ToolStripItem[] { mnuSave, mnuSaveAs, mnuBackup, mnuClose };

			ToolStripMenuItem edit = new ToolStripMenuItem("Bearbeiten");
			edit.DropDownItems.AddRange(new ToolStripItem[] {
				mnuUndo = Item("Rückgängig", (s, e) => GetCurrentGoView().Document.Undo()),
				mnuCut = Item("Ausschneiden", (s, e) => GetCurrentGoView().EditCut()),
				mnuCopy = Item("Kopieren", (s, e) => GetCurrentGoView().EditCopy()),
				mnuPaste = Item("Einfügen", (s, e) => GetCurrentGoView().EditPaste()),
				mnuDelete = Item("Löschen", (s, e) => GetCurrentGoView().EditDelete()),
				new ToolStripSeparator(),
				Item("Links ausrichten", (s, e) => GetCurrentGoViewKosim().AlignLeftSides()),
				Item("Oben ausrichten", (s, e) => GetCurrentGoViewKosim().AlignTops()),
				Item("Gleiche Größe", (s, e) => GetCurrentGoViewKosim().MakeSizesSame()) });
			// These entries are switched one by one in EnableToolBarEditButtons, not through an
			// array helper.
			editItems = new ToolStripItem[] { mnuUndo, mnuCut, mnuCopy, mnuPaste, mnuDelete };
			// The enabled state is recomputed every time the Edit menu opens, based on whichever
			// GoView is current at that moment.
			edit.DropDownOpening += (s, e) => EnableToolBarEditButtons(GetCurrentGoView());

			ToolStripMenuItem insert = new ToolStripMenuItem("Einfügen");
			// Each label comes from the resources and falls back to the German literal when the
			// lookup returns null. Every entry inserts into the static project document.
			insert.DropDownItems.AddRange(new ToolStripItem[] {
				Item(Rm.GetString("Gebiet") ?? "Gebiet", (s, e) => KosimProject.KosimDoc.InsertGebiet()),
				Item(Rm.GetString("AussengebietNode") ?? "Außengebiet", (s, e) => KosimProject.KosimDoc.InsertAussengebiet()),
				Item(Rm.GetString("Flaeche") ?? "Fläche", (s, e) => KosimProject.KosimDoc.InsertFlaeche()),
				Item(Rm.GetString("Einzeleinleiter") ?? "Einzeleinleiter", (s, e) => KosimProject.KosimDoc.InsertEinzeleinleiter()),
				Item(Rm.GetString("Schacht") ?? "Schacht", (s, e) => KosimProject.KosimDoc.InsertSchacht()),
				Item(Rm.GetString("Knoten") ?? "Knoten", (s, e) => KosimProject.KosimDoc.InsertKnoten()),
				Item(Rm.GetString("Pumpe") ?? "Pumpe", (s, e) => KosimProject.KosimDoc.InsertPumpe()),
				Item(Rm.GetString("Verzweigung") ?? "Verzweigung", (s, e) => KosimProject.KosimDoc.InsertVerzweigung()),
				Item(Rm.GetString("Mulde") ?? "Mulde", (s, e) => KosimProject.KosimDoc.InsertMulde()),
				Item(Rm.GetString("Rigole") ?? "Rigole", (s, e) => KosimProject.KosimDoc.InsertRigole()),
				Item(Rm.GetString("Regenwassernutzung") ?? "Regenwassernutzung", (s, e) => KosimProject.KosimDoc.InsertRWN()),
				Item(Rm.GetString("Regenwasserbehandlung") ?? "Regenwasserbehandlung", (s, e) => KosimProject.KosimDoc.InsertRWB()),
				Item(Rm.GetString("Regenrueckhaltebecken") ?? "Regenrückhaltebecken", (s, e) => KosimProject.KosimDoc.InsertRRB()),
				Item(Rm.GetString("Mischwasserbauwerk") ?? "Mischwasserbauwerk", (s, e) => KosimProject.KosimDoc.InsertMWB()),
				Item(Rm.GetString("Klaeranlage") ?? "Kläranlage", (s, e) => KosimProject.KosimDoc.InsertKlaeranlage()),
				Item("Kommentar", (s, e) => KosimProject.KosimDoc.InsertComment()) });

			ToolStripMenuItem view = new ToolStripMenuItem("Ansicht");
			ToolStripMenuItem mnuTable;
			view.DropDownItems.AddRange(new ToolStripItem[] {
				Item("Vergrößern", (s, e) => kosimProject.ZoomIn()),
				Item("Verkleinern", (s, e) => kosimProject.ZoomOut()),
				Item("Normal", (s, e) => kosimProject.ZoomNormal()),
				Item("Ganzes System", (s, e) => kosimProject.ZoomToFit()),
				Item("Aktuelles Objekt", (s, e) => kosimProject.AktuellesObjekt()),
				Item("Nach Fließrichtung anordnen", (s, e) => kosimProject.NachweisView.TransformFliessrichtung(PositionKind.Bottom)),
				Item("Nach Gauß-Krüger-Koordinaten anordnen", (s, e) => kosimProject.NachweisView.TransformGKK()),
				mnuTable = Item("Tabelle", (s, e) => { ShowTable = !ShowTable; }) });
			// The array holds the View menu header, so disabling it makes all its entries
			// unreachable at once.
			viewItems = new ToolStripItem[] { view };

			ToolStripMenuItem modus = new ToolStripMenuItem("Modus");
			// Design and the notional central tank switch mode only when the project allows it;
			// otherwise the click does nothing here.
			modus.DropDownItems.AddRange(new ToolStripItem[] {
				Item(general.Nachweis, (s, e) => Modus(ModusKind.NachweisLangzeitsimulation)),
				Item(general.Bemessung, (s, e) => { if (kosimProject.BemessungErlaubt()) Modus(ModusKind.Bemessung); }),
				Item(general.FiktivesZentralbecken, (s, e) => { if (kosimProject.FZBErlaubt()) Modus(ModusKind.NachweisFiktivesZentralbecken); }),
				Item(general.Sensitivitaet, (s, e) => Modus(ModusKind.Sensitivitaetsuntersuchungen)),
				Item(general.Systemoptimierung, (s, e) => Modus(ModusKind.Systemoptimierung)) });
			modusItems = new ToolStripItem[] { modus };

			ToolStripMenuItem extras = new ToolStripMenuItem("Extras");
			ToolStripMenuItem mnuCheck, mnuBereinigung, mnuHtml, mnuPdf;
			extras.DropDownItems.AddRange(new ToolStripItem[] {
				mnuCheck = Item("Prüfung", (s, e) => kosimProject.CheckGlobal(false, CheckKind.Nachweis, false)),
				mnuBereinigung = Item("Systembereinigung", (s, e) => kosimProject.Systembereinigung()),
				Item("Simulation starten", (s, e) => Simulation()),
				mnuHtml = Item("HTML-Bericht", (s, e) => KosimProject.CreateProzessHtml()),
				mnuPdf = Item("Berichtsassistent …", (s, e) => Berichtsassistent()),
				Item("Gebietsstrukturen (CSV) …", (s, e) => { using (DDHelper.FormConfigure f = new DDHelper.FormConfigure(KosimProject.inventoryManager)) f.ShowDialog(this); }),
				new ToolStripSeparator(),
				Item("Optionen …", (s, e) => ShowOptions(OptionsFormKind.Komplett)),
				Item("Firmendaten …", (s, e) => ShowOptions(OptionsFormKind.Firmendaten)) });
			// These arrays hold only menu entries. The tool bar buttons created below are separate
			// items and are not switched by the EnableToolBar methods.
			nachweisItems = new ToolStripItem[] { mnuCheck, mnuBereinigung };
			reportItems = new ToolStripItem[] { mnuHtml, mnuPdf };

			ToolStripMenuItem help = new ToolStripMenuItem("?");
			help.DropDownItems.AddRange(new ToolStripItem[] {
				Item("Hilfe", (s, e) => KosimHelp.ShowHelpTableOfContents()),
				Item("Lizenzassistent", (s, e) => LizenzManager.Instance.StartAssistent((string[])null)),
				Item("Lizenz anzeigen", (s, e) => LizenzManager.Instance.ShowLizenzViewer()) });

			// This sets the order of the top-level menus from left to right.
			menu.Items.AddRange(new ToolStripItem[] { file, edit, insert, view, modus, extras, help });

			toolBar.Items.AddRange(new ToolStripItem[] {
				Button("Neu", (s, e) => fileNew()), Button("Öffnen", (s, e) => fileOpen()), Button("Speichern", (s, e) => kosimProject.Save()),
				new ToolStripSeparator(),
				Button("+", (s, e) => kosimProject.ZoomIn()), Button("−", (s, e) => kosimProject.ZoomOut()), Button("1:1", (s, e) => kosimProject.ZoomNormal()) });
		}

		private void ShowOptions(OptionsFormKind kind)
		{
			using (OptionsForm f = new OptionsForm(kind))
			{
				// The dialog receives the profile's own object: the company data for Firmendaten,
				// the options for every other kind.
				f.SelectedObject = kind == OptionsFormKind.Firmendaten ? GetCurrentPersistManager().kosimPersistUser.Firmendaten : GetCurrentPersistManager().kosimPersistUser.Option;
				f.ShowDialog(this);
			}
		}

		private static void Enable(ToolStripItem[] items, bool enabled)
		{
			// The arrays are null until CreateMenu has run, so calls made earlier are skipped.
			if (items == null) return;
			foreach (ToolStripItem item in items) item.Enabled = enabled;
		}

		public void EnableToolBarEditButtons(GoView view)
		{
			// With no view, every edit entry is disabled. Cut, Copy and Delete also need a
			// non-empty selection, while Undo and Paste do not.
			bool selection = view != null && !view.Selection.IsEmpty;
			mnuUndo.Enabled = view != null && view.CanUndo();
			mnuCut.Enabled = selection && view.CanEditCut();
			mnuCopy.Enabled = selection && view.CanEditCopy();
			mnuPaste.Enabled = view != null && view.CanEditPaste();
			mnuDelete.Enabled = selection && view.CanEditDelete();
		}

		public void EnableToolBarFileButtons(bool enabled) { Enable(fileItems, enabled); }
		public void EnableToolBarModusButton(bool enabled) { Enable(modusItems, enabled); }
		public void EnableToolBarViewButtons(bool enabled) { Enable(viewItems, enabled); }
		public void EnableToolBarReportButtons(bool enabled) { Enable(reportItems, enabled); }
		public void EnableToolBarNachweisButtons(bool enabled) { Enable(nachweisItems, enabled); }
		#endregion

		#region Status und Titel
		/// <summary>
		/// The zoom factor is shown as a whole percent: 1.25 gives "125%" and 0.333 gives "33%".
		/// </summary>
		public void SetStatusZoom(float zoom) { statusZoom.Text = string.Format("{0:0}%", zoom * 100); }
		public void SetStatusModus(string modus) { statusModus.Text = modus; }
		public void SetStatusMessage(string message) { statusMessage.Text = message; }

		/// <summary>Titel mit dem Ort des Projekts; "" zeigt den Ort des offenen Projekts (ohne Projekt nur KOSIM).</summary>
		public void SetTitle(string location)
		{
			// An empty location is replaced by the open project's location. With no open project
			// the title stays the bare program name.
			if (string.IsNullOrEmpty(location) && kosimProject != null && kosimProject.InProject) location = KosimProject.Location;
			title = location;
			string demo = LizenzManager.Instance.IsDemo ? " - " + (Rm.GetString("HinweisZurDemoversion") ?? "Demo") : "";
			// For example, location "Projekt1" with unsaved changes gives "KOSIM - Projekt1 *",
			// followed by the demo suffix when the licence is a demo.
			Text = (string.IsNullOrEmpty(location) ? "KOSIM" : "KOSIM - " + location + (kosimProject != null && kosimProject.IsModified ? " *" : "")) + demo;
		}
		#endregion

		/// <summary>Wechselt den Modus: zeigt dessen Ansicht, baut Baum und Tabelle neu.</summary>
		public void Modus(ModusKind modus)
		{
			// The static mode is set first, so everything called below reads the new mode.
			KosimProject.modus = modus;
			kosimProject.NachweisView.Visible = modus == ModusKind.NachweisLangzeitsimulation;
			kosimProject.BemessungView.Visible = modus == ModusKind.Bemessung;
			kosimProject.FiktivesZentralbeckenView.Visible = modus == ModusKind.NachweisFiktivesZentralbecken;
			kosimProject.SensitivitaetView.Visible = modus == ModusKind.Sensitivitaetsuntersuchungen;
			kosimProject.OptimierungView.Visible = modus == ModusKind.Systemoptimierung;
			// The tree and the SyncManager are rebuilt only while a project is open. Elements are
			// filled into the tree only in the long-term simulation mode.
			if (kosimProject.InProject)
			{
				syncManager.ModusChanged();
				treeViewManager.BuildUpTree();
				if (modus == ModusKind.NachweisLangzeitsimulation) treeViewManager.FillTreeWithElements();
			}
			kosimProject.UpdateFormInfo();
			SetStatusModus(kosimProject.ModusAsString());
		}

		#region Datei
		/// <summary>Neues Projekt aus den Vorgaben (kosim.default).</summary>
		public void fileNew()
		{
			// When Close returns false, the current project stays open and nothing new is created.
			if (!kosimProject.Close()) return;
			kosimProject.New();
			AfterOpen();
		}

		/// <summary>Projekt über den Dateidialog öffnen.</summary>
		public void fileOpen()
		{
			if (!kosimProject.Close()) return;
			if (kosimProject.Open("", false)) AfterOpen();
		}

		/// <summary>Das zuletzt geöffnete Projekt öffnen.</summary>
		public void fileOpenRecent()
		{
			string[] files = persistManager.kosimPersistUser.MRU.RecentFiles;
			// With no usable first entry, this falls back to the file dialog.
			if (files == null || files.Length == 0 || string.IsNullOrEmpty(files[0]))
			{
				fileOpen();
				return;
			}
			OpenFile(files[0]);
		}

		/// <summary>Öffnet die Datei (Programmstart mit Datei, Liste der zuletzt geöffneten).</summary>
		public bool OpenFile(string file)
		{
			// The current project is closed before the existence check, so a missing file leaves
			// no project open.
			if (!kosimProject.Close()) return false;
			if (!File.Exists(file))
			{
				MessageBox.Show(this, string.Format(Properties.Resources.GivenFileExistsNot, file), "KOSIM", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			bool ok = kosimProject.Open(file, false);
			if (ok) AfterOpen();
			return ok;
		}

		private void AfterOpen()
		{
			// Opening can replace the static document, so the SyncManager is rebound before the
			// mode switch rebuilds the tree.
			syncManager.Document = KosimProject.KosimDoc;
			Modus(ModusKind.NachweisLangzeitsimulation);
			UpdateRecentFiles();
		}

		private void UpdateRecentFiles()
		{
			// The menu is rebuilt from scratch on every call; empty entries are skipped.
			mnuRecent.DropDownItems.Clear();
			string[] files = persistManager.kosimPersistUser.MRU.RecentFiles;
			if (files != null)
				foreach (string file in files)
					if (!string.IsNullOrEmpty(file))
					{
						// Each lambda needs its own copy of the loop value, so every menu entry
						// opens its own file.
						string f = file;
						mnuRecent.DropDownItems.Add(Item(f, (s, e) => OpenFile(f)));
					}
			// The submenu is disabled when it has no entries.
			mnuRecent.Enabled = mnuRecent.DropDownItems.Count > 0;
		}
		#endregion

		#region Simulation und Berichte
		/// <summary>Langzeitsimulation des Projekts (024) mit den Optionen des Profils, nach der Prüfung vor der Simulation.</summary>
		public bool Simulation()
		{
			// The check runs first, and the project is saved only when it passes. A failed check
			// or a failed save stops before the simulation starts.
			if (!kosimProject.CheckGlobal(true, CheckKind.Nachweis, false) || !kosimProject.Save()) return false;
			ViewOption option = persistManager.kosimPersistUser.Option;
			SimulationsManagerX simulation = new SimulationsManagerX();
			// Memory size and output switches are taken from the profile's options.
			if (!simulation.SimStart(SimulationsmodusKind.default_Sim, SimulationstypKind.Standard, KosimProject.inventoryManager, option.SimMemory,
				option.AusgabeOhneEinstau, option.AusgabeOhneJahreswerte, option.CreateFirebirdDB, option.HtmlgenerierungUnterdruecken, false))
			{
				MessageBox.Show(this, general.SimulationsNichtAusfuehrbar, general.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			kosimProject.UpdateFormInfo();
			return true;
		}

		/// <summary>Berichtsassistent (PDF) über das Ergebnis des Projekts (.klsb), gelesen wie für den HTML-Bericht.</summary>
		public void Berichtsassistent()
		{
			// Every mode other than the long-term simulation reads results as the notional central
			// tank type.
			Simulationstyp simtype = KosimProject.modus == ModusKind.NachweisLangzeitsimulation ? Simulationstyp.KOSIM_NACHWEIS : Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN;
			ProcessManager manager = new ProcessManager(ref KosimProject.inventoryManager, simtype);
			// The binary process results of the project are read before the report dialog opens.
			manager.Format = ProcessManager.Formattyp.BINfinal;
			manager.Filename = KosimProject.GetFileName(FileTypeKind.Prozess_Binaer);
			manager.Read(false);
			using (PDFBerichteForm form = new PDFBerichteForm(ref manager, simtype))
				form.ShowDialog(this);
		}
		#endregion

		/// <summary>Palette neu aufbauen (nach Änderung der Optionen).</summary>
		public void InitializePalette()
		{
			// Any open palette is closed first, and the new one is owned by the main window.
			if (paletteForm != null) paletteForm.Close();
			paletteForm = new PaletteForm { Owner = this };
		}

		/// <summary>Sperrt die Oberfläche, solange ein Ansichtsfenster geschlossen wird.</summary>
		public void UserInterfaceDown()
		{
			// Only the file and view items are disabled here.
			EnableToolBarFileButtons(false);
			EnableToolBarViewButtons(false);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// If the project refuses to close, the window stays open and OnFormClosed does not
			// run, so the profile is not written.
			if (!kosimProject.Close())
			{
				e.Cancel = true;
				return;
			}
			base.OnFormClosing(e);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The profile is written only after the window has actually closed.
			persistManager.Write();
			base.OnFormClosed(e);
		}
	}
}
