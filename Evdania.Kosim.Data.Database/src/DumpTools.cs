/*
 * Selects the columns and rows of a DataTable and hands them to a Dumper for writing; the three
 * shorter overloads pass null for the column list or filter condition they leave out.
 */
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Data;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Database
{
	public class DumpTools
	{
		public static void DumpTable(string title, DataTable dataTable, Output output)
		{
			DumpTable(title, dataTable, null, null, output);
		}

		public static void DumpTable(string title, DataTable dataTable, string[] columnNames, Output output)
		{
			DumpTable(title, dataTable, columnNames, null, output);
		}

		public static void DumpTable(string title, DataTable dataTable, string condition, Output output)
		{
			DumpTable(title, dataTable, null, condition, output);
		}

		public static void DumpTable(string title, DataTable dataTable, string[] columnNames, 
			string condition, Output output)
		{
			var dumpOutput = DumpOutput.CreateDumpOutput(output);
			// When no DumpOutput is created for the given output, nothing is written.
			if (dumpOutput != null)
			{
				Dumper dumper = new Dumper(dumpOutput);

				List<string> columns = null;

				if (columnNames != null)
				{
					columns = columnNames.ToList();
				}
				else
				{
					// Without a column list every column is dumped, in the table's column order.
					columns = dataTable.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToList();
				}

				DataRow[] rows = null;

				if (string.IsNullOrEmpty(condition))
				{
					rows = dataTable.Rows.Cast<DataRow>().ToArray();
				}
				else
				{
					// A non-empty condition is a DataTable.Select filter expression, so only
					// matching rows are dumped.
					rows = dataTable.Select(condition);
				}

				dumper.DumpTable(title, columns, rows);
			}
		}
	}
}
