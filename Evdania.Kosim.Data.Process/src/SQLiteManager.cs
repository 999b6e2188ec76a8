/*
 * Builds SQLite schemas from typed DataSet classes and copies DataSet tables into and out of a
 * .db3 file. CreateDBFromDataset fills a TableChange with, per table, each row property's original
 * name, its possibly shortened column name and its CLR type name, and TableChange turns that into
 * CREATE TABLE text with a primary key chosen by table name. Write derives the paths from the
 * project filename and creates the database. It then runs the sqlCommand statements, re-marks the
 * remaining DataSet rows as added, pushes each table through a data adapter and writes one
 * program-info row; Read opens fiFile and fills the tables back. The static Cat helpers build
 * comma-separated field and value lists for CreateTable and Insert, which run on sqlite_cmd, while
 * notes and errors collect in stringLog until WriteLogfile saves them.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Globalization;
using System.Text;
using System.Reflection;
using Evdania.Kosim.Data.Database;


namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// One column mapping as filled in by CreateDBFromDataset: alt holds the DataSet row property
    /// name, neu the name used in SQL, and datatype the CLR type name of the property.
    /// </summary>
    public class ColInfo
    {
        public string alt, neu;
        public string datatype;
        /// <summary>
        /// Set only by ColChange.AddId, for a column whose SQL name is exactly "id".
        /// </summary>
        public bool pk;
        public bool bNew;
        /// <summary>
        /// True when Add received differing old and new names, meaning the column was shortened or
        /// renamed.
        /// </summary>
        public bool bChanged;
    }

    /// <summary>
    /// The ordered column list of one table; the order of the Add calls is the column order later
    /// written into CREATE TABLE.
    /// </summary>
    public class ColChange
    {
        public List<ColInfo> columns = new List<ColInfo>();

        /// <summary>
        /// The names are compared with ordinal string equality, so "Index" against "KIndex" sets
        /// bChanged, while identical names leave it false.
        /// </summary>
        public void Add(string alt, string neu, string datatype)
        {
            ColInfo c = new ColInfo();
            if (alt != neu)
            {
                c.bChanged = true;
            }
            c.alt = alt;
            c.neu = neu;
            c.datatype = datatype;
            columns.Add(c);
        }

        /// <summary>
        /// The comparison is case-sensitive, so a column called "ID" stays unmarked; calling this
        /// again changes nothing further.
        /// </summary>
        public void AddId()
        {
            foreach (ColInfo c in columns)
            {
                if (c.neu == "id")
                {
                    c.pk = true;
                }
            }

        }

    }

    /// <summary>
    /// Holds the column mappings keyed by SQL table name, plus the message lists that
    /// CreateDBFromDataset fills from failed CREATE TABLE statements and later prints to the log.
    /// </summary>
    public class TableChange
    {
        /// <summary>
        /// The key is the SQL table name after any renaming, so a StoffparameterSonderbauwerk table
        /// is stored under its StoffparameterSBW form.
        /// </summary>
        public Dictionary<string, ColChange> tables = new Dictionary<string, ColChange>();
        public List<String> idAdded = new List<string>();
        public List<String> TokenUnknown = new List<string>();
        public List<String> TableNameToLong = new List<string>();





        /// <summary>
        /// The table must already be in tables, or the dictionary lookup throws
        /// KeyNotFoundException. Columns appear in insertion order, each followed by its SQL type,
        /// and a PRIMARY KEY clause chosen by table name ends the list. Example: Int32 columns
        /// Simulationstyp and ID plus a String column Bezeichnung in table T give "CREATE TABLE T
        /// (Simulationstyp INT,ID INT,Bezeichnung VARCHAR(30), PRIMARY KEY (Simulationstyp, ID));".
        /// </summary>
        public string CreateTable(string table)
        {
            string datatype;
            StringBuilder cb = new StringBuilder();
            ColChange t = this.tables[table];
            t.AddId();
            cb.AppendFormat("CREATE TABLE {0} (", table);
            bool first = true;
            for (int i = 0; i < t.columns.Count; i++)
            {
                // The switch matches the lowercased CLR type name: Double, Single, String and
                // DateTime hit their cases, and a name with no case of its own, such as "int32",
                // takes the default INT.
                switch (t.columns[i].datatype.ToLower())
                {
                    case "double":
                        datatype = "DOUBLE PRECISION"; break;
                    case "single":
                        datatype = "DOUBLE PRECISION"; break;
                    case "int":
                        datatype = "INT"; break;
                    case "long":
                        datatype = "INT"; break;
                    case "short":
                        datatype = "SMALLINT"; break;
                    case "bool":
                        datatype = "SMALLINT"; break;
                    case "string":
                        // A string column called Bezeichnung in any letter case gets 30
                        // characters; every other string column gets 256.
                        if (t.columns[i].neu.ToUpper() == "BEZEICHNUNG")
                        {
                            datatype = string.Format("VARCHAR({0})", 30); break;
                        }
                        else
                        {
                            datatype = string.Format("VARCHAR({0})", 256);
                        }
                        break;
                    case "datetime":
                        datatype = "TIMESTAMP"; break;
                    default:
                        datatype = "INT"; break;
                }
                if (first)
                {
                    first = false;
                }
                else
                {
                    cb.Append(",");
                }
                cb.Append(t.columns[i].neu);
                cb.Append(" ");
                cb.Append(datatype);
            }
            // Every key column named here must exist in the table; if one is missing the statement
            // fails when executed, and CreateDBFromDataset catches and logs that failure. Element
            // tables matched by exact name get a three-part key of Simulationstyp, their parent ID
            // and an index column.
            if (table == "PGanglinieElement")
            {
                cb.Append(", PRIMARY KEY (Simulationstyp, IDPGanglinie, KIndex)");
            }
            else
                if (table == "KennlinieElement")
                {
                    cb.Append(", PRIMARY KEY (Simulationstyp, IDKennlinie, X)");
                }
                else
                    if (table == "StoffRWElement")
                    {
                        cb.Append(", PRIMARY KEY (Simulationstyp, IDStoffRW, idStoffgroesse)");
                    }
                    else
                        if (table == "StoffTWElement")
                        {
                            cb.Append(", PRIMARY KEY (Simulationstyp, IDStoffTW, idStoffgroesse)");
                        }
                        else
                            if (table == "StoffparameterSBWElement")
                            {
                                cb.Append(", PRIMARY KEY (Simulationstyp, IDStoffparameterSonderbauwerk, idStoffgroesse)");
                            }
                            else
                                if (table == "LeistungsstufeElement")
                                {
                                    cb.Append(", PRIMARY KEY (Simulationstyp, IDLeistungsstufe, KIndex)");
                                }
                                else
                                    if (table.EndsWith("Bilanz")||table.EndsWith("BilanzSG"))
                                    {
                                        cb.Append(", PRIMARY KEY (Simulationstyp, ID, IDRechenlauf)");
                                    }
                                    else
                                    {
                                        // All other tables are keyed on Simulationstyp and ID
                                        // together.
                                        cb.Append(", PRIMARY KEY (Simulationstyp, ID)");
                                    }
            cb.Append(");");

            return cb.ToString();
        }
    }

    public class SQLiteManager : SQLDatenbankManager

    {
        /// <summary>
        /// Keeps the manager whose Filename, DataSets and version numbers Read and Write rely on;
        /// sqliteManager points back at this instance.
        /// </summary>
        internal SQLiteManager(ProcessManager manager)
        {
            this.extension = "db3";
            this.manager = manager;
            sqliteManager = this;
            
        }

        /// <summary>
        /// Database wrapper shared by Read and Write; each of them opens or creates it and closes
        /// it at the end.
        /// </summary>
        private DirectSQliteDatabase datenbank = new DirectSQliteDatabase();

        StreamWriter swCS;
        /// <summary>
        /// These defaults are overwritten by InitLog at the start of every Read and Write.
        /// </summary>
        private string databasename = @"d:\kosim-test.fdb";
        private string logfile = @"d:\kosim-fdb.log";
        private string csfile = @"d:\kosim-fdb.cs";
        /// <summary>
        /// Collects log text across CreateDBFromDataset and Write; WriteLogfile saves it only when
        /// it is not empty.
        /// </summary>
        StringWriter stringLog = new StringWriter();

        /// <summary>
        /// Derives the output paths from the project file. For C:\p\proj.kos the database becomes
        /// C:\p\proj.db3 and the log C:\p\DB3-Change.log.
        /// </summary>
        private void InitLog()
        {
            FileInfo fi = new FileInfo(manager.Filename);
            // For C:\p\proj.kos, Extension ".kos" is found at index 9, and removing its 4
            // characters there leaves C:\p\proj.
            int p = fi.FullName.LastIndexOf(fi.Extension);
            StringBuilder s = new StringBuilder(fi.FullName.Remove(p, fi.Extension.Length));
            databasename = s + ".db3";

            // Name "proj.kos" starts at index 5; removing its 8 characters leaves the folder C:\p\
            // to which the log name is appended.
            int pn = fi.FullName.LastIndexOf(fi.Name);
            s = new StringBuilder(fi.FullName.Remove(pn, fi.Name.Length));
            logfile = s + "DB3-Change.log";

        }

        #region Lesen

        /// <summary>
        /// Returns true in every case, since each per-table failure is swallowed.
        /// </summary>
        internal bool Read()
        {
            InitLog();
            // Replaces the path InitLog derived with fiFile's full path, so on reading InitLog
            // only sets logfile.
            databasename = this.fiFile.FullName;
            datenbank.Open(databasename);
            // Every public property name of the process DataSet is tried as a table name; for a
            // name that is not a table the indexer returns null, Clear throws and the empty catch
            // moves on, so only real tables are emptied.
            foreach (PropertyInfo pi in manager.dsKosimProcess.GetType().GetProperties())
            {
                try
                {
                    manager.dsKosimProcess.Tables[pi.Name].Clear();
                }
                catch (Exception)
                {                    
                }
            }
            // The names come from the inventory DataSet's properties while the rows go into the
            // process DataSet's table of the same name; a name with no matching table in either
            // place throws and is skipped without a log entry.
            foreach (PropertyInfo pi in manager.dsKosimInventory.GetType().GetProperties())
            {
                try
                {
                    datenbank.GetDataAdapter(pi.Name).Fill(manager.dsKosimProcess.Tables[pi.Name]);
                    datenbank.Commit();

                }
                catch (Exception)
                {                    
                }
            }
            datenbank.Close();
            return true;


        }

        #endregion

        #region Schreiben

        /// <summary>
        /// die Hauptschleife bei schreiben
        /// </summary>
        internal void Write()
        {
            // InitLog must run first, because Create uses the databasename it derives from the
            // project file.
            InitLog();
            datenbank.Create(databasename);
            // All statements from sqlCommand run before any rows are written; CreateDBFromString
            // does not catch, so a failing statement ends Write here with an exception.
            CreateDBFromString(datenbank);

            SQLiteDataAdapter aktDataAdapter = null;
            foreach (PropertyInfo pi in manager.dsKosimProcess.GetType().GetProperties())
            {
                // Names of properties that belong to DataSet itself are excluded; every other
                // public property is taken as a table name, and one that is not a table fails
                // inside the try below and is logged.
                if (!pi.Name.Equals("SchemaSerializationMode") &&
                    !pi.Name.Equals("Tables") &&
                    !pi.Name.Equals("Relations") &&
                    !pi.Name.Equals("RemotingFormat") &&
                    !pi.Name.Equals("CaseSensitive") &&
                    !pi.Name.Equals("DefaultViewManager") &&
                    !pi.Name.Equals("EnforceConstraints") &&
                    !pi.Name.Equals("DataSetName") &&
                    !pi.Name.Equals("Namespace") &&
                    !pi.Name.Equals("Prefix") &&
                    !pi.Name.Equals("ExtendedProperties") &&
                    !pi.Name.Equals("HasErrors") &&
                    !pi.Name.Equals("IsInitialized") &&
                    !pi.Name.Equals("Locale") &&
                    !pi.Name.Equals("Site") &&
                    !pi.Name.Equals("Container") &&
                    !pi.Name.Equals("DesignMode")
                    )
                {
                    try
                    {
                        aktDataAdapter = datenbank.GetDataAdapter(pi.Name);
                        // The rows are copied to an array first because AcceptChanges on a deleted
                        // row removes it from the Rows collection, which would disturb a direct
                        // enumeration.
                        System.Data.DataRow[] aktRows = new System.Data.DataRow[manager.dsKosimProcess.Tables[pi.Name].Rows.Count];
                        manager.dsKosimProcess.Tables[pi.Name].Rows.CopyTo(aktRows, 0);
                        foreach (System.Data.DataRow CurRow in aktRows)
                        {
                            // Modified and deleted rows accept their changes: a modified row
                            // becomes Unchanged, a deleted row is removed and ends Detached. The
                            // next test turns every Unchanged row, original or just accepted, into
                            // Added, so each row still in the table is inserted into the newly
                            // created database and none is sent as an update or delete.
                            if (CurRow.RowState != DataRowState.Added & CurRow.RowState != DataRowState.Unchanged)
                            {
                                CurRow.AcceptChanges();
                            }
                            if (CurRow.RowState == DataRowState.Unchanged)
                            {
                                CurRow.SetAdded();
                            }
                        }
                        // The adapter inserts each Added row; an exception here or in the adapter
                        // lookup is logged with the table name, and the loop continues with the
                        // next property.
                        aktDataAdapter.Update(manager.dsKosimProcess.Tables[pi.Name]);
                        datenbank.Commit();
                    }
                    catch (Exception ex)
                    {
                        stringLog.WriteLine("Adapter.Update() Tabelle {0} : {1} ", pi.Name, ex.Message);
                    }
                }
            }


            // One program-info row follows all tables: ID "1", version text "major.minor" (2 and 5
            // give "2.5"), zero run time and database version, and an empty project name. Unlike
            // the table loop this block has no try, so a failure here ends Write with an
            // exception.
            SQLiteCommand dbcmd = (SQLiteCommand)datenbank.GetInsertCommand("EVDANIA$PROGINFO");
            dbcmd.Parameters["@ID"].Value = "1";
            dbcmd.Parameters["@PROGRAMM"].Value = "KOSIM_PROZESS";
            dbcmd.Parameters["@VERSION"].Value = string.Format("{0}.{1}", manager.VersionMajor, manager.VersionMinor);
            dbcmd.Parameters["@RECHENZEIT"].Value = (Double)0;
            dbcmd.Parameters["@DBVERSION"].Value = 0;
            dbcmd.Parameters["@PROJEKT"].Value = "";
            dbcmd.ExecuteNonQuery();
            datenbank.Commit();
            // After Close the accumulated text stays readable through ToString, which WriteLogfile
            // uses; any further WriteLine on stringLog would throw ObjectDisposedException.
            stringLog.Close();
            datenbank.Close();
        }
        #endregion


        /// <summary>
        /// Overwrites any earlier file at logfile, writing in Windows code page 1252; nothing is
        /// written when the log is empty, and logfile must already have been set by InitLog.
        /// </summary>
        private void WriteLogfile()
        {
            if (stringLog.ToString().Length > 0)
            {
                StreamWriter swLog = new StreamWriter(logfile, false, Encoding.GetEncoding(1252));
                swLog.Write(stringLog.ToString());
                swLog.Flush();
                swLog.Close();
            }
        }

        // erzeugt eine SQLite-Datenbank aus einer audh Dataset 
        public void CreateDBFromDataset(DirectSQliteDatabase datenbank, Type tds)
        {
            // Longest column name kept as it is; longer names go through the replacement chain
            // below.
            int MaxLength = 31;
            // aendern collects each table's columns and failure messages, while the three local
            // lists collect successes and renames for the summary at the end.
            TableChange aendern = new TableChange();
            List<string> createTableOK = new List<string>();
            List<string> renameTable = new List<string>();
            List<string> renameColumn = new List<string>();
            stringLog.WriteLine(@"**************** Allgemeine Hinweise zu möglichen Fehlern *****************");
            stringLog.WriteLine();
            stringLog.WriteLine(" - jede Firebirdtabelle benötigt in Primärschlüssel");
            stringLog.WriteLine(" - die Länge einer Feldbezeichnung darf nicht länger als 31 Zeichen sein");
            stringLog.WriteLine();

            stringLog.WriteLine(@"**************** BEGINN CREATE TABLE *************************************");
            stringLog.WriteLine();
            // Only properties whose type name ends in DataTable are treated as tables; each table
            // is built and executed on its own, so one failing CREATE does not stop the rest.
            foreach (PropertyInfo pi in tds.GetProperties())
            {
                string propTypeName;
                string colName;


                if (pi.PropertyType.Name.EndsWith("DataTable"))
                {
                    string tableName = pi.Name;
                    // The row type name comes from replacing "DataTable" in the full type name, so
                    // Ns.Ds+XDataTable becomes Ns.Ds+XRow.
                    Type tt = Type.GetType(pi.PropertyType.FullName.Replace("DataTable", "Row"));
                    bool first = true;
                    StringBuilder sb = new StringBuilder();

                    // The prefix test ignores case but Replace is case-sensitive, so only the
                    // exact spelling is shortened: StoffparameterSonderbauwerkElement becomes
                    // StoffparameterSBWElement, a name TableChange.CreateTable gives its own
                    // primary key.
                    if (tableName.ToLower().StartsWith("stoffparametersonderbauwerk"))
                    {
                        tableName = tableName.Replace("StoffparameterSonderbauwerk", "StoffparameterSBW");
                        renameTable.Add(string.Format("  Änderung Tabellenbezeichnung in  : {0} -> {1}", pi.Name, tableName));
                    }
                    // Assigning by key replaces any earlier mapping stored under the same SQL
                    // table name.
                    aendern.tables[tableName] = new ColChange();
                    // DeclaredOnly limits the columns to properties written on the row class
                    // itself, leaving out those inherited from DataRow such as RowState or
                    // ItemArray.
                    foreach (PropertyInfo tpi in tt.GetProperties(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public))
                    {
                        if (first)
                        {
                            first = false;
                        }
                        else
                        {
                            sb.Append(",");
                        }
                        propTypeName = tpi.PropertyType.Name;
                        colName = tpi.Name;
                        // The replacements are tried in order, and the first one that matches
                        // wins. Example: RohrsohleUeberBeckensohleDrossel has 32 characters and
                        // becomes RohrsohleUeberBeckensohleD with 26. A name that matches none is
                        // cut to its first 30 characters behind a leading "*", 31 characters in
                        // all.
                        if (colName.Length > MaxLength)
                        {
                            if (colName.StartsWith("TypBerechnungSpeicherkonstanteNat"))
                            {
                                colName = colName.Replace("Speicherkonstante", "K");
                            }
                            else
                                if (colName.StartsWith("Schwerpunktlaufzeit") && colName.EndsWith("abfluss"))
                                {
                                    colName = colName.Replace("Schwerpunktlaufzeit", "SLFZ");
                                }
                                else
                                    if (colName.StartsWith("RohrsohleUeberBeckensohleDrossel"))
                                    {
                                        colName = colName.Replace("RohrsohleUeberBeckensohleDrossel", "RohrsohleUeberBeckensohleD");
                                    }
                                    else
                                        if (colName.Contains("Jahresniederschlagshoehe"))
                                        {
                                            colName = colName.Replace("Jahresniederschlagshoehe", "HNA");
                                        }
                                        else
                                            if (colName.Contains("IDPeriodeWasserverbrauchsganglinie"))
                                            {
                                                colName = colName.Replace("IDPeriodeWasserverbrauchsganglinie", "IDPeriodeWasserverbrauch");
                                            }
                                            else
                                                if (colName.Contains("TypSpezifischerFremdwasseranfall"))
                                                {
                                                    colName = colName.Replace("TypSpezifischerFremdwasseranfall", "TypSpezFremdwasseranfall");
                                                }
                                                else
                                                    if (colName.Contains("NiederschlagsbedingtesFremdwasser"))
                                                    {
                                                        colName = colName.Replace("NiederschlagsbedingtesFremdwasser", "NiederschlagsbedingtesFW");
                                                    }
                                                    else
                                                        if (colName.Contains("MaxNiederschlagsbedingterFremdwasserabfluss"))
                                                        {
                                                            colName = colName.Replace("MaxNiederschlagsbedingterFremdwasserabfluss", "MaxNiederschlagsbedingtesFW");
                                                        }
                                                        else
                                                            if (colName.Contains("TypMaxNiederschlagsbedingterFremdwasserabfluss"))
                                                            {
                                                                colName = colName.Replace("TypMaxNiederschlagsbedingterFremdwasserabfluss", "TypMaxNiederschlagsbedingtesFW");
                                                            }
                                                            else
                                                                if (colName.Contains("EinleitungAlsZeitreiheVerschmutzung"))
                                                                {
                                                                    colName = colName.Replace("EinleitungAlsZeitreiheVerschmutzung", "EinleitungVerschmutzung");
                                                                }
                                                                else
                                                                    if (colName.Contains("RueckstauInRueckstaugefaehrdetesBauwerk"))
                                                                    {
                                                                        colName = colName.Replace("RueckstauInRueckstaugefaehrdetesBauwerk", "RueckstauInRueckstauBW");
                                                                    }
                                                                    else
                                                                        if (colName.Contains("FliesszeitbeiVollfuellungBerechnen"))
                                                                        {
                                                                            colName = colName.Replace("FliesszeitbeiVollfuellungBerechnen", "FliesszeitbeiVollfuellungBerech");
                                                                        }
                                                                        else
                                                                            if (colName.Contains("GewaehltesVolumenAlsVorhandenesEintragen"))
                                                                            {
                                                                                colName = colName.Replace("GewaehltesVolumenAlsVorhandenesEintragen", "GewaehltesVolAlsVorhandenes");
                                                                            }
                                                                            else
                                                                                if (colName.Contains("MinimalerEinflusswertStarkverschmutzer"))
                                                                                {
                                                                                    colName = colName.Replace("MinimalerEinflusswertStarkverschmutzer", "MinEinflusswertStarkverschmutz");
                                                                                }
                                                                                else
                                                                                    if (colName.Contains("FaktorEinflusswertKanalablagerungen"))
                                                                                    {
                                                                                        colName = colName.Replace("FaktorEinflusswertKanalablagerungen", "FaktorEinflusswertKanalablager");
                                                                                    }
                                                                                    else
                                                                                        if (colName.Contains("GewaehltesVolumenAusVorhandenemUebernehmen"))
                                                                                        {
                                                                                            colName = colName.Replace("GewaehltesVolumenAusVorhandenemUebernehmen", "GewaehltesVolAusVorhandenem");
                                                                                        }
                                                                                        else
                                                                                            if (colName.Contains("DiskretisierungOptimierungGlobal"))
                                                                                            {
                                                                                                colName = colName.Replace("DiskretisierungOptimierungGlobal", "DiskretisierungOptGlobal");
                                                                                            }
                                                                                            else
                                                                                                if (colName.Contains("MaximalesEinstauvolumenUeberlauf"))
                                                                                                {
                                                                                                    colName = colName.Replace("MaximalesEinstauvolumenUeberlauf", "MaximalesEinstauvolumenUeberl");
                                                                                                }
                                                                                                else
                                                                                                    if (colName.Contains("MaxNiederschlagsbedingtesFWspezifisch"))
                                                                                                    {
                                                                                                        colName = colName.Replace("MaxNiederschlagsbedingtesFWspezifisch", "MaxNiederschlagsbedingtesFWspez");
                                                                                                    }
                                                                                                    else
                                                                                                        if (colName.Contains("TypBerechnungSpeicherkonstanteAsString"))
                                                                                                        {
                                                                                                            colName = colName.Replace("TypBerechnungSpeicherkonstanteAsString", "TypBerechnungSpeicherkonstanteS");
                                                                                                        }
                                                                                                        else
                                                                                                        {
                                                                                                            colName = "*" + colName.Substring(0, MaxLength - 1);
                                                                                                        }

                            // Logs the original property name, the new column name and the DataSet
                            // table name, which is pi.Name even when the SQL table was renamed
                            // above.
                            renameColumn.Add(string.Format("  Änderung Spaltenbezeichnung in Tabelle {2} : {0} -> {1} (im DataSet ändern!!!)", tpi.Name, colName, pi.Name));

                        }

                        // The lowercased name is tested, so Index, index or INDEX all match, while
                        // the prefix keeps the original casing: "Index" becomes "KIndex", the
                        // column the PGanglinieElement and LeistungsstufeElement keys name. Min
                        // and Max become Minimum and Maximum.
                        switch (colName.ToLower())
                        {
                            case "index":
                                colName = "K" + colName;
                                renameColumn.Add(string.Format("  Änderung Spaltenbezeichnung in Tabelle {2} : {0} -> {1} (im DataSet ändern!!!)", tpi.Name, colName, pi.Name));
                                break;
                            case "position":
                                colName = "K" + colName;
                                renameColumn.Add(string.Format("  Änderung Spaltenbezeichnung in Tabelle {2} : {0} -> {1} (im DataSet ändern!!!)", tpi.Name, colName, pi.Name));
                                break;
                            case "min":
                                colName = "Minimum";
                                renameColumn.Add(string.Format("  Änderung Spaltenbezeichnung in Tabelle {2} : {0} -> {1} (im DataSet ändern!!!)", tpi.Name, colName, pi.Name));
                                break;
                            case "max":
                                colName = "Maximum";
                                renameColumn.Add(string.Format("  Änderung Spaltenbezeichnung in Tabelle {2} : {0} -> {1} (im DataSet ändern!!!)", tpi.Name, colName, pi.Name));
                                break;

                        }


                        // The original property name is stored as alt next to the final column
                        // name, so bChanged marks each renamed column; the type name is the CLR
                        // short name such as Double or String.
                        aendern.tables[tableName].Add(tpi.Name, colName, propTypeName);

                    }
                    // The statement is logged before it runs, so the log also shows statements
                    // that failed.
                    try
                    {
                        string CreateFB = aendern.CreateTable(tableName);
                        stringLog.WriteLine(CreateFB);
                        datenbank.ExecuteDirectNonQuery(CreateFB);
                        datenbank.Commit();
                        // Success is recorded under the DataSet name pi.Name, not the SQL table
                        // name.
                        createTableOK.Add(pi.Name);
                    }
                    catch (Exception e)
                    {
                        // A failed table is logged, then sorted into the three lists by substrings
                        // of the error message; one message may land in several lists or in none.
                        stringLog.WriteLine(" -> " + e.Message);
                        stringLog.WriteLine();
                        if (e.Message.Contains("RDB$PRIMARY"))
                        {
                            aendern.idAdded.Add(string.Format("Tabelle {0}  => PRIMARY KEY(ID)", tableName));
                        }
                        if (e.Message.Contains("Name longer than database column size"))
                        {
                            aendern.TableNameToLong.Add(string.Format("Tabellename zu lang {0}  => Name longer than database column size", tableName));
                        }

                        if (e.Message.Contains("Token unknown"))
                        {
                            // IndexOf finds a position here because the Contains test above
                            // guarantees the text is present; the entry keeps the message from
                            // "Token unknown" onward.
                            aendern.TokenUnknown.Add(string.Format("Tabelle {0}  => Token unknown  {1}", tableName, e.Message.Substring(e.Message.IndexOf("Token unknown"))));
                        }

                    }


                }
            }

            stringLog.WriteLine();
            stringLog.WriteLine();

            stringLog.WriteLine("** Anzahl Felder");
            // Column counts per table, with the table name left-aligned in a 32-character field.
            foreach (KeyValuePair<string, ColChange> s in aendern.tables)
            {
                stringLog.WriteLine("{0,-32} {1}", s.Key, s.Value.columns.Count);

            }
            stringLog.WriteLine();
            stringLog.WriteLine();

            stringLog.WriteLine("** PK hinzugefügt (im DataSet ergänzen!!!)");
            foreach (string s in aendern.idAdded)
            {
                stringLog.WriteLine(s);
            }

            stringLog.WriteLine();
            stringLog.WriteLine();
            stringLog.WriteLine("** Tabellenname zu lang (im DataSet ändern!!!)");
            foreach (string s in aendern.TableNameToLong)
            {
                stringLog.WriteLine(s);
            }

            stringLog.WriteLine();
            stringLog.WriteLine();
            stringLog.WriteLine("** Token unknown (im DataSet ändern!!!)");
            foreach (string s in aendern.TokenUnknown)
            {
                stringLog.WriteLine(s);
            }

            stringLog.WriteLine();
            stringLog.WriteLine();
            stringLog.WriteLine("** geänderte Spaltenennamen");
            // The count printed is the number of rename entries, one per renamed column, not a
            // number of tables.
            stringLog.WriteLine("Anzahl der Tabellen: {0}", renameColumn.Count);
            foreach (string s in renameColumn)
            {
                stringLog.WriteLine("  -> {0}", s);
            }

            stringLog.WriteLine();
            stringLog.WriteLine();
            stringLog.WriteLine("** geänderte Tabellennamen");
            // Only the StoffparameterSonderbauwerk prefix test above adds entries to this list.
            stringLog.WriteLine("Anzahl der Tabellen: {0}", renameTable.Count);
            foreach (string s in renameTable)
            {
                stringLog.WriteLine("  -> {0}", s);
            }

            stringLog.WriteLine();
            stringLog.WriteLine();
            stringLog.WriteLine("** TABLE OK");
            // Lists the DataSet names of tables whose CREATE TABLE ran without error.
            stringLog.WriteLine("Anzahl der Tabellen: {0}", createTableOK.Count);
            foreach (string s in createTableOK)
            {
                stringLog.WriteLine("  -> {0}", s);
            }


            stringLog.WriteLine();
            stringLog.WriteLine(@"**************** Ende CREATE TABLE *************************************");
            stringLog.WriteLine();
            stringLog.WriteLine();

        }

        // erzeugt alle Tabellen in der DB
        public void CreateDBFromString(DirectSQliteDatabase datenbank)
        {
            // Runs the sqlCommand statements in order and commits after each; the first failing
            // statement throws out of the loop, leaving the later ones unrun.
            foreach (string sql in sqlCommand)
            {
                datenbank.ExecuteDirectNonQuery(sql);
                datenbank.Commit();
            }
        }

        /// <summary>
        /// Runs "CREATE TABLE name (fields)" on sqlite_cmd, which must already be attached to an
        /// open connection; feldliste is expected in the form CatFeldliste builds.
        /// </summary>
        public void CreateTable(String table, String feldliste)
        {
            string sql = string.Format("CREATE TABLE {0} ({1})", table, feldliste);
            sqlite_cmd.CommandText = sql;
            sqlite_cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Appends the field name and its SQL type, preceded by a comma only when the builder
        /// already holds text, so the first field gets none.
        /// </summary>
        public static void CatFeldliste(ref StringBuilder feldliste, string feld, System.TypeCode typeCode)
        {
            if (feldliste.Length > 0)
            {
                feldliste.Append(",");
            }

            feldliste.AppendFormat("{0} {1}", feld, GetTypeCodeAsString(typeCode));
        }

        /// <summary>
        /// Same as the overload above with a key clause after the type. Starting empty, ("ID",
        /// Int32, "PRIMARY KEY") followed by a plain ("Name", String) call yields "ID INTEGER
        /// PRIMARY KEY,Name TEXT".
        /// </summary>
        public static void CatFeldliste(ref StringBuilder feldliste, string feld, System.TypeCode typeCode, string schluessel)
        {
            if (feldliste.Length > 0)
            {
                feldliste.Append(",");
            }

            feldliste.AppendFormat("{0} {1} {2}", feld, GetTypeCodeAsString(typeCode), schluessel);
        }

        /// <summary>
        /// Char, String and DateTime map to TEXT, Double and Single to NUMERIC, and every other
        /// code, such as Boolean, Int64 or Decimal, falls to INTEGER.
        /// </summary>
        private static string GetTypeCodeAsString(System.TypeCode typeCode)
        {
            switch (typeCode)
            {
                case System.TypeCode.Char:
                case System.TypeCode.DateTime:
                case System.TypeCode.String:
                    return "TEXT";

                case System.TypeCode.Double:
                case System.TypeCode.Single:
                    return "NUMERIC";

                default:
                    return "INTEGER";
            }
        }

        /// <summary>
        /// VALUES has no column list, so wertliste must hold one value per table column in the
        /// table's column order; like CreateTable it runs on sqlite_cmd.
        /// </summary>
        public void Insert(string table, string wertliste)
        {
            string sql = string.Format("INSERT INTO {0} VALUES ({1})", table, wertliste);
            sqlite_cmd.CommandText = sql;
            sqlite_cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// The en-US format with user overrides disabled fixes "." as decimal separator whatever
        /// the machine culture, so 2.5 is written "2.5" and never "2,5", which the comma-separated
        /// list would read as two values.
        /// </summary>
        static System.Globalization.NumberFormatInfo nf = new CultureInfo("en-US", false).NumberFormat;
        /// <summary>
        /// Same comma rule as CatFeldliste; the integer is appended as plain digits.
        /// </summary>
        public static void CatWertliste(ref StringBuilder wertliste, int wert)
        {
            if (wertliste.Length > 0)
            {
                wertliste.Append(",");
            }

            wertliste.Append(wert.ToString());
        }

        public static void CatWertliste(ref StringBuilder wertliste, double wert)
        {
            if (wertliste.Length > 0)
            {
                wertliste.Append(",");
            }

            wertliste.Append(wert.ToString(nf));
        }

        /// <summary>
        /// Booleans become 1 or 0, matching the INTEGER type that GetTypeCodeAsString gives
        /// Boolean.
        /// </summary>
        public static void CatWertliste(ref StringBuilder wertliste, bool wert)
        {
            if (wertliste.Length > 0)
            {
                wertliste.Append(",");
            }

            wertliste.Append(wert ? "1" : "0");
        }

        /// <summary>
        /// Wraps the value in single quotes and doubles any quote inside, so it's becomes 'it''s'.
        /// A null value formats as nothing and yields '', an empty text literal rather than SQL
        /// NULL.
        /// </summary>
        public static void CatWertliste(ref StringBuilder wertliste, string wert)
        {
            if (wertliste.Length > 0)
            {
                wertliste.Append(",");
            }

            wertliste.AppendFormat("'{0}'", wert == null ? null : wert.Replace("'", "''"));
        }
        /// <summary>
        /// CreateTable and Insert use sqlite_cmd; nothing in this class assigns the connection,
        /// command or reader, so callers must set them up first.
        /// </summary>
        public System.Data.SQLite.SQLiteConnection sqlite_conn;
        public System.Data.SQLite.SQLiteCommand sqlite_cmd;
        public System.Data.SQLite.SQLiteDataReader sqlite_datareader;
        public SQLiteManager sqliteManager;


    }
}
