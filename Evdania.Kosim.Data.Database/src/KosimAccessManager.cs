using System.Data;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Database
{
	/// <summary>
	/// Exportiert KOSIM-Datensätze in Access-Datenbank.
	/// </summary>
	/// <remarks>Externe Version. Der KOSIM-Teil mit dem die Datensätze hergestellt werden 
	/// ist nicht enthalten.</remarks>
	public class KosimAccessManager
	{
		private ImportExportLogfile log;

		protected KosimAccessManager()
		{
			//Output Message kann nur NewMessage sein, sonst gibt es Exceptions, wenn in einem Task geschrieben wird
			this.log = new ImportExportLogfile(Output.Message);
		}

		public string Logfilename { get { return log.Filename; } }

		/// <summary>
		/// Exportiert Datensätze von KOSIM in Access-Datenbank "kosim.mdb".
		/// </summary>
		/// <param name="inventory">Bei true für Inventory exportieren, bei false Simulation.</param>
		/// <param name="kosimDataSet"></param>
		/// <remarks>Die vorhandene Datenbank wird gelöscht.</remarks>
		protected bool Write(string accessDbName,
			bool inventory, DataSet kosimDataSet)
		{
			bool result = false;
			// The existing database is cleared before the log is opened. When either step fails,
			// nothing is exported and the method returns false.
			if (FileTools.ClearFile(accessDbName, null, null) && log.Open(accessDbName))
			{
				string connection = AccessDatabaseAccessor.CreateConnectionString(accessDbName, log);
				if (!string.IsNullOrEmpty(connection))
				{
					log.WriteTitle("Exportiere Daten in Access-Datenbank " + accessDbName + ".");

					KosimAccessDatabaseCreator creator = new KosimAccessDatabaseCreator(this.log, inventory);

					// Data is inserted only after every table was created.
					if (creator.CreateDatabase(connection, kosimDataSet))
					{
						AccessDatabaseWriter writer = new AccessDatabaseWriter(log);
						result = writer.InsertDataset(connection, kosimDataSet, true);
					}
				}
				// Runs whether or not the export worked, once the log was opened.
				log.Close();
			}
			return result;
		}
	}
}
