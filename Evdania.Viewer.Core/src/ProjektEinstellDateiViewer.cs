/*
 * Keeps the table PROJEKTEINSTELLGDATEI in step with a saved settings file path through the
 * current database connection. Saving updates the first existing row, or inserts a new row with
 * the next free id when the table is empty. Deleting removes the row whose stored path matches.
 * Both first read the table with ReadTableProjektEinstellgDatei and then hand off to
 * FinalizeDBUpdate. Depending on the kind of change, FinalizeDBUpdate sets the row count, the last
 * modified stamp and the next id, then commits.
 */
using System;
using Evdania.IO;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Viewer.Core
{
	class ProjektEinstellDateiViewer
	{
		/// <summary>
		/// Any exception while reading, writing or finalising is logged and shown in a message box,
		/// not passed on to the caller.
		/// </summary>
		internal static void SaveProjEinstellDateipfadInDB(string dateiname, string relPathWithFile)
		{
			try
			{
				ETypDBChange typDBChange = ETypDBChange.Undefined;
				// Lesen aktuelle DB-Daten
				string tableName = "PROJEKTEINSTELLGDATEI";
				List<ProjEinstellgDateiStruct> projEinstellgDaten = ReadTableProjektEinstellgDatei(tableName);

				int id;
				DbCommand command = null;
				// When rows exist, the first row read is overwritten with the new name and path,
				// whatever path it held before.
				if (projEinstellgDaten.Count > 0)
				{// update
					typDBChange = ETypDBChange.Update;
					id = projEinstellgDaten.First().Id;

					List<string> cols = new List<string>();

					cols.Add("NAME");
					cols.Add("SPEICHERORT");
					cols.Add("KOMMENTAR");
					cols.Add("LASTMODIFIED");

					command = ViewerManager.Manager.AktuelleDatenbank.DB.GetUpdateCommand(tableName, cols.ToArray());
				}
				else
				{// insert
					typDBChange = ETypDBChange.Insert;
					id = -1;

					// The new id is NEXTID plus one from the last row read; e.g. NEXTID 41 gives
					// id 42, which FinalizeDBUpdate later passes to UpdateNextId. With no row the
					// id stays -1.
					string selectCommand = "SELECT NEXTID FROM EVDANIA$PROGINFO";
					DbDataReader reader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(selectCommand);
					if (reader.HasRows)
					{
						while (reader.Read())
						{
							id = reader.GetInt32(0);
							id++;
						}
					}
					reader.Close();

					command = ViewerManager.Manager.AktuelleDatenbank.DB.GetInsertCommand(tableName);
				}

				// Parameter setzen
				if (command.CommandText.Contains("@Name"))
				{
					command.Parameters["@NAME"].Value = dateiname;
				}

				if (command.CommandText.Contains("@Speicherort"))
				{
					command.Parameters["@SPEICHERORT"].Value = relPathWithFile;
				}

				if (command.CommandText.Contains("@Kommentar"))
				{
					command.Parameters["@KOMMENTAR"].Value = "";
				}

				if (command.CommandText.Contains("@LastModified"))
				{
					// LastModified gets the local current time.
					command.Parameters["@LASTMODIFIED"].Value = DateTime.Now;
				}

				if (command.CommandText.Contains("@Id"))
				{
					command.Parameters["@ID"].Value = id;
				}

				// Parameters are filled only where the command mentions them; @Original_ID is
				// looked up in the parameter collection rather than in the text, and gets the same
				// id as @ID.
				if (command.Parameters.IndexOf("@Original_ID") >= 0)
				{
					command.Parameters["@Original_ID"].Value = id;
				}

				command.ExecuteNonQuery();

				// Finalising runs only after the statement has succeeded, so a failed statement
				// leads to no commit.
				FinalizeDBUpdate(tableName, typDBChange, id);
			}
			catch(Exception e)
			{
				Logger.Log.Message(e.Message);
				MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// Unlike saving, this method catches nothing, so database errors reach the caller. The
		/// path comparison is exact and case-sensitive, and with no match nothing is deleted or
		/// committed.
		/// </summary>
		internal static void DeleteProjEinstellgDateipfadInDB(string relDateipfad)
		{
			// Lesen aktuelle DB-Daten
			string tableName = "PROJEKTEINSTELLGDATEI";
			List<ProjEinstellgDateiStruct> projEinstellgDaten = ReadTableProjektEinstellgDatei(tableName);

			if (projEinstellgDaten.Count > 0)
			{
				int? id = null;
				foreach (ProjEinstellgDateiStruct dbEintrag in projEinstellgDaten)
				{
					if (dbEintrag.RelDateipfad.Equals(relDateipfad))
					{
						ProjEinstellgDateiStruct toDelete = dbEintrag;
						id = toDelete.Id;
						break;
					}
				}

				if (id.HasValue)
				{// delete
					ETypDBChange typDBChange = ETypDBChange.Delete;
					DbCommand command = ViewerManager.Manager.AktuelleDatenbank.DB.GetDeleteCommand(tableName);

					if (command.CommandText.Contains("@ID"))
					{
						command.Parameters["@ID"].Value = id;
					}

					if (command.Parameters.IndexOf("@Original_ID") >= 0)
					{
						command.Parameters["@Original_ID"].Value = id;
					}

					command.ExecuteNonQuery();

					FinalizeDBUpdate(tableName, typDBChange, id.Value);
					// After a delete, ProjEinstLaengsschnitt and RelPathLaengsschnittdatei on the
					// current database object are reset to null.
					ViewerManager.Manager.AktuelleDatenbank.ProjEinstLaengsschnitt = null;
					ViewerManager.Manager.AktuelleDatenbank.RelPathLaengsschnittdatei = null;
				}
			}
		}

		/// <summary>
		/// Methode für die Aktionen nach dem Schreiben in die DB: rowcount Tabelle updaten, LastModified, nextId,  commit
		/// </summary>
		internal static void FinalizeDBUpdate(string tableName, ETypDBChange typDBChange, int nextId)
		{
			// Undefined does nothing, not even a commit. Only Insert uses nextId, and only Insert
			// and Delete recount the table rows, since an update leaves the count unchanged.
			switch (typDBChange)
			{
				case ETypDBChange.Undefined:
					break;
				case ETypDBChange.Insert:
					ViewerManager.Manager.AktuelleDatenbank.DB.UpdateNextId(nextId, ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname); //nextId!!!
					UpdateRowCountTable(tableName);
					ViewerManager.Manager.AktuelleDatenbank.DB.UpdateLastModified(DateTime.Now, ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname);
					ViewerManager.Manager.AktuelleDatenbank.DB.Commit();
					break;
				case ETypDBChange.Delete:
					UpdateRowCountTable(tableName);
					ViewerManager.Manager.AktuelleDatenbank.DB.UpdateLastModified(DateTime.Now, ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname);
					ViewerManager.Manager.AktuelleDatenbank.DB.Commit();
					break;
				case ETypDBChange.Update:
					ViewerManager.Manager.AktuelleDatenbank.DB.UpdateLastModified(DateTime.Now, ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname);
					ViewerManager.Manager.AktuelleDatenbank.DB.Commit();
					break;
				default:
					break;
			}
		}

		/// <summary>
		/// Returns an empty list when the table has no rows; the column order of the SELECT fixes
		/// the reader indexes below.
		/// </summary>
		internal static List<ProjEinstellgDateiStruct> ReadTableProjektEinstellgDatei(string tableName)
		{
			List<ProjEinstellgDateiStruct> projDateien = new List<ProjEinstellgDateiStruct>();

			string selectCommand = "SELECT ID, NAME, SPEICHERORT, LASTMODIFIED, KOMMENTAR FROM " + tableName;

			DbDataReader dbReader = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(selectCommand);

			if (dbReader.HasRows)
			{
				while (dbReader.Read())
				{
					ProjEinstellgDateiStruct tuple = new ProjEinstellgDateiStruct();

					tuple.Id = dbReader.GetInt32(0);
					// GetValue(...).ToString() turns a DBNull into an empty string for Name,
					// RelDateipfad and Kommentar.
					tuple.Name = dbReader.GetValue(1).ToString();
					tuple.RelDateipfad = dbReader.GetValue(2).ToString();
					// Überprüfung lastmodified=DBNull          -->     über Try-Catch!!!
					var lastModified = dbReader.GetValue(3);
					// A DBNull, or a value that does not cast to DateTime, leaves LastModified at
					// its default.
					try
					{
						if (lastModified.GetType() != typeof(DBNull))
						{
							tuple.LastModified = (DateTime)lastModified;
						}
					}
					catch
					{
					}
					tuple.Kommentar = dbReader.GetValue(4).ToString();

					projDateien.Add(tuple);
				}
			}
			dbReader.Close();

			return projDateien;
		}

		internal static void UpdateRowCountTable(string tableName)
		{
			// CreateRowCountTable is called before every recount, and the row count table then
			// gets the table's current SELECT COUNT result.
			ViewerManager.Manager.AktuelleDatenbank.DB.CreateRowCountTable();
			int selectRowCount = ViewerManager.Manager.AktuelleDatenbank.DB.GetRowCountFromSelectCount(tableName);
			ViewerManager.Manager.AktuelleDatenbank.DB.SetRowCountTable(tableName, selectRowCount);
		}
	}
}
