/*
 * Writes a title, a header of column names, one line per row and an end marker to a DumpOutput,
 * opening it first and closing it last.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Database
{
	public class Dumper
	{
		private DumpOutput output = null;

		public Dumper(DumpOutput output)
		{
			this.output = output;
		}

		public void DumpTable(string title, List<string> columnNames, DataRow[] rows)
		{
			// If Open fails, nothing is written and Close is not called.
			if (output.Open(title))
			{
				output.WriteHeader(columnNames);

				foreach (DataRow row in rows)
				{
					DumpRow(columnNames, row);
				}

				output.WriteEnd();
				output.Close();
			}
		}

		private void DumpRow(List<string> columnNames, DataRow row)
		{
			List<string> rowContent = new List<string>();

			foreach (string columnName in columnNames)
			{
				try
				{
					object content = row[columnName];
					if (content != null && content != DBNull.Value)
					{
						rowContent.Add(content.ToString());
					}
					else
					{
						rowContent.Add("null");
					}
				}
				catch (Exception)
				{
					// Unreadable columns give '???' and nulls give 'null', so each row has one
					// cell per header column.
					rowContent.Add("???");
				}
			}

			output.WriteRow(rowContent);
		}
	}
}
