using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Evdania.Kosim.Data.Database
{
	/// <summary>
	/// Fügt Tabellen hinzu.
	/// </summary>
	public class KosimAccessDatabaseCreator : AccessDatabaseCreator
	{
		private bool inventory;

		public KosimAccessDatabaseCreator(ImportExportLogfile log, bool inventory) : base(log)
		{
			this.inventory = inventory;
		}

		/// <summary>
		/// Erzeugt die Primärkeys.
		/// </summary>
		/// <param name="dt"></param>
		/// <returns>Den Key oder null. Null-Key wird als KeyType in SqlCommand "none" geschrieben.</returns>
		protected override ADOX.Key CreatePrimaryKey(DataTable dt)
		{
			// The key from the base class is used if there is one. Otherwise a key named "PK" is
			// built from the index columns.
			ADOX.Key key = base.CreatePrimaryKey(dt);

			if (key == null)
			{
				//Wenn es einen "primary-key" gibt, diesen als PrimaryKey setzen.
				//#CodeCopy: KosimCommandBuilder.SetPrimaryKey#

				string tableName = dt.TableName.ToUpper();
				List<string> indexColumns = new List<string>();

				// tableName is upper case, and index columns are looked up with that name.
				KosimCommandBuilder.FillIndexColumnsForDB(tableName, this.inventory, indexColumns);

				key = new ADOX.Key();                       
				key.Name = "PK";                            
				key.Type = ADOX.KeyTypeEnum.adKeyPrimary;   
				foreach (string column in indexColumns)
				{
					Type type = null;
					//Spaltennamen für Tabellen in der Case richtig da falsch ausgelesen 
					string exactColumnName = null;
					if (GetDotNetType(column, dt, out exactColumnName, out type))
					{
						ADOX.DataTypeEnum oleType = ADOX.DataTypeEnum.adError;
						Int32 oleSize = 0;
						// A column with no OLE type mapping is left out of the key without a log
						// entry.
						if (GetOleAttributes().GetAttributes(type, ref oleType, ref oleSize))
						{
							key.Columns.Append(column, oleType, oleSize);
						}
					}
					else
					{
						// A column that is not found is logged and left out, so the key can end up
						// with fewer columns or none.
						log.WriteError(tableName, "CreatePrimaryKey", "Spalte " + column + " nicht gefunden !");
					}
				}
			}
			return key;
		}

		/// <summary>
		/// Fehlt bei Datensets weil erst beim Einfügen der Daten der Typ ermittelt wird.
		/// </summary>
		/// <param name="columnName"></param>
		/// <param name="dt"></param>
		/// <param name="exactColumnName"></param>
		/// <param name="type">Den Type oder null falls keiner gefunden wird</param>
		private bool GetDotNetType(string columnName, DataTable dt, out string exactColumnName, out Type type)
		{
			bool result = false;
			// Only the table column name is upper-cased, so columnName must already be upper case
			// to match.
			DataColumn d = dt.Columns.Cast<DataColumn>().Where(c => c.ColumnName.ToUpper() == columnName).FirstOrDefault();
			if (d != null)
			{
				result = true;
				exactColumnName = d.ColumnName;
				type = d.DataType;
			}
			else
			{
				//default
				exactColumnName = "";
				type = null;
			}
			return result;
		}
	}
}
