using System;
using System.Collections.Generic;

namespace Evdania.Viewer.ManagerInterface
{
    /// <summary>
    /// Called with the path of the database that has become active so the host can update its GUI.
    /// </summary>
    public delegate void SetGuiForActiveDatabase(string db);

    public interface IViewer2Fog
    {
        /// <summary>
        /// Write-only; the host hands in its callback and cannot read it back.
        /// </summary>
        SetGuiForActiveDatabase DelegateSetGuiForActiveDatabase { set; }

        /// <summary>
        /// Gibt das aktuelle Resultat zurück. ("Max", "Min", "Clock","Step")
        /// </summary>
        string ActiveResultType { get; }

        /// <summary>
        /// Gibt den aktuellen Datenbankpfad zurück.
        /// </summary>
        string ActiveDatabase { get; }

        /// <summary>
        /// Gibt alle Datenbankpfad zurück.
        /// </summary>
        List<string> DatabaseList { get; }

        /// <summary>
        /// Gibt alle geöffneten Ergebnisdateien zurück.
        /// </summary>
        List<Extran.Database.ResultDatabase> ResultDatabases { get; }

        /// <summary>
        /// Closes only the databases whose paths are listed.
        /// </summary>
        void CloseDatabase(List<string> listDatabases);

        /// <summary>
        /// Schließt alle geöffneten Datenbanken.
        /// </summary>
        void CloseAllDatabases();

        /// <summary>
        /// Schießt alle geöffneten Fenster.
        /// </summary>
        void CloseAllWindows();

        /// <summary>
        /// Gibt alle existierenden Zeitschrittresultate zurück. (z.B. "Step_1", "Step_2","Max", "Min", "Clock", ...)
        /// </summary>
        List<string> GetResultTypeList();

        /// <summary>
        /// Gibt die ResultFunct.Result im Langformat zurück.
        /// </summary>
        string GetResultFunction();

        /// <summary>
        /// Gibt die ResultFunct.Result im Kurzformat zurück.
        /// </summary>
        string GetResultFunctionKuerzel();

        /// <summary>
        /// Listet alle verschnittenen Resultate für alle aktiven Datenbanken auf.
        /// key = Datenbankpfad,0 Value= List der Resultatname
        /// </summary>
        Dictionary<string, List<string>> ResultTypeLists { get; }

        /// <summary>
        /// Gibt die ViewerVersion zurück.
        /// </summary>
        string GetVersion();

        /// <summary>
        /// Öffnet eine weitere Datenbank
        /// </summary>
        bool OpenDatabase(List<string> listDatabases);

        /// <summary>
        /// Setzt die aktuelle Datenbank
        /// </summary>
        /// <returns>true/false kann die Datenbank gesetzt werden?</returns>
        bool SetActiveDatabase(string database);

        /// <summary>
        /// Setzt das aktuelle Resultat. ("Max","Min","Clock" oder Zeitreihename)
        /// </summary>
        /// <returns>true/false kann der Resultattyp gesetzt werden?</returns>
        bool SetActiveResultType(string resultType);

        /// <summary>
        /// Öffnet die Datenreihe in einem neuen Fenster.
        /// </summary>
        /// <param name="elementName">Name des Elementes</param>
        /// <param name="variable2Name">Type 2 Kurzzeichen</param>
        /// <param name="curve">Zeitreihenname</param>
        System.Windows.Forms.UserControl ShowCurve(string elementName, ElementType elementType, string variable2Name, string curve, string Db, HEManagerInterface.IUcManager ucManager);

        /// <summary>
        /// Gibt alle existierenden Zeitreihen für die Modellelementart und das aktuelle Resultat zurück.
        /// </summary>
        List<string> GetCurveList(ElementType elementtype, string resultType);

        /// <summary>
        /// Öffnet das Reportassistenten
        /// </summary>
        /// <returns>True, falls das Fenster geöffnet wird.</returns>
        bool ShowReportAssistant();

        /// <summary>
        /// Öffnet den Jahrreihenmanager
        /// </summary>
        /// <returns>true falls das Fenster geöffnet wird.</returns>
        bool ShowCurveManager(HEManagerInterface.GetUcManager ucManagerDelegate);

        /// <summary>
        /// Öffnet die Massendatenanalyse
        /// </summary>
        void ShowMassDataAnalysis();

        /// <summary>
        /// Öffnet die Tabelle mit dem Namen tableName für db
        /// </summary>
        System.Windows.Forms.UserControl ShowTable(string tableName, string Db, string titel, bool bIsTable, HEManagerInterface.IUcManager ucManager);

        /// <summary>
        /// Gibt oder setzt das Icon für das Programm.
        /// </summary>
        System.Drawing.Icon Icon { get; set; }

        /// <summary>
        /// Registers a host window with the viewer so that CloseAllWindows also reaches it; pair
        /// each call with RemoveWindow.
        /// </summary>
        void AddWindow(HEManagerInterface.IUcManager ucManager);

        void RemoveWindow(HEManagerInterface.IUcManager ucManager);

        /// <summary>
        /// Lädt die Viewersettings
        /// </summary>
        void LoadSettings();

        /// <summary>
        /// The flags decide whether the tree shows the info and close-database context items and
        /// whether the user may change the active database; prefixActiveDbNode marks the active
        /// database node.
        /// </summary>
        void SetTreeViewControl(IUcTreeView uc_TreeView, bool isInterneDarstellung, string prefixActiveDbNode, bool isContextMenuItemInfo, bool isContextMenuItemCloseDb, bool isChangeActDbAllowed);

        void SetInfoText(string text);

        void SetLabelAnzahlText(string text);

        void ShowIDBFInfoDialog();

        /// <summary>
        /// Takes a file name and returns the name shown for it in the tree view.
        /// </summary>
        void FileClose();

        string SaveDirectoryEinstellungen { get; set; }

        string CommonAppDataPath { get; set; }

        object SucheInNetzansicht { get; set; }

        string GetTreeViewName(string fileName);

        /// <summary>
        /// Returns the settings panel for curves so the host can embed it in its own dialog.
        /// </summary>
        System.Windows.Forms.UserControl GetEinstellungenGanglinien();
    }
}
