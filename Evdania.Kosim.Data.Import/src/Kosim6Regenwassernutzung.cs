/*
 * Imports rainwater harvesting records through a static list that all instances share. Read
 * appends one record per export line, reading the fields by position. CreateTable creates one
 * inventory row per record and, through PreInit, copies values and coordinates, leaving the links
 * and the withdrawal period at 0. FindAndSet, which needs all elements and periods in place,
 * matches rows to records by name. It then resolves the target, overflow and withdrawal period and
 * creates the flagged characteristic curves. GetIDPeriode maps a hydrograph name to a period ID,
 * falling back to the constant period.
 */
using System;
using System.Collections;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
	/// <summary>
	/// Holds one rainwater harvesting record; the withdrawal hydrograph is referenced by name and
	/// resolved later.
	/// </summary>
	public class Kosim6Regenwassernutzung
	{
		/// <summary>
		/// Reads outside 0..Count-1 return null, a write at exactly Count appends, and any other
		/// write only logs the record name.
		/// </summary>
		public Kosim6Regenwassernutzung this[int index]
		{
			get{if(index > -1 && index < data.Count){
                    return ((Kosim6Regenwassernutzung)data[index]);
				}else return null;}
			set{if(index > -1 && index < data.Count){
                    data[index] = value;
				}else if(index == data.Count){
                    data.Add(value);
				}else{
					ImportProtokoll.SetMessage(String.Format(ImportKosim6Manager.rmStr.GetString("excIndexerRWN"),value.Name));
				}
			}
		}

		/// <summary>
		/// Empties the shared list. Without this, a later import would create rows again for the
		/// records already held.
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
			Kosim6Regenwassernutzung Data = new Kosim6Regenwassernutzung();

			Data.Name = csv.ReadString();
			Data.NameZiel = csv.ReadString();
			Data.NameUeberlauf = csv.ReadString();
			Data.Nutzungsvolumen = csv.ReadDouble();
			Data.Retentionsvolumen = csv.ReadDouble();
			// The mean withdrawal rate is later copied unscaled, while the throttle output on the
			// next line is multiplied by 1000 in PreInit.
			Data.MittlEntnahmerate = csv.ReadDouble();
			Data.Drosselleistung = csv.ReadDouble();
			// Only the hydrograph's name is kept here; GetIDPeriode turns it into a period ID in
			// FindAndSet.
			Data.Entnahmeganglinie = csv.ReadString();
			Data.SteuerVKL = csv.ReadInt32();
			Data.SteuerDKL = csv.ReadInt32();
			Data.SteuerUKL = csv.ReadInt32();
			Data.GKKRechts = csv.ReadDouble();
			Data.GKKHoch = csv.ReadDouble();
			Data.SystemX = csv.ReadInt32();
			Data.SystemY = csv.ReadInt32();
			Data.ZWert = csv.ReadDouble();
			Data.SteuerGangEntnahme = csv.ReadInt32();
			Data.SteuerGangDrosselUeberlauf = csv.ReadInt32();
			Data.Hilf1 = csv.ReadDouble();
			Data.Hilf2 = csv.ReadDouble();
			Data.Hilf3 = csv.ReadDouble();
			Data.Hilf4 = csv.ReadInt32();
			Data.Hilf5 = csv.ReadInt32();
			Data.Hilf6 = csv.ReadInt32();
			Data.Hilf7 = csv.ReadString();

			// Appending keeps file order, so index i in CreateTable and PreInit refers to the
			// record read i-th.
			Data[data.Count] = Data;
		}
		private string Name;
		private string NameZiel;
		private string NameUeberlauf;
		private double Nutzungsvolumen;
		private double Retentionsvolumen;
		private double MittlEntnahmerate;
		private double Drosselleistung;
		private string Entnahmeganglinie;
		private int SteuerVKL;
		private int SteuerDKL;
		private int SteuerUKL;
		private double GKKRechts;
		private double GKKHoch;
		private int SystemX;
		private int SystemY;
		private double ZWert;
		private int SteuerGangEntnahme;
		private int SteuerGangDrosselUeberlauf;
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
			Kosim6Regenwassernutzung tempdata = new Kosim6Regenwassernutzung();
			
			for(int i = 0; i < data.Count; i++)
			{
				// The new row's ID links PreInit and the coordinate transfer to the record at
				// index i.
				int id = Regenwassernutzung.Create(ref manager, DatenKind.Kosimdaten);
				PreInit(ref manager, i,id);
				ImportKosim6Manager.TakeOverSystemcoordinates(ref manager,id, 
					tempdata[i].SystemX, 
					tempdata[i].SystemY
					);
			}
		}

		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			Kosim6Regenwassernutzung tempdata = new Kosim6Regenwassernutzung();
			KosimInventory.RegenwassernutzungRow ParentRow = Regenwassernutzung.Get(ref manager, id);
			ParentRow.Bezeichnung = tempdata[index].Name;
			ParentRow.Beschreibung = "";
			ParentRow.IDZiel = 0;
			ParentRow.IDUeberlauf = 0;
			ParentRow.Nutzungsvolumen = tempdata[index].Nutzungsvolumen;
			ParentRow.Retentionsvolumen = tempdata[index].Retentionsvolumen;
			// The mean withdrawal rate is copied unchanged, with no unit scaling.
			ParentRow.MittlereEntnahmerate = tempdata[index].MittlEntnahmerate;
			// Same flow unit conversion as in stormwater treatment; for example 0.02 becomes 20.
			ParentRow.Drosselleistung = tempdata[index].Drosselleistung * 1000; // in Einheit umrechnen !!!
			// Set to 0 here; the real period is looked up by name in FindAndSet once periods
			// exist.
			ParentRow.IDPeriodeEntnahme = 0;
			// A flag is true only for the code 1; 0, 2 and negative values all give false.
			if(tempdata[index].SteuerVKL == 1){
				ParentRow.VolumenkennlinieBenDef = true;
			}else{
				ParentRow.VolumenkennlinieBenDef = false;
			}
			if(tempdata[index].SteuerDKL == 1){
				ParentRow.DrosselkennlinieBenDef = true;
			}else{
				ParentRow.DrosselkennlinieBenDef = false;
			}
			if(tempdata[index].SteuerUKL == 1){
				ParentRow.UeberlaufkennlinieBenDef = true;
			}else{
				ParentRow.UeberlaufkennlinieBenDef = false;
			}
			// Each enabled hydrograph also switches on the manager-wide output flag, which is
			// never cleared here.
			if(tempdata[index].SteuerGangEntnahme == 1){
				ParentRow.GanglinieEntnahme = true;
				ImportKosim6Manager.bGanglinienausgabe = true;
			}else{
				ParentRow.GanglinieEntnahme = false;
			}
			if(tempdata[index].SteuerGangDrosselUeberlauf == 1){
				ParentRow.GanglinieUeberlauf = true;
				ImportKosim6Manager.bGanglinienausgabe = true;
			}else{
				ParentRow.GanglinieUeberlauf = false;
			}
			// The export has no inflow hydrograph switch, so this output is always off.
			ParentRow.GanglinieZulauf = false;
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
		/// Must run after all elements and periods exist, so that target names and period names can
		/// be resolved.
		/// </summary>
		public static void FindAndSet(ref InventoryManager manager)
		{
			Kosim6Regenwassernutzung tempdata = new Kosim6Regenwassernutzung();

			foreach(KosimInventory.RegenwassernutzungRow row in manager.dsKosimInventory.Regenwassernutzung.Rows)
			{
				int i;
				// Uses the first matching record; a row without one is skipped.
				for(i = 0; i < data.Count; i++)
				{
					// Names must be exactly equal, case included; when names repeat, every row
					// with that name takes the first record.
					if(row.Bezeichnung == tempdata[i].Name)
						break;
				}
				if(i == data.Count)
					continue;
				row.IDZiel = ImportKosim6Manager.FindIDZiel(ref manager, tempdata[i].NameZiel, false);
				row.IDUeberlauf  = ImportKosim6Manager.FindIDZiel(ref manager, tempdata[i].NameUeberlauf, false);
				// An unknown withdrawal hydrograph name falls back to the constant period.
				row.IDPeriodeEntnahme = GetIDPeriode(ref manager, tempdata[i].Entnahmeganglinie);
				// The curves are created from the row's stored flags, which PreInit derived from
				// the control codes.
				if(row.VolumenkennlinieBenDef)
				{
					Kosim6Kennlinie.Create(
						row.Bezeichnung,
						row.id,
						KennlinienartKind.Volumen,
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
				if(row.UeberlaufkennlinieBenDef)
				{
					Kosim6Kennlinie.Create(
						row.Bezeichnung,
						row.id,
						KennlinienartKind.Ueberlauf,
						ref manager
						);
				}
			}
		}
		/// <summary>
		/// Returns the first period whose name matches exactly, otherwise the constant period's ID.
		/// </summary>
		private static int GetIDPeriode(ref InventoryManager manager, string suchkey)
		{
			// Scans the period rows in table order, so the first exact, case-sensitive name match
			// wins.
			foreach(KosimInventory.PeriodeRow row in manager.dsKosimInventory.Periode.Rows)
			{
				if(suchkey == row.Bezeichnung)
				{
					return row.id;
				}
			}
			// Also reached when the table has no period rows at all. For example, with periods
			// named A and B and the search key C, the constant period's ID is returned.
			return Periode.GetIDKonstant(ref manager);
		}
	}
}
