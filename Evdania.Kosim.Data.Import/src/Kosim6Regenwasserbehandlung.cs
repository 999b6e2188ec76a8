/*
 * Imports stormwater treatment records in three steps that share one static list. Read parses one
 * export line by position and appends it. CreateTable makes one inventory row per record and,
 * through PreInit, copies the values and system coordinates into it. FindAndSet, run once every
 * element type has rows, resolves the target and overflow names to IDs and creates the
 * characteristic curves flagged on each row. Control codes equal to 1 become true flags, and
 * hydrograph flags also raise the manager-wide output switch.
 */
using System;
using System.Collections;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
	/// <summary>
	/// Holds one stormwater treatment record; the Hilf fields are passed through to the row
	/// unchanged.
	/// </summary>
	public class Kosim6Regenwasserbehandlung
	{
		/// <summary>
		/// Any instance reaches the shared list through this indexer. Reads outside 0..Count-1
		/// return null, a write at Count appends, and a write further out only logs the record
		/// name.
		/// </summary>
		public Kosim6Regenwasserbehandlung this[int index]
		{
			get{if(index > -1 && index < data.Count){
                    return ((Kosim6Regenwasserbehandlung)data[index]);
				}else return null;}
			set{if(index > -1 && index < data.Count){
                    data[index] = value;
				}else if(index == data.Count){
                    data.Add(value);
				}else{
					ImportProtokoll.SetMessage(String.Format(ImportKosim6Manager.rmStr.GetString("excIndexerRWB"),value.Name));
				}
			}
		}

		/// <summary>
		/// Without this, the next import would add to the earlier records, and CreateTable would
		/// create rows for them again.
		/// </summary>
		internal static void ClearData()
		{
			data.Clear();
		}

		/// <summary>
		/// Field order must match the export column order, because values are read positionally.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			Kosim6Regenwasserbehandlung Data = new Kosim6Regenwasserbehandlung();

			Data.Name = csv.ReadString();
			Data.NameZiel = csv.ReadString();
			Data.NameUeberlauf = csv.ReadString();
			Data.Volumen = csv.ReadDouble();
			Data.Ablaufleistung = csv.ReadDouble();
			Data.MaxEinstauhoehe = csv.ReadDouble();
			// Unlike the detention basin's throttle codes, these control codes are not
			// range-checked; PreInit only tests them for equality with 1.
			Data.SteuerVKL = csv.ReadInt32();
			Data.SteuerDKL = csv.ReadInt32();
			Data.SteuerUKL = csv.ReadInt32();
			Data.GKKRechts = csv.ReadDouble();
			Data.GKKHoch = csv.ReadDouble();
			Data.SystemX = csv.ReadInt32();
			Data.SystemY = csv.ReadInt32();
			Data.ZWert = csv.ReadDouble();
			Data.SteuerGangAblauf = csv.ReadInt32();
			Data.SteuerGangUeberlauf = csv.ReadInt32();
			// The helper fields are read as three doubles, three integers and a string; that order
			// must match the columns as well.
			Data.Hilf1 = csv.ReadDouble();
			Data.Hilf2 = csv.ReadDouble();
			Data.Hilf3 = csv.ReadDouble();
			Data.Hilf4 = csv.ReadInt32();
			Data.Hilf5 = csv.ReadInt32();
			Data.Hilf6 = csv.ReadInt32();
			Data.Hilf7 = csv.ReadString();

			// Appending keeps file order, so CreateTable's loop index equals the record index
			// PreInit reads.
			Data[data.Count] = Data;
		}
		private string Name;
		private string NameZiel;
		private string NameUeberlauf;
		private double Volumen;
		private double Ablaufleistung;
		private double MaxEinstauhoehe;
		private int SteuerVKL;
		private int SteuerDKL;
		private int SteuerUKL;
		private double GKKRechts;
		private double GKKHoch;
		private int SystemX;
		private int SystemY;
		private double ZWert;
		private int SteuerGangAblauf;
		private int SteuerGangUeberlauf;
		private double Hilf1;
		private double Hilf2;
		private double Hilf3;
		private int Hilf4;
		private int Hilf5;
		private int Hilf6;
		private string Hilf7;

		private static ArrayList data = new ArrayList();

		public static void CreateTable(ref InventoryManager manager)
		{
			// This instance only gives access to the shared list through the indexer.
			Kosim6Regenwasserbehandlung tempdata = new Kosim6Regenwasserbehandlung();
			
			for(int i = 0; i < data.Count; i++)
			{
				// Each pass creates a new row and receives its ID, which PreInit and the
				// coordinate transfer both use for the same record.
				int id = Regenwasserbehandlung.Create(ref manager, DatenKind.Kosimdaten);
				PreInit(ref manager, i,id);
				ImportKosim6Manager.TakeOverSystemcoordinates(ref manager,id, 
					tempdata[i].SystemX, 
					tempdata[i].SystemY
					);
			}
		}

		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			Kosim6Regenwasserbehandlung tempdata = new Kosim6Regenwasserbehandlung();
			KosimInventory.RegenwasserbehandlungRow ParentRow = Regenwasserbehandlung.Get(ref manager, id);
			ParentRow.Bezeichnung = tempdata[index].Name;
			ParentRow.Beschreibung = "";
			ParentRow.IDZiel = 0;
			// Both overflow links start at 0 and are set in FindAndSet.
			ParentRow.IDBeckenueberlauf = 0;
			ParentRow.IDKlaerueberlauf = 0;
			ParentRow.Volumen = tempdata[index].Volumen;
			// The export uses a smaller flow unit; for example 0.05 becomes 50.
			ParentRow.Ablaufleistung = tempdata[index].Ablaufleistung * 1000;	// Einheitenumrechnung !!!
			ParentRow.MaxEinstauhoehe = tempdata[index].MaxEinstauhoehe;
			// Only the code 1 sets a flag; 0, 2 and negative codes all give false.
			if(tempdata[index].SteuerVKL == 1){
				ParentRow.VolumenkennlinieBenDef = true;
			}else{
				ParentRow.VolumenkennlinieBenDef = false;
			}
			if(tempdata[index].SteuerUKL == 1){
				ParentRow.BeckenueberlaufkennlinieBenDef = true;
			}else{
				ParentRow.BeckenueberlaufkennlinieBenDef = false;
			}
			if(tempdata[index].SteuerDKL == 1){
				ParentRow.DrosselkennlinieBenDef = true;
			}else{
				ParentRow.DrosselkennlinieBenDef = false;
			}
			// A drain hydrograph also switches on the manager-wide hydrograph output. It is only
			// set to true here and is never reset.
			if(tempdata[index].SteuerGangAblauf == 1){
				ParentRow.GanglinieAblauf = true;
				ImportKosim6Manager.bGanglinienausgabe = true;
			}else{
				ParentRow.GanglinieAblauf = false;
			}
			// The export has no inflow or clarifier-overflow hydrograph switch, so these outputs
			// are always off.
			ParentRow.GanglinieZulauf = false;
			if(tempdata[index].SteuerGangUeberlauf == 1){
				ParentRow.GanglinieBeckenueberlauf = true;
				ImportKosim6Manager.bGanglinienausgabe = true;
			}else{
				ParentRow.GanglinieBeckenueberlauf = false;
			}
			ParentRow.GanglinieKlaerueberlauf = false;
			ParentRow.Hilf1 = tempdata[index].Hilf1;
			ParentRow.Hilf2 = tempdata[index].Hilf2;
			ParentRow.Hilf3 = tempdata[index].Hilf3;
			ParentRow.Hilf4 = tempdata[index].Hilf4;
			ParentRow.Hilf5 = tempdata[index].Hilf5;
			ParentRow.Hilf6 = tempdata[index].Hilf6;
			ParentRow.Hilf7 = tempdata[index].Hilf7;
			ParentRow.GKKRechts = tempdata[index].GKKRechts;
			ParentRow.GKKHoch = tempdata[index].GKKHoch;
			ParentRow.mNN = tempdata[index].ZWert;
		}

		/// <summary>
		/// Must run after all elements exist, because target names are resolved to IDs.
		/// </summary>
		public static void FindAndSet(ref InventoryManager manager)
		{
			Kosim6Regenwasserbehandlung tempdata = new Kosim6Regenwasserbehandlung();

			foreach(KosimInventory.RegenwasserbehandlungRow row in manager.dsKosimInventory.Regenwasserbehandlung.Rows)
			{
				int i;
				// Uses the first record whose name matches the row; a row without one is skipped.
				for(i = 0; i < data.Count; i++)
				{
					// The names are compared with exact string equality, so names that differ only
					// in case do not match.
					if(row.Bezeichnung == tempdata[i].Name)
						break;
				}
				if(i == data.Count)
					continue;
				// The target and the overflow names go through the same manager lookup. Until this
				// runs, both IDs are still 0 from PreInit.
				row.IDZiel = ImportKosim6Manager.FindIDZiel(ref manager, tempdata[i].NameZiel, false);
				row.IDBeckenueberlauf = ImportKosim6Manager.FindIDZiel(ref manager, tempdata[i].NameUeberlauf, false);
				// The export has only one overflow target, so the clarifier overflow reuses the
				// basin overflow ID.
				row.IDKlaerueberlauf = row.IDBeckenueberlauf;
				// The curves follow the flags stored on the row, so the flags PreInit set from the
				// control codes decide which curves are created.
				if(row.VolumenkennlinieBenDef)
				{
					Kosim6Kennlinie.Create(
						row.Bezeichnung,
						row.id,
						KennlinienartKind.Volumen,
						ref manager
						);
				}
				if(row.BeckenueberlaufkennlinieBenDef)
				{
					// The basin-overflow curve is passed both curve kinds.
					Kosim6Kennlinie.Create(
						row.Bezeichnung,
						row.id,
						KennlinienartKind.Beckenueberlauf,
						KennlinienartKind.Ueberlauf,
						ref manager
						);
				}
				if(row.DrosselkennlinieBenDef)
				{
					Kosim6Kennlinie.Create(
						row.Bezeichnung,
						row.id,
						KennlinienartKind.Drossel,
						ref manager
						);
				}
			}
		}
	}
}
