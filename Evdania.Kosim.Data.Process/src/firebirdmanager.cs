/*
 * Builds a Firebird schema from the KosimProcess dataset and writes process and inventory data
 * into it through the KosimFirebirdManager base class. GetCreateTableCommands first adds fixed
 * bookkeeping and colouring tables. It then adds one CREATE TABLE per dataset table, mapping each
 * column's type with DataTypeToFbType, leaving out Order and building a composite primary key from
 * the columns that IsPrimaryKeyField accepts. Write switches the inventory node locations only for
 * the duration of the base write. UpdateTable removes exact duplicate rows from the three area
 * tables before the base class stores them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Process
{
	internal class FirebirdManager : KosimFirebirdManager
	{
		/// <summary>
		/// Supplies dsKosimProcess both to the schema builder and to Write.
		/// </summary>
		private ProcessManager manager = null;
		private string firebirdDbName = string.Empty;

		internal FirebirdManager(ProcessManager manager, string firebirdDbName)
            : base(false)
		{
			this.manager = manager;
			this.firebirdDbName = firebirdDbName;
		}

		/// <summary>
		/// Booleans become INT and both floating types become DOUBLE PRECISION; any type not listed
		/// yields an empty string, which is then placed in the column definition unchanged.
		/// </summary>
		private string DataTypeToFbType(Type t, string colname, string Tablename)
		{
			string strReturn;

			switch (t.FullName)
			{
				case "System.Int16":
				case "System.Int32":
				case "System.Int64":
				case "System.Boolean":
			        strReturn = "INT";
			        break;
				
                case "System.Double":
				case "System.Single":
			        strReturn = "DOUBLE PRECISION";
			        break;
				
                case "System.String": 
				case "System.Char":
					int iNumChars = GetNumberChars(colname, Tablename);
					strReturn = string.Format("VARCHAR({0})", iNumChars);
			        break;
				
                case "System.DateTime":
			        strReturn = "TIMESTAMP";
			        break;
				
                default:
			        strReturn = "";
			        break;
			}
			return strReturn;
		}


		/// <summary>
		/// The match on Bezeichnung ignores case, so BEZEICHNUNG also gets VARCHAR(30); every other
		/// string column gets 256.
		/// </summary>
		private int GetNumberChars(string strColName, string strTableName)
		{
			if (strColName.Equals("Bezeichnung", StringComparison.CurrentCultureIgnoreCase))
			{
				return 30;
			}
			
			return 256;
		}

		/// <summary>
		/// Names shorter than two characters are rejected before Substring, which would throw on
		/// them. The Id/ID prefix test is case-sensitive, while the other names are compared
		/// ignoring case. For FlaecheBestand this makes Simulationstyp, IDRechenlauf, ID, IDGebiet
		/// and IDParametersatzAbfluss key columns.
		/// </summary>
		private bool IsPrimaryKeyField(string colname)
		{
			if (colname.Length < 2)
			{
				return false;
			}

			string firstPart = colname.Substring(0, 2);
			if (firstPart == "Id" || firstPart == "ID")
			{
				return true;
			}			
			
			if (colname.Equals("Jahr", StringComparison.CurrentCultureIgnoreCase))
			{
				return true;
			}
			
			if (colname.Equals("SimulationsTyp", StringComparison.CurrentCultureIgnoreCase))
			{
				return true;
			}
			if (colname.Equals("Gebietstyp", StringComparison.CurrentCultureIgnoreCase))
			{
				return true;
			}
			
			if (colname.Equals("Prozesstyp", StringComparison.CurrentCultureIgnoreCase))
			{
				return true;
			}
			
			if (colname.Equals("KIndex", StringComparison.CurrentCultureIgnoreCase))
			{
				return true;
			}			
						
			return false;
		}

		/// <summary>
		/// Only the Order column, in any casing, is left out of the generated tables.
		/// </summary>
		private bool ExcludeField(string colname)
		{
			if (colname.Equals("order", StringComparison.CurrentCultureIgnoreCase))
			{
				return true;
			}

			return false;
		}

		protected override List<string> GetCreateTableCommands()
		{
			KosimProcess data = manager.dsKosimProcess;
			List<string> listSql = new List<string>();

			listSql.Add("CREATE TABLE Evdania$ProgInfo(" +
				"Programm VARCHAR(30), " +
				"Version VARCHAR(20), " +
				"Rechenzeit DOUBLE PRECISION NOT NULL, " +
				"DBVersion INT NOT NULL, " +
				"Projekt VARCHAR(80), " +
				"NextId INT NOT NULL, " +
				"LastModified TIMESTAMP, " +
                "NextRunningId INT NOT NULL, " +
				"Id INT PRIMARY KEY" +
				" ); ");


			listSql.Add("CREATE TABLE Evdania$Dual(X INT NOT NULL,Id INT PRIMARY KEY);");
            listSql.Add("CREATE TABLE Evdania$RowCount(Table_Name VARCHAR(50) PRIMARY KEY, Anzahl INT);");
            
            listSql.Add("CREATE TABLE EVDANIA$VARIABLEN(" + 
				"Inhalt VARCHAR(260), " +
				"Name VARCHAR(30), " +
				"LastModified TIMESTAMP, " +
				"Kommentar VARCHAR(200), " +
				"Id INT PRIMARY KEY );");

			listSql.Add("CREATE TABLE EinfaerbeBedingung2(" +
				"Einfaerbung2 VARCHAR(30), " +
				"Einfaerbung2Ref INT, " + 
				"Indexfarbe SMALLINT, " +
				"TypBedingung INT NOT NULL, " +
				"Von DOUBLE PRECISION NOT NULL, " +
				"Bis DOUBLE PRECISION NOT NULL, " +
				"Enum INT NOT NULL, " +
				"String60 VARCHAR(60), " +
				"Bool SMALLINT NOT NULL, " +
				"Version INT NOT NULL, " +
				"ColorArgb INT, " +
				"Name VARCHAR(30), " +
				"LastModified TIMESTAMP, " +
				"Kommentar VARCHAR(200), " +
				"Id INT PRIMARY KEY);");

			listSql.Add("CREATE TABLE Einfaerbung2(" +
				"Version INT, " +
				"InternerName VARCHAR(60), " +
				"NameEinfaerbung VARCHAR(200), " +
				"Modus VARCHAR(20), " +
				"Kategorie INT NOT NULL, " +
				"SubKategorie INT NOT NULL, " +
				"Program INT NOT NULL, " +
				"TypBedingung INT NOT NULL, " +
				"Data BLOB, " +
				"Name VARCHAR(30), " +
				"LastModified TIMESTAMP, " +
				"Kommentar VARCHAR(200), " +
				"Id INT PRIMARY KEY);");
			
			// {0} takes the table name, {1} the comma-separated column definitions and {2} the
			// comma-separated key columns in column order.
			string strSqlTemplate = "CREATE TABLE {0} ({1}, PRIMARY KEY ({2}));";
            foreach (System.Data.DataTable dt in data.Tables)
			{
				string tableName = dt.TableName;
				StringBuilder columns = new StringBuilder();
				StringBuilder primaryKey = new StringBuilder();
				foreach (System.Data.DataColumn dc in dt.Columns)
				{
					string fbType = DataTypeToFbType(dc.DataType, dc.ColumnName, tableName);

					// if this is a field we want to exclude, skip it
					if (ExcludeField(dc.ColumnName))
						continue;
					
					// A key column is named in the key list and is still defined as an ordinary
					// column below; commas go only between entries.
					if (IsPrimaryKeyField(dc.ColumnName))
					{
						if (primaryKey.Length > 0)
						{
							primaryKey.Append(", ");
						}
						primaryKey.Append(dc.ColumnName);
					}

					if (columns.Length > 0)
					{
						columns.Append(", ");
					}
					columns.Append(dc.ColumnName + " " + fbType);
				}

				listSql.Add(string.Format(strSqlTemplate, tableName, columns.ToString(), primaryKey.ToString()));
			}
			
			return listSql;
		}

        internal bool Write(string version)
        {
            // result stays false when anything in the try throws, including the first location
            // switch; the exception is only logged, not rethrown.
            bool result = false;
            try
            {
                // Location setzen, wie sie vor der Kommunikation war.
                Evdania.Kosim.Data.Inventory.InventoryManager.Manager.SetNodeLocation(
                    Evdania.Kosim.Data.Inventory.InventoryManager.Manager.MainObjektLocationDict);

                // The node locations are switched to the main-object ones only for the duration of
                // the write and restored after it, also when the write throws.
                try
                {
                    result = base.Write(firebirdDbName, "KOSIM", version,
                        this.manager.dsKosimProcess, Evdania.Kosim.Data.Inventory.InventoryManager.Manager.dsKosimInventory);
                }
                finally
                {
                    // Location setzen, wie sie vor dem Schreiben war.
                    Evdania.Kosim.Data.Inventory.InventoryManager.Manager.SetNodeLocation(
                        Evdania.Kosim.Data.Inventory.InventoryManager.Manager.NodeLocationDict);
                }
            }
            catch (Exception e)
            {
                Evdania.IO.Logger.Log.Message(e);
            }

            return result;
        }

        /// <summary>
        /// Überprüft auf mögliche Duplikate in bestimmten DataTables. Diese werden über die Default View der DataTable
        /// entfernt, bevor die Tabelle aktualisiert wird.
        /// </summary>
        /// <param name="dataTable">DataTable aus KosimProcess DataSet</param>
        /// <returns>Ergebnis der Aktualisierung.</returns>
        protected override bool UpdateTable(DataTable dataTable)
        {
            bool result;
            if (HasDuplicates(dataTable.TableName))
            {
                // ToTable with distinct true over every column keeps one copy of rows that are
                // equal in all columns, while rows differing in any column remain. The copy is
                // built from the default view, so a RowFilter set on that view also applies.
                var columnNames = dataTable.Columns.Cast<DataColumn>().Select(x => x.ColumnName).ToArray();
                var distinctTable = dataTable.DefaultView.ToTable(true, columnNames);
                result = base.UpdateTable(distinctTable);
            }
            else
            {               
                result = base.UpdateTable(dataTable);
            }
            return result;
        }

        /// <summary>
        /// Überprüft ob es möglicherweise duplikate in einer DataTable gibt da 
        /// die Tabelle für mehrere Elemente verwendet wird
        /// </summary>
        /// <param name="name">DataTable Name aus KosimProcess DataSet</param>
        /// <returns>duplikate möglich</returns>
        private bool HasDuplicates(string name)
        {
            bool hasDuplicates = false;
            // Table names are matched exactly and case-sensitively; every other table goes to the
            // base update unchanged.
            if (name == "FlaecheBestand" || name == "FlaecheProzessLFZ" || name == "FlaecheProzessMJW")
            {
                hasDuplicates = true;
            }
            return hasDuplicates;
        }
	}
}
