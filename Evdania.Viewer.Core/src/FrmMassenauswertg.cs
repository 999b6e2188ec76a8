/*
 * Builds one result table by running per-column SQL queries against many database files in a
 * folder, where the columns come from view config files that contain a Massenauswertung section.
 * At load, every matching config file is parsed into dicMassAuswDefInConfigFiles. Choosing a
 * database type in cbDBTyp selects currentConfigFile and currentViewDef, fills the checkbox list
 * of output values and calls FillListDBFiles, which rebuilds listDBFiles and idxDBsProbl by
 * opening each file and checking its program info. btnOk_Click joins the config columns with the
 * extra columns in listElementwerte and queries every listed file, adding one row per file. It
 * then writes the columns' visibility into the config XML and hands table and document to
 * FrmShowTable. The current choices can also be saved to or loaded from a separate options file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Xml;
using DotSpatial.Controls;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO;
using SingleSqlExpression = Evdania.Viewer.Core.Viewer.SingleSqlExpression;

namespace Evdania.Viewer.Core
{
    public partial class FrmMassenauswertg : FrmStandardFensterBasis
    {
        #region Fields
        /// <summary>
        /// Names of the four built-in columns that AddConfigFileToDict puts in front of every
        /// config's columns. btnOk_Click fills the first three from file data instead of a query,
        /// and the Information column receives the exception text when reading a database fails.
        /// </summary>
        internal const string StrDateiname = "Dateiname";
        internal const string StrRelDateipfad = "RelDateipfad";
        const string StrErstelldatum = "Erstelldatum";
        const string StrInformation = "Information";

        /// <summary>
        /// Limits on the number of result columns, counted by GetAnzahlErgebnisSpalten. Above 100,
        /// ValidateSpaltenanzahl shows a warning; above 500, it shows an error and btnOk_Click
        /// refuses to run. For example, 90 checked values plus 20 extra columns give 110, which
        /// only warns.
        /// </summary>
        internal const int AnzahlTabellenspaltenWarnung = 100;
        internal const int AnzahlTabellenspaltenMax = 500;

        /// <summary>
        /// Falls back to DirectDatabase.DefaultDbManagerType while directDB is still null, before
        /// Load has run. This lets SQL selection work at any time.
        /// </summary>
        private EnumDbManagerType DbManagerType { get => directDB?.DbManagerType ?? DirectDatabase.DefaultDbManagerType; }

        /// <summary>
        /// Result table, created anew on every OK click and passed to FrmShowTable.
        /// </summary>
        DataTable tableMassenauswertg;
        /// <summary>
        /// Definition stored for currentConfigFile. The Visible flags of its Massenauswertung
        /// columns are changed in place by btnOk_Click and SetInfoSpalteVisibility.
        /// </summary>
        Viewer.Viewdefinition currentViewDef;
        /// <summary>
        /// Extra columns chosen in the extended dialog or loaded from an options file. They are
        /// queried after the config columns and are listed in tableElemwerte/grid.
        /// </summary>
        List<Viewer.ViewdefinitionSpalte> listElementwerte;
        DataTable tableElemwerte;
        FileInfo currentConfigFile;
        /// <summary>
        /// Config files that have at least one Massenauswertung/Spalte node, mapped to their parsed
        /// columns. currentConfigFile is always taken from these keys, so later lookups use the
        /// same FileInfo instances.
        /// </summary>
        Dictionary<FileInfo, Viewer.Viewdefinition> dicMassAuswDefInConfigFiles;
        /// <summary>
        /// Extension reduced to the text after its last dot. FillListDBFiles sets it, and
        /// tbDateiExtension_Leave compares against it to detect a change.
        /// </summary>
        String dateiExtension;
        /// <summary>
        /// Files found for the selected type, in the order FillListDBFilesFromFolder visits them.
        /// idxDBsProbl holds the indexes into this list of files that threw when opened.
        /// </summary>
        List<FileInfo> listDBFiles;
        DirectDatabase directDB;
        List<int> idxDBsProbl;
        /// <summary>
        /// Form height without the grid of extra columns; SetGridSelektierteElemWerteVisible adds
        /// 106 pixels to it.
        /// </summary>
        int formHeightStandard;

        /// <summary>
        /// Project folder captured by RememberLetztesVerzeichnis before it is replaced by the
        /// current folder. btnVorherigesVerz offers this folder.
        /// </summary>
        String vorherigesVerzeichnis;
        /// <summary>
        /// True while the grid is being refilled, so that grid_BeforeDelete does not remove entries
        /// from listElementwerte during the refill.
        /// </summary>
        Boolean isFill;
        /// <summary>
        /// Last options file used. It is the default name in both the save and the open dialog.
        /// </summary>
        String lastEinstellungenFilename;
        #endregion Fields

        /// <summary>
        /// Constructor for the form
        /// </summary>
        public FrmMassenauswertg()
        {
            InitializeComponent();

            // Taken directly after InitializeComponent, before anything shows or hides the grid
            // and changes the height.
            formHeightStandard = Height;

            // The view-deletion button is shown only when HelperClassGeneral.HE7intern() is true.
            // FillListDBFiles still updates its Enabled state either way.
            btnDelViews.Visible = HelperClassGeneral.HE7intern();
            // Default extension; FillListDBFiles reduces it to the part after the dot before
            // searching.
            tbDateiExtension.Text = ".idbr";
        }

        /// <summary>
        /// Loads form and existing configfile
        /// </summary>
        private void FrmMassenauswertg_Load(object sender, EventArgs e)
        {
            // The database object is created here, so DbManagerType only reflects it from Load
            // onward.
            directDB = new DirectDatabase();

            dicMassAuswDefInConfigFiles = new Dictionary<FileInfo, Viewer.Viewdefinition>();
            listElementwerte = new List<Viewer.ViewdefinitionSpalte>();
            tableElemwerte = new DataTable();
            // The grid is bound to its empty table before any extra columns exist.
            // SetGridSelektierteElemWerteVisible at the end then hides it.
            FrmMassenauswertgErw.InitGridSelektierteElemWerte(tableElemwerte, grid);

            ViewerManager.Manager.Cursor = Cursors.WaitCursor;

            try
            {
                // alle configfiles einlesen 
                DirectoryInfo dirInfo = new DirectoryInfo(DatenbankManager.PathConfigfiles);
                // Only files ending in view.config.xml in the config folder are read. Names
                // containing "Default" are skipped in the loop below.
                FileInfo[] xmlFiles = dirInfo.GetFiles("*view.config.xml");

                // jedes einzelne xml file wird eingelesen und in dictionary geladen falls es einen Massenauswertungsknoten besitzt
                for (int pos = 0; pos < xmlFiles.Length; pos++)
                    if (!xmlFiles[pos].Name.Contains("Default"))
                        AddConfigFileToDict(xmlFiles[pos]);

                // 1. configfile und dbtype Combobox einstellen
                if (dicMassAuswDefInConfigFiles.Count > 0)
                {
                    // Each combo entry is the config file name up to its first dot, so
                    // "Abc.view.config.xml" becomes "Abc". cbDBTyp_SelectedIndexChanged maps the
                    // entry back with StartsWith.
                    foreach (FileInfo fItem in dicMassAuswDefInConfigFiles.Keys)
                    {
                        String[] dbTyp = fItem.Name.Split('.');
                        if (dbTyp != null && dbTyp.Length > 0)
                            cbDBTyp.Items.Add(dbTyp[0]);
                    }
                }

                if (cbDBTyp.Items.Count > 0)
                {
                    // Setting SelectedIndex raises SelectedIndexChanged, which picks the config
                    // file, fills the list of output values and scans the folder.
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
                // Errors while reading the config folder are only logged. The form opens with
                // whatever combo and text box state was reached.
                Logger.Log.Message(ex);
            }

            // Captures the last project folder so the button can offer it from the start.
            RememberLetztesVerzeichnis();
            UpdateButtonLetztesVerzeichnis();

            ViewerManager.Manager.Cursor = Cursors.Default;

            SetGridSelektierteElemWerteVisible();
        }

        /// <summary>
        /// Shows the grid of extra columns and its label only when that table has rows, and grows
        /// the form by 106 pixels for it. Otherwise the form goes back to its standard height.
        /// </summary>
        private void SetGridSelektierteElemWerteVisible()
        {
            Boolean isVisible = tableElemwerte.Rows.Count > 0;
            lbZusaetzlElemWerte.Visible = isVisible;
            grid.Visible = isVisible;

            if (isVisible)
                Height = formHeightStandard + 106;
            else
                Height = formHeightStandard;
        }

        /// <summary>
        /// Okay button
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Without found files there is nothing to query.
            if (listDBFiles == null || listDBFiles.Count < 1)
                return;

            // Config columns come first, then the extra columns. This order becomes the column
            // order of the result table and the row-filling order.
            List<Viewer.ViewdefinitionSpalte> listWerteAlle = new List<Viewer.ViewdefinitionSpalte>();
            listWerteAlle.AddRange(currentViewDef.Massenauswertung);
            listWerteAlle.AddRange(listElementwerte);

            // Repeats the upper-limit check as a hard stop, because ValidateSpaltenanzahl only
            // marks the grid and does not block the button.
            if (GetAnzahlErgebnisSpalten() > AnzahlTabellenspaltenMax)
            {
                MessageBox.Show(Properties.Resources.Massendaten_AbbruchZuVieleErgspalten + "\n"
                    + String.Format(Properties.Resources.ResultTabWouldContainXColumns, GetAnzahlErgebnisSpalten().ToString("N00")) + "\n\n" + Properties.Resources.Massendaten_EmpfehlungVergleichstabelle,
                    Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            progressBar1.Minimum = 0;
            // One step per file plus two more, for building the table and opening the viewer. With
            // 10 files the maximum is 12, and the bar starts at 1.
            progressBar1.Maximum = listDBFiles.Count + 2; // progressBarSchritte + Konstruieren der Auswertungstabelle + Viewertabelle öffnen
            progressBar1.Visible = true;
            progressBar1.Value = 1;

            Viewer.Viewdefinition viewDefExplorer;
            Exception exLoad;

            // The config is read again with display texts replaced and deserialized into
            // viewDefExplorer. That object is handed to UpdateDatabase.OpenUpdated for every
            // database opened below.
            string sXml;
            using (StreamReader sReader = new StreamReader(currentConfigFile.FullName))
            {
                ResourceManager resourceManager = Properties.ConfigRessources.ResourceManager;
                sXml = HelperClassGeneral.ReplaceDisplayTexts(sReader.ReadToEnd(), resourceManager);
            }

            Viewer.Viewdefinition.Deserialize(sXml, out viewDefExplorer, out exLoad);

            try
            {
                tableMassenauswertg = new DataTable();
                tableMassenauswertg.TableName = Properties.Resources.Massenauswertung;

                if (currentConfigFile != null && File.Exists(currentConfigFile.FullName))
                {
                    // TryGetValue reassigns currentViewDef from the dictionary. Columns are only
                    // created when the config file still exists on disk; otherwise the table stays
                    // without columns.
                    if (dicMassAuswDefInConfigFiles.TryGetValue(currentConfigFile, out currentViewDef))
                    {
                        foreach (Viewer.ViewdefinitionSpalte viewDefSpalte in listWerteAlle)
                        {
                            DataColumn dataCol = new DataColumn();
                            dataCol.AllowDBNull = true;
                            // Columns are named by ViewdefinitionSpalte.Name. DataTable rejects a
                            // second column with the same name by throwing, which the outer catch
                            // would log.
                            dataCol.ColumnName = viewDefSpalte.Name;
                            tableMassenauswertg.Columns.Add(dataCol);
                        }
                    }
                }

                if (progressBar1.Value < progressBar1.Maximum)
                    progressBar1.Value++;

                // Copies each checkbox state to the first column whose DisplayName equals the item
                // text. Extra columns have no list item and keep their own Visible value.
                foreach (ListViewItem lvItem in listViewAusgabewerte.Items)
                {
                    foreach (Viewer.ViewdefinitionSpalte viewDef in listWerteAlle)
                    {
                        if (viewDef.DisplayName.Equals(lvItem.Text))
                        {
                            viewDef.Visible = lvItem.Checked;
                            break;
                        }
                    }
                }

                // die InfoSpalte muss immer dann eingeblendet werden, wenn beim Einlesen einer DB ein Fehler aufgetreten ist
                SetInfoSpalteVisibility(false);

                // Datenbanken in der angegebenen Directory einlesen
                int anzFilesSize = 1;
                // Each listed file that still exists yields exactly one row. Files that have
                // vanished since the scan produce no row.
                foreach (FileInfo fraStruktFI in listDBFiles)
                {
                    if (progressBar1.Value < progressBar1.Maximum)
                        progressBar1.Value++;

                    if (fraStruktFI.Exists)
                    {
                        #region bestimmen des Datentyps
                        // Column types are set from the first existing file only. The counter
                        // starts at 1, so the first file passes the test. After that file a row
                        // has been added, so Rows.Count is no longer 0 for later files.
                        // DataColumn.DataType can only be changed while the table holds no data.
                        if (anzFilesSize++ < 2 && tableMassenauswertg.Rows.Count == 0)
                        {
                            try
                            {
                                UpdateDatabase.OpenUpdated(directDB, fraStruktFI.FullName, viewDefExplorer);
                                foreach (Viewer.ViewdefinitionSpalte viewDef in listWerteAlle)
                                {
                                    if (viewDef.Visible)
                                    {
                                        String sql = SqlHelper.GetSuitableSqlStatement(viewDef.Abfrage, DbManagerType);
                                        if (!String.IsNullOrEmpty(sql))
                                        {
                                            // Every row read sets the type from field 0, so the
                                            // last row decides. A query that returns no rows
                                            // leaves the column at its default type.
                                            DbDataReader dbReader = directDB.ReadSelect(sql);
                                            while (dbReader.Read())
                                                tableMassenauswertg.Columns[viewDef.Name].DataType = dbReader.GetFieldType(0);
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logger.Log.Message(ex);
                                anzFilesSize--;
                            }
                            finally
                            {
                                directDB.Close();
                            }
                        }
                        #endregion bestimmen des Datentyps

                        // Visible columns that have no SQL for the current manager type are filled
                        // from the file itself: file name, relative folder or creation time.
                        DataRow dataRow = tableMassenauswertg.NewRow();
                        foreach (Viewer.ViewdefinitionSpalte viewDef in listWerteAlle)
                        {
                            if (viewDef.Visible && String.IsNullOrEmpty(SqlHelper.GetSuitableSqlStatement(viewDef.Abfrage, DbManagerType)))
                            {
                                switch (viewDef.Name)
                                {
                                    case StrDateiname:
                                        dataRow[viewDef.Name] = fraStruktFI.Name;
                                        break;
                                    case StrRelDateipfad:
                                        {
                                            String directoryRelativ = String.Empty;
                                            // Relative folder is the file's directory with the
                                            // chosen folder's text cut from the front. For
                                            // example, root "D:\data" and directory "D:\data\a\b"
                                            // give "\a\b", and files directly in the root give an
                                            // empty string.
                                            if (fraStruktFI.DirectoryName.Length > tbDirectory.Text.Length)
                                                directoryRelativ = fraStruktFI.DirectoryName.Substring(tbDirectory.Text.Length, fraStruktFI.DirectoryName.Length - tbDirectory.Text.Length);
                                            dataRow[viewDef.Name] = directoryRelativ;
                                        }
                                        break;
                                    case StrErstelldatum:
                                        dataRow[viewDef.Name] = fraStruktFI.CreationTime;
                                        break;
                                }
                            }
                        }

                        try
                        {
                            // The database is opened a second time for the values. Each visible
                            // column with SQL is queried and the last row read wins.
                            UpdateDatabase.OpenUpdated(directDB, fraStruktFI.FullName, viewDefExplorer);
                            foreach (Viewer.ViewdefinitionSpalte viewDef in listWerteAlle)
                            {
                                if (viewDef.Visible)
                                {
                                    String sql = SqlHelper.GetSuitableSqlStatement(viewDef.Abfrage, DbManagerType);
                                    if (!String.IsNullOrEmpty(sql))
                                    {
                                        DbDataReader dbReader = directDB.ReadSelect(sql);
                                        if (dbReader != null)
                                        {
                                            Object erg = null;

                                            while (dbReader.Read())
                                                erg = dbReader.GetValue(0);

                                            // A null or empty result leaves the cell as DBNull
                                            // instead of storing an empty value.
                                            if (erg != null && erg.ToString().Length > 0)
                                                dataRow[viewDef.Name] = erg;
                                        }
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Message(ex);
                            // Line breaks are turned into spaces so the message fits one cell.
                            // Making the Information column visible ensures the written messages
                            // appear in the result.
                            String msgTxt = ex.Message;
                            if (msgTxt.Contains("\r\n"))
                                msgTxt = msgTxt.Replace("\r\n", " ");
                            dataRow[StrInformation] = msgTxt;
                            SetInfoSpalteVisibility(true);
                        }
                        finally
                        {
                            directDB.Close();
                        }

                        // The row is added even when the queries failed, so the failing file still
                        // appears with its message.
                        tableMassenauswertg.Rows.Add(dataRow);
                    }
                }

                #region Var für Konfigurationsdatei DatenExtraktion
                // The config is loaded with its includes and the Massenauswertung node is located.
                // firstChild is kept from before any insertion, so every new column node lands in
                // front of the original first child, in listWerteAlle order.
                XmlDocument xmlDocument = ConfigFile.OpenXMLWithInclude(currentConfigFile.FullName, false);
                XmlNode sNodeMA = null;
                sNodeMA = xmlDocument.SelectSingleNode(@"/Viewdefinition/Massenauswertung");
                XmlNode firstChild = sNodeMA.FirstChild;
                #endregion Var für Konfigurationsdatei DatenExtraktion

                // Änderungen in die definierte View ConfigDatei schreiben
                foreach (Viewer.ViewdefinitionSpalte viewDef in listWerteAlle)
                {
                    bool isUpdated = false;
                    // Config nodes are matched to columns by their Name attribute. Only the
                    // Visible attribute is written, and it is created first when missing.
                    foreach (XmlNode node in sNodeMA.ChildNodes)
                    {
                        if (node.Attributes["Name"].Value.Equals(viewDef.Name))
                        {
                            if (node.Attributes["Visible"] == null)
                            {
                                XmlAttribute attrVisibile = xmlDocument.CreateAttribute("Visible");
                                node.Attributes.Append(attrVisibile);
                            }

                            node.Attributes["Visible"].Value = viewDef.Visible.ToString();
                            isUpdated = true;
                            break;
                        }
                    }

                    // Columns without a config node, such as the built-in and extra columns, get a
                    // new node. The node is cloned from the first child, and its attributes and
                    // children are then replaced with those of the serialized column.
                    if (!isUpdated)
                    {
                        String sXmlSpalte = viewDef.Serialize();
                        XmlDocument xmlDocumentNeu = new XmlDocument();
                        xmlDocumentNeu.LoadXml(sXmlSpalte);
                        XmlNode xmlNodeNeu = xmlDocumentNeu.SelectSingleNode("ViewdefinitionSpalte");
                        if (xmlNodeNeu != null)
                        {
                            XmlNode nClone = sNodeMA.FirstChild.Clone();
                            List<String> alteAttList = new List<String>();

                            foreach (XmlAttribute att in xmlNodeNeu.Attributes)
                            {
                                alteAttList.Add(att.Name);
                                // Attributes already on the clone are overwritten. New ones are
                                // created in the target document, except for namespace
                                // declarations starting with "xmlns:".
                                if (nClone.Attributes[att.Name] != null)
                                    nClone.Attributes[att.Name].Value = att.Value;
                                else if (!att.Name.StartsWith("xmlns:"))
                                {
                                    XmlAttribute newAtt = xmlDocument.CreateAttribute(att.Name);
                                    newAtt.Value = att.Value;
                                    nClone.Attributes.Append(newAtt);
                                }
                            }

                            // Child elements of the clone are replaced by those of the serialized
                            // column.
                            UpdateChildNodes(xmlNodeNeu, nClone);

                            #region entfernen von Attributen, wenn diese im neuen Xml dieser ViewSpalte nicht mehr vorhanden sind
                            {
                                // Attributes of the clone that the serialized column does not have
                                // are removed. The clone then carries only the new column's
                                // attribute names.
                                var removeAttList = new List<XmlAttribute>();
                                foreach (XmlAttribute att in nClone.Attributes)
                                    if (!alteAttList.Contains(att.Name))
                                        removeAttList.Add(att);
                                foreach (var removeAtt in removeAttList)
                                    nClone.Attributes.Remove(removeAtt);

                                sNodeMA.InsertBefore(nClone, firstChild);
                            }
                            #endregion entfernen von Attributen, wenn diese im neuen Xml dieser ViewSpalte nicht mehr vorhanden sind
                        }
                    }
                }

                // Step for building the result table, before the viewer is opened.
                if (progressBar1.Value < progressBar1.Maximum)
                    progressBar1.Value++;

                String helpTopic = EvdaniaHelpTopicId_HEViewer.MassenauswertungErgebnis;
                // The viewer gets the table plus the edited XML document and node. Nothing is
                // saved to disk here. Show is modeless, so this form stays usable while results
                // are open.
                FrmShowTable frmShowTable =
                    new FrmShowTable(tableMassenauswertg, Properties.Resources.Massenauswertung, Properties.Resources.Massenauswertung, xmlDocument, sNodeMA, false, helpTopic,
                        tbDirectory.Text);
                progressBar1.Visible = false;
                frmShowTable.Show();
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }
            finally
            {
                // The bar is hidden in every case. Exceptions are only logged, so a failure ends
                // the click without a message.
                progressBar1.Visible = false;
            }
        }

        /// <summary>
        /// Löscht alle Knoten im Ziel (clone) und fügt neue Knoten mit neuem Text aus dem selektierten Knoten ein
        /// </summary>
        /// <param name="n">Selektierter Knoten</param>
        /// <param name="nClone">Ziel Element für die Änderung</param>
        private void UpdateChildNodes(XmlNode n, XmlNode nClone)
        {
            // Children are first copied to a list, because removing them while iterating the live
            // ChildNodes collection would skip nodes.
            List<XmlNode> childs = new List<XmlNode>();
            foreach (XmlNode child in nClone.ChildNodes)
            {
                childs.Add(child);
            }

            foreach (XmlNode child in childs)
            {
                nClone.RemoveChild(child);
            }

            foreach (XmlNode child in n.ChildNodes)
            {
                // Each source child becomes a new element with the same name and namespace,
                // created in the clone's document. Setting InnerText to the source's InnerXml
                // turns any nested markup into escaped text, so "a<b/>" is stored as text and not
                // as an element.
                XmlNode c = nClone.OwnerDocument.CreateNode(System.Xml.XmlNodeType.Element, child.Name, child.NamespaceURI);
                c.InnerText = child.InnerXml;
                nClone.AppendChild(c);
            }
        }

        /// <summary>
        /// Ermittelt Anzahl Spalten, die in Ergebnistabelle angezeigt werden
        /// </summary>
        private int GetAnzahlErgebnisSpalten()
        {
            // Counts the checked list items plus every extra column, whatever its Visible flag.
            // The Information column has no list item and is not counted.
            int anzSpaltenListView = 0;
            foreach (ListViewItem item in listViewAusgabewerte.Items)
                if (item.Checked)
                    anzSpaltenListView++;

            int anzSpaltenGridSelElemWerte = listElementwerte.Count;

            return anzSpaltenListView + anzSpaltenGridSelElemWerte;
        }

        #region lesen der massenauswertungs-dialog viewdefinition
        /// <summary>
        /// Falls der Dictionary das ConfigFile noch nicht kennt wird festgestellt ob es einen Knoten von einer Massenauswertung kennt.
        /// Falls das ConfigFile eine Massenauswertungsknoten hat, kommt der Name der Datei vom ConfigFile und die Viewdefinition aus diesem Konfigfile in den Dictionary
        /// </summary>
        private void AddConfigFileToDict(FileInfo configFile)
        {
            // A config file already in the dictionary is not parsed again.
            if (!dicMassAuswDefInConfigFiles.ContainsKey(configFile))
            {
                // Four built-in columns come first, each with a single SQL expression whose Value
                // is empty. Dateiname, RelDateipfad and Erstelldatum start visible, and
                // Information starts hidden.
                Viewer.Viewdefinition massAuswerViewdef = new Viewer.Viewdefinition();
                massAuswerViewdef.Massenauswertung = new List<Viewer.ViewdefinitionSpalte>();

                Viewer.ViewdefinitionSpalte viewDefSpalte = new Viewer.ViewdefinitionSpalte();
                viewDefSpalte.Name = StrDateiname;
                viewDefSpalte.DisplayName = Properties.Resources.Dateiname;
                viewDefSpalte.Abfrage = new List<SingleSqlExpression>
                        {
                            new SingleSqlExpression()
                            {
                                Value = String.Empty
                            }
                        };
                viewDefSpalte.Visible = true;
                massAuswerViewdef.Massenauswertung.Add(viewDefSpalte);

                viewDefSpalte = new Viewer.ViewdefinitionSpalte();
                viewDefSpalte.Name = StrRelDateipfad;
                viewDefSpalte.DisplayName = Properties.Resources.RelativerDateipfad;
                viewDefSpalte.Abfrage = new List<SingleSqlExpression>
                        {
                            new SingleSqlExpression()
                            {
                                Value = String.Empty
                            }
                        };
                viewDefSpalte.Visible = true;
                massAuswerViewdef.Massenauswertung.Add(viewDefSpalte);

                viewDefSpalte = new Viewer.ViewdefinitionSpalte();
                viewDefSpalte.Name = StrErstelldatum;
                viewDefSpalte.DisplayName = Properties.Resources.Erstelldatum;
                viewDefSpalte.Abfrage = new List<SingleSqlExpression>
                        {
                            new SingleSqlExpression()
                            {
                                Value = String.Empty
                            }
                        };
                viewDefSpalte.Visible = true;
                massAuswerViewdef.Massenauswertung.Add(viewDefSpalte);

                viewDefSpalte = new Viewer.ViewdefinitionSpalte();
                viewDefSpalte.Name = StrInformation;
                viewDefSpalte.DisplayName = Properties.Resources.Information;
                viewDefSpalte.Abfrage = new List<SingleSqlExpression>
                        {
                            new SingleSqlExpression()
                            {
                                Value = String.Empty
                            }
                        };
                viewDefSpalte.Visible = false;
                massAuswerViewdef.Massenauswertung.Add(viewDefSpalte);

                bool configFileHasMassAuswKnoten = false;

                XmlReader xmlReader = null;
                XmlDocument doc = new XmlDocument();
                try
                {
                    // When the file is missing, xmlReader stays null and the file is not added.
                    if (File.Exists(configFile.FullName))
                    {
                        string sXml;

                        using (StreamReader sReader = new StreamReader(configFile.FullName))
                        {
                            ResourceManager resourceManager = Properties.ConfigRessources.ResourceManager;
                            sXml = HelperClassGeneral.ReplaceDisplayTexts(sReader.ReadToEnd(), resourceManager);
                        }
                        
                        // Whitespace and comments are skipped, so the ChildNodes passed to
                        // SqlHelper.GetSqlStatements contain neither.
                        XmlReaderSettings settings = new XmlReaderSettings
                        {
                            ConformanceLevel = ConformanceLevel.Auto,
                            IgnoreWhitespace = true,
                            IgnoreComments = true
                        };
                        xmlReader = XmlReader.Create(new StringReader(sXml), settings);
                    }

                    if (xmlReader != null)
                    {
                        doc.Load(xmlReader);

                        // Each Spalte node needs Name and DisplayName attributes. If one is
                        // missing, the null access throws and the whole file is dropped by the
                        // catch below.
                        XmlNodeList configViewDefMAs = doc.SelectNodes(@"/Viewdefinition/Massenauswertung/Spalte");
                        if (configViewDefMAs != null && configViewDefMAs.Count > 0)
                        {
                            configFileHasMassAuswKnoten = true;

                            foreach (XmlNode node in configViewDefMAs)
                            {
                                Viewer.ViewdefinitionSpalte viewDefSpalte1 = new Viewer.ViewdefinitionSpalte();
                                viewDefSpalte1.Name = node.Attributes["Name"].Value;
                                viewDefSpalte1.DisplayName = node.Attributes["DisplayName"].Value;
                                viewDefSpalte1.Abfrage = SqlHelper.GetSqlStatements(node.ChildNodes);
                                if (node.Attributes["Visible"] != null)
                                {
                                    Boolean isVisible = true;
                                    // Visible is applied only when it parses as a boolean. "False"
                                    // hides the column, while any unparsable text leaves the
                                    // column's default.
                                    if (Boolean.TryParse(node.Attributes["Visible"].Value, out isVisible))
                                        viewDefSpalte1.Visible = isVisible;
                                }

                                massAuswerViewdef.Massenauswertung.Add(viewDefSpalte1);
                            }
                        }

                        // The list always holds at least the four built-in columns, so whether any
                        // Spalte node was found decides the outcome.
                        if ((massAuswerViewdef.Massenauswertung.Count > 0) & configFileHasMassAuswKnoten)
                            dicMassAuswDefInConfigFiles.Add(configFile, massAuswerViewdef);
                    }
                }
                catch (Exception)
                {
                    // Any parse failure drops this config file silently.
                    return;
                }
                finally
                {
                    if (xmlReader != null)
                        xmlReader.Close();
                }
            }
        }
        #endregion lesen der massenauswertungs-dialog viewdefinition

        /// <summary>
        /// Abort button
        /// </summary>
        private void btnAbort_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Help
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.MassenauswertungVorgaben);
        }

        /// <summary>
        /// Choose Directory
        /// </summary>
        private void btnSelectDirectory_Click(object sender, EventArgs e)
        {
            // Starts the folder dialog at the typed folder when it exists.
            if (Directory.Exists(tbDirectory.Text.Trim()))
                folderBrowserDialog1.SelectedPath = tbDirectory.Text.Trim();

            if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
            {
                tbDirectory.Text = folderBrowserDialog1.SelectedPath;
                FillListDBFiles();
            }
        }

        /// <summary>
        /// holt sich und filtert alle Dateien
        /// </summary>
        private void FillListDBFiles()
        {
            // Clears the results first, so each early return below leaves an empty file list.
            lbAnzFoundDBs.Text = String.Empty;
            lbRemark.Visible = false;
            lboxFoundDbs.Items.Clear();
            listDBFiles = new List<FileInfo>();
            idxDBsProbl = new List<int>();

            if (String.IsNullOrWhiteSpace(tbDirectory.Text))
                return;

            String useDirectory = tbDirectory.Text.Trim();
            if (useDirectory.Length < 1)
                return;

            if (!Directory.Exists(useDirectory))
            {
                MessageBox.Show(String.Format(Properties.Resources.VerzeichnisNichtGefunden, useDirectory));
                return;
            }

            DirectoryInfo directory = new DirectoryInfo(useDirectory);
            // The extension is cut to the text after the last dot, e.g. ".idbr" becomes "idbr". It
            // is then used as written, as the pattern "*idbr".
            dateiExtension = tbDateiExtension.Text;
            if (dateiExtension.Contains('.'))
            {
                String[] dateiExts = dateiExtension.Split('.');
                if (dateiExts != null && dateiExts.Length > 0)
                    dateiExtension = dateiExts[dateiExts.Length - 1];
            }

            progressBar1.Minimum = 0;
            // The bar's maximum counts matching files in the folder and, with subfolders checked,
            // in all folders below, plus one. For example, 3 files at the top and 5 below give a
            // maximum of 9, starting at 1. An inaccessible subfolder shows a message and leaves
            // the count partial.
            int iMaxProgBar = directory.GetFiles("*" + dateiExtension).Count();

            if (chkMitUnterverzeichnissen.Checked)
            {
                // bei Ordnern mit selbstangelegten Zugriffberechtigungen wird die Exception "nicht auf Ordner zugreifbar" untersdrückt
                try
                {
                    DirectoryInfo[] dirs = directory.GetDirectories("*", SearchOption.AllDirectories);
                    for (Int32 dirNr = 0; dirNr < dirs.Count(); dirNr++)
                        iMaxProgBar += dirs[dirNr].GetFiles("*" + dateiExtension).Count();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
            }

            progressBar1.Maximum = iMaxProgBar + 1;
            progressBar1.Visible = true;
            progressBar1.Value = 1;

            try
            {
                // Uses the checkbox for the top level; recursion below it always continues into
                // deeper subfolders.
                FillListDBFilesFromFolder(directory, chkMitUnterverzeichnissen.Checked);

                // DB's in der ListBox anzeigen
                if (listDBFiles.Count == 1)
                    lbAnzFoundDBs.Text = String.Format(Properties.Resources.Massenauswertg_eineDBGefunden, cbDBTyp.SelectedItem);
                else
                    lbAnzFoundDBs.Text = String.Format(Properties.Resources.Massenauswertg_nDBsGefunden, listDBFiles.Count.ToString(), cbDBTyp.SelectedItem);

                // Each file is shown as "..." plus its path after the root folder text, so root
                // "D:\x" and file "D:\x\s\a.idbr" show "...\s\a.idbr". btnDelViews_Click rebuilds
                // paths from this format.
                Int32 counter = 0;
                foreach (FileInfo fi in listDBFiles)
                {
                    int l1 = useDirectory.Length;
                    int l2 = fi.FullName.Length - useDirectory.Length;
                    if (l2 < 0) l2 = 0;
                    // The counter equals the file's index in listDBFiles, which is what
                    // idxDBsProbl stores. Files that failed to open get " (*)" and make the remark
                    // label visible.
                    if (idxDBsProbl.Contains(counter++))
                    {
                        lboxFoundDbs.Items.Add("..." + fi.FullName.Substring(l1, l2) + " (*)");
                        lbRemark.Visible = true;
                    }
                    else
                        lboxFoundDbs.Items.Add("..." + fi.FullName.Substring(l1, l2));
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
            }

            progressBar1.Visible = false;
            // Evaluation, the extended dialog and view deletion are enabled only when files were
            // found.
            btnErweitert.Enabled = (listDBFiles.Count > 0);
            btnOk.Enabled = (listDBFiles.Count > 0);
            btnDelViews.Enabled = (listDBFiles.Count > 0);

            // The previous project folder is captured before this folder replaces it.
            RememberLetztesVerzeichnis();
            UpdateButtonLetztesVerzeichnis();
        }

        /// <summary>
        /// alle Datenbankdateien des gewählten Typs holen
        ///  1. Schritt Dateien aus dem angegebenen Directory
        ///  2. Schritt Dateien aus darunterliegenden Directorys (falls Checkbox angekreuzt)
        /// </summary>
        private void FillListDBFilesFromFolder(DirectoryInfo directory, bool mitUnterverzeichnissen = true)
        {
            // Advances the bar by this folder's file count, but only while the total stays within
            // the maximum.
            int countFiles = directory.GetFiles("*" + dateiExtension).Count();
            if (countFiles > 0 && progressBar1.Value + countFiles <= progressBar1.Maximum)
                progressBar1.Value += countFiles;

            // read all files from directory, check for matching database type and add to list
            FileInfo[] infoDBs = directory.GetFiles("*" + dateiExtension);
            for (Int32 dbNr = 0; dbNr < infoDBs.Length; dbNr++)
            {
                try
                {
                    // A file is kept when any of its program infos names the selected type. Files
                    // of other types are opened, checked and dropped.
                    directDB.Open(infoDBs[dbNr].FullName);
                    foreach (EvdaniaProgInfo progInfo in directDB.GetProgInfos())
                    {
                        if (progInfo.Programm.Equals(cbDBTyp.SelectedItem))
                        {
                            listDBFiles.Add(infoDBs[dbNr]);
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                    // The index is recorded before the add, so it equals the failing file's
                    // position in listDBFiles. The file is listed even though it could not be
                    // checked.
                    idxDBsProbl.Add(listDBFiles.Count);
                    listDBFiles.Add(new FileInfo(infoDBs[dbNr].FullName));
                }
                finally
                {
                    // Closed after every file, so each Open starts on a closed connection.
                    directDB.Close();
                }
            }

            // read all files from subdirs (if checkbox checked)
            if (mitUnterverzeichnissen)
            {
                try
                {
                    // The recursive call uses the default of true, so every nested level is
                    // searched. Errors listing subfolders only go to the debug output.
                    DirectoryInfo[] dirs = directory.GetDirectories();
                    if (dirs != null && dirs.Length > 0)
                    {
                        for (Int32 dirNr = 0; dirNr < dirs.Length; dirNr++)
                            FillListDBFilesFromFolder(dirs[dirNr]);
                    }
                }
                catch (Exception e)
                {
                    Debug.WriteLine(e.Message);
                }
            }
        }

        /// <summary>
        /// Looks for the first config file whose name starts with the selected type, so "Abc"
        /// matches "Abc.view.config.xml". When one type is a prefix of another, dictionary order
        /// decides which file is taken.
        /// </summary>
        private void cbDBTyp_SelectedIndexChanged(object sender, EventArgs e)
        {
            // neue ViewDef aus diesem Config-File, neue DatenbankDateien einlesen
            if (currentConfigFile == null || !cbDBTyp.SelectedItem.ToString().StartsWith(currentConfigFile.Name))
            {
                // welcher ist vom FileName her der Richtige
                foreach (FileInfo configFile in dicMassAuswDefInConfigFiles.Keys)
                    if (configFile.Name.StartsWith(cbDBTyp.SelectedItem.ToString()))
                    {
                        currentConfigFile = configFile;
                        break;
                    }

                // The list of output values is rebuilt from the chosen definition, with item names
                // set to the column names. ErzeugeOptions and btnLaden_Click look items up by
                // those names.
                listViewAusgabewerte.Items.Clear();
                if (dicMassAuswDefInConfigFiles.TryGetValue(currentConfigFile, out currentViewDef))
                {
                    // 1.2. listView einstellen
                    foreach (Viewer.ViewdefinitionSpalte viewDef in currentViewDef.Massenauswertung)
                    {
                        // The Information column is never offered. Its visibility follows read
                        // errors only.
                        if (!viewDef.Name.Equals(StrInformation))
                        {
                            ListViewItem listViewItem = listViewAusgabewerte.Items.Add(viewDef.DisplayName);
                            listViewItem.Checked = viewDef.Visible;
                            listViewItem.Name = viewDef.Name;
                        }
                    }
                }

                FillListDBFiles();
            }
        }

        /// <summary>
        /// Compares the text after the last dot with the stored extension, ignoring case. ".IDBR"
        /// against "idbr" triggers no rescan, while ".mdb" rescans.
        /// </summary>
        private void tbDateiExtension_Leave(object sender, EventArgs e)
        {
            String newCompExt = tbDateiExtension.Text.ToUpper();
            if (newCompExt.Contains('.'))
            {
                String[] dbExts = newCompExt.Split('.');
                if (dbExts != null && dbExts.Length > 0)
                    newCompExt = dbExts[dbExts.Length - 1];
            }

            if (dateiExtension == null || !newCompExt.ToUpper().Equals(dateiExtension.ToUpper()))
                FillListDBFiles();
        }

        /// <summary>
        /// Falls es einen Fehler beim Einlesen der Datenbanken gab wird die InfoSpalte eingeblendet, ansonsten (bei nachfolgenden Berechnungen) ausgeblendet sein muss
        /// </summary>
        private void SetInfoSpalteVisibility(bool isVisible)
        {
            // Changes only the first Information column in currentViewDef. btnOk_Click's column
            // list shares these objects.
            foreach (Viewer.ViewdefinitionSpalte viewDef in currentViewDef.Massenauswertung)
                if (viewDef.Name.Equals(StrInformation))
                {
                    viewDef.Visible = isVisible;
                    break;
                }
        }

        /// <summary>
        /// Each Checked change raises ItemChecked, which re-validates the column count; the two
        /// handlers below do the same.
        /// </summary>
        private void btnAllesAuswaehlen_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem listViewItem in listViewAusgabewerte.Items)
                listViewItem.Checked = true;
        }

        /// <summary>
        /// Flips every item's check state.
        /// </summary>
        private void btnAuswahlInvertieren_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem listViewItem in listViewAusgabewerte.Items)
                listViewItem.Checked = !listViewItem.Checked;
        }

        /// <summary>
        /// Clears every item's check state.
        /// </summary>
        private void btnKeineAuswahl_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem listViewItem in listViewAusgabewerte.Items)
                listViewItem.Checked = false;
        }

        private void FrmMassenauswertg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps the project folder setting in line with the folder typed when the form closes.
            RememberLetztesVerzeichnis();
        }

        /// <summary>
        /// Nachverarbeitung von Änderungen auf dem Dialog Erweitert
        /// </summary>
        private void AfterErweitert()
        {
            // The flag stops grid_BeforeDelete from deleting extra columns while the table is
            // rebuilt from listElementwerte.
            isFill = true;
            FrmMassenauswertgErw.FillGridSelektierteElemWerte(tableElemwerte, listElementwerte);
            isFill = false;

            SetGridSelektierteElemWerteVisible();

            // Columns are auto-sized only when rows exist.
            if (tableElemwerte.Rows.Count > 0)
            {
                foreach (C1.Win.C1TrueDBGrid.C1DisplayColumn column in grid.Splits[0].DisplayColumns)
                    column.AutoSize();
            }

            // The hint label shows whenever at least one extra column is marked as a view column.
            List<Viewer.ViewdefinitionSpalte> listIsViewSpalte = listElementwerte.FindAll(v => v.IsViewSpalte);
            lbHinweis.Visible = (listIsViewSpalte.Count > 0);

            ValidateSpaltenanzahl();
        }

        /// <summary>
        /// Dialog für Ergänzende Elementwerten
        /// </summary>
        private void btnErweitert_Click(object sender, EventArgs e)
        {
            // Passes the file names exactly as displayed, including the "..." prefix and any "
            // (*)" mark.
            List<String> foundDbs = new List<String>();
            foreach (Object item in lboxFoundDbs.Items)
                foundDbs.Add(item as String);

            FrmMassenauswertgErw frmMassErw = new FrmMassenauswertgErw(currentConfigFile, listElementwerte, tbDirectory.Text, foundDbs);
            // Modal dialog; AfterErweitert runs after it closes, whatever the dialog result.
            frmMassErw.ShowDialog();

            AfterErweitert();
        }

        /// <summary>
        /// Prüfung der Anzahl der Ergebnisspalten gegen Warn- und Höchstgrenze
        /// </summary>
        private void ValidateSpaltenanzahl()
        {
            // Both markers are cleared first, so at most one shows. For example, 510 columns show
            // only the error and 150 columns only the warning.
            int anzErgSpalten = GetAnzahlErgebnisSpalten();
            
            errorProvider1.SetError(grid, "");
            warningProvider.SetError(grid, "");

            if (anzErgSpalten > AnzahlTabellenspaltenMax)
            {
                errorProvider1.SetError(grid, Properties.Resources.Massendaten_AbbruchZuVieleErgspalten);
                return;
            }

            if (anzErgSpalten > AnzahlTabellenspaltenWarnung)
            {
                warningProvider.SetError(grid, Properties.Resources.Massendaten_WarnungVieleErgSpalten);
            }
        }

        private void grid_ColResize(object sender, C1.Win.C1TrueDBGrid.ColResizeEventArgs e)
        {
            // A resize never leaves a column hidden: an invisible column is made visible again.
            if (!e.Column.Visible)
                e.Column.Visible = true;
        }

        private void tbDirectory_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Rescans every time the folder box validates, even when the text is unchanged.
            FillListDBFiles();
        }

        // Letztes Verzeichnis zwischenspeichern
        private void RememberLetztesVerzeichnis()
        {
            // The previous folder is read from the project settings before the current folder is
            // written there. The button therefore offers the folder used before this one.
            if (ViewerManager.Settings.Projektverzeichnis != null && ViewerManager.Settings.Projektverzeichnis.Pfad != null)
                vorherigesVerzeichnis = ViewerManager.Settings.Projektverzeichnis.Pfad;

            try
            {
                // ggf. Projektverzeichnis anlegen
                EinstellungenProjektverzeichnis eProjektverz = ViewerManager.Settings.Projektverzeichnis;
                if (eProjektverz == null)
                {
                    eProjektverz = new EinstellungenProjektverzeichnis();
                    eProjektverz.Pfad = Application.UserAppDataPath;
                }

                // Only an existing folder is stored as the project folder.
                if (tbDirectory.Text.Length > 0 && Directory.Exists(tbDirectory.Text.Trim()))
                    eProjektverz.Pfad = tbDirectory.Text.Trim();
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
            }
        }

        /// <summary>
        /// Falls ein vorheriges Verzeichnis gefunden wurde, den Button freigeben und den Tooltip setzen
        /// </summary>
        private void UpdateButtonLetztesVerzeichnis()
        {
            // The tooltip is cleared first, so a disabled button shows no stale path.
            toolTip1.SetToolTip(btnVorherigesVerz, "");
            btnVorherigesVerz.Enabled = !String.IsNullOrEmpty(vorherigesVerzeichnis);
            if (btnVorherigesVerz.Enabled)
                toolTip1.SetToolTip(btnVorherigesVerz, Properties.Resources.Massenauswertg_LetzesVerz + "\n" + vorherigesVerzeichnis);
        }

        /// <summary>
        /// Letztes Verzeichnis wieder setzen
        /// </summary>
        private void btnVorherigesVerz_Click(object sender, EventArgs e)
        {
            // A folder that no longer exists does nothing.
            if (Directory.Exists(vorherigesVerzeichnis))
            {
                tbDirectory.Text = vorherigesVerzeichnis;
                folderBrowserDialog1.SelectedPath = vorherigesVerzeichnis;
                FillListDBFiles();
            }
        }

        private void btnDelViews_Click(object sender, EventArgs e)
        {
            // Deletes all views in each listed database. The path is rebuilt by dropping the
            // three-character "..." prefix and prepending the folder text. Entries that still end
            // with " (*)" then name no existing file and are skipped. A fresh DirectDatabase
            // replaces directDB for every entry.
            Cursor = Cursors.WaitCursor;

            foreach (object item in lboxFoundDbs.Items)
            {
                directDB = new DirectDatabase();

                String dbfilePfad = (item as String).Remove(0, 3);
                try
                {
                    FileInfo dbFullFilePfad = new FileInfo(tbDirectory.Text + dbfilePfad);

                    if (File.Exists(dbFullFilePfad.FullName) && File.Exists(currentConfigFile.FullName))
                    {

                        try
                        {
                            directDB.Open(dbFullFilePfad.FullName);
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
                    // An invalid path is logged together with the full path built from the list
                    // entry.
                    ArgumentException argEx = new ArgumentException(tbDirectory.Text + dbfilePfad, ex);
                    Logger.Log.Message(argEx);
                }
            }

            Cursor = Cursors.Default;
        }

        private void listViewAusgabewerte_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            ValidateSpaltenanzahl();
        }

        /// <summary>
        /// Finds the extra column for the row being deleted. Column 0 must equal
        /// TabellenDisplayName, and columns 1 and 2 joined with ", " must equal DisplayName: "X"
        /// and "Y" match "X, Y". Only the first match is removed.
        /// </summary>
        private void grid_BeforeDelete(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
        {
            if (isFill)
                return;

            DataRow view = ((DataRowView)grid[grid.Row]).Row;
            Viewer.ViewdefinitionSpalte viewDefSpalte = null;
            foreach (Viewer.ViewdefinitionSpalte viewDef in listElementwerte)
            {
                String tableName = view[0].ToString();
                String nameSpalteUInder = view[1].ToString() + ", " + view[2].ToString();
                if (tableName.Equals(viewDef.TabellenDisplayName) && nameSpalteUInder.Equals(viewDef.DisplayName))
                {
                    viewDefSpalte = viewDef;
                    break;
                }
            }
            if (viewDefSpalte != null)
                listElementwerte.Remove(viewDefSpalte);
        }

        private void chkMitUnterverzeichnissen_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling subfolder search rescans immediately.
            FillListDBFiles();
        }

        private Viewer.Massenauswertung ErzeugeOptions()
        {
            // Captures the current choices as options. Output values are stored only for columns
            // that have a list item, so not Information, in currentViewDef order with their check
            // state. Extra columns are stored with the SQL chosen for the current manager type.
            Viewer.Massenauswertung massOptions = new Viewer.Massenauswertung();
            massOptions.Datenbanktyp = cbDBTyp.Text;
            massOptions.Extension = tbDateiExtension.Text;
            massOptions.MitUnterverzeichnissen = chkMitUnterverzeichnissen.Checked;
            massOptions.Ausgabewerte = new List<Viewer.MassenauswertungAusgabewerte>();

            foreach (Viewer.ViewdefinitionSpalte viewDefSpalte in currentViewDef.Massenauswertung)
            {
                if (listViewAusgabewerte.Items.ContainsKey(viewDefSpalte.Name))
                {
                    Viewer.MassenauswertungAusgabewerte e = new Viewer.MassenauswertungAusgabewerte();
                    e.Name = viewDefSpalte.Name;
                    e.Visible = listViewAusgabewerte.Items[viewDefSpalte.Name].Checked;
                    massOptions.Ausgabewerte.Add(e);
                }
            }

            massOptions.Erweitert = new List<Viewer.MassenauswertungErweitert>();
            foreach (Viewer.ViewdefinitionSpalte viewDefSpalte in listElementwerte)
            {
                Viewer.MassenauswertungErweitert e = new Viewer.MassenauswertungErweitert();
                e.Tabelle = viewDefSpalte.TabellenDisplayName;
                e.Spalte = viewDefSpalte.DisplayName;
                e.Element = viewDefSpalte.Variablenname;
                e.Name = viewDefSpalte.Name;
                e.SQL = SqlHelper.GetSuitableSqlStatement(viewDefSpalte.Abfrage, DbManagerType);
                e.IsViewSpalte = viewDefSpalte.IsViewSpalte;
                e.UnitReference = viewDefSpalte.UnitReference;
                e.Unit = viewDefSpalte.Unit;
                massOptions.Erweitert.Add(e);
            }

            return massOptions;
        }

        private void btnSpeichern_Click(object sender, EventArgs e)
        {
            // Without an earlier options file, the default name is built from today's date.
            if (String.IsNullOrEmpty(lastEinstellungenFilename))
                saveEinstellungenDialog.FileName = @"HE-Massenausw-" + DateTime.Now.ToString(@"yyyyMMdd");
            else
                saveEinstellungenDialog.FileName = lastEinstellungenFilename;

            if (saveEinstellungenDialog.ShowDialog() == DialogResult.OK)
            {
                lastEinstellungenFilename = saveEinstellungenDialog.FileName;
                Viewer.Massenauswertung massOptions = ErzeugeOptions();
                massOptions.SaveToFile(lastEinstellungenFilename);
            }
        }

        private void btnLaden_Click(object sender, EventArgs e)
        {
            // Offers the last options file as the default name.
            openEinstellungenDialog.FileName = lastEinstellungenFilename;
            if (openEinstellungenDialog.ShowDialog() == DialogResult.OK)
            {
                lastEinstellungenFilename = openEinstellungenDialog.FileName;
                Viewer.Massenauswertung massOptions = Viewer.Massenauswertung.LoadFromFile(lastEinstellungenFilename);

                // Setting Text on the drop-down list selects the matching type. If the selection
                // changes, SelectedIndexChanged rebuilds the list and rescans before the saved
                // check states are applied below.
                cbDBTyp.Text = massOptions.Datenbanktyp;
                tbDateiExtension.Text = massOptions.Extension;
                // The subfolder flag is applied only when the file specifies it. A change raises
                // CheckedChanged and rescans.
                if (massOptions.MitUnterverzeichnissenSpecified)
                    chkMitUnterverzeichnissen.Checked = massOptions.MitUnterverzeichnissen;

                foreach (Viewer.MassenauswertungAusgabewerte ausgabewert in massOptions.Ausgabewerte)
                {
                    // Check states are matched by column name; names without a list item are
                    // ignored.
                    if (listViewAusgabewerte.Items.ContainsKey(ausgabewert.Name))
                        listViewAusgabewerte.Items[ausgabewert.Name].Checked = ausgabewert.Visible;
                }

                // Extra columns are replaced completely. Each is rebuilt with one SQL expression
                // holding the saved statement and starts visible; AfterErweitert then refreshes
                // the grid and checks the limits.
                listElementwerte.Clear();
                foreach (Viewer.MassenauswertungErweitert ergaenzend in massOptions.Erweitert)
                {
                    Viewer.ViewdefinitionSpalte viewDefSpalte = new Viewer.ViewdefinitionSpalte();
                    viewDefSpalte.TabellenDisplayName = ergaenzend.Tabelle;
                    viewDefSpalte.Variablenname = ergaenzend.Element;
                    viewDefSpalte.DisplayName = ergaenzend.Spalte;
                    viewDefSpalte.Visible = true;
                    viewDefSpalte.Name = ergaenzend.Name;
                    viewDefSpalte.Abfrage = new List<SingleSqlExpression>
                    {
                        new SingleSqlExpression()
                        {
                            Value = ergaenzend.SQL
                        }
                    };
                    viewDefSpalte.IsViewSpalte = ergaenzend.IsViewSpalte;
                    viewDefSpalte.UnitReference = ergaenzend.UnitReference;
                    viewDefSpalte.Unit = ergaenzend.Unit;
                    listElementwerte.Add(viewDefSpalte);
                }
                AfterErweitert();
            }
        }


    }
}
