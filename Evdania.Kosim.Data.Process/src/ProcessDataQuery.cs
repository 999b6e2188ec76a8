/*
 * Builds DataTable filter expressions from simulation type, run number and optional element ID,
 * and uses them to fetch distinct rows, a first matching row or a column sum from any process
 * table. CreateCondition is the base that the process type and substance conditions extend. Values
 * go into the filter as quoted literals; only the substance name has its quotes doubled. AddRow
 * reports insert failures in a message box instead of throwing.
 */
#region Directive

using System;
using System.Linq;
using System.Collections.Generic;
using Evdania.Kosim.Data.Database;
using Evdania.Kosim.Data.Inventory;
using System.Data;

#endregion

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// ProcessDataQuery
    /// </summary>
    public class ProcessDataQuery
    {
        /// <summary>
        /// Run 5 with id 7 gives "(Simulationstyp = 'n') AND (IDRechenlauf = '5') AND (ID = '7')",
        /// where n is the enum's integer value. Any negative id leaves out the ID clause, which the
        /// two-argument overload and CalculateSummeStoffgroessen use to cover all elements.
        /// </summary>
        public static string CreateCondition(
            Simulationstyp simtype,
            int rechenlauf,
            int id)
        {
            string s = "(Simulationstyp = '" + ((int)simtype).ToString() + "')";
            s += " AND (IDRechenlauf = '" + rechenlauf.ToString() + "')";
            
            if(id >= 0)
                s += " AND (ID = '" + id.ToString() + "')";

            return s;
        }

        public static string CreateCondition(
            Simulationstyp simtype,
            int rechenlauf)
        {
            return CreateCondition(simtype, rechenlauf, -1);
        }


        #region Query for node, subbasin, reach datasetfor a special processes type

        /// <summary>
        /// Queries a processes table the actual kosim simtype, load number and a distinct element type
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="simtype"></param>
        /// <param name="rechenlauf"></param>
        /// <returns></returns>
        public static IEnumerable<DataRow> GetBestaende(
            DataTable dataTable,
            Simulationstyp simtype,
            int rechenlauf,
            string order)
        {
            IEnumerable<DataRow> bestaende = Enumerable.Empty<DataRow>();

            // The query is distinct on Simulationstyp, IDRechenlauf and ID, so each element
            // appears once per run, in the caller's sort order.
            string s = CreateCondition(simtype, rechenlauf);

            //
            // query for any kind of process type datatable
            //
            bestaende = DatabaseTools.QueryDistinctRows(
                        dataTable, 
                        s, 
                        order,
                        new string[] { "Simulationstyp", "IDRechenlauf", "ID" });

            //
            // GWWerte problem; it's not required for MT
            //
            if (bestaende == null)
            {
                // When the filtered query returns null, it is repeated with no filter, distinct on
                // ID only, still in the caller's order.
                return  DatabaseTools.QueryDistinctRows(
                        dataTable,
                        "",
                        order,
                        new string[] { "ID" });
            }

            int iCount = Enumerable.Count(bestaende);

            return bestaende;
        }

        /// <summary>
        /// Queries a processes table the actual kosim simtype, load number and a distinct element type
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="simtype"></param>
        /// <param name="rechenlauf"></param>
        /// <returns></returns>
        public static IEnumerable<DataRow> GetBestaende(
            DataTable dataTable,
            Simulationstyp simtype,
            int rechenlauf)
        {
            IEnumerable<DataRow> bestaende = Enumerable.Empty<DataRow>();

            string s = CreateCondition(simtype, rechenlauf);

            //
            // query for any kind of process type datatable
            //
            bestaende = DatabaseTools.QueryDistinctRows(
                        dataTable,
                        s,
                        "ID", 
                        new string[] { "Simulationstyp", "IDRechenlauf", "ID" });

            //
            // GWWerte problem; it's not required for MT
            //
            if (bestaende == null)
            {
                // Same fallback as the ordered overload, sorted by ID.
                return DatabaseTools.QueryDistinctRows(
                        dataTable,
                        "",
                        "ID",
                        new string[] { "ID" });
            }

            int iCount = Enumerable.Count(bestaende);

            return bestaende;
        }
        #endregion

        #region Query for stofftransport

        public static IEnumerable<DataRow> GetStoffgroessen(
            DataTable dataTable,
            Simulationstyp simtype,
            int rechenlauf,
            int id)
        {
            // A negative id drops the ID filter. The result has one row per distinct
            // IDStoffgroesse and, unlike GetBestaende, has no null fallback.
            string s = CreateCondition(simtype, rechenlauf, id);

            //
            // query for any kind of process type datatable
            //
            IEnumerable<DataRow> stoffgroessen = DatabaseTools.QueryDistinctRows(
                        dataTable,
                        s,
                        "IDStoffgroesse",
                        new string[] { "Simulationstyp", "IDRechenlauf", "ID", "IDStoffgroesse" });

            int iCount = Enumerable.Count(stoffgroessen);

            return stoffgroessen;
        }

        /// <summary>
        /// Queries a processes table the actual kosim simtype, load number and a distinct element type
        /// </summary>
        /// <param name="dataTable"></param>
        /// <param name="simtype"></param>
        /// <param name="rechenlauf"></param>
        /// <returns></returns>
        public static DataRow GetBestand(
            DataTable dataTable,
            Simulationstyp simtype,
            int rechenlauf,
            int id)
        {
            string s = CreateCondition(simtype, rechenlauf, id);

            // First row matching simulation type, run and ID, ordered by ID.
            return DataRowTools.FindFirstRow(dataTable, s, "ID");
        }
        #endregion


        #region Query for N-Ablagerung, Entwaesserung MO und MOT

        public static DataRow GetJahreswerte(
            DataTable dataTable,
            Simulationstyp simtype,
            int rechenlauf,
            int id)
        {
            string s = CreateCondition(simtype, rechenlauf, id);
            
            return DataRowTools.FindFirstRow(dataTable, s, "ID");
        }

        public static DataRow GetBilanzwert(
            DataTable dataTable,
            Simulationstyp simtype,
            int rechenlauf,
            Processtyp processtyp)
        {
            // The condition has no ID clause; the process type picks the balance row, and the
            // first match by IDRechenlauf is returned.
            string s = CreateBilanzCondition(simtype, rechenlauf, processtyp);
            
            return DataRowTools.FindFirstRow(dataTable, s, "IDRechenlauf");
        }

        public static DataRow GetStoffgroesse(
            DataTable dataTable,
            Simulationstyp simtype,
            int rechenlauf,
            int id,
            int idstoffgroesse)
        {
            string s = CreateStoffgroessenCondition(simtype, rechenlauf, id, idstoffgroesse);

            return DataRowTools.FindFirstRow(dataTable, s, "ID");
        }

        public static DataRow GetStoffgroesse(
            DataTable dataTable,
            Simulationstyp simtype,
            int rechenlauf,
            int id,
            string stoffgroesse)
        {
            // Null becomes empty text and quotes are doubled, so a name a'b becomes 'a''b' inside
            // the filter.
            string s = CreateStoffgroessenCondition(simtype, rechenlauf, id, stoffgroesse);

            return DataRowTools.FindFirstRow(dataTable, s, "ID");
        }

        public static float CalculateSumme(DataTable dataTable, 
            Simulationstyp simtype, 
            int rechenlauf,
            string field)
        {
            string s = CreateCondition(simtype, rechenlauf);
            // Sums the field over every row of the run and simulation type, whatever the ID.
            return CalculateSumme(dataTable, s, field);
        }

        public static float CalculateSummeStoffgroessen(
            DataTable dataTable,
            Simulationstyp simtype,
            int rechenlauf,
            int idstoffgroesse,
            string field)
        {
            // An id of −1 sums one substance across all elements of the run.
            string s = CreateStoffgroessenCondition(simtype, rechenlauf, -1, idstoffgroesse);
            return CalculateSumme(dataTable, s, field);
        }
        #endregion


        /// <summary>
        /// Returns true once the row is added. Any exception from Rows.Add is shown with the
        /// description and table name and turns into false, so callers must check the result.
        /// </summary>
        public static bool AddRow<T>(
            string beschreibung,
            DataTable dataTable, 
            T row) where T : DataRow
        {
            bool bSuccessful = false;

            try
            {
                dataTable.Rows.Add(row);
                bSuccessful = true;
            }
            catch (Exception e)
            {
                System.Windows.Forms.MessageBox.Show(
                    "Fehler beim Einfügen der Zeile " +
                    beschreibung + " in Tabelle " + dataTable.TableName + ": " +
                    e.Message,
                    System.Windows.Forms.Application.ProductName,
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Error);
            }


            return bSuccessful;
        }

        #region private statis methods

        /// <summary>
        /// Rows whose value ReadValue cannot read are skipped. Any exception stops the loop and
        /// returns the sum reached so far, or 0 when Select itself fails, e.g. on an invalid
        /// filter.
        /// </summary>
        private static float CalculateSumme(DataTable dataTable, 
            string where, 
            string field)
        {
            float fSumme = 0F;

            try
            {
                DataRow[] refWasserbilanzFBZs = dataTable.Select(where);

                foreach (var v in refWasserbilanzFBZs)
                {
                    float fValue = 0F;
                    bool b = v.ReadValue<float>(field, ref fValue);
                    if (b)
                    {
                        fSumme  += fValue;
                    }
                }
            }
            catch (Exception)
            {
            }

            return fSumme;
        }

        /// <summary>
        /// Adds a Prozesstyp clause to the run condition, with no ID clause.
        /// </summary>
        private static string CreateBilanzCondition(
                    Simulationstyp simtype,
                    int rechenlauf,
                    Processtyp processtyp)
        {
            string s = CreateCondition(simtype, rechenlauf);
            s += " AND (Prozesstyp = '" + ((int)processtyp).ToString() + "')";

            return s;
        }

        private static string CreateStoffgroessenCondition(
                    Simulationstyp simtype,
                    int rechenlauf,
                    int id,
                    string stoffgroesse)
        {
            string s = CreateCondition(simtype, rechenlauf, id);
            s += " AND (Stoffgroesse = '" + (stoffgroesse ?? "").Replace("'", "''") + "')";

            return s;
        }

        private static string CreateStoffgroessenCondition(
            Simulationstyp simtype,
            int rechenlauf,
            int id,
            int idstoffgroesse)
        {
            string s = CreateCondition(simtype, rechenlauf, id);
            // This overload matches by IDStoffgroesse instead of by name.
            s += " AND (IDStoffgroesse = '" + idstoffgroesse.ToString() + "')";

            return s;
        }
        #endregion
    }
}
