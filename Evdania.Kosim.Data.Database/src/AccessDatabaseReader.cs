using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Database
{
	/// <summary>
	/// Reads database tables into DataTables. Each public method opens and closes its own
	/// connection.
	/// </summary>
	public class AccessDatabaseReader : AccessDatabaseAccessor
	{
		public AccessDatabaseReader()
		{
		}
		/// <summary>
		/// Liest die in <paramref name="dataSet"/> passenden Tabellen aus der Datenbank <paramref name="connectionString"/> aus.
		/// </summary>
		public bool FillDataSet(DataSet dataSet, string connectionString)
		{
			bool bRet = false;
			if (Open(connectionString))
			{
				//**************************************
				// Log handler
				log.WriteStart(Properties.Resources.FuellenDerTabellen);
				//**************************************
				bRet = true;
				int iErrorCount = 0;
				int iSelectCount = 0;
				foreach (DataTable dt in dataSet.Tables)
				{
					// Each DataTable is filled from the database table with the same name, with
					// all columns and no filter.
					if (FillTable(dt, dt.TableName, string.Empty, "*"))
					{
						iSelectCount++;
					}
					else
					{
						bRet = false;
						iErrorCount++;
					}
				}
				//**************************************
				// Log handler
				log.WriteResult(Properties.Resources.FuellenDerTabellen, iSelectCount, iErrorCount);
				//**************************************
				Close();
			}
			return bRet;
		}
		/// <summary>
		/// Liest die Daten einer Datenbank <paramref name="connectionString"/> und der Tabelle <paramref name="tablename"/> in die <paramref name="dataTable"/>.
		/// </summary>
		public bool FillTable(DataTable dataTable, string connectionString, string tablename)
		{
			bool bRet = false;
			if (Open(connectionString))
			{
				bRet = FillTable(dataTable, tablename, string.Empty, "*");
				Close();
			}
			return bRet;
		}
		/// <summary>
		/// Liest die Daten einer Datenbank <paramref name="connectionString"/> und der Tabelle <paramref name="tablename"/> mit der <paramref name="condition"/> und <paramref name="fields"/> in die <paramref name="dataTable"/>.
		/// </summary>
		public bool FillTable(DataTable dataTable, string connectionString, string tablename, string condition, IEnumerable<string> fields)
		{	
			bool bRet = false;
			if (Open(connectionString))
			{
				bRet = FillTable(dataTable, tablename, condition, fields.FromStrings(','));
				Close();
			}
			return bRet;
		}

		/// <summary>
		/// tablename, fields and condition are put into the SQL text as given, without quoting, so
		/// they must already be valid SQL. An empty condition means no WHERE clause. Fill adds rows
		/// to whatever dataTable already holds.
		/// </summary>
		private bool FillTable(DataTable dataTable, string tablename, string condition, string fields)
		{
			bool bRet = false;
			try
			{
                string strCmdText = string.Format("SELECT {0} FROM {1}", fields, tablename);
                if (!string.IsNullOrEmpty(condition))
                {
                    strCmdText += " WHERE ";
                    strCmdText += condition;
                }
                OleDbDataAdapter da = new OleDbDataAdapter();
                da.SelectCommand= new OleDbCommand();
                da.SelectCommand.CommandText = strCmdText;
                da.SelectCommand.Connection = DataConnection;
				da.Fill(dataTable);
				//**************************************
				// Log handler
				log.WriteAction(dataTable.TableName, dataTable.Rows.Count, true);
				//**************************************
				bRet = true;
			}
			catch (Exception exc)
			{
				log.WriteError(dataTable.TableName, "FillTable", exc.Message);
			}
			return bRet;
		}
	}
}
