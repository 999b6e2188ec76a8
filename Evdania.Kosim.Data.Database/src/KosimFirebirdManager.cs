using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Evdania.Kosim.Data.Tools;
using FirebirdSql.Data.FirebirdClient;

namespace Evdania.Kosim.Data.Database
{
	/// <summary>
	/// Exportiert KOSIM-Datensätze in eine Firebird-Datenbank (eingebettet, Datei wird neu angelegt).
	/// Abgeleitete Klassen liefern die CREATE TABLE-Anweisungen und können das Schreiben einer Tabelle ändern.
	/// </summary>
	public class KosimFirebirdManager
	{
		private ImportExportLogfile log;
		private bool inventory;
		private DirectFirebirdDatabase db;
		private DataSet exportDataSet;

		/// <param name="inventory">Bei true wird das Inventory exportiert, bei false die Simulation.</param>
		protected KosimFirebirdManager(bool inventory)
		{
			// wie KosimAccessManager: nur Meldungen, keine Dialoge
			this.log = new ImportExportLogfile(Output.Message);
			this.inventory = inventory;
		}

		public string Logfilename { get { return log.Filename; } }

		/// <summary>
		/// CREATE TABLE-Anweisungen der Datenbank: Programminfo, Satzzahlen und je DataTable des exportierten
		/// DataSets eine Tabelle (Schlüssel ist die Spalte ID).
		/// </summary>
		protected virtual List<string> GetCreateTableCommands()
		{
			List<string> listSql = new List<string>();
			listSql.Add("CREATE TABLE Evdania$ProgInfo(Programm VARCHAR(30), Version VARCHAR(20), Rechenzeit DOUBLE PRECISION NOT NULL, " +
				"DBVersion INT NOT NULL, Projekt VARCHAR(80), NextId INT NOT NULL, LastModified TIMESTAMP, NextRunningId INT NOT NULL, Id INT PRIMARY KEY);");
			listSql.Add("CREATE TABLE Evdania$RowCount(Table_Name VARCHAR(50) PRIMARY KEY, Anzahl INT);");
			foreach (DataTable dt in exportDataSet.Tables)
			{
				if (!dt.Columns.Contains("ID"))
					continue;
				StringBuilder columns = new StringBuilder();
				foreach (DataColumn dc in dt.Columns)
				{
					if (dc.ColumnName.Equals("order", StringComparison.OrdinalIgnoreCase))
						continue;
					if (columns.Length > 0)
						columns.Append(", ");
					columns.Append(dc.ColumnName + " " + GetFbType(dc.DataType));
				}
				listSql.Add(string.Format("CREATE TABLE {0} ({1}, PRIMARY KEY ({2}));", dt.TableName, columns, dt.Columns["ID"].ColumnName));
			}
			return listSql;
		}

		private static string GetFbType(Type t)
		{
			if (t == typeof(double) || t == typeof(float))
				return "DOUBLE PRECISION";
			if (t == typeof(string))
				return "VARCHAR(256)";
			if (t == typeof(DateTime))
				return "TIMESTAMP";
			return "INT";
		}

		/// <summary>
		/// Schreibt die Zeilen einer DataTable in die gleichnamige Tabelle der Datenbank.
		/// </summary>
		protected virtual bool UpdateTable(DataTable dataTable)
		{
			// Zeilen als neu einfügen, gleich ob sie im DataSet schon übernommen sind
			DataTable insert = dataTable.Clone();
			insert.BeginLoadData();
			foreach (DataRow row in dataTable.Rows)
				if (row.RowState != DataRowState.Deleted)
					insert.LoadDataRow(row.ItemArray, false);
			insert.EndLoadData();
			int count = db.GetDataAdapter(dataTable.TableName).Update(insert);
			return count == insert.Rows.Count;
		}

		/// <summary>
		/// Legt die Datenbank neu an und schreibt die Tabellen des Prozesses (oder des Inventorys) hinein.
		/// Fehler einzelner Tabellen stehen im Logfile (Logfilename); dann ist das Ergebnis false.
		/// </summary>
		protected bool Write(string firebirdDbName, string programm, string version, DataSet process, DataSet inventory)
		{
			bool result = false;
			exportDataSet = this.inventory ? inventory : process;
			if (!(FileTools.ClearFile(firebirdDbName, null, null) && log.Open(firebirdDbName)))
				return false;

			log.WriteTitle("Exportiere Daten in Firebird-Datenbank " + firebirdDbName + ".");
			db = new DirectFirebirdDatabase();
			int successes = 0, failures = 0, empties = 0;
			try
			{
				db.Create(firebirdDbName);

				// Tabellen anlegen: DDL wird je Anweisung übernommen
				foreach (string sql in GetCreateTableCommands())
				{
					try
					{
						using (FbCommand command = new FbCommand(sql, db.Connection, db.Transaction))
							command.ExecuteNonQuery();
						db.Commit();
					}
					catch (Exception e)
					{
						log.WriteError("CreateTable", e.Message + " " + sql);
						db.Commit();
					}
				}

				using (FbCommand command = new FbCommand("INSERT INTO Evdania$ProgInfo(Programm, Version, Rechenzeit, DBVersion, NextId, LastModified, NextRunningId, Id) " +
					"VALUES (@Programm, @Version, 0, 1, 0, @LastModified, 0, 1)", db.Connection, db.Transaction))
				{
					command.Parameters.AddWithValue("@Programm", programm);
					command.Parameters.AddWithValue("@Version", version);
					command.Parameters.AddWithValue("@LastModified", DateTime.Now);
					command.ExecuteNonQuery();
				}

				foreach (DataTable dt in exportDataSet.Tables)
				{
					if (dt.Rows.Count == 0)
					{
						empties++;
						continue;
					}
					try
					{
						if (UpdateTable(dt))
						{
							using (FbCommand command = new FbCommand("INSERT INTO Evdania$RowCount(Table_Name, Anzahl) VALUES (@Name, @Anzahl)", db.Connection, db.Transaction))
							{
								command.Parameters.AddWithValue("@Name", dt.TableName);
								command.Parameters.AddWithValue("@Anzahl", dt.Rows.Count);
								command.ExecuteNonQuery();
							}
							db.Commit();
							log.WriteAction(dt.TableName, dt.Rows.Count, false);
							successes++;
						}
						else
						{
							log.WriteError(dt.TableName, "UpdateTable", "nicht alle Sätze geschrieben");
							failures++;
						}
					}
					catch (Exception e)
					{
						log.WriteError(dt.TableName, "UpdateTable", e.Message);
						db.Commit();
						failures++;
					}
				}
				db.Commit();
				log.WriteResult("Export", successes, failures, empties);
				result = failures == 0;
			}
			catch (Exception e)
			{
				log.WriteError("Write", e.Message);
			}
			finally
			{
				db.Close();
				log.Close();
			}
			return result;
		}
	}
}
