using System;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using Evdania.Extran.Database;
using System.Collections.Generic;

namespace Evdania.Kosim.Data.Database
{
	/// <summary>
	/// The connection always works on the temporary file in m_TempDatabaseName. Close copies that
	/// file over DatabaseName.
	/// </summary>
	public class DirectSQliteDatabase
	{
		private string m_DatabaseName = null;

		public string DatabaseName
		{
			get { return m_DatabaseName; }
			set { SetDatabaseName(value); }
		}

		public bool IsOpen
		{
			get { return connection != null && connection.State == ConnectionState.Open; }
		}

		public SQLiteConnection Connection { get { return connection; } }

		private string m_TempDatabaseName;
		private SQLiteConnection connection = null;
		private SQLiteTransaction transaction = null;

		/// <summary>
		/// Forces the .db3 extension. "model.sqlite" becomes "model.db3" and "model" becomes
		/// "model.db3". Each call also creates a new temporary file name.
		/// </summary>
		private void SetDatabaseName(string database)
		{
			FileInfo fi = new FileInfo(database);
			m_DatabaseName = database;

			//SQLite Datenbanken müssen die Erweiterung .db3 haben, ansonsten wird sie nicht von allen 
			//Programmen erkannt.
			if (fi.Extension.ToLower() != ".db3")
			{
				if (fi.Extension.Length > 0)
				{
					m_DatabaseName = database.Substring(0, database.LastIndexOf('.'));
				}
				m_DatabaseName += ".db3";
			}

			m_TempDatabaseName = Path.GetTempFileName();
		}
		public void Create(string database)
		{
			// If the old file cannot be deleted, the error is ignored and the file is opened as it
			// is.
			Close();
			SetDatabaseName(database);
			//falls die Datenbank schon vorhanden war --> löschen
			if (File.Exists(m_DatabaseName))
			{
				try
				{
					File.Delete(m_DatabaseName);
				}
				catch (Exception)
				{

				}
			}
			Open(m_DatabaseName);
		}

		/// <summary>
		/// Öffnet eine SQLite-Datenbank
		/// </summary>
		/// <param name="database">Dateiname der SQLite-Datenbank</param>
		public void Open(string database)
		{
			// Must run before SetDatabaseName. Close copies the current temporary file to the
			// current name, and SetDatabaseName replaces both names.
			Close();
			SetDatabaseName(database);

			SQLiteConnectionStringBuilder connectionstring = new SQLiteConnectionStringBuilder();
			connectionstring.DataSource = m_TempDatabaseName;

			// Checks the name as passed, not the name with .db3 forced onto it.
			if (!File.Exists(database))
			{
				SQLiteConnection.CreateFile(database);
			}
			// The connection works on the temporary copy of the database.
			if (File.Exists(m_DatabaseName))
			{
				File.Copy(m_DatabaseName, m_TempDatabaseName, true);
			}

			connection = new SQLiteConnection(connectionstring.ConnectionString);
			connection.Open();

			// While connected, a transaction is always open. Commit and Rollback each start a new
			// one right away.
			transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
		}

		#region Command Liefern

		#region Änderungsbefehle

		/// <summary>
		/// Commands are cached per table name. The table name is put into the SQL text without
		/// quoting.
		/// </summary>
		private Dictionary<string, SQLiteCommand> insertCommands = new Dictionary<string, SQLiteCommand>();
		private Dictionary<string, SQLiteCommand> updateCommands = new Dictionary<string, SQLiteCommand>();
		private Dictionary<string, SQLiteCommand> deleteCommands = new Dictionary<string, SQLiteCommand>();

		/// <summary>
		/// Liefert einen Insert-Command für die angegebene Tabelle
		/// </summary>
		/// <param name="table"></param>
		/// <returns></returns>
		public DbCommand GetInsertCommand(string table)
		{
			SQLiteCommand result = null;

			if (insertCommands.ContainsKey(table))
			{
				result = insertCommands[table];
			}
			else
			{
				SQLiteCommand tempCommand = connection.CreateCommand();
				tempCommand.CommandText = string.Format("select * from {0}", table);
				tempCommand.Transaction = this.transaction;

				SQLiteCommandBuilder tempBuilder = new SQLiteCommandBuilder(new SQLiteDataAdapter(tempCommand));

				result = insertCommands[table] = tempBuilder.GetInsertCommand(true);
			}
			// Set again on every call because Commit and Rollback replace the transaction object.
			result.Transaction = this.transaction;
			return result;
		}

		/// <summary>
		/// Liefert einen Update-Command für die angegebene Tabelle
		/// </summary>
		/// <param name="table"></param>
		/// <returns></returns>
		public DbCommand GetUpdateCommand(string table)
		{
			SQLiteCommand result = null;

			if (updateCommands.ContainsKey(table))
			{
				result = updateCommands[table];
			}
			else
			{
				SQLiteCommand tempCommand = connection.CreateCommand();
				tempCommand.CommandText = string.Format("select * from {0}", table);
				tempCommand.Transaction = this.transaction;

				SQLiteCommandBuilder tempBuilder = new SQLiteCommandBuilder(new SQLiteDataAdapter(tempCommand));

				result = updateCommands[table] = tempBuilder.GetUpdateCommand(true);
			}
			result.Transaction = this.transaction;
			return result;
		}

		#endregion

		#region Datenbefehle

		/// <summary>
		/// A cached command is reused for the same table name.
		/// </summary>
		private Dictionary<string, SQLiteCommand> fillCommands = new Dictionary<string, SQLiteCommand>();
		private Dictionary<string, SQLiteCommand> fillByIdCommands = new Dictionary<string, SQLiteCommand>();

		/// <summary>
		/// Liefert einen Select-Command für die angegebene Tabelle
		/// </summary>
		/// <param name="table"></param>
		/// <returns></returns>
		public DbCommand GetFillCommand(string table)
		{
			SQLiteCommand result = null;

			if (fillCommands.ContainsKey(table))
			{
				result = fillCommands[table];
			}
			else
			{
				result = connection.CreateCommand();
				result.CommandText = string.Format("select * from {0}", table);
				fillCommands[table] = result;
			}
			result.Transaction = this.transaction;
			return result;
		}

		public DataTable GetTable(string tabelle, string key, object keyValue)
		{
			SQLiteCommand command = connection.CreateCommand();
			// The key column name goes into the SQL text. Only the key value is passed as a
			// parameter.
			command.CommandText = string.Format("select * from {0} WHERE {1} = @value", tabelle, key);
			command.Transaction = this.transaction;

			SQLiteParameter param = new SQLiteParameter("@value", keyValue);
			command.Parameters.Add(param);

			SQLiteDataReader reader = command.ExecuteReader();
			DataTable result = new DataTable(tabelle);
			result.Load(reader);
			reader.Close();

			return result;
		}

		/// <summary>
		/// Adapters are cached per table. Their commands are generated once from "select * from
		/// table".
		/// </summary>
		private Dictionary<string, SQLiteDataAdapter> adapter = new Dictionary<string, SQLiteDataAdapter>();
		public SQLiteDataAdapter GetDataAdapter(string table)
		{
			SQLiteDataAdapter result = null;

			if (adapter.ContainsKey(table))
			{
				result = adapter[table];
			}
			else
			{
				result = new SQLiteDataAdapter(string.Format("select * from {0}", table), this.connection);
				SQLiteCommandBuilder builder = new SQLiteCommandBuilder(result);

				result.SelectCommand.Transaction = transaction;

				result.InsertCommand = builder.GetInsertCommand();
				result.InsertCommand.Transaction = transaction;

				result.UpdateCommand = builder.GetUpdateCommand();
				result.UpdateCommand.Transaction = transaction;

				result.DeleteCommand = builder.GetDeleteCommand();
				result.DeleteCommand.Transaction = transaction;

				adapter[table] = result;
			}

			// Set again on every call because Commit and Rollback replace the transaction.
			result.SelectCommand.Transaction = transaction;
			result.InsertCommand.Transaction = transaction;
			result.UpdateCommand.Transaction = transaction;
			result.DeleteCommand.Transaction = transaction;
			return result;
		}

		#endregion

		#endregion

		/// <summary>
		/// Comitted die aktuelle Transaktion und beginnt eine neue
		/// </summary>
		public void Commit()
		{
			// A new transaction follows at once, so cached commands always have one to use.
			transaction.Commit();
			transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
		}

		/// <summary>
		/// Rollback die aktuelle Transaktion und beginnt eine neue
		/// </summary>
		public void Rollback()
		{
			transaction.Rollback();
			transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
		}

		/// <summary>
		/// Schließt die SQLite-Datenbank
		/// </summary>
		/// <remarks>Beim Schließen werden alle Änderungen des Datenbanksystems übernommen und
		/// Cleanup durchgeführt. Wieder zurück rollen ist nicht mehr möglich.
		/// Bei vorhandenen Transaktionen wird ein Rollback durchgeführt, es wird davon ausgegangen
		/// dass das vom Benutzer so gewünscht war.</remarks>
		public void Close()
		{
			if (connection != null)
			{
				if (transaction != null)
				{
					// Uncommitted changes are discarded before the file is copied.
					transaction.Rollback();
					transaction = null;
				}
				connection.Close();
				connection.Dispose();
				connection = null;

				insertCommands.Clear();
				updateCommands.Clear();
				deleteCommands.Clear();
				fillCommands.Clear();
				fillByIdCommands.Clear();
				adapter.Clear();

				// Overwrites the target file with the temporary file, then removes the temporary
				// file.
				File.Copy(m_TempDatabaseName, m_DatabaseName, true);
				File.Delete(m_TempDatabaseName);
			}
		}

		public void ExecuteDirectNonQuery(string text)
		{
			//Leerzeichen raus
			text = text.Trim(new char[] { '\r', '\n', ' ', '\t' });

			if (text.Length == 0)
			{
				//Leere Befehle werden nicht ausgeführt
				return;
			}

			//Gleich alle Tabs in Leerzeichen umwandeln
			text = text.Replace("\t", " ");

			DbCommand command = connection.CreateCommand();
			command.CommandText = text;
			command.CommandType = CommandType.Text;
			command.Transaction = transaction;
			//Fehler von außerhalb des Treibers abfangen
			try
			{
				command.ExecuteNonQuery();
			}
			catch (SQLiteException se)
			{
				//Den SQL-Aufruf an die Fehlermeldung anhängen
				throw new Exception(text + "  - " + se.Message, se);
			}
		}

		public DataTable GetSchema()
		{
			return connection.GetSchema();
		}

		public DataTable GetSchema(string collection)
		{
			return connection.GetSchema(collection);
		}

		public DbDataReader ReadTable(string tabelle)
		{
			SQLiteCommand command = connection.CreateCommand();
			command.CommandText = "SELECT * FROM " + tabelle;
			command.CommandType = CommandType.Text;
			command.Transaction = transaction;
			DbDataReader result = command.ExecuteReader();
			//Sicherheitshalber checken
			if (!result.HasRows)
			{
				throw new Exception("Empty result");
			}
			return result;
		}

		/// <summary>
		/// Liefer die Programm/Versions-Infos aus der Tabelle "ITWHPROGINFO'
		/// </summary>
		/// <returns>Die Versionsinfos</returns>
		public List<EvdaniaProgInfo> GetProgInfos()
		{
			List<EvdaniaProgInfo> programInfos = new List<EvdaniaProgInfo>();
			// Any error, such as a missing table, gives an empty list.
			try
			{
				using (DbDataReader reader = ReadSelect("SELECT PROGRAMM, VERSION FROM ITWHPROGINFO"))
				{
					while (reader.Read())
					{
						EvdaniaProgInfo pi = new EvdaniaProgInfo();
						pi.Programm = reader.GetValue(0).ToString();
						pi.Version = reader.GetValue(1).ToString();
						programInfos.Add(pi);
					}
					reader.Close();
				}
			}
			catch (Exception)
			{
				//Diese Info ist "nice to have", tut nichts bei nicht vorhanden sein.
			}
			return programInfos;
		}

		public DbDataReader ReadSelect(string sql)
		{
			SQLiteCommand command = connection.CreateCommand();
			command.CommandText = sql;
			command.CommandType = CommandType.Text;
			command.Transaction = transaction;
			return command.ExecuteReader();
		}

		/// <summary>
		/// Führt eine SQl-Anweisung (Max,Sum,Count usw.) aus und liefert den ersten Wert
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public object ReadSingleValue(string sql)
		{
			SQLiteCommand command = connection.CreateCommand();
			command.CommandText = sql;
			command.CommandType = CommandType.Text;
			command.Transaction = transaction;
			return command.ExecuteScalar();
		}

		/// <summary>
		/// Führt eine SQl-Anweisung (Max,Sum,Count usw.) aus und liefert den ersten Wert
		/// </summary>
		/// <param name="sql"></param>
		/// <returns></returns>
		public object ReadSingleValueParameter(string sql, object par)
		{
			SQLiteCommand command = connection.CreateCommand();
			command.CommandText = sql;
			command.CommandType = CommandType.Text;
			command.Transaction = transaction;
			// The SQL must reference the parameter as @par.
			command.Parameters.Add(new SQLiteParameter("@par", par));
			return command.ExecuteScalar();
		}


		/// <summary>
		/// Liefert wieviele Datensätze in einer Tabelle enthalten sind
		/// </summary>
		/// <param name="tabelle">Der Tabellenname der Tabelle, in der Datensätze gezählt werden sollen</param>
		/// <returns>Die Anzahl der Datensätze</returns>
		public int RowCountTable(string tabelle)
		{
			SQLiteCommand command = connection.CreateCommand();
			command.CommandText = "SELECT COUNT(*) FROM " + tabelle;
			command.CommandType = CommandType.Text;
			command.Transaction = transaction;
			// COUNT(*) comes back as a 64-bit value, so it is converted to int.
			return Convert.ToInt32(command.ExecuteScalar());
		}
	}
}
