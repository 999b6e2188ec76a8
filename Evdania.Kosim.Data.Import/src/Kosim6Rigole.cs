/*
 * Reads Rigole records from a Kosim 6 CSV import into a static list and turns them into Rigole
 * rows of the inventory. Read parses one record per call and appends it. CreateTable then creates
 * and fills one inventory row per stored record, in list order, and passes on its system
 * coordinates. Target and overflow references are first written as 0. The later FindAndSet pass
 * resolves them by name and also creates the user-defined characteristic curves, and ClearData
 * empties the shared list.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Collections;
using System.Data;

using Evdania.IO;
using Evdania.Kosim.Data;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
	/// <summary>
	/// Summary description for Rigole.
	/// </summary>
	public class Kosim6Rigole
	{

		#region structure of source data

		/// <summary>
		/// These fields mirror one CSV record, and Read fills them in exactly this column order.
		/// </summary>
		private string Name;
		private string NameZiel;
		private string NameUeberlauf;
		private double Laenge;
		private double Breite;
		private double Hoehe;
		private double KfWert;
		private double Drosselleistung;
		private int SteuerQabDrossel;
		private double Porenanteil;
		private double WandstaerkeDraenrohr;
		private double DraenrohrsohleUeberRigolensohle;
		private int DurchmesserDraenrohr;
		private double MaxUeberlauf;
		private int SteuerMaxUeberlauf;
		private double Anfangsvolumen;
		/// <summary>
		/// SteuerVolKL, SteuerVerKL, SteuerUebKL and SteuerDroKL are read as integers, and PreInit
		/// turns each of them into a boolean.
		/// </summary>
		private int SteuerVolKL;
		private int SteuerVerKL;
		private int SteuerUebKL;
		private int SteuerDroKL;
		private double  GKKRechts;
		private double  GKKHoch;
		private int SystemX;
		private int SystemY;
		private double ZWert;
		private string DrosselSpezifisch;
		private int SteuerVersickerung;
		private int SteuerUeberlauf;
		private int SteuerDrossel;
		private double BemessungshaeufigkeitSoll;

		#endregion


		#region global data

		/// <summary>
		/// The indexer and every static method read and write this one list, so a new instance
		/// serves only as a handle for indexing it.
		/// </summary>
		static private ArrayList data = new ArrayList();

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public Kosim6Rigole this [int index]
		{
			get
			{
				// A read outside the range returns null instead of throwing.
				if (index>-1 && index<data.Count)
					return (Kosim6Rigole)data[index];
				else
					return null;

			}
			set
			{
				// Writing at index Count appends, which is how Read adds records; writing further
				// past the end only logs a message and stores nothing.
				if (index>-1 && index<data.Count)
					data[index]=value;
				else if (index==data.Count)
					data.Add(value);
				else
					ImportProtokoll.SetMessage(String.Format(
							ImportKosim6Manager.rmStr.GetString("excIndexerRigole"),
							value.Name));
			}
		}
		#endregion


		#region data methods
		/// <summary>
		/// 
		/// </summary>
		internal static void ClearData()
		{
			data.Clear();
		}
	
		/// <summary>
		/// 
		/// </summary>
		/// <param name="csv"></param>
		public static void Read(ref CSVReader csv)
		{
			// Columns must be read in this order, and each call takes one full record of 30 values
			// from the reader.
			Kosim6Rigole item = new Kosim6Rigole();		
			item.Name=csv.ReadString();  
			item.NameZiel=csv.ReadString();  
			item.NameUeberlauf=csv.ReadString();  
			item.Laenge=csv.ReadDouble();  
			item.Breite=csv.ReadDouble();  
			item.Hoehe=csv.ReadDouble();  
			item.KfWert=csv.ReadDouble();  
			item.Drosselleistung=csv.ReadDouble();  
			item.SteuerQabDrossel=csv.ReadInt32();   
			item.Porenanteil=csv.ReadDouble();  
			item.WandstaerkeDraenrohr=csv.ReadDouble();  
			item.DraenrohrsohleUeberRigolensohle=csv.ReadDouble(); 
			item.DurchmesserDraenrohr=csv.ReadInt32();   
			item.MaxUeberlauf=csv.ReadDouble();  
			item.SteuerMaxUeberlauf=csv.ReadInt32();   
			item.Anfangsvolumen=csv.ReadDouble();   
			item.SteuerVolKL=csv.ReadInt32();   
			item.SteuerVerKL=csv.ReadInt32();   
			item.SteuerUebKL=csv.ReadInt32();   
			item.SteuerDroKL=csv.ReadInt32();   
			item.GKKRechts=csv.ReadDouble();   
			item.GKKHoch=csv.ReadDouble();   
			item.SystemX=csv.ReadInt32();   
			item.SystemY=csv.ReadInt32();   
			item.ZWert=csv.ReadDouble();  
			item.DrosselSpezifisch=csv.ReadString();  
			item.SteuerVersickerung=csv.ReadInt32();   
			item.SteuerUeberlauf=csv.ReadInt32();   
			item.SteuerDrossel=csv.ReadInt32();   
			item.BemessungshaeufigkeitSoll=csv.ReadDouble();  
			// data.Count is the next free index, so this store appends the record.
			item[data.Count]=item;
		}
	
		/// <summary>
		/// 
		/// </summary>
		/// <param name="manager"></param>
		public static void CreateTable(ref InventoryManager manager)
		{
			// This instance is used only to reach the static list through the indexer.
			Kosim6Rigole item = new Kosim6Rigole();
			for (int i=0; i<data.Count; i++)
			{
				int id = Evdania.Kosim.Data.Inventory.Rigole.Create(
					ref manager, DatenKind.Kosimdaten);	// create row in kosim database table
				PreInit(ref manager, i, id);							// fill all fields
				// The same index i addresses the record that PreInit used, so the coordinates
				// belong to the row just filled.
				ImportKosim6Manager.TakeOverSystemcoordinates(
					ref manager, id, item[i].SystemX,
					item[i].SystemY);
			}	
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="index"></param>
		/// <param name="id"></param>
		private static void PreInit(ref InventoryManager manager, 
			int index, int id)
		{
			// This local shadows the static list, and data[index] goes through the indexer to the
			// stored record.
			Kosim6Rigole data = new Kosim6Rigole();

			KosimInventory.RigoleRow row = Evdania.Kosim.Data.Inventory.Rigole.Get(
				ref manager, id);

			row.Bezeichnung = data[index].Name;
			row.Beschreibung = "";
			
			// the real id will be set later
			row.IDZiel = 0;
			row.IDUeberlauf = 0;
			
			row.Laenge = data[index].Laenge;
			row.Breite = data[index].Breite;
			row.Hoehe = data[index].Hoehe;
			// The value read is scaled by 10^-6, so for example 50 becomes 0.00005.
			row.KfWert =  data[index].KfWert* Math.Pow(10,-6);
			row.Drosselleistung = data[index].Drosselleistung;
			row.TypQabDrossel = data[index].SteuerQabDrossel;
			row.Porenanteil = data[index].Porenanteil;
			row.WandstaerkeDraenrohr = data[index].WandstaerkeDraenrohr;
			row.DraenrohrsohleUeberRigolensohle = data[index].DraenrohrsohleUeberRigolensohle;
			row.DurchmesserDraenrohr = (double)data[index].DurchmesserDraenrohr;
			row.MaxUeberlauf = data[index].MaxUeberlauf;
			row.TypMaxUeberlauf = data[index].SteuerMaxUeberlauf;
			row.Anfangsvolumen = data[index].Anfangsvolumen;
			// Only the value 1 gives true, and 0 or any other value gives false.
			if (data[index].SteuerVolKL==1)
				row.VolumenkennlinieBenDef = true; //User defined=1, calculated=0
			else
				row.VolumenkennlinieBenDef = false;

			if (data[index].SteuerVerKL==1)
				row.VersickerungskennlinieBenDef = true; //User defined=1, calculated=0
			else
				row.VersickerungskennlinieBenDef = false;

			if (data[index].SteuerUebKL==1)
				row.UeberlaufkennlinieBenDef = true; //User defined=1, calculated=0
			else
				row.UeberlaufkennlinieBenDef = false;

			if (data[index].SteuerDroKL==1)
				row.DrosselkennlinieBenDef = true; //User defined=1, calculated=0
			else
				row.DrosselkennlinieBenDef = false;

			if (data[index].SteuerVersickerung==1)
			{
				row.GanglinieVersickerung = true; //No flow hydrograph=0, preset=1
				// Any Rigole with one of these hydrographs enabled sets this shared flag. Nothing
				// here resets it, so it stays true for the rest of the run.
				ImportKosim6Manager.bGanglinienausgabe = true;
			}
			else
			{
				row.GanglinieVersickerung = false; //No flow hydrograph=0, preset=1
			}
					
			if (data[index].SteuerUeberlauf==1)
			{
				row.GanglinieUeberlauf = true; //No flow hydrograph=0, preset=1
				ImportKosim6Manager.bGanglinienausgabe = true;
			}
			else
			{
				row.GanglinieUeberlauf = false; //No flow hydrograph=0, preset=1
			}
					
			if (data[index].SteuerDrossel==1)
			{
				row.GanglinieDrossel = true; //No flow hydrograph=0, preset=1
				ImportKosim6Manager.bGanglinienausgabe = true;
			}

			else
			{
				row.GanglinieDrossel = false;//No flow hydrograph=0, preset=1
			}

			// Inflow is not part of the source record and is switched off for every imported row.
			row.GanglinieZulauf = false;

			

			row.BemessungshaeufigkeitSoll = data[index].BemessungshaeufigkeitSoll;
			row.GKKRechts = data[index].GKKRechts;
			row.GKKHoch = data[index].GKKHoch;
			row.mNN = data[index].ZWert;
		}



		/// <summary>
		/// 
		/// </summary>
		/// <param name="manager"></param>
		public static void FindAndSet(ref InventoryManager manager)
		{
			// The local instance gives indexer access, while Kosim6Rigole.data names the static
			// list itself because this local shadows it.
			Kosim6Rigole data = new Kosim6Rigole();

			int i;

			// Each inventory Rigole row is paired with the read record of the same name; when
			// names are duplicated, the first record in read order wins.
			foreach(KosimInventory.RigoleRow row in manager.dsKosimInventory.Rigole.Rows)
			{
				i = 0;
				while (i<Kosim6Rigole.data.Count)
				{
					if (row.Bezeichnung == data[i].Name)
					break;
				
					i++;
				}
				// Rows with no matching record, for example ones this import did not create, are
				// left unchanged.
				if (i == Kosim6Rigole.data.Count)
					continue;
				// Names are resolved against rows already in the manager, so the target and
				// overflow objects must exist by now. This is why PreInit left both ids at 0.
				row.IDZiel = ImportKosim6Manager.FindIDZiel(ref manager, data[i].NameZiel, false);
				row.IDUeberlauf = ImportKosim6Manager.FindIDZiel(ref manager, data[i].NameUeberlauf, false);
				
				// The usable volume is taken from the curve data stored under the row's name.
				row.NutzbaresMuldenvolumen = Kosim6Kennlinie.GetVolumen(row.Bezeichnung, ref manager);

				// A curve is created only for each characteristic flagged user-defined, and it is
				// linked to the row through its id.
				if (row.VolumenkennlinieBenDef)
				{
					Evdania.Kosim.Data.Import.Kosim6Kennlinie.Create(
						row.Bezeichnung, row.id,
						KennlinienartKind.Volumen, ref manager);
				}

				if (row.VersickerungskennlinieBenDef)
				{
					Evdania.Kosim.Data.Import.Kosim6Kennlinie.Create(
						row.Bezeichnung, row.id,
						KennlinienartKind.Versickerung, ref manager);
				}

				if (row.UeberlaufkennlinieBenDef)
				{
					Evdania.Kosim.Data.Import.Kosim6Kennlinie.Create(
						row.Bezeichnung, row.id,
						KennlinienartKind.Ueberlauf, ref manager);
				}

				if (row.DrosselkennlinieBenDef)
				{
					Evdania.Kosim.Data.Import.Kosim6Kennlinie.Create(
						row.Bezeichnung, row.id,
						KennlinienartKind.Drossel, ref manager);
				}
			}
		}
		
		#endregion
	}
}
