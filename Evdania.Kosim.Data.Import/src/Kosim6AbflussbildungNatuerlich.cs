/*
 * Buffers records of natural-runoff parameter sets from a CSV source and writes them as
 * ParametersatzAbflussNatuerlich rows. Read appends one record per call to the static list data,
 * which all instances share, so a fresh instance's indexer reads the whole buffer. CreateTable
 * creates one row per buffered record, fills it in PreInit and hands the name and id to
 * Kosim6StoffRW.PreInit. ClearData resets the buffer.
 */
#region

using System.Collections;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

#endregion

namespace Evdania.Kosim.Data.Import
{

	public class Kosim6AbflussbildungNatuerlich
	{
		static ArrayList data = new ArrayList();

		string Name;
		double Anfangsabflussbeiwert;
		double Endabflussbeiwert;
		double Muldenverluste;
		double Benetzungsverluste;

		/// <summary>
		/// Out-of-range reads give null. A write at index Count appends, a write in range replaces,
		/// and a write beyond Count is only logged.
		/// </summary>
		public Kosim6AbflussbildungNatuerlich this[int index]
		{
			get
			{
				if (index > -1 && index < data.Count)
				{
					return (Kosim6AbflussbildungNatuerlich)data[index];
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
						string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerAbflNat"), value.Name));
				}
			}
		}

		internal static void ClearData()
		{
			data.Clear();
		}

		/// <summary>
		/// Reads the name and four doubles in column order, then appends the record at data.Count.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			Kosim6AbflussbildungNatuerlich daten = new Kosim6AbflussbildungNatuerlich();

			daten.Name = csv.ReadString();
			daten.Anfangsabflussbeiwert = System.Convert.ToDouble(csv.ReadDouble());
			daten.Endabflussbeiwert = System.Convert.ToDouble(csv.ReadDouble());
			daten.Muldenverluste = System.Convert.ToDouble(csv.ReadDouble());
			daten.Benetzungsverluste = System.Convert.ToDouble(csv.ReadDouble());
			//[index]-Indexer , um in die Datenarrayliste zu schreiben
			daten[data.Count] = daten;
		}

		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6AbflussbildungNatuerlich datentemp = new Kosim6AbflussbildungNatuerlich();

			for (int i = 0; i < data.Count; i++)
			{
				int id = ParametersatzAbflussNatuerlich.Create(ref manager, DatenKind.Kosimdaten);
				PreInit(ref manager, i, id);
				Kosim6StoffRW.PreInit(ref manager, datentemp[i].Name, id);
			}
		}

		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			Kosim6AbflussbildungNatuerlich datentemp = new Kosim6AbflussbildungNatuerlich();

			KosimInventory.ParametersatzAbflussNatuerlichRow row =
				ParametersatzAbflussNatuerlich.Get(ref manager, id);

			// The user-defined type is what Kosim6Flaeche.FindAndSet requires when it matches an
			// area's parameter name to this row.
			row.parametersatztyp = (int)ParametertypKind.benutzerdefiniert;
			row.Bezeichnung = datentemp[index].Name;
			// The source record has no description, so the field is set empty.
			row.Beschreibung = "";
			row.PsiA = datentemp[index].Anfangsabflussbeiwert;
			row.PsiE = datentemp[index].Endabflussbeiwert;
			row.VMuld = datentemp[index].Muldenverluste;
			row.VBen = datentemp[index].Benetzungsverluste;
		}
	}
}
