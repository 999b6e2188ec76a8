using System;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1Command;
using Evdania.Extran.Database;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Evdania.HE_Viewer.Controls;
using Evdania.Kosim.Data.Process;
using Evdania.Viewer.Core;

namespace Evdania.Tests.ViewerCore
{
    /// <summary>
    /// The viewer as its main window sets it up (test helper): the one ViewerManager with the shipped "config" folder,
    /// the tree and a main window that holds the docking area and the network view, in this program's own mode.
    /// </summary>
    public static class ViewerHost
    {
        private static TestMainWindow mainWindow;

        public static ViewerManager Manager
        {
            get
            {
                ViewerManager manager;
                if (mainWindow == null)
                {
                    LizenzManager.ITWHPROGRAMM = EvdaniaProgram.KOSIM;
                    manager = ViewerManager.GetInstance(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config"), null);
                    manager.SaveDirectoryEinstellungen = new TestFolder().Path;
                    manager.LoadSettings();
                    Tree = new UcTreeView();
                    mainWindow = new TestMainWindow();
                    mainWindow.Show();
                }
                manager = ViewerManager.Manager;
                if (manager.MainForm != mainWindow)
                {
                    // the one manager is shared with other tests' main windows (tests/ViewerMain leaves it in the other
                    // viewer's mode, where a Firebird file is first offered for conversion in a message box): this
                    // program's mode, this tree and this window again
                    manager.IsKosimViewer = true;
                    manager.SetTreeViewControl(Tree, false, "* ", true, true, true);
                    manager.MainForm = mainWindow;
                    manager.EvdaniaMap = mainWindow.MapAnsicht;
                }
                return manager;
            }
        }

        public static TestMainWindow MainWindow { get { return mainWindow; } }

        public static UcTreeView Tree { get; private set; }

        /// <summary>
        /// A result database of this program (SQLite, or Firebird as 022's export writes it) with the tables of 022's
        /// export (one per process-result table, upper-case names), two manholes joined by a pipe to an overflow structure, its overflow volume and a day of the
        /// treatment plant's inflow.
        /// </summary>
        public static string CreateKosimResults(TestFolder folder, string name = "ergebnis.idbr", double ueberlauf = 1250.5,
            EnumDbManagerType typ = EnumDbManagerType.SQLite)
        {
            string file = folder.File(name);
            var db = new DirectDatabase(typ);
            db.Create(file);
            db.ExecuteDirectNonQuery("CREATE TABLE Evdania$ProgInfo (Programm VARCHAR(30), Version VARCHAR(20), Rechenzeit DOUBLE PRECISION NOT NULL, " +
                "DBVersion INT NOT NULL, Projekt VARCHAR(80), NextId INT NOT NULL, LastModified TIMESTAMP, NextRunningId INT NOT NULL, Id INT NOT NULL PRIMARY KEY)");
            foreach (DataTable table in new KosimProcess().Tables)
            {
                string spalten = string.Join(", ", table.Columns.Cast<DataColumn>().Select(c => "\"" + c.ColumnName.ToUpperInvariant() + "\" " + SqlTyp(c.DataType)));
                db.ExecuteDirectNonQuery("CREATE TABLE " + table.TableName.ToUpperInvariant() + " (" + spalten + ")");
            }
            db.Commit();
            db.ExecuteDirectNonQuery("INSERT INTO Evdania$ProgInfo VALUES ('KOSIM', '1.0', 0, 1, 'Test', 10, NULL, 0, 1)");
            db.ExecuteDirectNonQuery("INSERT INTO SCHACHTBESTAND (ID, BEZEICHNUNG, GKKRECHTS, GKKHOCH, IDZIEL) VALUES (1, 'S1', 0, 0, 10)");
            db.ExecuteDirectNonQuery("INSERT INTO SCHACHTBESTAND (ID, BEZEICHNUNG, GKKRECHTS, GKKHOCH, IDZIEL) VALUES (2, 'S2', 100, 0, 11)");
            db.ExecuteDirectNonQuery("INSERT INTO MISCHWASSERBAUWERKBESTAND (ID, BEZEICHNUNG, GKKRECHTS, GKKHOCH, IDZIEL, TYPMISCHWASSERBAUWERK) VALUES (3, 'RUE1', 200, 0, -1, 1)");
            db.ExecuteDirectNonQuery("INSERT INTO TRANSPORTBESTAND (ID, BEZEICHNUNG, IDZIEL, TRANSPORTTYP) VALUES (10, 'T1', 2, 0)");
            db.ExecuteDirectNonQuery("INSERT INTO TRANSPORTBESTAND (ID, BEZEICHNUNG, IDZIEL, TRANSPORTTYP) VALUES (11, 'T2', 3, 0)");
            db.ExecuteDirectNonQuery("INSERT INTO MISCHWASSERBAUWERKPROZESSLFZ (ID, BEZEICHNUNG, NEIN, NUE, TUE, VQZU, VQUE, QUEMAX, E0) VALUES (1, 'RUE1', 120, 14, 35.5, 90000, " + ueberlauf.ToString(System.Globalization.CultureInfo.InvariantCulture) + ", 0.8, 12.5)");
            db.ExecuteDirectNonQuery("INSERT INTO KAPROZESSTAGESABLAUF (ID, IDRECHENLAUF, DATUM, Q) VALUES (1, 1, '2020-01-01 00:00:00', 10.5)");
            db.ExecuteDirectNonQuery("INSERT INTO KAPROZESSTAGESABLAUF (ID, IDRECHENLAUF, DATUM, Q) VALUES (2, 1, '2020-01-01 01:00:00', 12.0)");
            db.Commit();
            db.Close();
            return file;
        }

        private static string SqlTyp(Type typ)
        {
            // as DatabaseTools writes them when it converts 022's Firebird export (INT reads back as Int32)
            if (typ == typeof(int) || typ == typeof(short) || typ == typeof(bool) || typ == typeof(byte))
                return "INT";
            if (typ == typeof(long))
                return "BIGINT";
            if (typ == typeof(double) || typ == typeof(float) || typ == typeof(decimal))
                return "DOUBLE PRECISION";
            if (typ == typeof(DateTime))
                return "TIMESTAMP";
            return "VARCHAR(100)";
        }
    }

    /// <summary>
    /// The main window as the core sees it (IFrmViewerMain), test helper: docking area, network view, the state it asks for.
    /// </summary>
    public class TestMainWindow : Form, IFrmViewerMain
    {
        public TestMainWindow()
        {
            DockBottom = new C1CommandDock();
            DockTabVorlage = new C1DockingTab();
            DockBottom.Controls.Add(DockTabVorlage);
            Controls.Add(DockBottom);
            Netzansicht = new NetzansichtView();
            MapAnsicht = new EvdaniaMap();
        }

        public C1CommandDock DockBottom { get; }

        public C1DockingTab DockTabVorlage { get; }

        public NetzansichtView Netzansicht { get; }

        public EvdaniaMap MapAnsicht { get; }

        public DatenbankManager Aktiv { get; private set; }

        public bool IsGLmitKonstanten { get { return false; } }

        public bool IsShowEinfaerbungenOn { get; private set; }

        public bool IsBtnEinfaerbungenAnzeugenOn { get { return IsShowEinfaerbungenOn; } }

        public bool IsZoomToolOn { get { return false; } }

        public Form GetForm() { return this; }

        public void SetLastFiles(StringCollection lastFiles) { }

        public void SetLastFilesv2(StringCollection lastFiles) { }

        public void SetProduktSelected(string produktname) { }

        public void Toggle0KoordsIgnoreChecked(bool isChecked) { }

        public void ToggleShowEinfaerbungen() { IsShowEinfaerbungenOn = !IsShowEinfaerbungenOn; }

        public void ToggleShowEinfaerbungen(bool isChecked, bool force = false) { IsShowEinfaerbungenOn = isChecked; }

        public void SetzeAktuelleDatenbank(DatenbankManager db) { Aktiv = db; }

        public void SetLabelAnzahlText(string text) { }

        public void SetInfoText(string text) { }

        public void UpdateLabelFehlerStatus() { }

        public void SetGruppenfilter() { }
    }
}
