/*
 * Loads a saved project settings file into the running viewer and reopens the windows it lists.
 * The form is shown read-only, and the file is checked against the current product both when the
 * form loads and again on confirm. On confirm, only the product entries for the current product
 * are applied, in this order: the ignore-zero-coordinates switch, chart windows built from the XML
 * chart definitions and database queries, longitudinal section windows, table windows, and report
 * chart selections. Most failures are collected as messages rather than stopping the load, and all
 * of them are shown together at the end.
 */
#region using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Evdania.Gis.Viewer;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Report;
using Evdania.Viewer.Core.Properties;

#endregion

namespace Evdania.Viewer.Core
{
    public class FrmProjEinstellungenLoad : FrmProjekteinstellungen
    {
        #region private fields

        /// <summary>
        /// Current viewer database, captured at construction; it runs the chart queries and opens
        /// the table windows.
        /// </summary>
        private DatenbankManager db;
        /// <summary>
        /// Chart definitions matched by their DisplayName attribute; if null, no chart window can
        /// be loaded.
        /// </summary>
        private XmlNodeList ganglinienDef;
        /// <summary>
        /// Report settings object that is changed in place when report chart entries are added.
        /// </summary>
        private ReportEinstellung reportEinst;
        private IContainer components;

        #endregion

        public FrmProjEinstellungenLoad()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Takes the viewer's current database and product name at construction time, so the load
        /// applies to whichever database is active when the form is created.
        /// </summary>
        public FrmProjEinstellungenLoad(Projekteinstellung projEinstellung, XmlNodeList xmlGanglinienDefinition,
            ReportEinstellung reportEinstellungen)
        {
            InitializeComponent();

            projekteinstellung = projEinstellung;
            db = ViewerManager.Manager.AktuelleDatenbank;
            aktuellesProdukt = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname;
            ganglinienDef = xmlGanglinienDefinition;
            reportEinst = reportEinstellungen;

            // The settings here come from the file and are only applied, so every input is locked
            // and the file picker is hidden.
            tbDateiname.ReadOnly = true;
            tbProjBezeichnung.ReadOnly = true;
            tbKommentar.ReadOnly = true;
            btnSelect.Visible = false;
            tbDateiname.Width = tbProjBezeichnung.Width;
            cbIgnoreKoordinate0.Enabled = false;
            rbtnNachtraeglDefinierteGLs.Enabled = false;
            rbtnVordefinierteGLs.Enabled = false;
        }


        /// <summary>
        /// Most failures for a single window are logged and collected in fehlerList, so the
        /// remaining windows still load. The form closes with OK even after an unexpected
        /// exception.
        /// </summary>
        protected override void btnGo_Click(object sender, EventArgs e)
        {
            // Checked again here, not only on load, so confirming without a usable entry for the
            // current product does nothing.
            if (!ValidateProjekteinstellung())
            {
                return;
            }

            ViewerManager.Manager.Cursor = Cursors.WaitCursor;

            List<string> fehlerList = new List<string>();

            try
            {
                // Ignoriere Koordinaten mit 0
                if (projekteinstellung.IgnoreKoordinate0 != ViewerManager.Manager.ViewManager.Ignoriere0Koordinaten)
                {
                    ViewerManager.Manager.Toggle0KoordsIgnoreChecked(projekteinstellung.IgnoreKoordinate0);
                }

                foreach (ProjekteinstellungProduktbezogeneEinstellungen prodBezEinstellung in projekteinstellung
                             .ProduktbezogeneEinstellungen)
                {
                    // Entries for other products are skipped; several entries for the current
                    // product would each be applied.
                    if (!prodBezEinstellung.Produkt.Equals(aktuellesProdukt))
                    {
                        continue;
                    }

                    // Ganglinienfenster laden
                    if (ganglinienDef != null)
                    {
                        foreach (TypDiagramm ganglinie in prodBezEinstellung.GanglinienFenster)
                        {
                            XmlNode selectedDefinition = null;
                            // Takes the first definition whose DisplayName equals the chart type;
                            // a chart type with no matching definition is skipped without a
                            // message.
                            foreach (XmlNode xmlNode in ganglinienDef)
                            {
                                if (xmlNode.Attributes["DisplayName"].Value.Equals(ganglinie.Ganglinientyp))
                                {
                                    selectedDefinition = xmlNode;
                                    break;
                                }
                            }

                            if (selectedDefinition != null)
                            {
                                string query = selectedDefinition.SelectSingleNode("SQL").InnerText;
                                string elementID = ganglinie.Name;
                                string konstante = ganglinie.Zusatzfeld;

                                // @1 becomes the element name and @2 the extra field, with every
                                // occurrence replaced; @2 stays in the query when the extra field
                                // is null.
                                if (query.Contains("@1"))
                                {
                                    query = query.Replace("@1", EscapeSqlLiteral(elementID));
                                }

                                if (query.Contains("@2") && konstante != null)
                                {
                                    query = query.Replace("@2", EscapeSqlLiteral(konstante));
                                }

                                DataTable queryData = new DataTable();
                                queryData.Load(db.DB.ReadSelect(query));

                                List<DataTable> listDataTable = new List<DataTable>
                                {
                                    queryData
                                };

                                // The optional second query's table is added only when it returns
                                // rows, but whether the chart is shown depends only on the first
                                // query.
                                XmlNode xmlNodeQuery2 = selectedDefinition.SelectSingleNode("SQL2");
                                if (xmlNodeQuery2 != null)
                                {
                                    string query2 = xmlNodeQuery2.InnerText;
                                    if (query2.Contains("@1"))
                                    {
                                        query2 = query2.Replace("@1", EscapeSqlLiteral(elementID));
                                    }

                                    if (query2.Contains("@2") && konstante != null)
                                    {
                                        query2 = query2.Replace("@2", EscapeSqlLiteral(konstante));
                                    }

                                    DataTable queryData2 = new DataTable();
                                    queryData2.Load(db.DB.ReadSelect(query2));
                                    if (queryData2 != null && queryData2.Rows.Count > 0)
                                    {
                                        listDataTable.Add(queryData2);
                                    }
                                }

                                if (queryData.Rows.Count > 0)
                                {
                                    try
                                    {
                                        int typeWachs = -1;
                                        HelperClass.TryGetElementtypNummer(elementID, aktuellesProdukt, selectedDefinition,
                                            out typeWachs);

                                        new UcShowGraph(listDataTable, elementID, konstante, db.Basename,
                                            ViewerManager.Manager.IsGLmitKonstanten, selectedDefinition, typeWachs,
                                            ViewerManager.Manager.AktuelleDatenbank).PlaceUserControl();
                                    }
                                    catch (Exception ex)
                                    {
                                        Logger.Log.Message(ex.ToString());
                                        fehlerList.Add(elementID + ": " + ex.Message);
                                    }
                                }
                                else
                                {
                                    fehlerList.Add(Resources.Ganglinie + ": " + ganglinie);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without chart definitions, a single message is added for each applied
                        // product entry, whatever the number of charts it lists.
                        fehlerList.Add(Resources.ProjDateiFehlerGanglinie);
                    }


                    // Längsschnitte laden
                    foreach (TypLaengsschnitt laengsschnitt in prodBezEinstellung.LaengsschnittFenster)
                    {
                        try
                        {
                            if (IsLaengsschnittValid(laengsschnitt.Knotenliste, laengsschnitt.Kantenliste))
                            {
                                LaengsschnittLauncher laengsschnittLauncher = new LaengsschnittLauncher(laengsschnitt);
                                UcShowLaengsschnitt showLaengsschnitt = new UcShowLaengsschnitt(
                                        ViewerManager.Manager.MainForm,
                                        laengsschnittLauncher,
                                        new System.IO.FileInfo(db.Dateiname),
                                        db.CurrentMode.Programmname);
                                showLaengsschnitt.DoSetCustromUcManager(ViewerManager.Manager.ucTreeView.UcManagerDelegate);
                                showLaengsschnitt.Database = db.Dateiname;
                                showLaengsschnitt.PlaceUserControl();
                            }
                            else
                            {
                                fehlerList.Add(laengsschnitt.Name);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Message(ex.ToString());
                            fehlerList.Add(Resources.ProjDateiFehlerLaengsschnitt);
                            // After the first exception, the remaining longitudinal sections of
                            // this product entry are skipped, while tables and report settings are
                            // still loaded.
                            break;
                        }
                    }


                    // Selektion
                    SelectionTabelleNetz selektion = new SelectionTabelleNetz(null, ViewerManager.Manager.ViewManager);

                    // Tabellen laden
                    foreach (TypTabelle tabelle in prodBezEinstellung.TabellenFenster)
                    {
                        try
                        {
                            UcShowTable showTable = db.ShowTable(tabelle.Name, tabelle.Tabellentitel, tabelle.Art,
                                selektion);
                            // A null window is skipped without a message; each opened window is
                            // also registered in the database's window list.
                            if (showTable != null)
                            {
                                showTable.PlaceUserControl();
                                db.fensterListe.Add(showTable);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.Log.Message(ex.ToString());
                            fehlerList.Add(Resources.Tabelle + ": " + tabelle);
                        }
                    }

                    // Berichtseinstellungen
                    if (prodBezEinstellung.Berichtseinstellungen != null)
                    {
                        AddBerichtEinstellungenDotSpatial(prodBezEinstellung, fehlerList);
                    }
                }


                if (fehlerList.Count > 0)
                {
                    // The leading newline plus one newline per entry leaves a blank line after the
                    // info text, so ["A","B"] gives "\n\nA\nB".
                    string fehlerText = "\n";
                    foreach (string fehler in fehlerList)
                    {
                        fehlerText = fehlerText + "\n" + fehler;
                    }

                    MessageBox.Show(Resources.ProjDateiLoadInfo + fehlerText, Resources.Info,
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                Logger.Log.Message(ex);
                // Resets the cursor before the message box so the box is not shown under the wait
                // cursor.
                ViewerManager.Manager.Cursor = Cursors.Default;
                MessageBox.Show(ex.Message);
            }

            ViewerManager.Manager.Cursor = Cursors.Default;
            DialogResult = DialogResult.OK;
        }


        /// <summary>
        /// Doubles single quotes so the value fits inside a quoted SQL literal, so K'1 becomes
        /// K''1. A null value stays null.
        /// </summary>
        private static string EscapeSqlLiteral(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }


        /// <summary>
        /// Copies the report's own-chart-definition flag, then adds only those report charts whose
        /// name is a node or edge in the current network view. Charts not found there are reported
        /// through meldungen.
        /// </summary>
        private void AddBerichtEinstellungenDotSpatial
            (ProjekteinstellungProduktbezogeneEinstellungen prodBezEinst, List<string> meldungen)
        {
            reportEinst.mitEigenerGLDef = prodBezEinst.Berichtseinstellungen.mitNachtraeglichDefiniertenGLs;
            ViewerLayerManager manager = (ViewerLayerManager) ViewerManager.Manager.ViewManager.LayerManager;
            HashSet<string> knoten = manager.GetNetzansichtNodes();
            HashSet<string> kanten = manager.GetNetzansichtEdges();

            foreach (TypDiagramm type in prodBezEinst.Berichtseinstellungen.GanglinienBericht)
            {
                if (knoten.Contains(type.Name) ||
                    kanten.Contains(type.Name))
                {
                    AddReportEinstellung(type);
                }
                else
                {
                    meldungen.Add(Resources.GanglinieBericht + ": " + type);
                }
            }
        }


        /// <summary>
        /// Fügt gegebenen Typ von Ganglinie zu den selektierten Ganglinie hinzu.
        /// </summary>
        /// <param name="type"></param>
        private void AddReportEinstellung(TypDiagramm type)
        {
            TypDiagrammausgabe typAusgabe = new TypDiagrammausgabe();
            typAusgabe.Ganglinientyp = type.Ganglinientyp;
            typAusgabe.Name = type.Name;
            typAusgabe.Abschnittsname = type.Abschnittsname;

            // An entry counts as present when Name and Abschnittsname match. The chart type is not
            // compared: a section has one chart, and the report takes each entry of the section once.
            bool istEnthalten = false;
            foreach (TypDiagrammausgabe selGL in reportEinst.listNachtrSelectedGLs)
            {
                // Both names are compared with ordinal, case-sensitive Equals, so names differing
                // only in case count as separate entries.
                if (selGL.Name.Equals(typAusgabe.Name) && selGL.Abschnittsname.Equals(typAusgabe.Abschnittsname))
                {
                    istEnthalten = true;
                    break;
                }
            }

            if (!istEnthalten)
            {
                reportEinst.listNachtrSelectedGLs.Add(typAusgabe);
            }
        }


        protected override void btnHelp_Click(object sender, EventArgs e)
        {
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.ProjEinstellLaden);
        }

        /// <summary>
        /// If no entry fits the current product, shows the file name with a notice and closes
        /// before the base form's load logic runs.
        /// </summary>
        private void FrmProjEinstellungenLoad_Load(object sender, EventArgs e)
        {
            if (ValidateProjekteinstellung())
            {
                btnGo.Text = Resources.EinstellungenLaden;
                FrmProjEinstellungen_Load(sender, e);
            }
            else
            {
                MessageBox.Show(projekteinstellung.Dateiname + "\n\n" + Resources.ProjEinstDateiHierNichtAnwendbar,
                    Resources.Info, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                Close();
            }
        }

        /// <summary>
        /// Valid only when settings exist, have at least one product entry, and the base class
        /// finds an entry for the current product.
        /// </summary>
        private bool ValidateProjekteinstellung()
        {
            if (projekteinstellung == null ||
                projekteinstellung.ProduktbezogeneEinstellungen.Count() == 0)
            {
                return false;
            }

            if (GetProjEinstellungFuerAktuellesProdukt() == null)
            {
                return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Hooks up the Load handler, which both constructors depend on for validation and base
        /// setup.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmProjEinstellungenLoad));
            SuspendLayout();
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Name = "FrmProjEinstellungenLoad";
            Load += new EventHandler(FrmProjEinstellungenLoad_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
