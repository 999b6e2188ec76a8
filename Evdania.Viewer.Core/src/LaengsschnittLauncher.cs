/*
 * Builds and serves the chart data for one longitudinal section through a pipe network. The SQL
 * templates come from the /Viewdefinition/Netzansicht/Laengsschnitt node of the current view
 * configuration, and the "@1" marker in each template is replaced by an edge or node name.
 * ReadData runs the edge query for each edge and then the node query for each node. It fills a
 * DataSet with bottom, profile top, water level, manhole and upper-height series that share one
 * cumulative distance axis. Loading happens lazily through GetLaengsschnittData or the Y range
 * properties. SetzeAktuellerWasserstand then overwrites the water table in place, so it needs a
 * loaded dataset and the flow-direction list that ReadData fills. ReadInsertSameData adds
 * water-level series from other open databases and records each database path it uses, so a
 * database is added only once.
 */
namespace Evdania.Viewer.Core
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Xml;
    using System.Linq;
    using System.Windows.Forms;
    using Evdania.Gui.Controls;
    using Evdania.IO.Logger;
    using Evdania.Gis.Base;
    using Evdania.Gis.Viewer;

    /// <summary>
    /// Selbsterklärend
    /// </summary>
    public class LaengsschnittLauncher : IEvdaniaLaengssschnittLauncher
    {
        /// <summary>
        /// Definition des darzustellenden Längsschnitts
        /// </summary>
        private TypLaengsschnitt lsDefinition;

        /// <summary>
        /// XmlNode welcher die Parameter für die Darstellung des Längsschnitts enthält
        /// <remarks>
        /// /Viewdefinition/Netzansicht/Laengsschnitt
        /// </remarks>
        /// </summary>
        private System.Xml.XmlNode nodeLaengsschnitt;

        /// <summary>
        /// Holds the tables built by ReadData; it stays null until the first load and is replaced
        /// on every reload.
        /// </summary>
        private DataSet dataset;

        /// <summary>
        /// The MaxValue start value marks the range as not yet loaded; YMinValue tests for it to
        /// trigger ReadData.
        /// </summary>
        private double yMin = double.MaxValue;

        /// <summary>
        /// The MinValue start value plays the same role for YMaxValue.
        /// </summary>
        private double yMax = double.MinValue;

        /// <summary>
        /// Platzhalter für das Wasserstandssignal
        /// </summary>
        private string Wasserstand;

        /// <summary>
        /// Präfix des Wasserstand-Flags im Globus, um gezielt die Wasserstandsinformationen auf dem Längsschnitt anzapassen
        /// </summary>
        private string WasserstandPrefix = "Wasserstand_"; //// Zum Initialisieren des WasserstandNameBezeichnungTables (Sonderaufgabe XT/XS)  // Hinweis TFS 7214, TFS 7215

        /// <summary>
        /// Eine Liste mit Datenbankpfaden, um festzustellen ob ein Datenbankpfad schon verwendet wird. Siehe Aufgabe 5193
        /// </summary>
        private HashSet<string> datenbankPfade = new HashSet<string>();

        /// <summary>
        /// Markiert wie die Pfeile an den Kanten dargestellt werden und ob sie bei der Berechnung der Geßichtslinienverlust Grenze berücksichtigt werden.
        /// </summary>
        private List<bool> InFließrichtung;

        /// <summary>
        /// Initializes a new instance of the <see cref="LaengsschnittLauncher"/> class
        /// </summary>
        /// <param name="laengsschnittDef">Definition des darzustellenden Laengsschnitts</param>
        public LaengsschnittLauncher(TypLaengsschnitt laengsschnittDef)
        {
            // Ist der Wert null, muss die Netzview-Konfig fehlerhaft sein, da man hier schon nicht mehr ohne Config arbeiten kann!
            this.nodeLaengsschnitt = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt");
            // Every later query and title lookup reads this node, so construction fails when the
            // configuration lacks it.
            if (this.nodeLaengsschnitt == null)
            {
                throw new InvalidOperationException();
            }

            this.lsDefinition = laengsschnittDef;

            // The launcher's own database is recorded first, so ReadInsertSameData never adds it
            // as an extra series.
            this.datenbankPfade.Add(ViewerManager.Manager.AktuelleDatenbank.Dateiname);

            // Initialisieren TabellenName des Wasserstand_Flags
            this.Wasserstand = this.WasserstandPrefix + HelperClassLaengsschnitt.GetTableNameIntern(ViewerManager.Manager.AktuelleDatenbank.Basename);
        }

        /// <summary>
        /// Setzt die aktuellen Wasserstände entsprechend dem aktuellen Netzzustand
        /// </summary>
        /// <param name="animation">Hinweis TFS 3681: Animation-Objekt welches den Netzzustand repräsentiert</param>
        public void SetzeAktuellerWasserstand(Animation animation)
        {
            // Hinweis TFS 3681: Wasserstände werden nun in Längsschnitt-Tabelle eingetragen, statt wie vorher in Querprofil-Tabelle.
            var elemente = animation.GetLaengsschnittData(this.lsDefinition.Kantenliste, this.InFließrichtung);
            // Each element is matched by position to a pair of rows: element i writes row 2i for
            // the upper end and row 2i+1 for the lower end. For example, the third element (i = 2)
            // writes rows 4 and 5. An end without a value keeps the level it already had.
            int i = 0;
            DataTable table = this.dataset.Tables[this.Wasserstand];
            foreach (var ant in elemente)
            {
                if (ant.oben.HasValue)
                {
                    table.Rows[i * 2][1] = ant.oben.Value;
                }

                if (ant.unten.HasValue)
                {
                    table.Rows[(i * 2) + 1][1] = ant.unten.Value;
                }

                i++;
            }
        }

        #region private methods

        /// <summary>
        /// Selbsterklärend
        /// </summary>
        private void ReadData()
        {
            // Both templates must contain the "@1" marker that each edge or node name replaces.
            var sqlKante = this.nodeLaengsschnitt.SelectSingleNode("SQLKante").InnerText;
            var sqlKnoten = this.nodeLaengsschnitt.SelectSingleNode("SQLKnoten").InnerText;
            this.dataset = new DataSet();
            // The flow-direction list is rebuilt on every reload, so it always matches the edges
            // of the latest load.
            InFließrichtung = new List<bool>();

            // The bottom, profile, upper-height and water tables all use the columns X (distance
            // from the section start) and Y (height), which is the pair a series plot needs.
            var tableSohle = new DataTable("Sohle");
            tableSohle.Columns.Add("X", typeof(double));
            tableSohle.Columns.Add("Y", typeof(double));
            this.dataset.Tables.Add(tableSohle);

            var tableProfil = new DataTable("Profil");
            tableProfil.Columns.Add("X", typeof(double));
            tableProfil.Columns.Add("Y", typeof(double));
            this.dataset.Tables.Add(tableProfil);

            var tableHe = new DataTable("ObereHoehe");
            tableHe.Columns.Add("X", typeof(double));
            tableHe.Columns.Add("Y", typeof(double));
            this.dataset.Tables.Add(tableHe);

            // Tabelle für Wasserstände (nachzulesen in Aufgabe 3681)
            var tableWasserstand = new DataTable(this.Wasserstand);
            tableWasserstand.Columns.Add("X", typeof(double));
            tableWasserstand.Columns.Add("Y", typeof(double));
            this.dataset.Tables.Add(tableWasserstand);

            // In this table Y is the node's upper height, read from query column 2, and Y1 is the
            // lower value from column 1; Deckel and Gelaende may be DBNull.
            var tableKnoten = new DataTable("Schacht");
            tableKnoten.Columns.Add("X", typeof(double));
            tableKnoten.Columns.Add("Y", typeof(double));
            tableKnoten.Columns.Add("Y1", typeof(double));
            tableKnoten.Columns.Add("ElementtypNr", typeof(int));
            tableKnoten.Columns.Add("Deckel", typeof(double));
            tableKnoten.Columns.Add("Gelaende", typeof(double));
            this.dataset.Tables.Add(tableKnoten);

            // Holds one row per edge that the query found, with its length, its two bottom
            // heights, its profile height and its element type.
            var tableTransport = new DataTable("Transportelement");
            tableTransport.Columns.Add("IsInFliessrichtung", typeof(bool));
            tableTransport.Columns.Add("Laenge", typeof(double));
            tableTransport.Columns.Add("SohleOben", typeof(double));
            tableTransport.Columns.Add("SohleUnten", typeof(double));
            tableTransport.Columns.Add("Profilhoehe", typeof(double));
            tableTransport.Columns.Add("ElementtypNr", typeof(int));
            this.dataset.Tables.Add(tableTransport);

            ////Kante
            double l = 0;
            // Holds the cumulative start distance of each edge, plus the total at the end.
            // The knot loop indexes it by node position, which assumes one node more than there
            // are edges.
            List<double> summedDistance = new List<double>();
            foreach (var kante in this.lsDefinition.Kantenliste)
            {
                // Single quotes in the name are doubled, so the name stays inside a quoted string
                // literal in the SQL text.
                string strsql = sqlKante.Replace("@1", kante.Replace("'", "''"));
                var reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(strsql);
                // The start distance is recorded for every edge; missing edges add no length.
                summedDistance.Add(l);
                // When an edge is not found, it adds no rows, no length and no flow-direction
                // entry, although its start distance is still recorded.
                if (reader.Read())
                {
                    double dLaenge = reader.GetDouble(3);
                    double dProfilHoehe = reader.GetDouble(4);
                    bool inFliessrichtunge = true;
                    double dsoh1, dsoh2, dw1, dw2;

                    // For an edge in flow direction, columns 5 and 6 give the bottom at the start
                    // and end, and columns 7 and 8 give the water levels at those ends. A missing
                    // water level falls back to the bottom height at that end.
                    if (HelperClassLaengsschnitt.TryGetIsKanteMitFliessrichtung(kante, this.lsDefinition.Knotenliste, this.lsDefinition.Kantenliste, ViewerManager.Manager.LaengsschnittNetzansicht))
                    {
                        this.InFließrichtung.Add(true);
                        dsoh1 = reader.GetDouble(5);
                        dsoh2 = reader.GetDouble(6);
                        if (reader.IsDBNull(7))
                        {
                            dw1 = dsoh1;
                        }
                        else
                        {
                            dw1 = reader.GetDouble(7);
                        }

                        if (reader.IsDBNull(8))
                        {
                            dw2 = dsoh2;
                        }
                        else
                        {
                            dw2 = reader.GetDouble(8);
                        }
                    }
                    else
                    {
                        // Against flow direction, the column pairs are read the other way round.
                        // For example, if column 5 holds 101.2 and column 6 holds 100.8, then
                        // dsoh1 becomes 100.8 and dsoh2 becomes 101.2, so the first value always
                        // belongs to the edge's start along the section.
                        this.InFließrichtung.Add(false);
                        inFliessrichtunge = false;
                        dsoh1 = reader.GetDouble(6);
                        dsoh2 = reader.GetDouble(5);
                        if (reader.IsDBNull(8))
                        {
                            dw1 = dsoh1;
                        }
                        else
                        {
                            dw1 = reader.GetDouble(8);
                        }

                        if (reader.IsDBNull(7))
                        {
                            dw2 = dsoh2;
                        }
                        else
                        {
                            dw2 = reader.GetDouble(7);
                        }
                    }

                    int elemTypNr = reader.GetInt32(9);

                    // Each edge adds two points at distances l and l + length. For edges of length
                    // 40 and 25, the bottom rows get X values 0 and 40, then 40 and 65.
                    DataRow dr = this.dataset.Tables["Sohle"].NewRow();
                    dr[0] = l;
                    dr[1] = dsoh1;
                    this.dataset.Tables["Sohle"].Rows.Add(dr);
                    dr = this.dataset.Tables["Sohle"].NewRow();
                    dr[0] = l + dLaenge;
                    dr[1] = dsoh2;
                    this.dataset.Tables["Sohle"].Rows.Add(dr);

                    // The profile top is the bottom height plus the profile height at each end.
                    dr = this.dataset.Tables["Profil"].NewRow();
                    dr[0] = l;
                    dr[1] = dsoh1 + dProfilHoehe;
                    this.dataset.Tables["Profil"].Rows.Add(dr);
                    dr = this.dataset.Tables["Profil"].NewRow();
                    dr[0] = l + dLaenge;
                    dr[1] = dsoh2 + dProfilHoehe;
                    this.dataset.Tables["Profil"].Rows.Add(dr);

                    // These water rows are the pairs that SetzeAktuellerWasserstand overwrites
                    // later.
                    dr = this.dataset.Tables[this.Wasserstand].NewRow();
                    dr[0] = l;
                    dr[1] = dw1;
                    this.dataset.Tables[this.Wasserstand].Rows.Add(dr);
                    dr = this.dataset.Tables[this.Wasserstand].NewRow();
                    dr[0] = l + dLaenge;
                    dr[1] = dw2;
                    this.dataset.Tables[this.Wasserstand].Rows.Add(dr);

                    dr = this.dataset.Tables["Transportelement"].NewRow();
                    dr["IsInFliessrichtung"] = inFliessrichtunge;
                    dr["Laenge"] = dLaenge;
                    dr["SohleOben"] = dsoh1;
                    dr["SohleUnten"] = dsoh2;
                    dr["Profilhoehe"] = dProfilHoehe;
                    dr["ElementtypNr"] = elemTypNr;
                    this.dataset.Tables["Transportelement"].Rows.Add(dr);

                    // The running distance advances only for edges that were found.
                    l += dLaenge;
                }

                reader.Close();
            }

            //// Letzten Eintrag "Summe alles bisherigen Endabstände" in Liste "summedDistance" eintragen
            summedDistance.Add(l);

            // The index i advances for every node, found or not, so node i is always placed at
            // summedDistance[i]. With the edge lengths 40 and 25, the nodes sit at 0, 40 and 65.
            int i = 0;
            foreach (var knoten in this.lsDefinition.Knotenliste)
            {
                string strsql = sqlKnoten.Replace("@1", knoten.Replace("'", "''"));
                var reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(strsql);
                if (reader.Read())
                {
                    // Column 1 is the lower value and column 2 the upper height; the Y range is
                    // taken from these two.
                    double dZu = reader.GetDouble(1);
                    double dHz = reader.GetDouble(2);
                    DataRow dr = this.dataset.Tables["Schacht"].NewRow();
                    // If the edge list has fewer entries than nodes-minus-one, this index can run
                    // past the end of summedDistance.
                    dr[0] = summedDistance[i];
                    dr[1] = dHz;
                    dr[2] = dZu;
                    dr[3] = reader.GetInt32(3);

                    // A query value of double.MaxValue is stored as DBNull, so the chart shows no
                    // cover height; the ground value below is handled the same way.
                    var deckel = reader.GetDouble(4);
                    dr[4] = DBNull.Value;
                    if (deckel != double.MaxValue)
                    {
                        dr[4] = deckel;
                    }

                    var gelaende = reader.GetDouble(5);
                    dr[5] = DBNull.Value;
                    if (gelaende != double.MaxValue)
                    {
                        dr[5] = gelaende;
                    }

                    this.dataset.Tables["Schacht"].Rows.Add(dr);

                    // yMin and yMax are not reset at the start of ReadData, so after a reload they
                    // hold the extremes of all loads so far.
                    this.yMin = Math.Min(dZu, this.yMin);
                    this.yMax = Math.Max(dHz, this.yMax);

                    // The upper-height series uses the same node distances as the Schacht table.
                    dr = this.dataset.Tables["ObereHoehe"].NewRow();
                    dr[0] = summedDistance[i];
                    dr[1] = dHz;
                    this.dataset.Tables["ObereHoehe"].Rows.Add(dr);
                }

                reader.Close();
                i++;
            }
        }

        #endregion

        #region ITItyLaengssschnittLauncher-Implementations

        /// <inheritdoc/>
        public string GetLaengsschnittTitle()
        {
            // Without a section name, the title is the DisplayName attribute followed by the first
            // and last node, for example "Name: A - B"; this path expects at least one node.
            if (string.IsNullOrEmpty(lsDefinition.Name))
            {
                return this.nodeLaengsschnitt.SelectSingleNode("@DisplayName").Value + ": " + this.lsDefinition.Knotenliste.First() + " - " + this.lsDefinition.Knotenliste.Last();
            }
            else
            {
                return this.lsDefinition.Name;
            }
        }

        /// <summary>
        /// Ermittelt die Anzahl der aktuell verwendeten Datenbanken (= Projekte) im ViewerManager
        /// </summary>
        /// <returns>Anzahl der Datenbanken</returns>
        public int GetDatenbankListeCount()
        {
            return ViewerManager.Manager.DatenbankListe.Count;
        }

        /// <inheritdoc/>
        public List<string> ListeNodes => this.lsDefinition.Knotenliste;

        /// <inheritdoc/>
        public List<string> ListeLinks => this.lsDefinition.Kantenliste;

        /// <inheritdoc/>
        public DataSet GetLaengsschnittData(bool forceReload)
        {
            // Both operands are evaluated, and either a missing dataset or forceReload triggers
            // ReadData.
            if ((this.dataset == null) | forceReload)
            {
                this.ReadData();
            }

            return this.dataset;
        }

        /// <inheritdoc/>
        public string GetNameWasserstandsTabelle()
        {
            return this.Wasserstand;
        }

        /// <inheritdoc/>
        public string FlagWasserstandPrefix => this.WasserstandPrefix;

        /// <inheritdoc/>
        public string TextXAchse
        {
            get
            {
                if (this.nodeLaengsschnitt != null)
                {
                    // Reads the axis label from the XAchse attribute of the section node; the
                    // constructor already ensures that the node exists.
                    return this.nodeLaengsschnitt.SelectSingleNode("@XAchse").Value;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <inheritdoc/>
        public string TextYAchse
        {
            get
            {
                if (this.nodeLaengsschnitt != null)
                {
                    return this.nodeLaengsschnitt.SelectSingleNode("@YAchse").Value;
                }
                else
                {
                    return string.Empty;
                }
            }
        }

        /// <inheritdoc/>
        public double YMinValue
        {
            get
            {
                // If no node row was read, the value stays at the MaxValue marker, so every access
                // runs ReadData again.
                if (this.yMin == double.MaxValue)
                {
                    this.ReadData();
                }

                return this.yMin;
            }
        }

        /// <inheritdoc/>
        public double YMaxValue
        {
            get
            {
                // The same applies here: while the MinValue marker remains, every access reloads
                // the data.
                if (this.yMax == double.MinValue)
                {
                    this.ReadData();
                }

                return this.yMax;
            }
        }

        /// <summary>
        /// Versucht einen Dataframe aus der Dataset zu entfernen
        /// </summary>
        /// <param name="dataSerieName">DataserieName des zu entfernenden Dataframes</param>
        /// <returns>Es wird angegeben ob die Entfernung erfolgreich war.</returns>
        public bool TryRemoveDatenreihe(string dataSerieName)
        {
            bool success = true;
            try
            {
                // Removing a table name that is not in the collection throws an exception, which
                // is logged and turned into a false result.
                this.dataset.Tables.Remove(dataSerieName);
            }
            catch (Exception ex)
            {
                success = false;
                Log.Message(ex);
            }

            return success;
        }

        /// <inheritdoc/>
        public bool IsFunctionInsertSameAvailable => true;

        /// <inheritdoc/>
        public bool IsFunctionRefreshAvailable => false;

        /// <inheritdoc/>
        public bool IsFunctionDeleteAvailable => true;

        /// <summary>
        /// Liest die Längsschnitt informationen anderer geöffneter Fenster aus und fügt die DataFrames zur dataset hinzu
        /// </summary>
        /// <param name="laengsschnittData">Projektdaten TypLaengschnitt</param>
        /// <param name="databasePath">Der Datenbankpfad zur aktuellen Datenbank</param>
        /// <param name="programName">Der Name des Programms</param>
        /// <returns>Die Anzahl der Dataframes die zum dataset hinzugefügt wurden.</returns>
        public int ReadInsertSameData(ref DataSet laengsschnittData, string databasePath, string programName)
        {
            int dataSerieCount = 0;
            // The wait cursor is shown for the whole loop over the open databases and is reset
            // before any warning appears.
            ViewerManager.Manager.Cursor = Cursors.WaitCursor;
            var warningMessages = new System.Text.StringBuilder();
            foreach (var datenbank in ViewerManager.Manager.DatenbankListe)
            {
                // Databases already used, including the launcher's own, are skipped; this also
                // blocks adding the same database twice across calls.
                if (!this.datenbankPfade.Contains(datenbank.Dateiname))
                {
                    XmlDocument config = null;
                    // The view configuration comes from the database's current mode if it matches
                    // programName, otherwise from the first view mode that matches; if none
                    // matches, the database is skipped.
                    if (datenbank.CurrentMode.Programmname.Equals(programName))
                    {
                        config = datenbank.CurrentMode.Config;
                    }
                    else
                    {
                        foreach (var modus in datenbank.ViewModi)
                        {
                            if (modus.Programmname.Equals(programName))
                            {
                                config = modus.Config;
                                break;
                            }
                        }
                    }

                    if (config != null && config.SelectSingleNode("/Viewdefinition/Netzansicht/Laengsschnitt") != null)
                    {
                        //// Fügt den aktuell überprüften Datenbankpfad der HashSet hinzu, so das er nicht nochmal überprüft wird.
                        this.datenbankPfade.Add(datenbank.Dateiname);

                        string WasserstandNameBezeichnungH = this.WasserstandPrefix + HelperClassLaengsschnitt.GetTableNameIntern(datenbank.Basename);
                        // When the base name is taken, numbered names are tried in order: if
                        // "Wasserstand_X" exists, "Wasserstand_X_1" is tried, then
                        // "Wasserstand_X_2", and so on until a free name is found.
                        int ind = 1;
                        while (laengsschnittData.Tables.Contains(WasserstandNameBezeichnungH))
                        {
                            //// Die Wasserstandsbezeichnung soll alle Datenbankfensternamen beinhalten. Da die Namen nur 20 Zeichen lang sein dürfen wird ein _ zeichen am ende gesetzt um datenbank.DatenbankName Wasserstand einzufügen.
                            //// versucht man 3x die gleiche Datenbank einzufügen wird die Wasserstandsbezeichnung mit _2 und _3 versehen.
                            WasserstandNameBezeichnungH = this.WasserstandPrefix + HelperClassLaengsschnitt.GetTableNameIntern(datenbank.Basename) + "_" + ind.ToString();
                            ind++;
                        }

                        if (!laengsschnittData.Tables.Contains(WasserstandNameBezeichnungH))
                        {
                            // Initialisiert den neuen Wasserstand mit seinem Name und den Spalten X und Y.
                            var validateMsg = this.ValidateLaengsschnittDef(datenbank);
                            if (!string.IsNullOrEmpty(validateMsg))
                            {
                                if (warningMessages.Length > 0)
                                {
                                    warningMessages.Append("\n\n");
                                }

                                warningMessages.Append(validateMsg);
                            }

                            DataTable tableWasserstand = new DataTable(WasserstandNameBezeichnungH);
                            tableWasserstand.Columns.Add("X", typeof(double));
                            tableWasserstand.Columns.Add("Y", typeof(double));
                            laengsschnittData.Tables.Add(tableWasserstand);

                            // Distances start again from 0, so this series shares the X axis of
                            // the section's own tables.
                            double l = 0d;

                            // Liest die Längsschnittkanten aus, berechnet die Entfernung zum Anfangsschacht und speichert die Daten in eine Tabelle.
                            foreach (var kante in this.lsDefinition.Kantenliste)
                            {
                                // This launcher's own SQL template runs against the other
                                // database, so the same edge names are looked up there.
                                string sql = nodeLaengsschnitt.SelectSingleNode("SQLKante").InnerText.Replace("@1", kante.Replace("'", "''"));

                                var reader = datenbank.DB.ReadSelect(sql);
                                double dLaenge = 0;

                                if (reader.Read())
                                {
                                    dLaenge = reader.GetDouble(3);
                                    double dsoh1, dsoh2, dw1, dw2;
                                    // Flow direction is decided from the current section and
                                    // network view, not from the other database, so both series
                                    // swap columns the same way.
                                    if (HelperClassLaengsschnitt.TryGetIsKanteMitFliessrichtung(kante, this.lsDefinition.Knotenliste, this.lsDefinition.Kantenliste, ViewerManager.Manager.LaengsschnittNetzansicht))
                                    {
                                        dsoh1 = reader.GetDouble(5);
                                        dsoh2 = reader.GetDouble(6);
                                        if (reader.IsDBNull(7))
                                        {
                                            dw1 = dsoh1;
                                        }
                                        else
                                        {
                                            dw1 = reader.GetDouble(7);
                                        }

                                        if (reader.IsDBNull(8))
                                        {
                                            dw2 = dsoh2;
                                        }
                                        else
                                        {
                                            dw2 = reader.GetDouble(8);
                                        }
                                    }
                                    else
                                    {
                                        dsoh1 = reader.GetDouble(6);
                                        dsoh2 = reader.GetDouble(5);
                                        if (reader.IsDBNull(8))
                                        {
                                            dw1 = dsoh1;
                                        }
                                        else
                                        {
                                            dw1 = reader.GetDouble(8);
                                        }

                                        if (reader.IsDBNull(7))
                                        {
                                            dw2 = dsoh2;
                                        }
                                        else
                                        {
                                            dw2 = reader.GetDouble(7);
                                        }
                                    }

                                    AddLaengsschnittRow(tableWasserstand, l, dLaenge, dw1, dw2);
                                }
                                else
                                {
                                    // A missing edge still adds its length, taken from the current
                                    // database, so later points keep their distances; its two
                                    // water values are stored as DBNull, which leaves a gap.
                                    dLaenge = this.GetExistingLength(sql);
                                    AddLaengsschnittRow(tableWasserstand, l, dLaenge, null, null);
                                }

                                reader.Close();
                                l = l + dLaenge;
                            }

                            // The count rises once per database added, not once per row.
                            dataSerieCount++;
                        }
                    }
                }
            }

            ViewerManager.Manager.Cursor = Cursors.Default;

            // All validation warnings are shown together in one message box after the loop.
            if (warningMessages.Length > 0)
            {
                MessageBox.Show(warningMessages.ToString(), Evdania.Viewer.Core.Properties.Resources.Warnung, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return dataSerieCount;
        }

        private void AddLaengsschnittRow(DataTable table, double entfernung, double laenge, double? wasserOben, double? wasserUnten)
        {
            // Writes two points, one at the start distance and one at start plus length; a null
            // water level is stored as DBNull.
            DataRow drOben = table.NewRow();
            drOben[0] = entfernung;
            drOben[1] = wasserOben.HasValue ? (object)wasserOben.Value : DBNull.Value;
            table.Rows.Add(drOben);
            DataRow drUnten = table.NewRow();
            drUnten[0] = (entfernung + laenge);
            drUnten[1] = wasserUnten.HasValue ? (object)wasserUnten.Value : DBNull.Value;
            table.Rows.Add(drUnten);
        }

        /// <summary>
        /// die Länge der Kante ermitteln, ohne berücksichtigung der Fliessrichtung
        /// </summary>
        /// <param name="sql">sql-Stament der Kante</param>
        /// <returns>Länge der gewünschten Kante</returns>
        private double GetExistingLength(string sql)
        {
            // Runs the query against the current database and returns 0 when no row comes back.
            var reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(sql);
            double laenge = 0;
            if (reader.Read())
            {
                laenge = reader.GetDouble(3);
            }

            reader.Close();
            return laenge;
        }

        /// <summary>
        /// Prüft ob die Netzansicht definition enthalten ist, dh knoten und kanten aus der markierung.lst auch im ewzmodell sind
        /// </summary>
        /// <param name="db">Derzeit geöffnete Datenbank</param>
        /// <returns>Fehlermeldung. Besteht aus den fehlenden Knoten bzw -Kanten.</returns>
        private string ValidateLaengsschnittDef(DatenbankManager db)
        {
            // Runs each edge and node query against the given database and collects the names that
            // return no row; an empty string means nothing is missing.
            string message = string.Empty;
            List<string> nodeList = new List<string>();
            List<string> linkList = new List<string>();
            // Each missing edge or node is collected by name; each reader opened here is closed
            // after its check.
            if (this.lsDefinition is not null)
            {
                foreach (var kante in this.lsDefinition.Kantenliste)
                {
                    var sqlKante = this.nodeLaengsschnitt.SelectSingleNode("SQLKante");

                    if (sqlKante is not null)
                    {
                        string sql = sqlKante.InnerText.Replace("@1", kante.Replace("'", "''"));

                        var reader = db.DB.ReadSelect(sql);
                        if (!reader.Read())
                        {
                            linkList.Add(kante);
                        }

                        reader.Close();
                    }
                }

                foreach (var knoten in this.lsDefinition.Knotenliste)
                {
                    var sqlKnoten = this.nodeLaengsschnitt.SelectSingleNode("SQLKnoten");

                    if (sqlKnoten is not null)
                    {
                        string sql = sqlKnoten.InnerText.Replace("@1", knoten.Replace("'", "''"));

                        var reader = db.DB.ReadSelect(sql);
                        if (!reader.Read())
                        {
                            nodeList.Add(knoten);
                        }

                        reader.Close();
                    }
                }
            }

            // The message starts with the database's base name, so each warning in
            // ReadInsertSameData shows which database it belongs to.
            var messageNodesKanten = HelperClassLaengsschnitt.CreateMessage_InvalidLaengsschnittDef(nodeList, linkList, Evdania.Viewer.Core.Properties.Resources.LS_NetzelementeNichtGefundenInDB);
            if (!string.IsNullOrEmpty(messageNodesKanten))
            {
                message = db.Basename + "\n" + messageNodesKanten;
            }

            return message;
        }

        /// <inheritdoc/>
        public IEvdaniaLaengsschnittNetzansicht GetLaengsschnittNetzansichtObj()
        {
            // Returns the network view shared through the viewer manager, which is the same object
            // used for the flow-direction checks above.
            return ViewerManager.Manager.LaengsschnittNetzansicht;
        }
        #endregion
    }
}
