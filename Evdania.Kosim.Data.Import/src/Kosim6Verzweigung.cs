using System;
using System.Collections;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
	/// <summary>
	/// Holds one branch record (VERZWEIGUNG) of the version-6 export: name, the two targets and the
	/// share of the inflow each receives; all records share the static list.
	/// </summary>
	public class Kosim6Verzweigung
	{
		private string Name;
		private string NameZiel1;
		private string NameZiel2;
		private double Ablauf1;
		private double Ablauf2;
		private double GKKRechts;
		private double GKKHoch;
		private int SystemX;
		private int SystemY;
		private double ZWert;
		private int SteuerGanglinie;

		private static ArrayList data = new ArrayList();

		/// <summary>
		/// Reads return null outside 0..Count-1; writes replace an entry, append at exactly Count,
		/// and otherwise only log a message with the record name.
		/// </summary>
		public Kosim6Verzweigung this[int index]
		{
			get{if(index > -1 && index < data.Count){
					return ((Kosim6Verzweigung)data[index]);
				}else return null;}
			set{if(index > -1 && index < data.Count){
					data[index] = value;
				}else if(index == data.Count){
					data.Add(value);
				}else{
					ImportProtokoll.SetMessage(String.Format(ImportKosim6Manager.rmStr.GetString("excIndexerVerzweigung"),value.Name));
				}
			}
		}

		internal static void ClearData()
		{
			data.Clear();
		}

		/// <summary>
		/// Fields in export column order: name, target 1, target 2, share 1 and share 2 in percent,
		/// Gauss-Krueger coordinates, system coordinates, height, hydrograph flag.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			Kosim6Verzweigung Data = new Kosim6Verzweigung();
			Data.Name = csv.ReadString();
			Data.NameZiel1 = csv.ReadString();
			Data.NameZiel2 = csv.ReadString();
			Data.Ablauf1 = csv.ReadDouble();
			Data.Ablauf2 = csv.ReadDouble();
			Data.GKKRechts = csv.ReadDouble();
			Data.GKKHoch = csv.ReadDouble();
			Data.SystemX = csv.ReadInt32();
			Data.SystemY = csv.ReadInt32();
			Data.ZWert = csv.ReadDouble();
			Data.SteuerGanglinie = csv.ReadInt32();
			Data[data.Count] = Data;
		}

		/// <summary>
		/// One inventory row per record in list order; the targets stay 0 until FindAndSet.
		/// </summary>
		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6Verzweigung tempdata = new Kosim6Verzweigung();

			for(int i = 0; i < data.Count; i++)
			{
				int id = Verzweigung.Create(ref manager, DatenKind.Kosimdaten);
				PreInit(ref manager, i, id);
				ImportKosim6Manager.TakeOverSystemcoordinates(ref manager, id,
					tempdata[i].SystemX,
					tempdata[i].SystemY
					);
			}
		}

		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			Kosim6Verzweigung tempdata = new Kosim6Verzweigung();
			KosimInventory.VerzweigungRow row = Verzweigung.Get(ref manager, id);
			row.Bezeichnung = tempdata[index].Name;
			row.Beschreibung = "";
			row.IDZiel1 = 0;
			row.IDZiel2 = 0;
			row.Ablauf1 = tempdata[index].Ablauf1;
			row.Ablauf2 = tempdata[index].Ablauf2;
			row.GKKRechts = tempdata[index].GKKRechts;
			row.GKKHoch = tempdata[index].GKKHoch;
			row.mNN = tempdata[index].ZWert;
			if(tempdata[index].SteuerGanglinie == 1)
			{
				row.GanglinieAblauf1 = true;
				row.GanglinieAblauf2 = true;
				ImportKosim6Manager.bGanglinienausgabe = true;
			}
		}

		/// <summary>
		/// Must run after every element type's CreateTable, so that the target names resolve to IDs.
		/// </summary>
		public static void FindAndSet(ref InventoryManager manager)
		{
			Kosim6Verzweigung tempdata = new Kosim6Verzweigung();

			foreach(KosimInventory.VerzweigungRow row in manager.dsKosimInventory.Verzweigung.Rows)
			{
				int i;
				for(i = 0; i < data.Count; i++)
				{
					if(row.Bezeichnung == tempdata[i].Name)
						break;
				}
				if(i == data.Count)
					continue;
				row.IDZiel1 = ImportKosim6Manager.FindIDZiel(ref manager, tempdata[i].NameZiel1, false);
				row.IDZiel2 = ImportKosim6Manager.FindIDZiel(ref manager, tempdata[i].NameZiel2, false);
			}
		}
	}
}
