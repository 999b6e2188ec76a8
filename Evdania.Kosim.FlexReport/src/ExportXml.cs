/*
 * Produces the XML result database of a KOSIM run of type KOSIM_NACHWEIS, extended with values
 * from a dorrinex reference file. Export loads the binary result into a ProcessManager.
 * ExtendKosimProzessTables2 then has CreateAdditionalColumns add the columns described in the
 * reference file, and fills them from its type catalog and from SQL queries against a Firebird
 * result file. AddNiederschlagTable appends a one-row rain metadata table, ProcesEreignisTable
 * ranks or labels the Einstau rows, and the data set is written as XML. The columns must exist
 * before filling, because rows are written by column name.
 */
using System;
using System.Data;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using Evdania.Kosim.Data.Process;
using System.ComponentModel;
using Evdania.Kosim.Data.Inventory;
using Evdania.Extran.Database;
using Evdania.ImportExport.Adapters;
using Evdania.Kosim.FlexReport;
using System.Windows.Forms;

namespace Evdania.Kosim.FlexReport
{
    public class ExportXml
    {
        private string _ResultFileFb;
        
        /// <summary>
        /// Returns true whenever it returns at all. Exceptions from reading or writing propagate,
        /// while errors during the table extension are shown in message boxes.
        /// </summary>
        public bool Export(InventoryManager inventoryManager ,string strFileNameExport, string strFileNameRefTable, string ResultFileFb, string strProgName, string strProgVer, string spalte, string zeile, string ort, 
            string klassenfaktor, string wiederkehr, bool bLZSimulation)
        {
            inventoryManager.PrepareDorrinex();
            // Prozessmanager zum berechnen
            ProcessManager manager = new ProcessManager(ref inventoryManager);

            //Daten, die von Prozessmanager berechnet werden sind in Kosim Format vorhanden
            manager.Clear();
            
            // These settings are made before Read(false) loads the binary result; the table
            // lookups by name in the later steps depend on that loaded data.
            manager.simtype = Simulationstyp.KOSIM_NACHWEIS;
            manager.Format = ProcessManager.Formattyp.BINfinal;
            manager.Filename = strFileNameExport;
            manager.ProcessFile = manager.Filename;
            manager.Read(false);
            _ResultFileFb = ResultFileFb;
            ExtendKosimProzessTables2(manager, strFileNameRefTable, ResultFileFb);

            AddNiederschlagTable(manager.dsKosimProcess, strProgName, strProgVer, spalte, zeile,  ort, klassenfaktor, wiederkehr);
            ProcesEreignisTable(manager.dsKosimProcess, bLZSimulation);
            manager.WriteXmldDB(true, true);

            return true;
        }
        
        /// <summary>
        /// For long-term simulations it ranks the Einstau rows per structure. Otherwise it labels
        /// the rows of model-rain runs with their duration, found from the row's year.
        /// </summary>
        public void ProcesEreignisTable(KosimProcess kosimProcess, bool bIsLzSimulation)
        {
            if (bIsLzSimulation)
            {
                System.Data.DataView dataView = new System.Data.DataView(kosimProcess.Einstau);
                // Within each structure, rows with the highest Wiederkehrzeit come first, and ties
                // go to the newest year first.
                dataView.Sort = "IDBauwerk, Wiederkehrzeit DESC, Jahr DESC";
                // The -1 start value forces a reset to rank 1 at the first row.
                int lastIDBauwerk = -1;
                int rang = 1;
                // Rang is not a sort key, so setting it does not reorder the view during the loop.
                foreach (System.Data.DataRowView drv in dataView)
                {
                    KosimProcess.EinstauRow einstauRow = drv.Row as KosimProcess.EinstauRow;
                    if (lastIDBauwerk != einstauRow.IDBauwerk)
                    {
                        lastIDBauwerk = einstauRow.IDBauwerk;
                        rang = 1;
                    }
                    else
                    {
                        rang += 1;
                    }
                    // E.g. a structure with 35 rows gets ranks 1 to 30, and the remaining five get
                    // 0.
                    if (rang <= 30)
                    {
                        einstauRow.Rang = rang;
                    }
                    else
                    {
                        einstauRow.Rang = 0;
                    }
                }
            }
            else
            {
                System.Collections.Generic.Dictionary<int, string> dic = new System.Collections.Generic.Dictionary<int, string>();
                int startYear = 2018;
                // Maps 2018 plus the index of each DauernX entry to a label. This matches the
                // years ErstelleRegenreihen assigns when 5 and 10 minutes are included, since no
                // duration is then skipped.
                for (int idauer = 0; idauer < ImportKostraXml.DauernX.Length; idauer++)
                {
                    int dauer = ImportKostraXml.DauernX[idauer];
                    string dauerstufe;
                    // Integer division in hours above 90 minutes, e.g. 60 gives "60 min", 90 gives
                    // "90 min" and 120 gives "2 h".
                    if (dauer > 90)
                    {
                        dauerstufe = string.Format("{0} h", dauer / 60);
                    }
                    else
                    {
                        dauerstufe = string.Format("{0} min", dauer);
                    }
                    dic.Add(startYear, dauerstufe);
                    startYear += 1;
                }
                foreach (KosimProcess.EinstauRow einstauRow in kosimProcess.Einstau)
                {
                    // Rows from other years keep their value. The Einstau table must have a
                    // Dauerstufe column, or the assignment throws.
                    if (dic.ContainsKey(einstauRow.Jahr))
                    {
                        einstauRow["Dauerstufe"] = dic[einstauRow.Jahr];
                    }
                }
            }
        }
        /// <summary>
        /// All seven columns are strings holding the caller's values in a single row. Table names
        /// in a DataSet must be unique, so a second call on the same data set throws.
        /// </summary>
        public void AddNiederschlagTable(DataSet ds, string strProgName, string strProgVer, string spalte, string zeile, string ort, string klassenfaktor, string wiederkehr)
        {
            System.Data.DataTable returnTable = new System.Data.DataTable("NiederschlagDorrinex");
            returnTable.Columns.Add(new System.Data.DataColumn("Programmname", typeof(string)));
            returnTable.Columns.Add(new System.Data.DataColumn("Programmversion", typeof(string)));
            returnTable.Columns.Add(new System.Data.DataColumn("Spalte", typeof(string)));
            returnTable.Columns.Add(new System.Data.DataColumn("Zeile", typeof(string)));
            returnTable.Columns.Add(new System.Data.DataColumn("Ort", typeof(string)));
            returnTable.Columns.Add(new System.Data.DataColumn("Klassenfaktor", typeof(string)));
            returnTable.Columns.Add(new System.Data.DataColumn("Wiederkehrzeit", typeof(string)));

            System.Data.DataRow newRow = returnTable.NewRow();
            newRow["Programmname"] = strProgName;
            newRow["Programmversion"] = strProgVer;
            newRow["Spalte"] = spalte;
            newRow["Zeile"] = zeile;
            newRow["Ort"] = ort;
            newRow["Klassenfaktor"] = klassenfaktor;
            newRow["Wiederkehrzeit"] = wiederkehr;
            returnTable.Rows.Add(newRow);
            ds.Tables.Add(returnTable);
        }

        /// <summary>
        /// Anteil is an int column, so the double inputs are converted on assignment and their
        /// fractional parts are not kept. The table is only returned and is not added to any data
        /// set.
        /// </summary>
        public static System.Data.DataTable GetWasserbilanzTable(double dVerdunstung, double dVersickerung, double dAbfluss)
        {
            DataTable returnTable = new DataTable("WasserbilanzDorrinex")
            {
                Columns = {
                    new System.Data.DataColumn("Name", typeof(string)),
                    new System.Data.DataColumn("Anteil", typeof(int))
                }
            };


            DataRow newRow = returnTable.NewRow();
            newRow["Name"] = "Verdunstung";
            newRow["Anteil"] = dVerdunstung;
            returnTable.Rows.Add(newRow);

            newRow = returnTable.NewRow();
            newRow["Name"] = "Versickerung";
            newRow["Anteil"] = dVersickerung;
            returnTable.Rows.Add(newRow);

            newRow = returnTable.NewRow();
            newRow["Name"] = "Abfluss";
            newRow["Anteil"] = dAbfluss;
            returnTable.Rows.Add(newRow);

            return returnTable;
        }

        /// <summary>
        /// Fills, per row of each table named in the reference file, the catalog columns and the
        /// SQL-driven fields. A failing field shows its message and the next field is processed.
        /// Any other failure stops all remaining tables.
        /// </summary>
        public void ExtendKosimProzessTables2(ProcessManager manager, string ReferenzDatei, string ResultFileFb)
        {

            dorrinex t = dorrinex.LoadFromFile(ReferenzDatei);
            // The columns are created before the database is opened, so every later assignment by
            // name finds its column.
            CreateAdditionalColumns(manager, t);

            DirectDatabase db = new DirectDatabase(EnumDbManagerType.Firebird);
            try
            {
                // If Open throws, the catch reports it and the finally block still calls Close.
                db.Open(ResultFileFb);

                foreach (Tabelle tab in t.Tabelle)
                {
                    // Reference tables with no matching table in the data set are skipped.
                    System.Data.DataTable dt = manager.dsKosimProcess.Tables[tab.Name];
                    if (dt != null)
                    {
                        foreach (System.Data.DataRow row in dt.Rows)
                        {
                            string strBeschr = "";
                            try
                            {
                                //Pfdatfdr, pfSchlfdr haben kein Beschreibungsfeld -Ausnahme, da Beschreibungsfeld in IT-WINe weggespart wurde 
                                if (row.Table.Columns.Contains("Beschreibung"))
                                {
                                    // DBNull becomes an empty string. Any failure while reading
                                    // also leaves it empty, and the row is then treated as having
                                    // no description.
                                    strBeschr = row["Beschreibung"].GetType() == typeof(DBNull) ? "" : (string)row["Beschreibung"];
                                }
                            }
                            catch
                            {
                            }

                            if (!string.IsNullOrEmpty(strBeschr))
                            {

                                if (tab.ExtendByKatalog)
                                {
                                    // Case-insensitive match of the description against the
                                    // catalog; the first match is used. With no match, the catalog
                                    // columns stay unset.
                                    List<Typ> l = tab.Typ.Where(typ => string.Compare(typ.TypDorrinex, strBeschr, true) == 0).ToList();
                                    if (l.Count > 0)
                                    {
                                        row["TypDorrinex"] = l[0].TypDorrinex;
                                        row["Name"] = l[0].Name;
                                        row["NameDraen"] = l[0].NameDraen;
                                        row["Drossel"] = l[0].Drossel;
                                        foreach (KatFeld f in l[0].KatFeld)
                                        {
                                            // Each KatFeld name must exist as a column.
                                            // CreateAdditionalColumns creates them only from the
                                            // first catalog type.
                                            row[f.name] = f.Wert;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                if (row.Table.Columns.Contains("TypDorrinex"))
                                {
                                    // Rows without a description are marked "none", but only where
                                    // the catalog columns were created.
                                    row["TypDorrinex"] = "none";
                                }
                            }


                            foreach (Feld f in tab.Feld)
                            {
                                if (!string.IsNullOrEmpty(f.SQL))
                                {
                                    try
                                    {
                                        string sql;
                                        if (!string.IsNullOrEmpty(f.key))
                                        {
                                            // An "id" key is inserted unquoted. Other keys are
                                            // quoted with single quotes doubled, e.g. a'b becomes
                                            // 'a''b'.
                                            if (string.Compare(f.key, "id", true) == 0)
                                            {
                                                sql = string.Format(f.SQL, row[f.key].ToString());
                                            }
                                            else
                                            {
                                                sql = string.Format(f.SQL, "'" + row[f.key].ToString().Replace("'", "''") + "'");
                                            }
                                        }
                                        else
                                        {
                                            // Without a key, the SQL text is used verbatim.
                                            sql = f.SQL;
                                        }

                                        object value = null;
                                        if (!string.IsNullOrEmpty(sql))
                                        {
                                            value = db.ReadSingleValue(sql);
                                        }

                                        // Defaults are a multiplier of 1 and 2 decimal places,
                                        // unless the reference file specifies them.
                                        int multiplier = 1;
                                        if (f.multiplikatorSpecified)
                                        {
                                            multiplier = f.multiplikator;
                                        }

                                        int decimalPlaces = 2;
                                        if (f.decimalplacesSpecified)
                                        {
                                            decimalPlaces = f.decimalplaces;
                                        }

                                        // A null or DBNull result leaves the field unchanged:
                                        // "int" columns keep their default 0, and the others stay
                                        // empty.
                                        if ((f.Typ == "string") && (value != null) && (value.GetType() != typeof(DBNull)))
                                        {
                                            if (value.GetType() == typeof(double))
                                            {
                                                double dVal = (double)value * multiplier;
                                                // Results below 0.001, including zero and negatives,
                                                // use exponential notation with two decimals. Others
                                                // use grouped fixed notation under the current
                                                // culture, e.g. 1234.567 with 2 places gives
                                                // "1,234.57" under an English culture.
                                                if (dVal < 0.001)
                                                {
                                                    row[f.name] = dVal.ToString("e2");
                                                }
                                                else
                                                {
                                                    string formatString = string.Format("N{0}", decimalPlaces);
                                                    row[f.name] = ((double)value * multiplier).ToString(formatString);
                                                }
                                            }
                                            else
                                            {
                                                // Any other result type must be a string, or the
                                                // cast throws and the catch below reports it.
                                                row[f.name] = (string)value;
                                            }
                                        }
                                        else if ((f.Typ == "int") && (value != null) && (value.GetType() != typeof(DBNull)))
                                        {
                                            // The unboxing needs a boxed Int32. The result is
                                            // stored in the double column created for "int"
                                            // fields.
                                            row[f.name] = (int)value * multiplier;
                                        }
                                        else if ((f.Typ == "double") && (value != null) && (value.GetType() != typeof(DBNull)))
                                        {
                                            // Math.Round rounds midpoints to the even digit.
                                            row[f.name] = Math.Round((double)value * multiplier, decimalPlaces);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // Shows the message with the SQL template, then continues
                                        // with the next field.
                                        MessageBox.Show(ex.Message + Environment.NewLine + f.SQL);
                                    }
                                }
                                else
                                {
                                    // Among fields without SQL, only Bild and BildRigole receive
                                    // their fixed Wert; all others are left untouched.
                                    if (f.name == "Bild" || f.name == "BildRigole")
                                    {
                                        row[f.name] = f.Wert;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exx)
            {
                // Values already written to rows before the failure remain in place.
                MessageBox.Show(exx.Message + Environment.NewLine + exx.StackTrace);
            }
            finally 
            {               
                db.Close();
            }
        }
        
        
        /// <summary>
        /// Adds, for each reference table present in the data set, the catalog columns and one
        /// column per Feld. The catalog columns are added outside any try, so a duplicate name
        /// there throws to the caller. Failures on Feld columns are shown and skipped.
        /// </summary>
        private static void CreateAdditionalColumns(ProcessManager manager, dorrinex bd)
        { 
            foreach (Tabelle tab in bd.Tabelle)
            {
                System.Data.DataTable dt = manager.dsKosimProcess.Tables[tab.Name];
                if (dt != null)
                {
                    if (tab.ExtendByKatalog)
                    {
                        dt.Columns.Add(new System.Data.DataColumn("TypDorrinex", typeof(string)));
                        dt.Columns.Add(new System.Data.DataColumn("Name", typeof(string)));
                        dt.Columns.Add(new System.Data.DataColumn("NameDraen", typeof(string)));
                        dt.Columns.Add(new System.Data.DataColumn("Drossel", typeof(bool)));
                        // Only the first catalog type defines the extra columns, so every type's
                        // KatFeld names must appear there.
                        foreach (KatFeld f in tab.Typ[0].KatFeld)
                        {
                            dt.Columns.Add(new System.Data.DataColumn(f.name, typeof(string)));
                        }
                    }

                    foreach (Feld f in tab.Feld)
                    {
                        try
                        {
                            switch (f.Typ)
                            {
                                case "string":
                                    dt.Columns.Add(new System.Data.DataColumn(f.name, typeof(string)));
                                    break;
                                case "double":
                                    dt.Columns.Add(new System.Data.DataColumn(f.name, typeof(double)));
                                    break;
                                case "int":
                                    // "int" fields get a double column with default 0, so rows
                                    // without a query result show 0. A Typ other than "string",
                                    // "double" or "int" adds no column.
                                    DataColumn dc = new System.Data.DataColumn(f.name, typeof(double));
                                    dc.DefaultValue = 0;
                                    dt.Columns.Add(dc);
                                    break;

                            }
                        }
                        catch (Exception ex)
                        {
                            // E.g. a field name that already exists throws a
                            // DuplicateNameException; it is shown, and the next field is
                            // processed.
                            MessageBox.Show(ex.Message);
                        }
                    }
                }
            }
        }

       
    }

}
