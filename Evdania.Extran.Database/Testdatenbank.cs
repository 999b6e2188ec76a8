/*
 * Regression test for a result database. CreateTest copies the result database into a new file.
 * RunTest reopens that file and compares each of its tables with the same table in the result
 * database, row by row and column by column. The copy serves as the expected values. Each
 * difference is added to Abweichungen and logged. Close commits and closes the test database
 * opened by either method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Regressionstest einer Ergebnisdatenbank: CreateTest legt die Testdatenbank als Kopie der Ergebnisse an, RunTest
    /// vergleicht die Ergebnisse Tabelle für Tabelle, Zeile für Zeile mit ihr und meldet jede Abweichung.
    /// </summary>
    public class Testdatenbank
    {
        private readonly string dateiname;
        private readonly DirectDatabase ergebnis;
        /// <summary>
        /// Set by CreateTest or RunTest; Close releases it and sets it back to null.
        /// </summary>
        private DirectDatabase test;

        public Testdatenbank(string dateiname, DirectDatabase ergebnis)
        {
            this.dateiname = dateiname;
            this.ergebnis = ergebnis;
        }

        /// <summary>
        /// Die Abweichungen des letzten RunTest
        /// </summary>
        public List<string> Abweichungen { get; } = new List<string>();

        public void CreateTest()
        {
            test = new DirectDatabase(ergebnis.DbManagerType);
            test.Create(dateiname);
            DatabaseTools.CopyDatabase(ergebnis, test);
        }

        public void RunTest()
        {
            // Cleared first, so Abweichungen always holds only the last run.
            Abweichungen.Clear();
            // A missing test file is reported as a difference, not thrown.
            if (!File.Exists(dateiname))
            {
                Melde(string.Format("Die Testdatenbank {0} existiert nicht.", dateiname));
                return;
            }
            test = new DirectDatabase(ergebnis.DbManagerType);
            test.Open(dateiname);
            // Only real tables, upper-cased so name lookups ignore case.
            List<string> vorhanden = ergebnis.GetTablesAndViews().Rows.Cast<DataRow>()
                .Where(r => (string)r["TABLE_TYPE"] == "TABLE").Select(r => ((string)r["TABLE_NAME"]).ToUpperInvariant()).ToList();
            // Iterates the test database's tables, so a table found only in the result database
            // goes unreported.
            foreach (DataRow row in test.GetTablesAndViews().Rows)
            {
                if ((string)row["TABLE_TYPE"] != "TABLE")
                    continue;
                string table = (string)row["TABLE_NAME"];
                if (!vorhanden.Contains(table.ToUpperInvariant()))
                {
                    Melde(string.Format("Tabelle {0} fehlt.", table));
                    continue;
                }
                // The test copy is passed as expected and the result as actual.
                Vergleiche(table, test.GetTable(table), ergebnis.GetTable(table));
            }
        }

        private void Vergleiche(string table, DataTable erwartet, DataTable ist)
        {
            // A row count mismatch ends the comparison of that table. "5 Zeilen statt 4" means the
            // result has 5 rows and the test 4.
            if (erwartet.Rows.Count != ist.Rows.Count)
            {
                Melde(string.Format("Tabelle {0}: {1} Zeilen statt {2}.", table, ist.Rows.Count, erwartet.Rows.Count));
                return;
            }
            // Rows are matched by position, so both tables must come back in the same order.
            for (int zeile = 0; zeile < erwartet.Rows.Count; zeile++)
            {
                foreach (DataColumn column in erwartet.Columns)
                {
                    // Only expected columns are checked, so extra result columns pass; a missing
                    // one stops this table.
                    if (!ist.Columns.Contains(column.ColumnName))
                    {
                        Melde(string.Format("Tabelle {0}: Spalte {1} fehlt.", table, column.ColumnName));
                        return;
                    }
                    object a = erwartet.Rows[zeile][column.ColumnName];
                    object b = ist.Rows[zeile][column.ColumnName];
                    if (!Gleich(a, b))
                        Melde(string.Format("Tabelle {0}, Zeile {1}, Spalte {2}: {3} statt {4}.", table, zeile + 1, column.ColumnName, b, a));
                }
            }
        }

        private static bool Gleich(object a, object b)
        {
            // byte[] is compared by content, because Equals on arrays compares references.
            if (a is byte[] x && b is byte[] y)
                return x.SequenceEqual(y);
            // object.Equals: two DBNull values are equal, but boxed values of different types (int
            // vs long) are not.
            return Equals(a, b);
        }

        private void Melde(string abweichung)
        {
            Abweichungen.Add(abweichung);
            DatabaseTools.Log(abweichung);
        }

        public void Close()
        {
            // Commits only while the test database is still open, then closes it.
            if (test != null)
            {
                if (test.IsOpen)
                    test.Commit();
                test.Close();
                test = null;
            }
        }
    }
}
