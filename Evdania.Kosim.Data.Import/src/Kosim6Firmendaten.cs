/*
 * Buffers office and contact records from a CSV source and writes them into the Firmendaten row.
 * Read appends each record to the static list data, which all instances share. SetRow then copies
 * every buffered record, in order, into the row returned by Firmendaten.Get, creating that row
 * first when none exists. ClearData resets the buffer.
 */
#region

using System.Collections;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

#endregion

namespace Evdania.Kosim.Data.Import
{

	public class Kosim6Firmendaten
	{
		static ArrayList data = new ArrayList();

		string BueroZeile1;
		string BueroZeile2;
		string Strasse;
		string Ort;
		string Telefon;
		string Fax;
		string Bearbeiter;

		/// <summary>
		/// Reads return null outside 0..Count-1. Writes replace in range, append at Count or log
		/// when beyond.
		/// </summary>
		public Kosim6Firmendaten this[int index]
		{
			get
			{
				if (index > -1 && index < data.Count)
				{
					return (Kosim6Firmendaten)data[index];
				}
				else
				{
					return null;
				}
			}
			set
			{
				if (index > -1 && index < data.Count)
				{
					data[index] = value;
				}
				else if (index == data.Count)
				{
					data.Add(value);
				}
				else
				{
					ImportProtokoll.SetMessage(
						ImportKosim6Manager.rmStr.GetString("excIndexerFirma"));
				}
			}
		}

		internal static void ClearData()
		{
			data.Clear();
		}

		public static void Read(ref CSVReader csv)
		{
			Kosim6Firmendaten daten = new Kosim6Firmendaten();
			
			daten.BueroZeile1 = csv.ReadString();
			daten.BueroZeile2 = csv.ReadString();
			daten.Strasse = csv.ReadString();
			daten.Ort = csv.ReadString();
			daten.Telefon = csv.ReadString();
			daten.Fax = csv.ReadString();
			daten.Bearbeiter = csv.ReadString();
			//[index]-Indexer , um in die Datenarrayliste zu schreiben
			daten[data.Count] = daten;;
		}

		public static void SetRow(ref InventoryManager manager)
		{
			Kosim6Firmendaten datentemp = new Kosim6Firmendaten();

			for (int i = 0; i < data.Count; i++)
			{
				KosimInventory.FirmendatenRow row = Firmendaten.Get(ref manager);
				// When no row exists yet, bIsCreated is saved, cleared for the Create call and
				// then restored, so its value afterwards matches what it was before. The row is
				// then fetched again.
				if (row == null)
				{
					bool temp = Firmendaten.bIsCreated;
					Firmendaten.bIsCreated = false;
					Firmendaten.Create(ref manager);
					Firmendaten.bIsCreated = temp;
					row = Firmendaten.Get(ref manager);
				}
				Init(ref row, i);
			}
		}
		
		private static void Init(ref KosimInventory.FirmendatenRow row, int index)
		{
			Kosim6Firmendaten datentemp = new Kosim6Firmendaten();

			row.Buero1 = datentemp[index].BueroZeile1;
			row.Buero2 = datentemp[index].BueroZeile2;
			row.Strasse = datentemp[index].Strasse;
			row.Ort = datentemp[index].Ort;
			row.Telefon = datentemp[index].Telefon;
			row.Fax = datentemp[index].Fax;
			// No e-mail column is read, so the field is set empty.
			row.eMail = "";
			row.Bearbeiter = datentemp[index].Bearbeiter;
		}
	}
}
