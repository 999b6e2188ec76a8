using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Evdania.Kosim.Data.Database.Properties;

namespace Evdania.Kosim.Data.Database
{
	/// <summary>
	/// Vergleicht zwei Zeilen einer DataTable nach ihrem Inhalt.
	/// </summary>
	public class RowComparer : IEqualityComparer<DataRow>
	{
		/// <summary>
		/// Column names in the order they are compared. A difference is reported in this order.
		/// </summary>
		List<string> lstColumnNames;
		Evdania.Kosim.Data.Tools.DumpOutput output;

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="lstColumnNames">Liste der zu vergleichenden Spaltennamen.</param>
		public RowComparer(
			List<string> lstColumnNames)
			: this(null, lstColumnNames)
		{
		}

		/// <summary>
		/// Konstruktor
		/// </summary>
		/// <param name="lstColumnNames">Liste der zu vergleichenden Spaltennamen.</param>
		public RowComparer(
			Evdania.Kosim.Data.Tools.DumpOutput output,
			List<string> lstColumnNames)
		{
			this.lstColumnNames = lstColumnNames;
			this.output = output;
		}

		/// <summary>
		/// Marks a comparison of single rows. With this value WriteError leaves the row number out
		/// of the message.
		/// </summary>
		readonly int invalidRow = -1;

		#region Implementierung von IEqualityComparer<DataRow>

		/// <summary>
		/// Vergleicht zwei Zeilen auf Gleichheit.
		/// </summary>
		/// <param name="x">Erste Zeile.</param>
		/// <param name="y">Zweite Zeile.</param>
		/// <returns>true, wenn sie gleich sind.</returns>
		public bool Equals(DataRow x, DataRow y)
		{
			// Same result as CompareRows(x, y). Every listed column must match.
			return CompareRows(x, y);
		}

		/// <summary>
		/// Erzeugt einen HashCode für die übergebene Zeile.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns>Null</returns>
		/// <returns>Diese Methode wird nicht verwendet.</returns>
		public int GetHashCode(DataRow obj) { return 0; }
		#endregion

		/// <summary>
		/// Vergleicht eine Reihe von Zeilen aus zwei Tabellen.
		/// </summary>
		/// <param name="firstRows">Die Zeilen der ersten Tabelle.</param>
		/// <param name="secondRows">Die Zeilen der zweiten Tabelle.</param>
		/// <remarks>Zur Vermeidung von Redundanz werden nur die Zeilen der ersten Tabelle
		/// auf Gleichheit geprüft. Um eine gesamte Tabelle zu prüfen müssen also beide 
		/// Tabellen mit vertauschter Reihenfolge verglichen werden. Vor jedem Vergleich 
		/// sollte ausserdem die Anzahl der Zeilen der beiden Tabellen geprüft werden, da
		/// ein Vergleich verschieden langer Tabellen in der Regel einen Fehler liefert.</remarks>
		/// <returns>true, wenn alle Zeilen gleich sind.</returns>
		public bool CompareRows(DataRow[] firstRows, DataRow[] secondRows)
		{
			// Stays false when the row counts differ, so no row is compared in that case.
			bool result = false;
			int rowCount = firstRows.Count();

			if (rowCount == secondRows.Count())
			{
				result = true;

				// Rows are paired by position, not by key. The loop stops after the first row pair
				// that differs, so only that pair's differences are logged.
				for (int i = 0; i < rowCount && result; i++)
				{
					result = CompareRows(i, firstRows[i], secondRows[i]);
				}
			}
			else
			{
				if (output != null)
					output.WriteMessage(true, string.Format("Anzahl der Zeilen ungleich: 1. Tabelle {0} Sätze, 2. Tabelle {1} !",
						rowCount, secondRows.Count()));
			}

			return result;
		}

		/// <summary>
		/// Vergleicht zwei Zeilen auf Gleichheit.
		/// </summary>
		/// <param name="firstRow">Die erste Zeile.</param>
		/// <param name="secondRow">Die zweite Zeile.</param>
		/// <returns>true, wenn sie gleich sind.</returns>
		public bool CompareRows(DataRow firstRow, DataRow secondRow)
		{
			return CompareRows(invalidRow, firstRow, secondRow);
		}

		/// <summary>
		/// Vergleicht zwei Zeilen auf Gleichheit.
		/// </summary>
		/// <param name="firstRow">Die erste Zeile.</param>
		/// <param name="secondRow">Die zweite Zeile.</param>
		/// <returns>true, wenn sie gleich sind.</returns>
		private bool CompareRows(int row, DataRow firstRow, DataRow secondRow)
		{
			bool result = true;

			// Every column is checked even after a mismatch, so every differing column of the row
			// is logged.
			foreach (string columnName in lstColumnNames)
			{
				try
				{
					object firstContent = firstRow[columnName];
					object secondContent = secondRow[columnName];

					if (!CompareContent(row, firstContent, secondContent, columnName))
					{
						result = false;
					}
				}
				catch (Exception)
				{
					// A missing column or any other lookup failure counts as a difference. Nothing
					// is written to the output for it.
					result = false;
				}
			}

			return result;
		}

		private bool CompareContent(int row, object firstContent, object secondContent, string columnName)
		{
			bool result = true;

			// null and DBNull are treated as equal to each other.
			if (firstContent == null || firstContent is DBNull)
			{
				if (secondContent != null && !(secondContent is DBNull))
				{
					WriteError(row, columnName, "Inhalt", "null",
						string.Format("{0} ({1})", secondContent.ToString(), secondContent.GetType().ToString()));
					result = false;
				}
			}
			else
			{
				if (secondContent == null || secondContent is DBNull)
				{
					if (firstContent != null && !(firstContent is DBNull))
					{
						WriteError(row, columnName, "Inhalt",
							string.Format("{0} ({1})", firstContent.ToString(), firstContent.GetType().ToString()), "null");
						result = false;
					}
				}
				else
				{
					// Values of different types are never equal. For example, an Int32 1 and an
					// Int64 1 are reported under "Typen".
					if (firstContent.GetType() != secondContent.GetType())
					{
						WriteError(row, columnName, "Typen",
							firstContent.GetType().ToString(), secondContent.GetType().ToString());
						result = false;
					}
					else
					{
						if (!firstContent.Equals(secondContent))
						{
							WriteError(row, columnName, "Inhalt",
								firstContent.ToString(), secondContent.ToString());
							result = false;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Writes one semicolon-separated line: "row;column;reason;first;second", such as
		/// "3;NAME;Inhalt;a;b". Without a row index it is "NAME;Inhalt;a;b". Nothing is written
		/// when no output was given.
		/// </summary>
		private void WriteError(int row, string column, string reason, string first, string second)
		{
			string s = null;

			if (row == invalidRow)
			{
				s = string.Format("{0};{1};{2};{3}", column, reason, first, second);
			}
			else
			{
				s = string.Format("{0};{1};{2};{3};{4}", row, column, reason, first, second);
			}

			if (output != null)
				output.WriteMessage(true, s);
		}
	}
}
