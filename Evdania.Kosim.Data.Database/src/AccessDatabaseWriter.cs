/*
 * Copies the rows of in-memory DataTables into same-named tables of an Access database over one
 * OLE DB connection. InsertTables opens the connection, sends each non-empty table through
 * InsertTable, logs per-table and summary counts, and closes the connection. InsertTable loads the
 * target table through a data adapter, appends one new row per source row via CopyRow, and lets
 * the command builder's INSERT command write them. With useDefaults, CopyRow replaces DBNull
 * values with per-type values from a shared table that is built on first use.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;

namespace Evdania.Kosim.Data.Database
{
	public class AccessDatabaseWriter : AccessDatabaseAccessor
	{
		/// <summary>
		/// Maps a .NET column type to the value CopyRow writes in place of DBNull. Types that are
		/// not listed have no default.
		/// </summary>
		private class DefaultValues
		{
			Dictionary<Type, object> dictValues;

			public DefaultValues()
			{
				dictValues = new Dictionary<Type, object>();
				dictValues.Add(typeof(bool), false);
				dictValues.Add(typeof(string), "?");
				dictValues.Add(typeof(decimal), 0);
				// The time is taken once, when the shared instance is built, so every later
				// DateTime default carries that same moment.
				dictValues.Add(typeof(DateTime), DateTime.Now);
				dictValues.Add(typeof(double), 0.0);
				dictValues.Add(typeof(float), 0.0);
				dictValues.Add(typeof(Int64), 0);
				dictValues.Add(typeof(Int32), 0);
				dictValues.Add(typeof(short), 0);
				dictValues.Add(typeof(byte), 0);
				dictValues.Add(typeof(UInt64), 0);
				dictValues.Add(typeof(UInt32), 0);
				dictValues.Add(typeof(ushort), 0);
			}
			/// <summary>
			/// Returns true with the mapped value for a listed type. Otherwise it returns false and
			/// defaulValue is null.
			/// </summary>
			public bool GetDefault(Type dotNetType, out object defaulValue)
			{
				bool bRet = false;
				if (dictValues.TryGetValue(dotNetType, out defaulValue))
				{
					bRet = true;
				}
				return bRet;
			}

		}

		static private DefaultValues defaultValues;

		public AccessDatabaseWriter()
		{
		}

		/// <summary>
		/// Constructor for Log-file-handler
		/// </summary>
		public AccessDatabaseWriter(ImportExportLogfile log)
			: base(log)
		{
		}

		/// <summary>
		/// Returns false if the connection cannot be opened or any non-empty table fails to insert.
		/// Later tables still run after a failure. Tables without rows are only logged and counted
		/// as empty, not as errors.
		/// </summary>
		public bool InsertTables(string connectionString, 
			IEnumerable<DataTable> tables, 
			bool useDefaults)
		{
			bool bRet = false;

			if (Open(connectionString))
			{
				//**************************************
				// Log handler
				log.WriteStart(Properties.Resources.EinfuegenDatenInTabelle);
				//**************************************
				bRet = true;
				int iErrorCount = 0;
				int iInsertCount = 0;
				int iZeroCount = 0;
				foreach (DataTable dt in tables)
				{
					if (dt.Rows.Count > 0)
					{
						if (!InsertTable(dt, useDefaults))
						{
							bRet = false;
							log.WriteError(dt.TableName, "InsertTables", Properties.Resources.FehlerEinfuegenDatenInTabelle);
							iErrorCount++;
						}
						else
							iInsertCount++;
					}
					else
					{
						//**************************************
						// Log handler
						log.WriteAction(dt.TableName, Properties.Resources.KeineDatenInTabelle);
						//**************************************
						iZeroCount++;
					}
				}
				//**************************************
				// Log handler
				log.WriteResult(Properties.Resources.EinfuegenDatenInTabelle, iInsertCount, iErrorCount, iZeroCount);
				//**************************************
				Close();
			}
			return bRet;
		}

		public bool InsertDataset(string connectionString, 
			DataSet dataset,
				bool useDefaults)
		{
			return InsertTables(connectionString, dataset.Tables.Cast<DataTable>(), useDefaults);
		}

		private bool InsertTable(DataTable table, bool useDefaults)
		{
			bool bRet = false;
			try
			{
				// Brackets keep names with spaces intact as one identifier, and doubling "]" keeps
				// a name like "a]b" as [a]]b] rather than ending the identifier early.
				OleDbDataAdapter adp = new OleDbDataAdapter(
					string.Format("SELECT * FROM [{0}]", table.TableName.Replace("]", "]]")),
					DataConnection);
				OleDbCommandBuilder bld = new OleDbCommandBuilder(adp);
				// OleDbCommandBuilder needs the SELECT to return a key or unique column to build
				// the update command, otherwise it throws; only inserts are needed here.
				adp.InsertCommand = bld.GetInsertCommand();
				try
				{
					adp.UpdateCommand = bld.GetUpdateCommand();
				}
				catch (InvalidOperationException)
				{
				}
				DataTable tbl = new DataTable(table.TableName);
				// Filling gives tbl the database table's columns and existing rows. Those rows
				// stay unchanged, so Update only sends the rows added below as inserts.
				adp.Fill(tbl);
				foreach (DataRow dr in table.Rows)
				{
					// The new row has the database table's columns. CopyRow looks each one up by
					// name in the source row.
					DataRow row = tbl.NewRow();
					CopyRow(row, dr, useDefaults);
					tbl.Rows.Add(row);
				}
				// Update returns the number of rows written, and that count is logged.
				int iCount = adp.Update(tbl);
				tbl.AcceptChanges();
				//**************************************
				// Log handler
				log.WriteAction(table.TableName, iCount, false);
				//**************************************
				bRet = true;
			}
			catch (Exception exc)
			{
				log.WriteError(table.TableName, "InsertTable", exc.Message);
			}
			return bRet;
		}

		/// <summary>
		/// Prints the SQL that the command builder generates for update, insert and delete to the
		/// console.
		/// </summary>
		private void TraceCommands(OleDbCommandBuilder cmdBuilder)
		{
			Console.WriteLine("Update command Generated by the Command Builder : ");
			Console.WriteLine("==================================================");
			Console.WriteLine(cmdBuilder.GetUpdateCommand().CommandText);
			Console.WriteLine("         ");

			Console.WriteLine("Insert command Generated by the Command Builder : ");
			Console.WriteLine("==================================================");
			Console.WriteLine(cmdBuilder.GetInsertCommand().CommandText);
			Console.WriteLine("         ");

			Console.WriteLine("Delete command Generated by the Command Builder : ");
			Console.WriteLine("==================================================");
			Console.WriteLine(cmdBuilder.GetDeleteCommand().CommandText);
			Console.WriteLine("         ");
		}

		/// <summary>
		/// Stops at the first column that throws (for example, a database column missing from the
		/// source table or a value that does not convert) and returns false. Later columns of the
		/// row are left as NewRow set them.
		/// </summary>
		private bool CopyRow(DataRow row, DataRow source, bool useDefaults)
		{
			bool bRet = true;
			foreach (DataColumn dc in row.Table.Columns)
			{
				try
				{
					object value = source[dc.ColumnName];
					// Only DBNull values are replaced, and only when useDefaults is set. For an
					// unlisted type the miss is logged and DBNull is written anyway.
					if (value == DBNull.Value && useDefaults)
					{
						object def;
						if (GetDefaultValues().GetDefault(dc.DataType, out def))
						{
							value = def;
						}
                        else
                        {
                            log.WriteError(row.Table.TableName, "CopyRow", 
                                dc.DataType.Name + " noch nicht zugeordnet !!!");
                        }
					}
					row[dc] = value;
				}
				catch (Exception exc)
				{
					log.WriteError(row.Table.TableName, "CopyRow", exc.Message);
					bRet = false;
					break;
				}
			}
			return bRet;
		}

		/// <summary>
		/// Builds the shared default table on first use and returns the same instance afterwards.
		/// </summary>
		private static DefaultValues GetDefaultValues()
		{
			if (defaultValues == null)
			{
				defaultValues = new DefaultValues();
			}
			return defaultValues;
		}
	}
}
