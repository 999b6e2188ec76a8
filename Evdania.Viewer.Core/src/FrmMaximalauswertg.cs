/*
 * Lets the user choose a database type, a folder and a file extension, then scans the folder tree
 * for database files whose program information names the chosen type, and lists what it finds. On
 * load, view configuration XML files are read from the configuration path, and the types EXTRAN
 * and EXTRAN_2D are offered when they appear among those file names. FillListDBFiles is the
 * refresh path shared by the folder, extension, type and previous-folder controls. It rebuilds
 * listDBFiles and idxDBsProbl, which the OK button state and btnOk_Click depend on. On OK, the
 * collected paths, the target file, the comment and the chosen maximum, minimum or sum function go
 * to an IMaximalauswertung loaded by name from Extran.Gui.dll. That object is stepped file by
 * file, and the result database is then opened in the viewer.
 */
using System;
using System.Collections.Generic; 
using System.Data; 
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.Core.Viewer;

namespace Evdania.Viewer.Core
{
    public partial class FrmMaximalauswertg : FrmStandardFensterBasis
    {
        #region Constants

        /// <summary>
        /// Column names for the four fixed columns that AddConfigFileToDict puts in front of every
        /// column read from a configuration file.
        /// </summary>
        internal const string StrDateiname = "Dateiname";
        internal const string StrRelDateipfad = "RelDateipfad";
        private const string StrErstelldatum = "Erstelldatum";
        private const string StrInformation = "Information";

        /// <summary>
        /// Anzahl von Tabellenspalten ab der eine Warnmeldung angezeigt wird
        /// (Max. Wert für Datenbanktyp = 1000) 
        /// </summary>
        internal const int AnzahlTabellenspaltenWarnung = 100;

        /// <summary>
        /// Anzahl von Tabellenspalten ab der Auswertung nicht mehr möglich ist (Performance)
        /// </summary>
        internal const int AnzahlTabellenspaltenMax = 500;

        #endregion
         
        #region Datenfelder 

        private List<ViewdefinitionSpalte> listElementwerte;

        private DataTable tableElemwerte;
        /// <summary>
        /// Configuration file whose name starts with the selected database type;
        /// cbDBTyp_SelectedIndexChanged sets it, and btnDelViews_Click requires it to exist on
        /// disk.
        /// </summary>
        private FileInfo currentConfigFile; 
        /// <summary>
        /// Only configuration files with at least one /Viewdefinition/Massenauswertung/Spalte node
        /// get an entry here; the combo box items are taken from these keys.
        /// </summary>
        private Dictionary<FileInfo, Viewdefinition> dicMassAuswDefInConfigFiles; 

        /// <summary>
        /// Extension without its dot and in upper case, e.g. ".idbr" becomes "IDBR", used as the
        /// search pattern "*IDBR"; it stays null until the first scan, so the first leave of the
        /// extension box always rescans.
        /// </summary>
        private string dateiExtension;
        /// <summary>
        /// Matching files in depth-first scan order, plus every file that threw while being opened
        /// or read.
        /// </summary>
        private List<FileInfo> listDBFiles;
        private DirectDatabase directDB;
        /// <summary>
        /// Positions in listDBFiles of files that could not be opened or read; those entries get "
        /// (*)" in the list box and make lbRemark visible.
        /// </summary>
        private List<int> idxDBsProbl; 

        private int formHeightStandard;

        /// <summary>
        /// Project directory path taken from the settings; btnVorherigesVerz is enabled only while
        /// this is non-empty.
        /// </summary>
        private string vorherigesVerzeichnis;

        #endregion

        public FrmMaximalauswertg()
        {
            InitializeComponent();

            formHeightStandard = Height;
  
            // The delete-views button is shown only when HelperClassGeneral.HE7intern() returns
            // true.
            btnDelViews.Visible = HelperClassGeneral.HE7intern();

            saveFileDialog1.DefaultExt = "idbr";
            saveFileDialog1.Filter = EvdaniaInfo.ResultDatabaseFilter;

            tbDateiExtension.Text = ".idbr";

        }

        #region Properties

        /// <summary>
        /// Returns null for an empty box and adds ".idbr" only when no extension is present, e.g.
        /// "C:\out\result" gives "C:\out\result.idbr", while "result.db" keeps ".db" and is then
        /// rejected by btnOk_Click.
        /// </summary>
        private string TargetDatabase
        {
            get
            {
                string database = tbZieldatenbank.Text;
                if (String.IsNullOrEmpty(database))
                    return null;

                if(!Path.HasExtension(database))
                    database = Path.ChangeExtension(database, ".idbr");

                return database;
            }
            set
            {
                tbZieldatenbank.Text = value;
            }
        }

        #endregion

        private void FrmMassenauswertg_Load(object sender, EventArgs e)
        {   
            // This single DirectDatabase instance is opened and closed for each file during every
            // scan in FillListDBFilesFromFolder.
            directDB = new DirectDatabase();

            dicMassAuswDefInConfigFiles = new Dictionary<FileInfo, Viewdefinition>();
  

            listElementwerte = new List<ViewdefinitionSpalte>();
            tableElemwerte = new DataTable();

            // The wait cursor is reset at the end even when the try fails, because the exception
            // is only logged.
            ViewerManager.Manager.Cursor = Cursors.WaitCursor;  

            try
            {
                DirectoryInfo dir = new DirectoryInfo(DatenbankManager.PathConfigfiles);
                // Only "*view.config.xml" files are read, and any file whose name contains
                // "Default" is skipped.
                FileInfo[] configFiles = dir.GetFiles("*view.config.xml");
                for (int i = 0; i < configFiles.Length; i++)
                {
                    if (!configFiles[i].Name.Contains("Default"))
                        AddConfigFileToDict(configFiles[i]);
                }

                if (dicMassAuswDefInConfigFiles.Count > 0)
                {
                    foreach (FileInfo file in dicMassAuswDefInConfigFiles.Keys)
                    {
                        // The type name is the part before the first dot, e.g.
                        // "EXTRAN_2D.view.config.xml" gives "EXTRAN_2D"; other names stay in the
                        // dictionary but are not offered.
                        string[] fileNameParst = file.Name.Split('.');
                        if (fileNameParst != null && fileNameParst.Length > 0)
                        {
                            if (fileNameParst[0] == "EXTRAN" || fileNameParst[0] == "EXTRAN_2D")
                                cbDBTyp.Items.Add(fileNameParst[0]);
                        }
                    }
                }

                if (cbDBTyp.Items.Count > 0)
                {
                    // Setting SelectedIndex raises SelectedIndexChanged, which selects the
                    // matching configuration file and runs FillListDBFiles; with an empty folder
                    // box that only clears the list.
                    cbDBTyp.SelectedIndex = 0;
                    cbDBTyp.Enabled = true;
                    tbDirectory.Enabled = true;
                }
                else
                {
                    cbDBTyp.Enabled = false; 
                    tbDirectory.Enabled = false;
                }
            }
            catch (Exception ex)
            { 
                Logger.Log.Message(ex);
            }

            // Called after loading so that a project path already stored in the settings enables
            // the previous-folder button at once.
            RememberLetztesVerzeichnis();
            UpdateButtonLetztesVerzeichnis();

            ViewerManager.Manager.Cursor = Cursors.Default;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            if (listDBFiles == null || listDBFiles.Count < 1)
                return;

            string database = TargetDatabase;
           
            if (String.IsNullOrEmpty(database))
                return;

            // The comparison is done in lower case, so "OUT.IDBR" is accepted as well.
            string extension = Path.GetExtension(database).ToLower();
            if (extension != ".idbr")
            {
                MessageBox.Show(this, String.Format(Resources.UnzulaessigeExtension, extension));
                return;
            }

            bool bVorhanden = false;
            try
            {
                btnOk.Enabled = false;
                btnAbort.Enabled = false;
                progressBar1.Minimum = 0;
                // The maximum leaves room for the start value 1, one step after Start succeeds and
                // one step for each NextFile call that returns true; with 3 files the maximum is
                // 5.
                progressBar1.Maximum = listDBFiles.Count + 2;
                progressBar1.Visible = true;
                progressBar1.Value = 1;
                progressBar1.Step = 1;

                // The implementation is loaded by assembly and type name; if it comes back null,
                // bVorhanden stays false and the dialog closes without opening anything.
                IMaximalauswertung maxAuswertung = ExtraFabrik.GetInterface<IMaximalauswertung>("Extran.Gui.dll", "Evdania.Extran.Gui.Maximalauswertung");

                if (maxAuswertung != null)
                {
                    List<string> dateinamen = new List<string>();
                    foreach (var dateiinfo in listDBFiles)
                    {
                        dateinamen.Add(dateiinfo.FullName);
                    }

                    // The radio buttons share one group box, so normally only one is checked;
                    // Maximum is both the default here and the one checked in the designer.
                    Vergleichsfunktion vergfkt = Vergleichsfunktion.Maximum;
                    if (rbMaximum.Checked)
                    {
                        vergfkt = Vergleichsfunktion.Maximum;
                    }
                    if (rbMinimum.Checked)
                    {
                        vergfkt = Vergleichsfunktion.Minimum;
                    }
                    if (rbSumme.Checked)
                    {
                        vergfkt = Vergleichsfunktion.Summe;
                    }
                    try
                    {
                        // This is set before Start, so the target is opened whenever no exception
                        // occurs, including when Start returns false.
                        bVorhanden = true;

                        if (maxAuswertung.Start(database, cbDBTyp.Text, textBoxKommentar.Text, dateinamen, vergfkt))
                        {
                            progressBar1.PerformStep();

                            while (maxAuswertung.NextFile())
                            {
                                progressBar1.PerformStep();

                                // Keeps the form painting and the progress bar moving during the
                                // loop; OK and Abort stay disabled, so neither can be triggered
                                // again in the meantime.
                                Application.DoEvents();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        bVorhanden = false;

                        Logger.Log.Message(ex);
                        MessageBox.Show(ex.Message);
                    }
                }

                if(bVorhanden)
                {
                    ViewerManager.Manager.OpenDatabase(new List<string>() { database });
                }

                // Closing raises FormClosing, which stores the current folder; the finally block
                // still runs afterwards.
                Close();
            }
            catch(Exception ex) 
            {
                Logger.Log.Message(ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                btnOk.Enabled = true;
                btnAbort.Enabled = true;
                progressBar1.Visible = false;
            }
        }

        /// <summary>
        /// Builds a view definition that starts with four fixed columns (file name, relative path,
        /// creation date and a hidden information column), each with a single empty SQL expression,
        /// and then appends one column per Spalte node. A missing Name or DisplayName attribute
        /// throws, and the empty catch then drops the whole file. Visible is optional: a value that
        /// does not parse leaves the column's default.
        /// </summary>
        private void AddConfigFileToDict(FileInfo configFile)
        {
            if (!dicMassAuswDefInConfigFiles.ContainsKey(configFile))
            {
                Viewdefinition viewDef = new Viewdefinition();
                viewDef.Massenauswertung = new List<ViewdefinitionSpalte>();

                ViewdefinitionSpalte def = new ViewdefinitionSpalte();
                def.Name = StrDateiname;
                def.DisplayName = Resources.Dateiname;
                def.Abfrage = new List<SingleSqlExpression> { new SingleSqlExpression() { Value = string.Empty } };
                def.Visible = true;
                viewDef.Massenauswertung.Add(def);

                def = new ViewdefinitionSpalte();
                def.Name = StrRelDateipfad;
                def.DisplayName = Resources.RelativerDateipfad;
                def.Abfrage = new List<SingleSqlExpression> { new SingleSqlExpression() { Value = string.Empty } };
                def.Visible = true;
                viewDef.Massenauswertung.Add(def);

                def = new ViewdefinitionSpalte();
                def.Name = StrErstelldatum;
                def.DisplayName = Resources.Erstelldatum;
                def.Abfrage = new List<SingleSqlExpression> { new SingleSqlExpression() { Value = string.Empty } };
                def.Visible = true;
                viewDef.Massenauswertung.Add(def);

                def = new ViewdefinitionSpalte();
                def.Name = StrInformation;
                def.DisplayName = Resources.Information;
                def.Abfrage = new List<SingleSqlExpression> { new SingleSqlExpression() { Value = string.Empty } };
                def.Visible = false;
                viewDef.Massenauswertung.Add(def);

                bool bDefined = false;

                System.Xml.XmlReader xmlReader = null;
                System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();

                try
                {
                    // If the file is missing, the reader stays null and nothing is added.
                    if (File.Exists(configFile.FullName))
                        xmlReader = System.Xml.XmlReader.Create(configFile.FullName);

                    if (xmlReader != null)
                    {
                        xmlDoc.Load(xmlReader);

                        System.Xml.XmlNodeList nodes = xmlDoc.SelectNodes("/Viewdefinition/Massenauswertung/Spalte");

                        if (nodes != null && nodes.Count > 0)
                        {
                            bDefined = true;

                            foreach (System.Xml.XmlNode node in nodes)
                            {

                                ViewdefinitionSpalte def1 = new ViewdefinitionSpalte();

                                def1.Name = node.Attributes["Name"].Value;
                                def1.DisplayName = node.Attributes["DisplayName"].Value;
                                def1.Abfrage = SqlHelper.GetSqlStatements(node.ChildNodes);

                                if (node.Attributes["Visible"] != null)
                                {
                                    Boolean visible = true;

                                    if (Boolean.TryParse(node.Attributes["Visible"].Value, out visible))
                                        def1.Visible = visible;

                                }

                                viewDef.Massenauswertung.Add(def1);
                            }
                        }

                        // The four fixed columns already make Count at least 4, so whether the
                        // file is added depends on bDefined, i.e. on the file having Spalte nodes.
                        if (viewDef.Massenauswertung.Count > 0 & bDefined)
                            dicMassAuswDefInConfigFiles.Add(configFile, viewDef);
                    }

                }
                catch (Exception)
                {
                }
                finally
                {
                    // The reader is closed even when loading or parsing the XML throws.
                    if (xmlReader != null)
                        xmlReader.Close();
                }
            }
        }

        private void btnAbort_Click(object sender, EventArgs e)
        {
            // Marks the dialog as cancelled before closing it.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.StatistischeAuswertung);
        }

        private void btnSelectDirectory_Click(object sender, EventArgs e)
        {
            // The folder dialog opens at the typed folder only if that folder exists; confirming
            // the dialog triggers a rescan.
            if (Directory.Exists(tbDirectory.Text.Trim()))
                folderBrowserDialog1.SelectedPath = tbDirectory.Text.Trim(); 

            var dialogResult = folderBrowserDialog1.ShowDialog();
            if (dialogResult == System.Windows.Forms.DialogResult.OK)
            {
                tbDirectory.Text = folderBrowserDialog1.SelectedPath;
                FillListDBFiles();
            }
        }

        /// <summary>
        /// Each call resets the label, list box and both lists first, so results from an earlier
        /// folder, type or extension never remain. An empty or missing folder returns early with
        /// empty lists, and btnOk_Click then does nothing.
        /// </summary>
        private void FillListDBFiles()
        {
            lbAnzFoundDBs.Text = string.Empty; 
            lbRemark.Visible = false;
            lboxFoundDbs.Items.Clear();

            listDBFiles = new List<FileInfo>();
            idxDBsProbl = new List<int>();

            string directoryName = tbDirectory.Text.Trim();

            if (directoryName.Length < 1)
                return;

            if (!Directory.Exists(directoryName))
            {
                MessageBox.Show(String.Format(Resources.VerzeichnisNichtGefunden, directoryName));
                return;
            }

            DirectoryInfo mainDir = new DirectoryInfo(directoryName);

            // Keeps the text after the last dot and upper-cases it, e.g. "x.IdBr" gives "IDBR" and
            // "idbr" gives "IDBR"; a lone "." gives an empty string and the search pattern "*".
            dateiExtension = tbDateiExtension.Text.ToUpper();
            if (dateiExtension.Contains('.'))
            {
                string[] strings = dateiExtension.Split('.');
                if (strings != null && strings.Length > 0)
                    dateiExtension = strings[(strings.Length - 1)];
            }

            progressBar1.Minimum = 0;

            // Matching files in the top folder and all subfolders are counted only to size the
            // progress bar; an error while counting subfolders is shown, but the scan below still
            // runs.
            int maxFiles = mainDir.GetFiles("*" + dateiExtension).Count(); 
            try
            {
                DirectoryInfo[] dirs = mainDir.GetDirectories("*", SearchOption.AllDirectories);
                for (int i = 0; i < dirs.Count(); i++)
                    maxFiles += dirs[i].GetFiles("*" + dateiExtension).Count();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            // Plus one because the bar starts at 1.
            progressBar1.Maximum = maxFiles + 1;
            progressBar1.Visible = true; 
            progressBar1.Value = 1;
   
            try
            {
                // If this recursion throws, the catch below logs the error and keeps whatever
                // files were collected up to that point.
                FillListDBFilesFromFolder(mainDir);

                // GUI
                if (listDBFiles.Count == 1)
                    lbAnzFoundDBs.Text = String.Format(Resources.Massenauswertg_eineDBGefunden, cbDBTyp.SelectedItem);
                else
                    lbAnzFoundDBs.Text = String.Format(Resources.Massenauswertg_nDBsGefunden, listDBFiles.Count.ToString(), cbDBTyp.SelectedItem);
 
                // idx follows the position in listDBFiles so the idxDBsProbl lookup matches. The
                // displayed text cuts off the search folder, e.g. folder "C:\Data" and file
                // "C:\Data\A\x.idbr" gives "...\A\x.idbr".
                int idx = 0;
                foreach (var dbFile in listDBFiles)
                { 
                    int iLenSuchVerz = directoryName.Length; 
                    int countCh = dbFile.FullName.Length - directoryName.Length;

                    if (idxDBsProbl.Contains(idx++))
                    {
                        lboxFoundDbs.Items.Add("..." + dbFile.FullName.Substring(iLenSuchVerz, countCh) + " (*)");
                        lbRemark.Visible = true;
                    }
                    else
                    {
                        lboxFoundDbs.Items.Add("..." + dbFile.FullName.Substring(iLenSuchVerz, countCh));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            } 
            
            progressBar1.Visible = false;

            // OK needs both found files and a target name; tbZieldatenbank_TextChanged applies the
            // same rule.
            btnOk.Enabled = listDBFiles.Count > 0 && !String.IsNullOrEmpty(tbZieldatenbank.Text); 
            btnDelViews.Enabled = listDBFiles.Count > 0;
            RememberLetztesVerzeichnis();
            UpdateButtonLetztesVerzeichnis();
        }

        /// <summary>
        /// Depth first: the files of a folder are handled before its subfolders. A file is kept
        /// when any program information entry equals the selected type. A file that throws is kept
        /// as well, and its position is recorded before it is added, so the index equals its place
        /// in the list. The finally block closes the shared connection after every file.
        /// </summary>
        private void FillListDBFilesFromFolder(DirectoryInfo directory)
        {  
            int vCount = directory.GetFiles("*" + dateiExtension).Count();
            // The progress bar advances by the number of files in this folder, but only while that
            // stays within Maximum.
            if (vCount > 0 && ((progressBar1.Value + vCount) <= progressBar1.Maximum))
                progressBar1.Value += vCount;
             
            FileInfo[] directoryFiles = directory.GetFiles("*" + dateiExtension);
             
            for (int i = 0; i < directoryFiles.Length;i++ )
            {
                try
                { 
                    directDB.Open(directoryFiles[i].FullName);
                     
                    var infos = directDB.GetProgInfos();
                    foreach (var info in infos)
                    {
                        if (info.Programm.Equals(cbDBTyp.SelectedItem))
                        {
                            listDBFiles.Add(directoryFiles[i]);
                            break;
                        }
                    }
                }
                catch (Exception)
                { 
                    idxDBsProbl.Add(listDBFiles.Count);
                    listDBFiles.Add(new FileInfo(directoryFiles[i].FullName));
                }
                finally
                {
                    directDB.Close();
                }
            }

            // An exception from GetDirectories is not caught here and ends the whole recursion in
            // FillListDBFiles.
            DirectoryInfo[] subDirs = directory.GetDirectories();
            if (subDirs != null && subDirs.Length > 0)
            {
                for (int i = 0; i < subDirs.Length; i++)
                    FillListDBFilesFromFolder(subDirs[i]);
            }
        }

        /// <summary>
        /// Picks the first dictionary key, in dictionary order, whose file name starts with the
        /// selected type, then rescans the folder for that type.
        /// </summary>
        private void cbDBTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentConfigFile == null || !cbDBTyp.SelectedItem.ToString().StartsWith(currentConfigFile.Name))   
            {
                foreach (var item in dicMassAuswDefInConfigFiles.Keys)
                {
                    if(item.Name.StartsWith(cbDBTyp.SelectedItem.ToString()))
                    {
                        currentConfigFile = item;
                        break;
                    }
                }
             
                FillListDBFiles();
            }
        }

        private void tbDateiExtension_Leave(object sender, EventArgs e)
        {
            string extension = tbDateiExtension.Text.ToUpper();
            if (extension.Contains('.'))
            {
                string[] strings = extension.Split('.');
                if (strings != null && strings.Length > 0)
                    extension = strings[(strings.Length - 1)];
            }

            // Rescans only when the normalized extension differs from the one used by the last
            // scan, e.g. ".idbr" against "IDBR" counts as unchanged.
            if(dateiExtension == null || !extension.ToUpper().Equals(dateiExtension.ToUpper()))
                FillListDBFiles();
        }

        private void FrmMassenauswertg_FormClosing(object sender, FormClosingEventArgs e)
        { 
            // Stores the folder when the form closes, however it is closed.
            RememberLetztesVerzeichnis();
        }

        private void tbDirectory_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Every time focus leaves the folder box, the tree is rescanned; validation is never
            // cancelled.
            FillListDBFiles();
        }

        #region letztes Verzeichnis beim Öffnen des Fensters nutzen

        /// <summary>
        /// Merkt sich die Einstellung: Letztes Eingabeverzeichnis
        /// </summary>
        private void RememberLetztesVerzeichnis()
        {
            // The old settings path is read before the new folder is written. With settings "C:\A"
            // and box "C:\B", the button target becomes "C:\A" and the settings become "C:\B"; the
            // next call then offers "C:\B".
            if (ViewerManager.Settings.Projektverzeichnis != null && ViewerManager.Settings.Projektverzeichnis.Pfad != null)
                vorherigesVerzeichnis = ViewerManager.Settings.Projektverzeichnis.Pfad;

            try
            {
                EinstellungenProjektverzeichnis projektverzeichnis = ViewerManager.Settings.Projektverzeichnis;
                if (projektverzeichnis == null )
                {
                    projektverzeichnis = new EinstellungenProjektverzeichnis();
                    projektverzeichnis.Pfad = Application.UserAppDataPath;
                }

                // Only a folder that exists replaces the stored path.
                if (tbDirectory.Text.Length > 0 && System.IO.Directory.Exists(tbDirectory.Text.Trim()))
                {
                    projektverzeichnis.Pfad = tbDirectory.Text.Trim();
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
        } 

        /// <summary>
        /// Update Button für Navigieren zum letztem Verzeichnis 
        /// </summary>
        private void UpdateButtonLetztesVerzeichnis()
        {
            // The tooltip is cleared first so a disabled button shows none; when enabled, it shows
            // the resource text and the path on a second line.
            toolTip1.SetToolTip(this.btnVorherigesVerz, "");
            this.btnVorherigesVerz.Enabled = !string.IsNullOrEmpty(vorherigesVerzeichnis);
            if(this.btnVorherigesVerz.Enabled)
                toolTip1.SetToolTip(this.btnVorherigesVerz, Resources.Massenauswertg_LetzesVerz + "\n" + vorherigesVerzeichnis);
        }

        private void btnVorherigesVerz_Click(object sender, EventArgs e)
        {
            // Nothing happens if the stored folder no longer exists; otherwise the folder dialog
            // starts there next time, and the tree is rescanned.
            if(Directory.Exists(vorherigesVerzeichnis))
            {
                this.tbDirectory.Text = vorherigesVerzeichnis;
                folderBrowserDialog1.SelectedPath = vorherigesVerzeichnis;

                FillListDBFiles();
            }
        }

        #endregion
 
        /// <summary>
        /// Rebuilds each file path by removing the three-character "..." prefix from a list entry
        /// and putting the folder text in front. Each existing file is opened, and all of its views
        /// are deleted. A failure on one file is logged, and the loop moves on to the next.
        /// </summary>
        private void btnDelViews_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
             
            foreach (var item in lboxFoundDbs.Items)
            {
                directDB = new DirectDatabase();
                 
                string path = (item as string).Remove(0, 3);
 
                try
                {
                    FileInfo fileInfo = new FileInfo(tbDirectory.Text + path); 

                    if (File.Exists(fileInfo.FullName) && File.Exists(currentConfigFile.FullName))
                    {
                        try
                        {  
                            directDB.Open(fileInfo.FullName);
                            directDB.DeleteAllViews();
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Message(ex);
                        }
                        finally
                        {
                            directDB.Close();
                        }
                    }
                }
                catch (ArgumentException ex)
                {
                    // Wraps the error so the log shows the path that could not be turned into a
                    // FileInfo.
                    ArgumentException argEx = new ArgumentException(tbDirectory.Text + path, ex); 
                    Logger.Log.Message(argEx);
                }
            }

            this.Cursor = Cursors.Default; 
        }

        /// <summary>
        /// Does nothing unless the database is open and a definition is given. Indexes are created
        /// first, then views, all with upper-cased names. Each failure is shown in a message box
        /// titled with its name, and the loop continues. Ansicht is enumerated without a null
        /// check, so it must not be null.
        /// </summary>
        internal static void Create_ViewsAndIndicies(DirectDatabase db, Viewdefinition viewDef)
        {
            if (db == null || !db.IsOpen || viewDef == null)
                return;

            var indicies = viewDef.Index;
            if (indicies != null && indicies.Count > 0)
            {
                foreach (ViewdefinitionIndex index in indicies)
                {
                    string name = index.Name.ToUpper();
                    string table = index.Tabelle.ToUpper();
                    string columns = index.Spalten.ToUpper();
                    try
                    {
                        db.CreateIndex(name, table, columns, index.IsPrimaryKey);
                    }
                    catch (Exception ex)
                    {
                        System.Windows.Forms.MessageBox.Show(ex.Message, index.Name);
                    }
                }
            }

            foreach (var view in viewDef.Ansicht)
            {
                // SqlHelper picks the SQL variant that fits this database's manager type.
                string suitableSqlStatement = SqlHelper.GetSuitableSqlStatement(view.SQL, db.DbManagerType);
                try
                {
                    db.CreateView(view.Name.ToUpper(), suitableSqlStatement);
                    // Runs right after each view is created, on the upper-cased view name.
                    db.RowCountTable(view.Name.ToUpper());
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message, view.Name);
                }
            }
        }


        private void btnSelectZiel_Click(object sender, EventArgs e)
        {   
            // The dialog starts at the current target with ".idbr" added when no extension was
            // typed; only a confirmed choice is written back.
            saveFileDialog1.FileName = TargetDatabase;
            DialogResult result = saveFileDialog1.ShowDialog();
            if (result == System.Windows.Forms.DialogResult.OK)
            {
                TargetDatabase = saveFileDialog1.FileName;
            }
        }

        private void tbZieldatenbank_TextChanged(object sender, EventArgs e)
        {
            // listDBFiles is null before the first scan, which keeps OK disabled until files have
            // been found.
            btnOk.Enabled = listDBFiles != null && listDBFiles.Count > 0 && !String.IsNullOrEmpty(tbZieldatenbank.Text);
        }
    }
}
