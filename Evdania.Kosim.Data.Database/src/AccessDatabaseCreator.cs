using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Data;
using ADOX;
using System.Reflection;

namespace Evdania.Kosim.Data.Database
{
	/// <summary>
	/// Builds a new database file through ADOX and writes the table layouts of in-memory DataTables
	/// into it; no rows are copied here.
	/// </summary>
	public class AccessDatabaseCreator : AccessDatabaseAccessor
	{
		public AccessDatabaseCreator()
		{
		}

		/// <summary>
		/// Constructor for Log-file-handler
		/// </summary>
		public AccessDatabaseCreator(ImportExportLogfile log)
			: base(log)
		{
		}

		/// <summary>
		/// Create a database with given tables inside.
		/// </summary>
		public bool CreateDatabase(string connectionString, List<DataTable> lstTables)
		{
			return CreateDatabaseFromTables(connectionString, lstTables); 
		}

		public bool CreateDatabase(string connectionString, DataSet dataSet)
		{
			return CreateDatabaseFromTables(connectionString, dataSet.Tables.Cast<DataTable>());
		}

		/// <summary>
		/// Returns false if any table could not be added, but keeps going with the rest so one bad
		/// table does not stop the others. An exception thrown while creating the catalog counts as
		/// an error in the log and returns false.
		/// </summary>
		private bool CreateDatabaseFromTables(string connectionString, IEnumerable<DataTable> tables)
		{
			//**************************************
			// Log handler
			string strAction = "Erzeugen der Tabellen";
			log.WriteStart(strAction);
			//**************************************
			// Parameter
			bool bRet = true;
			int iErrorCount = 0;
			int iInsertCount = 0;
			//**************************************
			try
			{
				// Object in COM erzeugen
				// Made through the interop type (its COM class), as KosimAccessDatabaseCreator makes its
				// key; Mono aborts the process when a type from a COM class id is instantiated.
				ADOX.Catalog cat = new ADOX.Catalog();
                // Datenbank erzeugen
				cat.Create(connectionString);
                // Tabellen hinzufügen
				foreach (DataTable dt in tables)
				{
					// Each table is appended on its own, so a failure leaves the tables added
					// before it in the file.
					if (!AddTable(dt, cat))
					{
						bRet = false;
						log.WriteError(dt.TableName, "CreateDatabaseFromTables", Properties.Resources.ErzeugenTabelleFehlgeschlagen);
						iErrorCount++;
					}
					else iInsertCount++;
				}
			}
			catch (Exception exc)
			{
				log.WriteError("CreateDatabaseFromTables", exc.Message);
				bRet = false;
				iErrorCount++;
			}
			//**************************************
			// Log handler
			log.WriteResult(strAction, iInsertCount, iErrorCount);
			//**************************************
			return bRet;
		}

		/// <summary>
		/// Returns false if CreateTable gave no table, which happens when the DataTable has no
		/// columns, or if appending to the catalog throws.
		/// </summary>
		private bool AddTable(DataTable dt, ADOX.Catalog ct)
		{
			bool bRet = false;
            // 1. Erzeugen der Tabelle mit unterschiedlichen Spalten
			Table tbOleDB = CreateTable(dt);
            if (tbOleDB != null)
			{
                // 2. Primärschlüssel erzeugen
				Key k = CreatePrimaryKey(dt);
                // A primary key is appended only when the DataTable has one; otherwise the table
                // gets no key.
                if (k != null)
				{
					tbOleDB.Keys.Append(k, KeyTypeEnum.adKeyPrimary, Type.Missing, "", "");
				}
				try
				{
                    // 3. Tabelle zur Datenbank hinzufügen
                    //*** PROBLEM, wenn in Tabelle viele ID-Spalten.
                    // Grund konnte bisher nicht ermittelt werden:
                    // Fehlermeldung: Datenbank sperren wegen Zugriff von einem unbekannyten Benutzer.
                    // Unter den zugsichtbaren Ordnern ist <datenbankname.ldb> verborgen.
					ct.Tables.Append(tbOleDB);
					bRet = true;
				}
				catch (Exception excTab)
				{
					log.WriteError(dt.TableName, "AddTable", excTab.Message);
				}
			}
			return bRet;
		}

		/// <summary>
		/// Builds a key named "PK" from dt.PrimaryKey, or returns null when there are no key
		/// columns. Key columns whose .NET type has no OLE DB mapping are left out of the key
		/// without any log entry.
		/// </summary>
		protected virtual Key CreatePrimaryKey(DataTable dt)
		{
			Key k = null;

			DataColumn[] lstKeys = dt.PrimaryKey;
			if (lstKeys != null && lstKeys.Count() > 0)
            {
				k = (Key)Activator.CreateInstance(
					Type.GetTypeFromCLSID(new Guid("00000621-0000-0010-8000-00AA006D2EA4")));
				k.Name = "PK";
				k.Type = KeyTypeEnum.adKeyPrimary;
				foreach (DataColumn col in lstKeys)
				{
					DataTypeEnum oType = DataTypeEnum.adError;
					int iSize = 0;
					if (GetOleAttributes().GetAttributes(col.DataType, ref oType, ref iSize))
					{
						k.Columns.Append(col.ColumnName, oType, iSize);
					}
				}
			}
			return k;
		}

		/// <summary>
		/// Returns null for a table without columns. Columns that are rejected by name, have an
		/// unmapped type, or fail to append are logged and skipped, so the table can end up with
		/// fewer columns than the DataTable.
		/// </summary>
		private Table CreateTable(DataTable dt)
		{
			Table tb = null;
			// zu importierende Tabelle
			DataColumnCollection dcs = dt.Columns;
			if (dcs.Count > 0)
			{
				// Object erzeugen
				tb = (Table)Activator.CreateInstance(
					Type.GetTypeFromCLSID(new Guid("00000609-0000-0010-8000-00AA006D2EA4")));
				// Tabellennamen belegen
				tb.Name = dt.TableName;
				foreach (DataColumn dc in dcs)
				{
					// 1. Prüfen, ob Spalte einen gültigen Namen hat
                    if (IsValid(dc.ColumnName))
					{
						DataTypeEnum oType = DataTypeEnum.adError;
						int iSize = 0;
						// 2. OLE-DB- Datentyp ermitteln
						if (GetOleAttributes().GetAttributes(dc.DataType, ref oType, ref iSize))
						{
							// 3. Spalte einfügen
							try
							{
								tb.Columns.Append(dc.ColumnName, oType, iSize);
							}
							catch (Exception ec)
							{
								log.WriteError(dt.TableName, "CreateTable", "Einfügen von Spalte " + dc.ColumnName +
									" (type: " + oType.ToString() +
									", size: " + iSize.ToString() + ") fehlgeschlagen: " + ec.Message);
							}
						}
						else
						{
							log.WriteError(dt.TableName, "CreateTable", "Typ " + dc.DataType.Name +
								" von Spalte " + dc.ColumnName + " kann nicht zugeordnet werden.");
						}
					}
					else
					{
						log.WriteError(dt.TableName, "CreateTable", "Spalte \"" + dc.ColumnName + "\" hat ungültigen Namen.");
					}
				}
			}
			return tb;
		}

		/// <summary>
		/// Checks the name of a column
		/// </summary>
		private bool IsValid(string columnName)
		{
			// 1. Spalten dürfen keine Leerzeichen haben
			// 2. Spalten dürfen nicht ORDER heißen
			return !columnName.Contains(' ') &&
				columnName.ToUpper() != "ORDER";
		}

		/// <summary>
		/// Built on first use by GetOleAttributes and then shared by all instances.
		/// </summary>
		private static OleDBAttributes attributes;

		/// <summary>
		/// Maps .NET column types to an ADOX data type and a defined size. A type that is not
		/// listed cannot be created as a column.
		/// </summary>
		protected class OleDBAttributes
		{
			private struct OleDBAttribute
			{
				public ADOX.DataTypeEnum oleDBType;
				public int definedSize;
				public OleDBAttribute(ADOX.DataTypeEnum oleDBType, int defSize)
				{
					this.oleDBType = oleDBType;
					definedSize = defSize;
				}
			}

			Dictionary<Type, OleDBAttribute> dictTypes;

			public OleDBAttributes()
			{
				dictTypes = new Dictionary<Type, OleDBAttribute>();
				Insert(typeof(bool), ADOX.DataTypeEnum.adBoolean, 2);
				Insert(typeof(string), ADOX.DataTypeEnum.adVarWChar, 255);
				Insert(typeof(decimal), ADOX.DataTypeEnum.adDecimal, 9);
				Insert(typeof(DateTime), ADOX.DataTypeEnum.adDate, 8);
				Insert(typeof(double), ADOX.DataTypeEnum.adDouble, 8);
				Insert(typeof(float), ADOX.DataTypeEnum.adSingle, 4);
				Insert(typeof(Int64), ADOX.DataTypeEnum.adBigInt, 8);
				Insert(typeof(Int32), ADOX.DataTypeEnum.adInteger, 4);
				Insert(typeof(short), ADOX.DataTypeEnum.adSmallInt, 2);
				// byte is mapped to adSmallInt, so a byte column is stored as a 2-byte integer.
				Insert(typeof(byte), ADOX.DataTypeEnum.adSmallInt, 2);
				Insert(typeof(UInt64), ADOX.DataTypeEnum.adUnsignedBigInt, 8);
				Insert(typeof(UInt32), ADOX.DataTypeEnum.adUnsignedInt, 4);
				Insert(typeof(ushort), ADOX.DataTypeEnum.adUnsignedSmallInt, 2);

			}
			/// <summary>
			/// Returns false and leaves both ref values as they were when the type is not in the
			/// map.
			/// </summary>
			public bool GetAttributes(Type dotNetType, ref DataTypeEnum oleDBDatatype, ref int definedSize)
			{
				bool bRet = false;
				OleDBAttribute atattr;
				if (dictTypes.TryGetValue(dotNetType, out atattr))
				{
					bRet = true;
					oleDBDatatype = atattr.oleDBType;
					definedSize = atattr.definedSize;
				}
				return bRet;
			}

			/// <summary>
			/// Types that are known to work
			/// </summary>
			private bool AllowedType(ADOX.DataTypeEnum type)
			{
				switch (type)
				{
					case DataTypeEnum.adInteger:
					case DataTypeEnum.adDouble:
					case DataTypeEnum.adVarWChar:
					case DataTypeEnum.adDecimal:
					case DataTypeEnum.adSingle:
					case DataTypeEnum.adSmallInt:
					case DataTypeEnum.adBoolean:
					case DataTypeEnum.adDate:
					case DataTypeEnum.adTinyInt:
						return true;
				}
				return false;
			}
			
			private void Insert(Type dotNetType, DataTypeEnum oleDBDatatype, int definedSize)
			{
				// Dictionary.Add throws on a duplicate, so each type may be inserted only once.
				dictTypes.Add(dotNetType, new OleDBAttribute(oleDBDatatype, definedSize));
			}
		}

		/// <summary>
		/// Creates the map lazily without a lock, so two threads calling at the same time can each
		/// build their own copy.
		/// </summary>
		protected static OleDBAttributes GetOleAttributes()
		{
			if (attributes == null)
			{
				attributes = new OleDBAttributes();
			}
			return attributes;
		}
	}
}
