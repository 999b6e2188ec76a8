/*
 * Collects records read field by field from a CSV reader into a static list, then turns each one
 * into a row of the inventory dataset. Read parses one record per call and appends it to the list,
 * which every instance shares through the indexer. CreateTable then makes one inventory row per
 * stored record and fills it through PreInit, leaving the target and overflow IDs at 0. FindAndSet
 * runs afterwards: it matches rows to records by name, resolves those two names to IDs and creates
 * a curve for each curve flag that is set. ClearData empties the shared list, so records from one
 * import do not carry into the next.
 */
using System;
using System.Collections;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
	public class Kosim6Regenrueckhaltebecken
	{
		/// <summary>
		/// Every instance reads and writes the same static list, so a new instance is only a handle
		/// to it. Get returns null outside 0..Count-1. Set replaces an item in range, appends when
		/// index equals Count, and otherwise only logs a message with the value's name. With 3
		/// stored records, index 3 appends and index 5 is logged and dropped.
		/// </summary>
		public Kosim6Regenrueckhaltebecken this[int index]
		{
			get{if(index > -1 && index < data.Count){
                    return ((Kosim6Regenrueckhaltebecken)data[index]);
				}else return null;}
			set{if(index > -1 && index < data.Count){
                    data[index] = value;
				}else if(index == data.Count){
                    data.Add(value);
				}else{
					ImportProtokoll.SetMessage(String.Format(ImportKosim6Manager.rmStr.GetString("excIndexerRRB"),value.Name));
				}
			}
		}

		internal static void ClearData()
		{
			data.Clear();
		}

		/// <summary>
		/// Consumes one record's fields in this fixed order. The sequence of reads must match the
		/// column order of the source, because a missing or extra read shifts every later field.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			Kosim6Regenrueckhaltebecken Data = new Kosim6Regenrueckhaltebecken();

			Data.Name = csv.ReadString();
			Data.NameZiel = csv.ReadString();
			Data.NameUeberlauf = csv.ReadString();
			Data.Laenge = csv.ReadDouble();
			Data.Breite = csv.ReadDouble();
			Data.Tiefe = csv.ReadDouble();
			Data.Boeschungsneigung = csv.ReadDouble();
			Data.Volumen = csv.ReadDouble();
			Data.KfWertSohle = csv.ReadDouble();
			Data.KfWertBoeschung = csv.ReadDouble();
			Data.Drossel1RohrsohleUeeberBeckensohle = csv.ReadDouble();
			Data.Drosselleistung1Konstant = csv.ReadDouble();
			Data.DurchmesserDrossel1 = csv.ReadDouble();
			Data.BeiwertDrossel1 = csv.ReadDouble();
			Data.SteuerQabDrosselD1 = csv.ReadInt32();
			// A throttle mode outside 0..2 falls back to 0, so a 5 becomes 0. The curve and output
			// flags read further down are not range-checked.
			if(Data.SteuerQabDrosselD1 < 0 || Data.SteuerQabDrosselD1 > 2)
				Data.SteuerQabDrosselD1 = 0;
			Data.Drossel2RohrsohleUeberBeckensohle = csv.ReadDouble();
			Data.Drosselleistung2Konstant = csv.ReadDouble();
			Data.DurchmesserDrossel2 = csv.ReadDouble();
			Data.BeiwertDrossel2 = csv.ReadDouble();
			Data.SteuerQabDrosselD2 = csv.ReadInt32();
			if(Data.SteuerQabDrosselD2 < 0 || Data.SteuerQabDrosselD2 > 2)
				Data.SteuerQabDrosselD2 = 0;
			Data.LaengeSchwelleUe = csv.ReadDouble();
			Data.UeberfallbeiwertUe = csv.ReadDouble();
			Data.SteuerVolKL = csv.ReadInt32();
			Data.SteuerDr1KL = csv.ReadInt32();
			Data.SteuerDr2KL = csv.ReadInt32();
			Data.SteuerVerKL = csv.ReadInt32();
			Data.SteuerUebKL = csv.ReadInt32();
			Data.GKKRechts = csv.ReadDouble();
			Data.GKKHoch = csv.ReadDouble();
			Data.SystemX = csv.ReadInt32();
			Data.SystemY = csv.ReadInt32();
			Data.ZWert = csv.ReadDouble();
			Data.SteuerDrossel = csv.ReadInt32();
			Data.SteuerVersickerung = csv.ReadInt32();
			Data.SteuerUeberlauf = csv.ReadInt32();
			Data.BemessungshaeufigkeitSoll = csv.ReadDouble();
			Data.DauerstauUeberBeckensohle = csv.ReadDouble();

			// Using index data.Count always takes the append branch of the indexer setter.
			Data[data.Count] = Data;
		}
		private string Name;
		private string NameZiel;
		private string NameUeberlauf;
		private double Laenge;
		private double Breite;
		private double Tiefe;
		private double Boeschungsneigung;
		private double Volumen;
		private double KfWertSohle;
		private double KfWertBoeschung;
		private double Drossel1RohrsohleUeeberBeckensohle;
		private double Drosselleistung1Konstant;
		private double DurchmesserDrossel1;
		private double BeiwertDrossel1;
		private int SteuerQabDrosselD1;
		private double Drossel2RohrsohleUeberBeckensohle;
		private double Drosselleistung2Konstant;
		private double DurchmesserDrossel2;
		private double BeiwertDrossel2;
		private int SteuerQabDrosselD2;
		private double LaengeSchwelleUe;
		private double UeberfallbeiwertUe;
		private int SteuerVolKL;
		private int SteuerDr1KL;
		private int SteuerDr2KL;
		private int SteuerVerKL;
		private int SteuerUebKL;
		private double GKKRechts;
		private double GKKHoch;
		private int SystemX;
		private int SystemY;
		private double ZWert;
		private int SteuerDrossel;
		private int SteuerVersickerung;
		private int SteuerUeberlauf;
		private double BemessungshaeufigkeitSoll;
		private double DauerstauUeberBeckensohle;

		/// <summary>
		/// Shared by all instances. Read fills it, CreateTable, PreInit and FindAndSet read it, and
		/// ClearData empties it.
		/// </summary>
		private static ArrayList data = new ArrayList();

		public static void CreateTable(ref InventoryManager manager)
		{
			// Created only to reach the shared list through the indexer.
			Kosim6Regenrueckhaltebecken tempdata = new Kosim6Regenrueckhaltebecken();
			
			// Record i produces one new row, and the same index goes to PreInit. Because of that
			// pairing, the list must not change while this loop runs.
			for(int i = 0; i < data.Count; i++)
			{
				int id = Regenrueckhaltebecken.Create(ref manager, DatenKind.Kosimdaten);
				PreInit(ref manager, i,id);
				// The system coordinates are not copied in PreInit. They are handed to the manager
				// here with the new row's id.
				ImportKosim6Manager.TakeOverSystemcoordinates(ref manager,id, 
					tempdata[i].SystemX, 
					tempdata[i].SystemY
					);
			}
		}

		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			Kosim6Regenrueckhaltebecken tempdata = new Kosim6Regenrueckhaltebecken();
			KosimInventory.RegenrueckhaltebeckenRow ParentRow = Regenrueckhaltebecken.Get(ref manager, id);
			ParentRow.Bezeichnung = tempdata[index].Name;
			ParentRow.Beschreibung = "";
			// Both IDs are left at 0 here. FindAndSet later resolves NameZiel and NameUeberlauf
			// into them, so it has to run after CreateTable.
			ParentRow.IDZiel = 0;
			ParentRow.IDUeberlauf = 0;
			ParentRow.Laenge = tempdata[index].Laenge;
			ParentRow.Breite = tempdata[index].Breite;
			ParentRow.Tiefe = tempdata[index].Tiefe;
			ParentRow.Boeschungsneigung = tempdata[index].Boeschungsneigung;
			ParentRow.Volumen = tempdata[index].Volumen;
			// The initial water level is taken from the DauerstauUeberBeckensohle field, not from
			// a field of the same name.
			ParentRow.Anfangswasserstand = tempdata[index].DauerstauUeberBeckensohle;
			// Kf values are scaled by 10^-6, so a file value of 5 is stored as 0.000005.
			ParentRow.KfWertSohle = tempdata[index].KfWertSohle * Math.Pow(10,-6);
			ParentRow.KfWertBoeschung = tempdata[index].KfWertBoeschung * Math.Pow(10,-6);
			ParentRow.RohrsohleUeberBeckensohleD1 = tempdata[index].Drossel1RohrsohleUeeberBeckensohle;
			ParentRow.DrosselleistungKonstantDrossel1 = tempdata[index].Drosselleistung1Konstant;
			ParentRow.DurchmesserDrossel1 = tempdata[index].DurchmesserDrossel1;
			ParentRow.BeiwertDrossel1 = tempdata[index].BeiwertDrossel1;
			ParentRow.QabDrosselArt1 = tempdata[index].SteuerQabDrosselD1;
			ParentRow.RohrsohleUeberBeckensohleD2 = tempdata[index].Drossel2RohrsohleUeberBeckensohle;
			ParentRow.DrosselleistungKonstantDrossel2 = tempdata[index].Drosselleistung2Konstant;
			ParentRow.DurchmesserDrossel2 = tempdata[index].DurchmesserDrossel2;
			ParentRow.BeiwertDrossel2 = tempdata[index].BeiwertDrossel2;
			ParentRow.QabDrosselArt2 = tempdata[index].SteuerQabDrosselD2;
			ParentRow.LaengeSchwelleUe = tempdata[index].LaengeSchwelleUe;
			ParentRow.UeberfallbeiwertUe = tempdata[index].UeberfallbeiwertUe;
			ParentRow.BemessungshaeufigkeitSoll = tempdata[index].BemessungshaeufigkeitSoll;
			// These two flags have no source field and are always set to false.
			ParentRow.BeckenOffen = false;
			ParentRow.Rueckstaugefaehrdet = false;
			// Each curve flag becomes true only for the exact value 1. A 0, a 2 or any other
			// number gives false.
			if(tempdata[index].SteuerVolKL == 1){
				ParentRow.VolumenkennlinieBenDef = true;
			}else{
				ParentRow.VolumenkennlinieBenDef = false;
			}
			if(tempdata[index].SteuerDr1KL == 1){
				ParentRow.DrosselkennlinieBenDef1 = true;
			}else{
				ParentRow.DrosselkennlinieBenDef1 = false;
			}
			if(tempdata[index].SteuerDr2KL == 1){
				ParentRow.DrosselkennlinieBenDef2 = true;
			}else{
				ParentRow.DrosselkennlinieBenDef2 = false;
			}
			if(tempdata[index].SteuerVerKL == 1){
				ParentRow.VersickerungskennlinieBenDef = true;
			}else{
				ParentRow.VersickerungskennlinieBenDef = false;
			}
			if(tempdata[index].SteuerUebKL == 1){
				ParentRow.UeberlaufkennlinieBenDef = true;
			}else{
				ParentRow.UeberlaufkennlinieBenDef = false;
			}
			if(tempdata[index].SteuerDrossel == 1){
				ParentRow.DrosselkennlinieBenDef = true;
			}else{
				ParentRow.DrosselkennlinieBenDef = false;
			}
			if(tempdata[index].SteuerVersickerung == 1){
				ParentRow.GanglinieVersickerung = true;
				// This sets a manager-wide flag and nothing here clears it. One record with this
				// option is enough to leave it true for all later records.
				ImportKosim6Manager.bGanglinienausgabe = true;
			}else{
				ParentRow.GanglinieVersickerung = false;
			}
			if(tempdata[index].SteuerUeberlauf == 1){
				ParentRow.GanglinieUeberlauf = true;
				ImportKosim6Manager.bGanglinienausgabe = true;
			}else{
				ParentRow.GanglinieUeberlauf = false;
			}
			ParentRow.GKKRechts = tempdata[index].GKKRechts;
			ParentRow.GKKHoch = tempdata[index].GKKHoch;
			// The record's ZWert is stored as mNN.
			ParentRow.mNN = tempdata[index].ZWert;
		}

		public static void FindAndSet(ref InventoryManager manager)
		{
			Kosim6Regenrueckhaltebecken tempdata = new Kosim6Regenrueckhaltebecken();

			// Walks every row in the table, including rows that did not come from this import.
			foreach(KosimInventory.RegenrueckhaltebeckenRow row in manager.dsKosimInventory.Regenrueckhaltebecken.Rows)
			{
				int i;
				// Linear search for the first record whose name equals the row's name. With
				// duplicate names the first record wins.
				for(i = 0; i < data.Count; i++)
				{
					if(row.Bezeichnung == tempdata[i].Name)
						break;
				}
				// When i reaches Count, no record matched, so the row is left untouched.
				if(i == data.Count)
					continue;
				// The target and overflow names are resolved by name after all rows exist.
				row.IDZiel = ImportKosim6Manager.FindIDZiel(ref manager, tempdata[i].NameZiel, false);
				row.IDUeberlauf = ImportKosim6Manager.FindIDZiel(ref manager, tempdata[i].NameUeberlauf, false);
				// One curve is created per set flag, with the kind that matches that flag.
				// DrosselkennlinieBenDef without a number is not checked here, so it creates no
				// curve.
				if(row.VolumenkennlinieBenDef)
				{
					Kosim6Kennlinie.Create(
						row.Bezeichnung,
						row.id,
						KennlinienartKind.Volumen,
						ref manager
						);
				}
				if(row.DrosselkennlinieBenDef1)
				{
					Kosim6Kennlinie.Create(
						row.Bezeichnung,
						row.id,
						KennlinienartKind.Drossel,
						ref manager
						);
				}
				if(row.DrosselkennlinieBenDef2)
				{
					Kosim6Kennlinie.Create(
						row.Bezeichnung,
						row.id,
						KennlinienartKind.Drossel2,
						ref manager
						);
				}
				if(row.VersickerungskennlinieBenDef)
				{
					Kosim6Kennlinie.Create(
						row.Bezeichnung,
						row.id,
						KennlinienartKind.Versickerung,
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
	}
}
