/*
 * Buffers node records from a CSV source, creates one Schacht row per record and then wires up
 * each row's target. Read appends records to the static list data, which all instances share.
 * CreateTable creates the rows, fills the name and coordinates in PreInit and passes the system
 * coordinates to ImportKosim6Manager.TakeOverSystemcoordinates. IDZiel stays 0 until FindAndSet,
 * which runs after all rows exist and resolves each target by name.
 */
#region

using System.Collections;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

#endregion

namespace Evdania.Kosim.Data.Import
{

	public class Kosim6ExtranKnoten
	{
		static ArrayList data = new ArrayList();

		string Name;
		string NameZiel;
		double GKKRechts;
		double GKKHoch;
		int SystemX;
		int SystemY;

		/// <summary>
		/// A read out of range returns null. A write replaces in range, appends at Count and,
		/// beyond Count, only logs the record name.
		/// </summary>
		public Kosim6ExtranKnoten this[int index]
		{
			get
			{
				if (index > -1 && index < data.Count)
				{
					return (Kosim6ExtranKnoten)data[index];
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
						string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerEK"), value.Name));
				}
			}
		}

		internal static void ClearData()
		{
			data.Clear();
		}

		/// <summary>
		/// The columns are read as Name, NameZiel, the doubles GKKRechts and GKKHoch, then the ints
		/// SystemX and SystemY.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			Kosim6ExtranKnoten daten = new Kosim6ExtranKnoten();
			
			daten.Name = csv.ReadString();
			daten.NameZiel = csv.ReadString();
			daten.GKKRechts = System.Convert.ToDouble(csv.ReadDouble());
			daten.GKKHoch = System.Convert.ToDouble(csv.ReadDouble());
			daten.SystemX = csv.ReadInt32();
			daten.SystemY = csv.ReadInt32();
			//[index]-Indexer , um in die Datenarrayliste zu schreiben
			daten[data.Count] = daten;;
		}

		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6ExtranKnoten datentemp = new Kosim6ExtranKnoten();

			for (int i = 0; i < data.Count; i++)
			{
				int id = Inventory.Schacht.Create(ref manager, DatenKind.Kosimdaten);
				PreInit(ref manager, i, id);
				ImportKosim6Manager.TakeOverSystemcoordinates(
					ref manager, id, datentemp[i].SystemX, datentemp[i].SystemY);
			}
		}
		
		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			Kosim6ExtranKnoten datentemp = new Kosim6ExtranKnoten();

			KosimInventory.SchachtRow row = Schacht.Get(ref manager, id);

			row.Bezeichnung = datentemp[index].Name;
			row.Beschreibung = "";
			row.IDZiel = 0;
			row.IDGebiet = 0;
			row.GKKRechts = datentemp[index].GKKRechts; 
			row.GKKHoch = datentemp[index].GKKHoch;
		}
		
		/// <summary>
		/// Each shaft is matched to a buffered record by name, and with duplicate names the first
		/// record wins. A shaft with no record of its name keeps its IDZiel.
		/// </summary>
		public static void FindAndSet(ref InventoryManager manager)
		{
			Kosim6ExtranKnoten datentemp = new Kosim6ExtranKnoten();

			//Rows aller Schächte = EK
			foreach (KosimInventory.SchachtRow row in manager.dsKosimInventory.Schacht.Rows)
			{
				// A shaft without a buffered node of its name is skipped.
				int j = 0;
				for (; j < data.Count; j++)
				{
					if (row.Bezeichnung == datentemp[j].Name)
					{
						break;
					}
				}
				if (j == data.Count)
					continue;
				row.IDZiel = ImportKosim6Manager.FindIDZiel(ref manager, datentemp[j].NameZiel, false);
			}
		}
	}
}
