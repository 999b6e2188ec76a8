/*
 * Holds the state of one open project for the Windows Forms front end. Static fields carry the
 * working mode, the inventory manager, the shared document and the project path, and other code
 * reads them globally. The instance owns one diagram view per mode, built in Initialize around a
 * single KosimDoc. New, Open and ImportISYBAU rebuild the inventory through Init, and Load then
 * binds it to the document. Save, SaveAs and Backup all write through Store. GetFileName derives
 * sibling file paths from the project path, and the HTML members run report generation
 * asynchronously under one task id.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Evdania.Kosim.Data.Import;
using Evdania.Kosim.View.Licence;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.Misc.CustomControls;
using System.Collections.Generic;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.ImportISYBAU96;
using Northwoods.Go;

namespace Evdania.Kosim.View
{
    /// <summary>
    /// Summary description for KosimProject.
    /// </summary>
    public class KosimProject
    {
        /// <summary>
        /// Current working mode, shared by every static and instance member. View, ViewKosim,
        /// Store, IsModified, UpdateFormInfo, GetFileName and CreateProzessHtml all switch on it,
        /// so changing it changes which view, document and result file they use.
        /// </summary>
        public static ModusKind modus = ModusKind.NachweisLangzeitsimulation;
        
        private static bool m_bIs_A102 = false;
        /// <summary>
        /// Setting this also switches the inventory manager's worksheet standard: true selects A102
        /// and false selects A128. It dereferences inventoryManager, so Init must have created one
        /// first, or the setter throws NullReferenceException.
        /// </summary>
        public static bool Is_A102
        {
            get { return m_bIs_A102; }
            set
            {
                m_bIs_A102 = value;

                if (m_bIs_A102)
                {
                    inventoryManager.Arbeitsblatt = Norm.A102;
                }
                else
                {
                    inventoryManager.Arbeitsblatt = Norm.A128;
                }
            }
        }

        public static string AFS63Name = "AFS 63";
        public static string CSBName = "CSB";
        /// <summary>
        /// Exact, case-sensitive comparison with the current value of the public AFS63Name field.
        /// For example, "afs 63" returns false, and reassigning AFS63Name changes what matches.
        /// </summary>
        public static bool IsAFS(string strBezeichnung)
        {
            if (strBezeichnung == AFS63Name)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same rule as IsAFS, but against CSBName.
        /// </summary>
        public static bool IsCSB(string strBezeichnung)
        {
            if (strBezeichnung == CSBName)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shared inventory for the whole program. Init replaces it with a new instance, so any
        /// reference taken before an Init still points to the old data.
        /// </summary>
        public static Evdania.Kosim.Data.Inventory.InventoryManager inventoryManager = null;
        /// <summary>
        /// Created by CreateProzessHtml and null until the first HTML run; the stop and status
        /// methods check for null before using it.
        /// </summary>
        public static Evdania.Kosim.Data.Process.ProcessManager processManagerHTML = null;
   
        /// <summary>
        /// One diagram view per mode. Initialize binds the proof, design, fictitious central basin
        /// and optimisation views to the same KosimDoc; the sensitivity view is constructed from
        /// the project instead.
        /// </summary>
        private NachweisView myNachweisView;
        private BemessungView myBemessungView;
        private FiktivesZentralbeckenView myFiktivesZentralbeckenView;
        private SensitivitaetView mySensitivitaetView;
        private OptimierungView myOptimierungView;
       
        /// <summary>
        /// Close sets this on entry and clears it only on its final path, after the documents have
        /// been cleared.
        /// </summary>
        public static bool bInClose = false;
        /// <summary>
        /// Set around Load and Refresh; while it is true, Init leaves the current inventory manager
        /// untouched.
        /// </summary>
        private static bool bInLoad = false;
        private bool bInProject;
        /// <summary>
        /// Error list window that is reused across checks. CheckGlobal creates it on demand, and
        /// Close closes it and drops the reference.
        /// </summary>
        private static FormErrorGlobal formErrorGlobal = null;
        /// <summary>
        /// Document shared by the mode views. Initialize creates it, so each new project instance
        /// replaces it.
        /// </summary>
        private static KosimDoc myKosimDoc = null;
        /// <summary>
        /// Full project path. An empty value means no file is chosen yet, in which case the
        /// Location getter generates a new-document name.
        /// </summary>
        private static string myLocation = "";
        public static bool datenpruefungUebergehen = false;
        public static bool KfWert = false;
        /// <summary>
        /// Beschreibt ob das Dokument soeben veraendert wurde und noch nicht gespeichert ist
        /// </summary>
        private bool isModified;
        /// <summary>
        /// Beschreibt ob das Dokument ? noch nie gespeichert wurde
        /// </summary>
        private bool bFirstSave = true;
        //Form mdiparent erforderlich  für Zugriff auf ToolBar von Main.cs
        private Form mdiparent;

        /// <summary>
        /// Returns the raw stored path. Unlike Location, it never generates a name when the path is
        /// empty.
        /// </summary>
        public static string MyLocation
        {
            get { return myLocation; }
        }

        /// <summary>
        /// Initialize runs here, so every view field is set for the whole life of the instance. The
        /// inventory manager is created later, by Init.
        /// </summary>
        public KosimProject(Form mdi)
        {
            mdiparent = mdi; //Form übernehmen
            // Ctor
            Initialize();			// And create inventory, samples etc.
            EditModus(false);
        }

        public static bool InLoad
        {
            get { return bInLoad; }
            set { bInLoad = value; }
        }

        public static FormErrorGlobal FormErrorGlobal
        {
            get { return formErrorGlobal; }
            set { formErrorGlobal = value; }
        }

        /// <summary>
        /// Befindet sich der Benutzer imm geoeffneten Projekt
        /// </summary>
        public bool InProject
        {
            get { return bInProject; }
            // Each assignment makes the proof, design, fictitious central basin and optimisation
            // views re-read their properties, so the views follow the open/closed state; the
            // sensitivity view is not notified.
            set
            {
                bInProject = value;
                
                myNachweisView.PropertiesSet();
                myBemessungView.PropertiesSet();
                myFiktivesZentralbeckenView.PropertiesSet();
                myOptimierungView.PropertiesSet();
            }
        }

        /// <summary>
        /// return view that is associated with current document
        /// </summary>
        public GoView View
        {
            // Maps the current mode to its view. Modes without a case, such as the sensitivity or
            // Monte Carlo modes, yield null, so callers must check the result.
            get
            {
                switch (modus)
                {
                    case ModusKind.NachweisLangzeitsimulation:
                        return myNachweisView;
                    case ModusKind.Bemessung:
                        return myBemessungView;
                    case ModusKind.NachweisFiktivesZentralbecken:
                        return myFiktivesZentralbeckenView;
                    case ModusKind.Systemoptimierung:
                        return myOptimierungView;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// Same mapping as View, typed as GoViewKosim; this compiles because each of the four view
        /// types converts to GoViewKosim.
        /// </summary>
        public GoViewKosim ViewKosim
        {
            get
            {
                switch (modus)
                {
                    case ModusKind.NachweisLangzeitsimulation:
                        return myNachweisView;
                    case ModusKind.Bemessung:
                        return myBemessungView;
                    case ModusKind.NachweisFiktivesZentralbecken:
                        return myFiktivesZentralbeckenView;
                    case ModusKind.Systemoptimierung:
                        return myOptimierungView;
                    default:
                        return null;
                }
            }
        }

        /// <summary>
        /// NachweisView darf nicht an Form-Browser übergeben werden (siehe CouchManager.cs)
        /// aus diesem Grunde wurde eine eigene readonly Property eingeführt
        /// </summary>
        /// <value>The nachweis view.</value>
        public NachweisView NachweisView
        {
            get { return myNachweisView; }
        }

        public BemessungView BemessungView
        {
            get
            {
                return myBemessungView;
            }
        }
        public FiktivesZentralbeckenView FiktivesZentralbeckenView
        {
            get
            {
                return myFiktivesZentralbeckenView;
            }
        }

        public SensitivitaetView SensitivitaetView
        {
            get { return mySensitivitaetView; }
        }

        public OptimierungView OptimierungView
        {
            get { return myOptimierungView; }
        }

        public static KosimDoc KosimDoc
        {
            // The setter replaces only the static field. Views keep the document that Initialize
            // assigned to their Doc property.
            get { return myKosimDoc; }
            set { myKosimDoc = value; }
        }

        /// <summary>
        /// Pfad zum KOSIM-Projektdatei
        /// </summary>
        public static string Location
        {
            // With no path set, it tries general.NameNeuesDokument followed by 1, 2, ... and keeps
            // the first name for which no file exists, storing it so later reads return the same
            // name. Example: if base1 exists and base2 does not, the result is base2. The name has
            // no folder, so FileInfo checks existence against the current working directory.
            get
            {
                if (myLocation.Length == 0)
                {
                    FileInfo fi = null;
                    int count = 1;
                    do
                    {
                        myLocation = general.NameNeuesDokument + count++.ToString();
                        fi = new FileInfo(myLocation);
                    }
                    while (fi.Exists);
                }
                return myLocation;
            }
            // Assigning an empty string makes the next read of the getter generate a fresh unused
            // name; New relies on this.
            set
            {
                if (myLocation != value)
                {
                    myLocation = value;
                }
            }
        }

        /// <summary>
        /// Pfad zum KOSIM-Projektdatei
        /// </summary>
        public static string DirectoryName
        {
            get
            {
                // FileInfo rejects an empty path with ArgumentException, so this getter needs a
                // path to be set already.
                FileInfo fi = new FileInfo(myLocation);
                return fi.DirectoryName;
            }
        }

        /// <summary>
        /// Erweiterung KOSIM-Projektdatei, z.B. .kdtb
        /// </summary>
        public static string Extension
        {
            get
            {
                // Any exception from FileInfo, for example for an empty or malformed path, becomes
                // an empty extension.
                try
                {
                    FileInfo fi = new FileInfo(myLocation);
                    return fi.Extension;
                }
                catch (Exception)
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Name KOSIM-Projektdatei (ohne Pfad und Erweiterung)
        /// z.B:. Name
        /// </summary>
        public static string FileName
        {
            get
            {
                // An empty path gives an empty name. An extension longer than three characters,
                // dot included, is stripped, so C:\D\Anlage.kdtb gives Anlage. A shorter or
                // missing extension returns the stored path unchanged, folder included.
                if (myLocation.Length == 0)
                {
                    return "";
                }

                FileInfo fi = new FileInfo(myLocation);
                if (fi.Extension.Length > 3)
                {
                    return fi.Name.Replace(fi.Extension, "");
                }
                else
                {
                    return myLocation;
                }
            }
        }

        /// <summary>
        /// Liefert den Pfad zur Datei des aktuell geoeffneten Dokuments mit der angegebenen Erweiterung
        /// </summary>
        /// <param name="fileType">Die gewünschte Erweiterung/Datei (KDTB, KDTX oder KSTX)</param>
        /// <returns>Pfad zur Datei</returns>
        public static string GetFileName(FileTypeKind fileType)
        {
            FileInfo fi = null;
            int extensionLength = 0;

            // With an empty path, fi stays null and extensionLength stays 0, so control reaches
            // the else branch and never dereferences fi.
            if (myLocation.Length > 0)
            {
                fi = new FileInfo(myLocation);
                extensionLength = fi.Extension.Length;
            }
            bool isProzessDatei = false;

            // A sibling path is built only when the stored path has an extension longer than three
            // characters, dot included. Otherwise the stored path comes back unchanged for every
            // file type.
            if (extensionLength > 3 || (isProzessDatei && (fileType == FileTypeKind.Prozess_Binaer || fileType == FileTypeKind.Prozess_HTML || fileType == FileTypeKind.Prozess_PDF)))
            {
                //...so wird das aktuelle Dokument zurückgegeben
                switch (fileType)
                {
                    case FileTypeKind.Inventory_Binaer:
                        // Each case swaps the extension by string replacement on the full path.
                        // For example, C:\D\Anlage.kdtb with Inventory_XML gives C:\D\Anlage.kdtx.
                        return fi.FullName.Replace(fi.Extension, ".kdtb");
                    case FileTypeKind.Inventory_XML:
                        return fi.FullName.Replace(fi.Extension, ".kdtx");
                    case FileTypeKind.Inventory_CSV:
                        return fi.FullName.Replace(fi.Extension, ".kdtx");
                    case FileTypeKind.Simulation_XML:
                        return fi.FullName.Replace(fi.Extension, ".kstx");
                    case FileTypeKind.Inventory_Firebird:
                        return fi.FullName.Replace(fi.Extension, ".kdbf");
                    case FileTypeKind.ProzessTemp_Binaer:
                        return fi.FullName.Replace(fi.Extension, ".ktsb");
                    case FileTypeKind.ProzessTemp_CSV:
                        return fi.FullName.Replace(fi.Extension, ".ktsc");
                    case FileTypeKind.Prozess_Binaer:
                        // In fictitious central basin mode, the binary result gets an _FZB suffix,
                        // so it sits beside the proof result: Anlage.kdtb becomes Anlage_FZB.klsb,
                        // while the proof mode gives Anlage.klsb.
                        if (modus == ModusKind.NachweisFiktivesZentralbecken)
                        {
                            return fi.FullName.Replace(fi.Extension, "") + "_FZB.klsb";
                        }
                        return fi.FullName.Replace(fi.Extension, ".klsb");
                    case FileTypeKind.Prozess_CSV:
                        return fi.FullName.Replace(fi.Extension, ".klsc");
                    case FileTypeKind.Prozess_PDF:
                        return fi.FullName.Replace(fi.Extension, ".pdf");
                    case FileTypeKind.Prozess_HTML:
                        string html = "";
                        // HTML output sits in a folder named after the project plus -html, then an
                        // fzb or nachweis subfolder, then rechenlauf1\index.html. For example,
                        // C:\D\Anlage.kdtb in proof mode gives
                        // C:\D\Anlage-html\nachweis\rechenlauf1\index.html.
                        if (modus == ModusKind.NachweisFiktivesZentralbecken)
                        {
                            html = string.Format("{0}\\{1}-html\\fzb\\rechenlauf1\\index.html", fi.DirectoryName, fi.Name.Replace(fi.Extension, ""));
                        }
                        else
                        {
                            html = string.Format("{0}\\{1}-html\\nachweis\\rechenlauf1\\index.html", fi.DirectoryName, fi.Name.Replace(fi.Extension, ""));
                        }
                        return html;
                    case FileTypeKind.Standardganglinie_Binaer:
                        return fi.FullName.Replace(fi.Extension, ".klzb");
                    case FileTypeKind.Standardganglinie_CSV:
                        return fi.FullName.Replace(fi.Extension, ".klzc");
                    default:
                        // File types without their own case fall back to the project path itself.
                        return myLocation;
                }
            }
            else
            {
                return myLocation;
            }
        }

        /// <summary>
        /// Ist eine Simulation verfügbar?
        /// </summary>
        public static bool BerechnungVorhanden
        {
            // A simulation counts as present when the binary result file for the current mode
            // exists, so a change of modus can change the answer.
            get { return FileExists(FileTypeKind.Prozess_Binaer); }
        }

        /// <summary>
        /// Liegen Html-Dateien vor?
        /// </summary>
        public static bool HTMLVorhanden
        {
            get
            {
                // Design mode never reports HTML, and the user option that suppresses HTML
                // generation also forces false, both before the file system is checked.
                if (modus == ModusKind.Bemessung)
                {
                    return false;
                }
                //Wenn im Menue zugeschaltet
                if (MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.HtmlgenerierungUnterdruecken == true)
                {
                    return false;
                }
                return FileExists(FileTypeKind.Prozess_HTML);
            }

        }

        /// <summary>
        /// Existiert im Dateisystem eine Datei mit der angegebenen Erweiterung?
        /// </summary>
        /// <param name="fileType">Die Erweiterung / Datei für die der Test durchgeführt werden soll</param>
        /// <returns>true=vorhanden, false=nicht vorhanden</returns>
        private static bool FileExists(FileTypeKind fileType)
        {
            // GetFileName runs outside the try block; only FileInfo construction and the existence
            // query are guarded, and a path they reject yields false.
            string fileName = GetFileName(fileType);
            try
            {
                FileInfo fi = new FileInfo(fileName);
                return fi.Exists;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Liefert Informationen darüber, ob das Dokument soeben veraendert wurde und noch nicht gespeichert ist
        /// </summary>
        public bool IsModified
        {
            get
            {
                return isModified;
            }
            set
            {
                // Besides storing the flag, this refreshes the title, zoom and toolbars through
                // the current mode's view; modes without a branch here store the flag without any
                // refresh.
                isModified = value;
                if (modus == ModusKind.NachweisLangzeitsimulation)
                {
                    UpdateFormInfo(myNachweisView as GoView);
                }
                else
                    if (modus == ModusKind.Bemessung)
                    {
                        UpdateFormInfo(myBemessungView as GoView);
                    }
                    else
                        if (modus == ModusKind.NachweisFiktivesZentralbecken)
                        {
                            UpdateFormInfo(myFiktivesZentralbeckenView as GoView);
                        }
                        else
                            if (modus == ModusKind.Systemoptimierung)
                            {
                                UpdateFormInfo(myOptimierungView as GoView);
                            }
            }
        }
        public bool FirstSave
        {
            // True until a save or a non-import open succeeds. Save and Close use it to choose
            // between writing in place and asking for a name through SaveAs.
            get { return bFirstSave; }
        }

        public void Initialize()
        {
            // A ref argument needs a variable, and this cannot be passed by ref inside a class, so
            // a local copy of the reference is used.
            KosimProject thisKosimProject = this;
            
            // The document is created first, because the proof, design, fictitious central basin
            // and optimisation views receive it in their constructors and through Doc.
            myKosimDoc = new KosimDoc(ref thisKosimProject, true);

            myNachweisView = new NachweisView(ref thisKosimProject, ref myKosimDoc);
            myNachweisView.AllowDrop = true;
            myNachweisView.Dock = System.Windows.Forms.DockStyle.Fill;
            myNachweisView.Name = "NachweisView";
            myNachweisView.Size = new System.Drawing.Size(472, 301);
            myNachweisView.TabIndex = 0;
            myNachweisView.Text = "Nachweis View";
            myNachweisView.Doc = myKosimDoc;
            // Of the views configured here, only the proof view is hidden at first and only it
            // accepts drops.
            myNachweisView.Visible = false;

            myBemessungView = new BemessungView(ref thisKosimProject, ref myKosimDoc);
            myBemessungView.AllowDrop = false;
            myBemessungView.Dock = System.Windows.Forms.DockStyle.Fill;
            myBemessungView.Name = "BemessungView";
            myBemessungView.Size = new System.Drawing.Size(472, 301);
            myBemessungView.TabIndex = 0;
            myBemessungView.Text = "Bemessung View";
            myBemessungView.Doc = myKosimDoc;

            myFiktivesZentralbeckenView = new FiktivesZentralbeckenView(ref thisKosimProject, ref myKosimDoc);
            myFiktivesZentralbeckenView.AllowDrop = false;
            myFiktivesZentralbeckenView.Dock = System.Windows.Forms.DockStyle.Fill;
            myFiktivesZentralbeckenView.Name = "FiktivesZentralbeckenView";
            myFiktivesZentralbeckenView.Size = new System.Drawing.Size(472, 301);
            myFiktivesZentralbeckenView.TabIndex = 0;
            myFiktivesZentralbeckenView.Text = "FiktivesZentralbecken View";
            myFiktivesZentralbeckenView.Doc = myKosimDoc;

            // The sensitivity view receives the project itself and is given no Doc here.
            mySensitivitaetView = new SensitivitaetView(this);
            mySensitivitaetView.AllowDrop = false;
            mySensitivitaetView.Dock = System.Windows.Forms.DockStyle.Fill;
            mySensitivitaetView.Name = "SensitivitaetView";
            mySensitivitaetView.Size = new System.Drawing.Size(472, 301);
            mySensitivitaetView.TabIndex = 0;
            mySensitivitaetView.Text = "Sensitivitaet View";

            myOptimierungView = new OptimierungView(ref thisKosimProject, ref myKosimDoc);
            myOptimierungView.AllowDrop = false;
            myOptimierungView.Dock = System.Windows.Forms.DockStyle.Fill;
            myOptimierungView.Name = "OptimierungView";
            myOptimierungView.Size = new System.Drawing.Size(472, 301);
            myOptimierungView.TabIndex = 0;
            myOptimierungView.Text = "Optimierung View";
        }

        private void EditModus(bool bEdit)
        {
        }

        /// <summary>
        /// Create a new project
        /// </summary>
        /// <exception cref="IOException">Exception</exception>
        public void New()
        {
            Location = "";				// clear filename first time
            // The flags are reset before Init(true) builds a default inventory. InProject is set
            // only afterwards, so the views refresh against the new data.
            myNachweisView.Doc.IsModified = false;
            bFirstSave = true;

            Init(true);

            InProject = true;
            myNachweisView.UpdateFormInfo();
            EditModus(true);
        }

        public bool Close()
        {
            // Returns false and leaves the project open when the user cancels the prompt or the
            // chosen save fails; in those cases nothing is cleared.
            bInClose = true;
            if (IsModified)
            {
                DialogResult result = MessageBox.Show(mdiparent, Properties.Resources.AenderungenSpeichern, "KOSIM", MessageBoxButtons.YesNoCancel);
                if (result == DialogResult.Cancel)
                    return false;

                if (result == DialogResult.Yes)
                {
                    // Yes writes in place if the project has a name and has been saved or opened
                    // before; otherwise it asks for a name through SaveAs. No skips saving and the
                    // project is discarded.
                    if (Location != ""
                        && bFirstSave == false)
                    {
                        if (Save() == false)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        if (SaveAs() == false)
                        {
                            return false;
                        }
                    }
                }
            }

            if (formErrorGlobal != null)
            {
                formErrorGlobal.Close();
                formErrorGlobal = null;
            }

            // Clears the document behind each of these three views before the state flags are
            // reset.
            myNachweisView.Doc.Clear();
            myBemessungView.Doc.Clear();
            myFiktivesZentralbeckenView.Doc.Clear();

            EditModus(false);
            // InProject goes false before IsModified, so the toolbar refresh triggered by the
            // IsModified setter already sees the closed state.
            InProject = false;
            IsModified = false;
            myNachweisView.UpdateFormInfo();
            bInClose = false;
            return true;
        }

        public void MergeFlaechen(InventoryManager inventoryManager)
        {
            // Merges areas Gebiet by Gebiet, by row id. An exception stops the loop at that row
            // and shows its message, and the finally block shows the completion box in every case,
            // including after an error.
            try
            {
                foreach (KosimInventory.GebietRow row in inventoryManager.dsKosimInventory.Gebiet)
                {
                    Data.Inventory.Gebiet.MergeFlaechen(inventoryManager, row.id);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                MessageBox.Show("Fertig");
            }
        }

        /// <summary>
        /// Open an existing project
        /// </summary>
        /// <exception cref="IOException">Exception</exception>
        public bool Open(string loc, bool bImport)
        {
            // Path to restore after an import is merged into an already open project.
            string locOld = "";

            // Determine file type and read data
            bool isKOSIM6Datei = false;
            bool isMoment8Datei = false;
            bool isDWGDatei = false;

            Formattyp format = Formattyp.BIN;

            if (loc.Length == 0)
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                // A plain open, or an import into an open project, offers only project files. An
                // import with no project open offers the import formats, and the wider filter only
                // when the internal expert option is set.
                if (bImport == false || InProject == true)
                {
                    isDWGDatei = true;
                    openFileDialog.Filter = Properties.Resources.FilterKosimDateien;
                    openFileDialog.FilterIndex = 1;
                }
                else if (InProject == false)
                {
                    if (Properties.Settings.Default.Option_ExpertenmodusIntern == true)
                    {
                        openFileDialog.Filter = Properties.Resources.FilterKosimDateienMitMoment;
                    }
                    else
                    {
                        openFileDialog.Filter = Properties.Resources.FilterKosimDateienImport;
                    }
                    openFileDialog.FilterIndex = 1;
                }
                openFileDialog.RestoreDirectory = true;
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    //...so die jeweilige Datei öffnen.
                    if (bImport == false || InProject == true)
                    {
                        // Outside that import case, the file is read as binary regardless of the
                        // filter. For an import with no project open, filter index 1 to 4 selects
                        // XML, CSV, the ImportKosim6Manager path or the ImportMoment8Manager path.
                        format = Formattyp.BIN;
                        locOld = myLocation;        // for restore, if bImport == true
                    }
                    else if (openFileDialog.FilterIndex == 1) format = Formattyp.XML;
                    else if (openFileDialog.FilterIndex == 2) format = Formattyp.CSV;
                    else if (openFileDialog.FilterIndex == 3) isKOSIM6Datei = true;
                    else if (openFileDialog.FilterIndex == 4) isMoment8Datei = true;
                    
                    // The chosen path replaces the project path at once, before any reading
                    // succeeds. Imports are not added to the recent file list.
                    myLocation = openFileDialog.FileName;
                    if (bImport == false)
                        MainForm.App.GetCurrentPersistManager().RecentFilesCreate(myLocation);
                }
                else
                {
                    return false;
                }
            }
            else
            {
                myLocation = loc;   // via reopen
                // Recent-file bookkeeping is skipped while no main form instance is set.
                if (MainForm.App != null) MainForm.App.GetCurrentPersistManager().RecentFilesCreate(myLocation);
            }

            using(new WaitCursorHelper())
            {
                // An open project keeps its inventory manager, so the import can merge into it.
                // Otherwise Init(false) starts an empty manager without default values.
                if (InProject == false)
                {
                    Init(false);
                }
                EditModus(true);

                // The same three static flags are also set in ImportISYBAU and Store, so reading,
                // importing and writing all run with the same settings.
                InventoryManager.KfWert = LizenzManager.Instance.IsDemo; //messwert aufgrund Demomodus überschreiben
                InventoryManager.Fracht = true;
                InventoryManager.Versickerung = true;

                inventoryManager.Filename = myLocation;
                // Read reports through this flag whether the project should count as modified
                // after loading.
                bool bKUnbedeutend = false;
                if (!isKOSIM6Datei && !isMoment8Datei)
                {
                    if (InProject == false)
                    {
                        inventoryManager.Format = format;
                        // A failed read empties the manager and returns false. The project path
                        // already points to the chosen file at this point.
                        if (inventoryManager.Read(ref bKUnbedeutend) == false)
                        {
                            inventoryManager.Clear();
                            return false;
                        }
                        else
                        {
                            inventoryManager.Complete();
                            inventoryManager.TryUpdate();       // for drilling-down changes

                            if (bKUnbedeutend == true)
                            {
                                IsModified = true;
                            }
                        }
                    }
                    else
                    {
                        // Import into an open project: read with Merge on, copy the merged data
                        // set, clear the document and the manager, then put the copy back, so the
                        // clearing does not lose the merged result. The flow system is rebuilt
                        // from it, and the old path is restored, so the open project keeps its
                        // name.
                        KosimInventory dsTemp = new KosimInventory();
                        KosimDoc doc = myNachweisView.Doc;

                        inventoryManager.Format = format;
                        inventoryManager.Merge = true;
                        inventoryManager.Read();
                        dsTemp = (KosimInventory)inventoryManager.dsKosimInventory.Copy();

                        doc.Clear();
                        inventoryManager.Clear();
                        inventoryManager.dsKosimInventory = (KosimInventory)dsTemp.Copy();

                        inventoryManager.Merge = false;
                        inventoryManager.CreateAbflussSystem();

                        myLocation = locOld;            // restore data
                        inventoryManager.Filename = myLocation;
                    }
                }
                else if (isKOSIM6Datei)
                {
                    // The importer determines the format from the file. NichtDefiniert means the
                    // file was not recognised, and it returns before the manager is reset.
                    ImportKosim6Manager importKosim6Manager = new ImportKosim6Manager(myLocation);
                    if (importKosim6Manager.Format == ImportFormat.NichtDefiniert)
                    {
                        MessageBox.Show(general.FehlerDateiypKOSIM6, general.Fehler, MessageBoxButtons.OK);
                        return false;
                    }
                    // The manager is reset to default values before the importer copies its tables
                    // in. The diagram is then turned so that flow points to the bottom.
                    inventoryManager.New();
                    inventoryManager.ReadVorbelegung();
                    inventoryManager.Complete();
                    importKosim6Manager.Import();
                    importKosim6Manager.ExportTableData(ref inventoryManager);
                    NachweisView.TransformFliessrichtung(PositionKind.Bottom);
                }
                else if (isMoment8Datei)
                {
                    ImportMoment8Manager importMoment8Manager = new ImportMoment8Manager(myLocation);
                    inventoryManager.New();
                    inventoryManager.ReadVorbelegung();
                    inventoryManager.Complete();
                    // Import errors are caught and shown here, and the method still continues to
                    // Load with whatever was imported.
                    try
                    {
                        importMoment8Manager.Import(inventoryManager);
                        HelperGeneral.BerechneFliesszeit(inventoryManager);
                        NachweisView.TransformFliessrichtung(PositionKind.Bottom);
                        NachweisView.Document.UpdateViews();
                    }
                    catch (System.Exception ex)
                    {
                        // One specific HResult gets the KeinAccessTreiberInstalliert message with
                        // an offer to open a download page in the browser. Any other error shows
                        // its own message.
                        if (ex.HResult == -2146233079)
                        {
                            var result = MessageBox.Show(Properties.Resources.KeinAccessTreiberInstalliert + Environment.NewLine + Environment.NewLine + Properties.Resources.OpenDownloadSeite, Properties.Resources.Fehler, MessageBoxButtons.YesNo, MessageBoxIcon.Error);
                            if (result == System.Windows.Forms.DialogResult.Yes)
                            {
                                GlobalHelper h = new GlobalHelper();
                                h.StartBrowser("https://www.microsoft.com/de-DE/download/details.aspx?id=54920");
                            }
                        }
                        else
                        {
                            MessageBox.Show(ex.Message, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                }

                // On success the mode switches to long-term proof and the manager format is reset
                // to binary, so a later Store writes binary even after an XML or CSV import.
                if (Load(bImport) == true)
                {
                    MainForm.App.Modus(ModusKind.NachweisLangzeitsimulation);
                    inventoryManager.Format = Formattyp.BIN;        // restore filetype

                    // The internal expert option is switched on or off to match ExistBendefKL of
                    // the loaded data.
                    MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.ExpertenmodusIntern = inventoryManager.ExistBendefKL();
                    // The path is taken back from the manager. After a merge import, the manager
                    // holds the restored old path.
                    myLocation = inventoryManager.Filename;
                    // A normal open counts as saved, and is modified only if Read asked for it. An
                    // import stays modified with FirstSave true, so the next Save goes through
                    // SaveAs.
                    if (bImport == false)
                    {
                        IsModified = bKUnbedeutend;
                        bFirstSave = false;
                    }
                    else
                    {
                        bFirstSave = true;
                        if (isDWGDatei == false)
                        {
                            IsModified = true;
                        }
                        else
                        {
                            IsModified = true;
                        }
                    }

                    myNachweisView.UpdateFormInfo();
                    myNachweisView.AllowInsert = true;

                    //falls KOSIM-6- oder Moment8-Datei, dann Ansicht ist transponiert: ZoomToFit, etwas besser aussehender Import
                    if (isKOSIM6Datei || isMoment8Datei)
                    {
                        ZoomToFit(true);
                    }

                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool ImportISYBAU()
        {
            // Starts from a new default inventory, so the dialog fills a fresh data set; the
            // manager is replaced even if the dialog is later cancelled.
            Init(true);

            InventoryManager.KfWert = LizenzManager.Instance.IsDemo; //messwert aufgrund Demomodus überschreiben
            InventoryManager.Fracht = true;
            InventoryManager.Versickerung = true;

            FormBasis form = new FormBasis(ref inventoryManager);

            form.ShowDialog();

            if (form.FinishedOK)
            {
                // On success the project gets the plain new-document name without a number, unlike
                // the numbered names the Location getter generates.
                Location = general.NameNeuesDokument;
                InProject = true;
                EditModus(true);
                NachweisView.TransformFliessrichtung(PositionKind.Bottom);
                if (Load(true) == true)
                {
                    ZoomToFit(true);
                    return true;
                }
            }
            return false;
        }


        /// <summary>
        /// Save project data
        /// </summary>
        /// <exception cref="IOException">Exception</exception>
        public bool Save()
        {
            // The sync manager is told about the save before anything is written, even if the user
            // later cancels the SaveAs dialog.
            MainForm.App.GetCurrentSyncManager().DocumentSave();
            if (Location.Length > 0 && bFirstSave == false)
            {			// is not an unnamed document?
                return Store(Formattyp.BIN, "");
            }
            else
            {
                return SaveAs();
            }
        }

        /// <summary>
        /// Save project data
        /// </summary>
        /// <exception cref="IOException">Exception</exception>
        public bool Backup()
        {
            // Writes the current state to a free .kdtb name next to the project, then renames that
            // file to a free .bak name. Returns true only if both steps succeed. Store gets an
            // export path here, so the modified flags and the project path stay as they are.
            bool dwgGespeichert = false;
            string backupFileName = FindNewFilename(myLocation, "bak");     // Backup archive
            string saveFileWithoutChanges = FindNewFilename(myLocation, "kdtb");   // without changes
            //restore
            if (Store(Formattyp.BIN, saveFileWithoutChanges) == true)
            {
                dwgGespeichert = true;                              // restore file
                FileInfo file = new FileInfo(saveFileWithoutChanges);
                try
                {
                    file.MoveTo(backupFileName);
                }
                catch (Exception)
                {
                    dwgGespeichert = false;
                }

            }

            return dwgGespeichert;
        }

        /// <summary>
        /// Save file under different name
        /// </summary>
        /// <exception cref="IOException">Exception</exception>
        public bool SaveAs()
        {
            // The dialog offers the current Location as the default name, which for an unnamed
            // project is the generated new-document name. Cancelling returns false before anything
            // changes.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = Properties.Resources.FilterKosimDateienAlleDat;
            saveFileDialog.FileName = Location;
            saveFileDialog.FilterIndex = 1;
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string myLocationOld = string.Empty;
                try
                {
                    myLocationOld = saveFileDialog.FileName;
                    Formattyp format = Formattyp.BIN;
                    Location = myLocationOld;
                    // A false return from Store or an exception marks SaveAs as failed, and in
                    // that case the path has already been changed to the new name.
                    if (Store(format, "") == false)
                    {
                        return false;
                    }
                    // After Store succeeds, the project counts as saved under the new name, so
                    // later Save calls write in place.
                    IsModified = false;
                    bFirstSave = false;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(mdiparent, ex.Message, general.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }

                //neue Datei muss auch noch in der Recent File List erfasst werden (für Couch wichtig!).
                MainForm.App.GetCurrentPersistManager().RecentFilesCreate(myLocationOld);
            }
            else
            {
                return false;
            }
            // Reached only after a successful save, so the title shows the new path.
            UpdateFormInfo();

            return true;
        }

        public void Init(bool bNew)
        {
            // Skipped while a load runs, so the manager being loaded is not replaced. Otherwise it
            // builds a new manager from the global default file when the main form exists, and
            // from an empty name without it, then clears it.
            if (!bInLoad)
            {
                string filenameDefault = "";
                if (MainForm.App != null)

                    filenameDefault = MainForm.App.GlobalSettings.Defaultfile;

                inventoryManager = new Evdania.Kosim.Data.Inventory.InventoryManager(filenameDefault);
                inventoryManager.Clear();
                // A new project gets its default content through New, ReadVorbelegung and
                // Complete, in that order; Open's import paths repeat the same sequence.
                if (bNew)
                {
                    inventoryManager.New();
                    inventoryManager.ReadVorbelegung(); 
                    inventoryManager.Complete();
                }
            }
        }

        /// <summary>
        /// Binds the inventory to the shared document. InProject is set first, so the views refresh
        /// for an open project, and InLoad stays true while the document loads, so any Init called
        /// meanwhile does nothing. The document is then marked unmodified; callers set the
        /// project's own IsModified afterwards.
        /// </summary>
        public bool Load(bool bImport)
        {
            FileInfo fileInfo = new FileInfo(myLocation);
            InLoad = true;
            InProject = true;

            KosimDoc doc = myNachweisView.Doc;
            doc.Load(null);
            doc.IsModified = false;
            InLoad = false;
            return true;
        }

        public void Refresh()
        {
            // Does nothing until the proof view exists. Otherwise InLoad brackets the redraw, so
            // Init stays inactive during it.
            if (myNachweisView == null)
                return;
            InLoad = true;
            myNachweisView.RefreshView();
            InLoad = false;
        }

        /// <summary>
        /// Store data to file
        /// </summary>
        public bool Store(Formattyp format, string exportFile)
        {
            KosimDoc doc = null;

            doc = myNachweisView.Doc;

            switch (modus)
            {
                case ModusKind.Bemessung:
                    doc = myBemessungView.Doc;
                    break;
                case ModusKind.NachweisFiktivesZentralbecken:
                    doc = myFiktivesZentralbeckenView.Doc;
                    break;
                case ModusKind.NachweisLangzeitsimulation:
                    doc = myNachweisView.Doc;
                    break;
                case ModusKind.Systemoptimierung:
                    doc = myOptimierungView.Doc;
                    break;
                default:
                    return false;
            }

            doc.Store();
            FileInfo fi = null;
            if (exportFile.Length > 0)
            {
                fi = new FileInfo(exportFile);
            }
            else
            {
                fi = new FileInfo(myLocation);	// without file extension
                doc.IsModified = false;
                // Sets the field instead of IsModified, so no view refresh happens here;
                // UpdateFormInfo runs once after the write instead.
                isModified = false;
                myNachweisView.Doc.IsModified = false;
            }
            InventoryManager.KfWert = LizenzManager.Instance.IsDemo; //messwert aufgrund Demomodus überschreiben
            InventoryManager.Fracht = true;
            InventoryManager.Versickerung = true;
            // Whether the writer also creates a DSN file follows the current user option.
            InventoryManager.CreateDSNFile = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.CreateDSNFile;
            inventoryManager.Format = format;
            inventoryManager.Filename = fi.FullName;
            inventoryManager.Write();
            UpdateFormInfo();
            
            return true;
        }

        public void UpdateFormInfo()
        {
            // Refreshes through the current mode's view. The optimisation mode and every other
            // mode do nothing here, whereas the IsModified setter also covers optimisation.
            if (modus == ModusKind.NachweisLangzeitsimulation)
            {
                myNachweisView.UpdateFormInfo();
            }
            else 
            if (modus == ModusKind.Bemessung)
            {
                myBemessungView.UpdateFormInfo();
            } 
            else
            if (modus == ModusKind.NachweisFiktivesZentralbecken)
            {
                myFiktivesZentralbeckenView.UpdateFormInfo();
            }
        }

        public bool Systembereinigung()
        {
            // These methods forward to the static inventory manager and throw
            // NullReferenceException while Init has not yet created it.
            return (inventoryManager.Systembereinigung());
        }

        public void SetUeberregnung(UeberregnungKind ueberregnung)
        {
            // The manager is passed to its own method by ref, so that method may replace the
            // instance held in the static field.
            inventoryManager.SetUeberregnung(ref inventoryManager, ueberregnung);
        }

        public void SetSimZeitraum(DateTime start, DateTime ende)
        {
            inventoryManager.SetSimZeitraum(ref inventoryManager, start, ende);
        }

        public bool RsZuordnung(GebietssRegenZuordnung grz)
        {
            return (inventoryManager.RsZuordnung(ref inventoryManager, grz));
        }

        public void SetModified()
        {
            // Goes through the property, so the title and toolbars refresh as well.
            IsModified = true;
        }

        /// <summary>
        /// Setzt globale und Objekt-bezogene (Bemessung) Fehler
        /// </summary>
        /// <param name="bPruefungVorSimulation">Prüfung vor Simulation?</param>
        /// <param name="checkTyp">Der CheckTyp (Nachweis, Bemessung, FZB)</param>
        /// <param name="moduswechsel">Bei Bedarf einen Modus wechsel</param>
        /// <returns>true, wenn ok, false wenn Fehler</returns>
        public bool CheckGlobal(bool bPruefungVorSimulation, CheckKind checkTyp, bool moduswechsel)
        {
            // Check auf Informationen, Fehler und Warnungen für die
            // gesamte Anlage als auch für einzelne Bemessungsobjekte
            inventoryManager.CheckGlobal(ref inventoryManager, checkTyp, moduswechsel,
                (Evdania.Kosim.Data.Inventory.TypAusgabeProcessKind)Properties.Settings.Default.Option_TypeAusgabeProzess);

            // Error Global Liste ist doppelt (variable Fenstergröße)
            if (formErrorGlobal == null)
            {
                // One window is reused across checks and refilled each time from the inventory's
                // check results.
                formErrorGlobal = new FormErrorGlobal();
            }
            formErrorGlobal.FillTableInventory();
            formErrorGlobal.Owner = MainForm.App;

            // Entweder ist die Prüfung eine Funktion (Aufruf manuell)...
            if (bPruefungVorSimulation == false)
            {
                // For a manual check, any error, warning or info opens the list and returns false.
                // With none at all, the window reference is dropped without showing the window,
                // and a confirmation appears instead.
                if (formErrorGlobal.AnzahlFehler > 0 || formErrorGlobal.AnzahlWarnungen > 0 || formErrorGlobal.AnzahlInfo > 0)
                {
                    formErrorGlobal.Show();
                    return false;
                }
                else
                {
                    formErrorGlobal = null;
                    MessageBox.Show(Properties.Resources.KeineFehler, Properties.Resources.Datenpruefung, MessageBoxButtons.OK);
                    return true;
                }
            }
                // ODER es ist eine Vorprüfung vor der Simulation
            else
            {
                // Before a simulation only errors block: warnings and infos alone return true
                // without showing the window.
                if (formErrorGlobal.AnzahlFehler > 0)
                {
                    formErrorGlobal.Show();
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        public virtual void UpdateFormInfo(GoView view)
        {
            // Reading Location here can generate and store a new-document name when none is set
            // yet.
            MainForm.App.SetTitle(Location);
            MainForm.App.SetStatusModus(ModusAsString());
            // Zoom status and edit buttons need a view and are skipped for null; the title, mode
            // text and remaining toolbar groups are always updated, and the toolbar groups follow
            // InProject.
            if (view != null)
            {
                MainForm.App.SetStatusZoom(view.DocScale);
                MainForm.App.EnableToolBarEditButtons(view);
            }

            MainForm.App.EnableToolBarFileButtons(this.InProject);
            MainForm.App.EnableToolBarModusButton(this.InProject);
            MainForm.App.EnableToolBarViewButtons(this.InProject);
            MainForm.App.EnableToolBarReportButtons(this.InProject);
            MainForm.App.EnableToolBarNachweisButtons(this.InProject);
        }

        /// <summary>
        /// Liefert den aktuellen Modus als String zurück
        /// </summary>
        /// <returns>Der aktuelle Modus als String</returns>
        public string ModusAsString()
        {
            // Unknown modes give an empty status text.
            switch (modus)
            {
                case ModusKind.NachweisLangzeitsimulation:
                    return general.Nachweis;
                case ModusKind.NachweisFiktivesZentralbecken:
                    return general.FiktivesZentralbecken;
                case ModusKind.Bemessung:
                    return general.Bemessung;
                case ModusKind.DigitalesFormblatt:
                    return general.DigitalesFormblatt;
                case ModusKind.Sensitivitaetsuntersuchungen:
                    return general.Sensitivitaet;
                case ModusKind.Systemoptimierung:
                    return general.Systemoptimierung;
                case ModusKind.MonteCarloSimulation:
                    return general.MonteCarloSimulation;
                default:
                    return "";
            }
        }

        public void ZoomFaktor(float faktor)
        {
            // The scale is applied to three views. The optimisation view keeps its own scale here,
            // although ZoomIn, ZoomOut, ZoomNormal and ZoomToFit act on it too.
            myNachweisView.DocScale = faktor;
            myBemessungView.DocScale = faktor;
            myFiktivesZentralbeckenView.DocScale = faktor;
        }

        public void ZoomIn()
        {
            // Each zoom step is applied to all four diagram views, keeping them at the same zoom
            // across mode switches.
            myNachweisView.ZoomIn();
            myBemessungView.ZoomIn();
            myFiktivesZentralbeckenView.ZoomIn();
            myOptimierungView.ZoomIn();
        }

        public void ZoomOut()
        {
            myNachweisView.ZoomOut();
            myBemessungView.ZoomOut();
            myFiktivesZentralbeckenView.ZoomOut();
            myOptimierungView.ZoomOut();
        }

        public void ZoomNormal()
        {
            myNachweisView.ZoomNormal();
            myBemessungView.ZoomNormal();
            myFiktivesZentralbeckenView.ZoomNormal();
            myOptimierungView.ZoomNormal();
        }

        public void ZoomToFit(bool fit = false)
        {
            myNachweisView.ZoomToFit(fit);
            myBemessungView.ZoomToFit(fit);
            myFiktivesZentralbeckenView.ZoomToFit(fit);
            myOptimierungView.ZoomToFit(fit);
        }

        public void AktuellesObjekt()
        {
            // Each view handles its current object first; ZoomNormal then resets the zoom of all
            // four views.
            myNachweisView.AktuellesObjekt();
            myBemessungView.AktuellesObjekt();
            myFiktivesZentralbeckenView.AktuellesObjekt();
            myOptimierungView.AktuellesObjekt();
            ZoomNormal();
        }

        public bool FZBErlaubt()
        {
            // Without a manager or a document the answer is false. Otherwise the manager decides,
            // filling a status and a list of hints that this method discards.
            if (inventoryManager != null && myKosimDoc != null)
            {
                List<string> listHinweise = new List<string>();
                //Abfrage ob FZB-Berechnung vorhanden ist
                StatusFZB fzbstatus = StatusFZB.Unbekannt;
                return inventoryManager.FZBErlaubt(ref fzbstatus, ref listHinweise);
            }
            return false;
        }

        public bool BemessungErlaubt()
        {
            if (inventoryManager != null && myKosimDoc != null)
            {
                // The design mode is available only when the inventory holds at least one
                // Mischwasserbauwerk.
                if (Mischwasserbauwerk.Count(ref inventoryManager) > 0)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Durchsucht das aktuelle Verzeichnis nach dem FileName
        /// </summary>
        /// <param name="filename">Filename mit kompletten Pfad</param>
        /// <param name="extension">String Extenstion</param>
        /// <returns>Der gefundene Filename</returns>
        private string FindNewFilename(string filename, string extension)
        {
            string newFilename = null;

            FileInfo file = new FileInfo(filename);
            string fullName = file.FullName;					// *.kdtb with full path
            // LastIndexOf finds the real extension, so an earlier match in the folder or name stays.
            int startIdx = fullName.LastIndexOf(file.Extension);	// current extension with dot
            // Remove cuts the path at that index, keeping the folder and the base name:
            // C:\D\Anlage.kdtb gives C:\D\Anlage.
            string startFile = fullName.Remove(startIdx);		// remove extension	(+ dot)

            // remove kdtb if already a good extension. family 01 starts with 1!
            int count = extension == file.Extension ? 1 : 0;

            FileInfo fi = null;

            // Example: for C:\D\Anlage.kdtb and "kdtb", count starts at 0, because
            // FileInfo.Extension carries the leading dot and so does not equal "kdtb". Anlage.kdtb
            // exists, so the loop tries Anlage1.kdtb, Anlage2.kdtb and so on until a name is free.
            do
            {
                if (count > 0)
                {
                    // Numbered candidates put the counter between the base name and the extension:
                    // Anlage, 2 and bak give Anlage2.bak.
                    newFilename = string.Format("{0}{1}.{2}", startFile, count, extension);
                }
                else
                {
                    newFilename = string.Format("{0}.{1}", startFile, extension);
                }
                count++;
                fi = new FileInfo(newFilename);
            }
            while (fi.Exists);

            return newFilename;
        }

        public static void TraceException(string method, Exception ex)
        {
                
        }


        // --- AsyncHTML

        private delegate void ProzessHtmlDelegate();
        private static ProzessHtmlDelegate sim = null;
        /// <summary>
        /// Id of the most recent HTML run. Stop and status queries always refer to this run, so
        /// starting a new run takes earlier runs out of their reach.
        /// </summary>
        private static Guid taskId;
        public static void StoppProzessHtml()
        {
            // Requests cancellation of the latest run; does nothing if no run has been started.
            if (processManagerHTML != null)
            {
                processManagerHTML.CancelAsync(taskId);
            }
        }

        public static bool IsProzessHtmlRunning()
        {
            // Returns false before the first run; otherwise the process manager answers for the
            // latest task id.
            if (processManagerHTML != null)
            {
                return processManagerHTML.IsRunning(taskId);
            }
            return false;
        }
        public static bool IsProzessHtmlStillRunning()
        {
            // Returns false before the first run, like IsProzessHtmlRunning, but asks the process
            // manager's IsStillRunning for the latest task id.
            if (processManagerHTML != null)
            {
                return processManagerHTML.IsStillRunning(taskId);
            }
            return false;
        }

        public static void CreateProzessHtml()
        {
            // Each call creates a new process manager, so an earlier instance and its handler are
            // no longer referenced here.
            processManagerHTML = new Evdania.Kosim.Data.Process.ProcessManager(ref inventoryManager);

            // The handler is attached before WriteHTMLAsync starts, because completion is reported
            // only through this event.
            processManagerHTML.HTMLCompleted += new Evdania.Kosim.Data.Process.HTMLCompletedEventHandler(processManagerHTML_HTMLCompleted);

            // Any mode other than long-term proof is treated as fictitious central basin here,
            // which matches the result file that GetFileName picks for that mode.
            if (KosimProject.modus == ModusKind.NachweisLangzeitsimulation)
            {
                processManagerHTML.simtype = Simulationstyp.KOSIM_NACHWEIS;
            }
            else
            {
                processManagerHTML.simtype = Simulationstyp.KOSIM_FIKTIVES_ZENTRALBECKEN;
            }

            processManagerHTML.Clear();
            // Read runs with BINfinal on the current mode's binary result file; Format switches to
            // HTML only afterwards, so the order of these assignments decides what Read and
            // WriteHTMLAsync do.
            processManagerHTML.Format = Evdania.Kosim.Data.Process.ProcessManager.Formattyp.BINfinal;
            processManagerHTML.Filename = KosimProject.GetFileName(FileTypeKind.Prozess_Binaer);
            processManagerHTML.Read(false);
            processManagerHTML.Format = Evdania.Kosim.Data.Process.ProcessManager.Formattyp.HTML;
            taskId = Guid.NewGuid();
            processManagerHTML.WriteHTMLAsync(taskId);
        }

        static void processManagerHTML_HTMLCompleted(object sender, HTMLCompletedEventArgs e)
        {
            // Switches the report toolbar buttons back on once the process manager signals that
            // HTML writing has finished.
            MainForm.App.EnableToolBarReportButtons(true);
        }
    }
}
