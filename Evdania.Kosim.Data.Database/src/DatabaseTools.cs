/*
 * Static helpers that compare DataTables and DataRows column by column and that query distinct
 * rows. The public CompareRows overloads first reject null arguments, then build the list of
 * column names with SelectColumns. The private overloads hand that list to a RowComparer created
 * with a DumpOutput made from Output.Off. CompareTables takes the column names of the first table,
 * requires the second table to contain them all, and then compares the two row arrays.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Database
{
    public class DatabaseTools
    {
        /// <summary>
        /// Filters and sorts with DataTable expression syntax, then removes rows that RowComparer,
        /// given arrColumns, treats as equal. Returns null if any step throws.
        /// </summary>
        public static IEnumerable<DataRow> QueryDistinctRows(DataTable dataTable, string where, string sortBy, string[] arrColumns)
        {
            IEnumerable<DataRow> result = null;
            try
            {
                RowComparer stringRowComparer = new RowComparer(arrColumns.ToList());
                DataRow[] sortedRows = dataTable.Select(where, sortBy);
                // Distinct is lazy, and the Count calls below enumerate it, so comparer exceptions
                // are raised inside this try. The returned sequence is still lazy, and each
                // enumeration by the caller compares the rows again.
                result = sortedRows.Distinct(stringRowComparer);
                int iCount = sortedRows.Count();
                int iResultCount = result.Count();
            }
            catch(Exception)
            {
            }
            return result;
        }

        public static bool HasColumn(DataTable dataTable, string columnName)
        {
            // Names are compared with ==, so case must match exactly.
            return dataTable.Columns.Cast<DataColumn>().Where(c => c.ColumnName == columnName).Count() > 0;
        }

        public static bool CompareTables(DataTable firstTable, DataTable secondTable)
        {
            if (CheckParams(firstTable, secondTable))
            {
                // Only the first table's columns are compared. For example, first (A,B) and second
                // (A,B,C) pass the column check, because the extra column C is ignored.
                List<string> columns = SelectColumns(firstTable, null);
                return ContainsAllColumns(secondTable, columns) &&
                    CompareRows(
                        firstTable.Rows.Cast<DataRow>().ToArray(), secondTable.Rows.Cast<DataRow>().ToArray(), columns);
            }
            return false;
        }

        public static bool CompareRows(DataRow firstRow, DataRow secondRow, DataTable table, string[] exceptColumnNames)
        {
            if (CheckParams(firstRow, secondRow, table))
            {
                List<string> lstColumns = SelectColumns(table, exceptColumnNames);
                return CompareRows(firstRow, secondRow, lstColumns);
            }
            return false;
        }

        public static bool CompareRows(DataRow firstRow, DataRow secondRow, DataTable table)
        {
            if (CheckParams(firstRow, secondRow, table))
            {
                List<string> lstColumns = SelectColumns(table, null);
                return CompareRows(firstRow, secondRow, lstColumns);
            }
            return false;
        }

        /// <summary>
        /// A null column array yields false rather than a comparison of all columns.
        /// </summary>
        public static bool CompareRows(DataRow firstRow, DataRow secondRow, string[] columnNames)
        {
            return CheckParams(firstRow, secondRow) && 
                columnNames != null && 
                CompareRows(firstRow, secondRow, columnNames.ToList());
        }

        public static bool CompareRows(DataRow firstRow, DataRow secondRow)
        {
            if (CheckParams(firstRow, secondRow))
            {
                // The columns come from the first row's table only.
                List<string> lstColumns = SelectColumns(firstRow.Table, null);
                return CompareRows(firstRow, secondRow, lstColumns);
            }
            return false;
        }

        /// <summary>
        /// Returns null for a null table. Excluded names must match exactly, and table order is
        /// kept. For example, columns (Id, Name, Stamp) with exceptColumnNames {"Stamp"} give [Id,
        /// Name].
        /// </summary>
        public static List<string> SelectColumns(DataTable table, string[] exceptColumnNames)
        {
            List<string> columns = null;
            if (table != null)
            {
                if (exceptColumnNames != null)
                {
                    columns = table.Columns.Cast<DataColumn>().
                        Where(x => !exceptColumnNames.Contains(x.ColumnName)).
                        Select(x => x.ColumnName).ToList();
                }
                else
                {
                    columns = table.Columns.Cast<DataColumn>().
                        Select(x => x.ColumnName).ToList();
                }
            }
            return columns;
        }

        protected static bool CompareRows(DataRow[] firstRows, DataRow[] secondRows, List<string> lstColumns)
        {
            bool bRet = false;
            DumpOutput dump = DumpOutput.CreateDumpOutput(Output.Off);
            // If no dump output is created, the comparison reports false.
            if (dump != null)
            {
                RowComparer cmp = new RowComparer(dump, lstColumns);
                bRet = cmp.CompareRows(firstRows, secondRows);
            }
            return bRet;
        }

        private static bool CompareRows(DataRow firstRow, DataRow secondRow, List<string> lstColumns)
        {
            bool bRet = false;
            DumpOutput dump = DumpOutput.CreateDumpOutput(Output.Off);
            if (dump != null)
            {
                RowComparer cmp = new RowComparer(dump, lstColumns);
                bRet = cmp.CompareRows(firstRow, secondRow);
            }
            return bRet;
        }

        private static bool ContainsAllColumns(DataTable table, List<string> lstColumnNames)
        {
            // An empty column list makes this true.
            return lstColumnNames.All(col => table.Columns.Contains(col));
        }

        static private bool CheckParams(DataRow firstRow, DataRow secondRow, DataTable table)
        {
            return CheckParams(firstRow, secondRow) && table != null;
        }

        static private bool CheckParams(DataRow firstRow, DataRow secondRow)
        {
            return firstRow != null && secondRow != null;
        }

        static private bool CheckParams(DataTable firstTable, DataTable secondTable)
        {
            return firstTable != null && secondTable != null;
        }
    }
}
