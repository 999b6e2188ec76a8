/*
 * Buffers area records from a CSV source and turns them into Flaeche rows of the inventory. It
 * then links each row to its region, runoff parameter set, coordinates and rain source. Read
 * appends one record per call to the static list data, which all instances share, so the indexer
 * on any new instance reaches every record. CreateTable creates and fills the rows through
 * PreInit. FindAndSet matches everything by name, so it must run afterwards, once the Gebiet rows,
 * the three parameter-set tables and the Kosim6Gebiet buffer are filled. The Get methods expose
 * single fields of a record fetched through the indexer.
 */
#region

using System;
using System.Collections;
using System.Data;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

#endregion

namespace Evdania.Kosim.Data.Import
{

	public class Kosim6Flaeche
	{
		static ArrayList data = new ArrayList();
		string Typ;
		string Name;
		string Beschreibung;
		string Parameter;
		string Gebiet;
		
		double Flaeche;
		int SteuerEinheitFlaeche;
		double Anschlussgrad;
		int n;
		double K;
		double Neigungsgruppe;
		double FliesszeitKanal;
		double FliesszeitOberflaeche;
		int SteuerSpeicherkonstante;
		double Qtx;
		int SteuerQtx;
		int SteuerGanglinie;
		
		/// <summary>
		/// Returns the number of buffered records, which is the upper bound for the indexer.
		/// </summary>
		public static int GetDataCount()
		{
			return data.Count;
		}
		
		public string GetTyp()
		{
			Kosim6Flaeche daten = new Kosim6Flaeche();
			return Typ;
		}
		
		public string GetGebiet()
		{
			Kosim6Flaeche daten = new Kosim6Flaeche();
			return Gebiet;
		}
		
		public double GetFlaeche()
		{
			Kosim6Flaeche daten = new Kosim6Flaeche();
			return Flaeche;
		}
		
		public double GetNeigungsgruppe()
		{
			Kosim6Flaeche daten = new Kosim6Flaeche();
			return Neigungsgruppe;
		}
		
		public int GetSteuerQtx()
		{
			Kosim6Flaeche daten = new Kosim6Flaeche();
			return SteuerQtx;
		}
		
		public double GetQtx()
		{
			Kosim6Flaeche daten = new Kosim6Flaeche();
			return Qtx;
		}
		
		/// <summary>
		/// Null for any index outside 0..Count-1. The setter replaces in range, appends at exactly
		/// Count and only logs when the index lies beyond.
		/// </summary>
		public Kosim6Flaeche this[int index]
		{
			get
			{
				if (index > -1 && index < data.Count)
				{
					return (Kosim6Flaeche)data[index];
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
						string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerFlaeche"), value.Name));
				}
			}
		}

		internal static void ClearData()
		{
			data.Clear();
		}

		/// <summary>
		/// Seventeen columns are read in fixed order: five strings followed by twelve numbers, each
		/// read as a double or an int to match its field.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			Kosim6Flaeche daten = new Kosim6Flaeche();
			
			daten.Typ = csv.ReadString();                  
			daten.Name = csv.ReadString();                 
			daten.Beschreibung = csv.ReadString();         
			daten.Parameter = csv.ReadString();            
			daten.Gebiet = csv.ReadString();               
			daten.Flaeche = System.Convert.ToDouble(csv.ReadDouble());  
			daten.SteuerEinheitFlaeche = csv.ReadInt32(); 
			daten.Anschlussgrad = System.Convert.ToDouble(csv.ReadDouble());       
			daten.n = csv.ReadInt32();                    
			daten.K = System.Convert.ToDouble(csv.ReadDouble());                   
			daten.Neigungsgruppe = System.Convert.ToDouble(csv.ReadDouble());      
			daten.FliesszeitKanal = System.Convert.ToDouble(csv.ReadDouble());     
			daten.FliesszeitOberflaeche = System.Convert.ToDouble(csv.ReadDouble());  
			daten.SteuerSpeicherkonstante = csv.ReadInt32(); 
			daten.Qtx = System.Convert.ToDouble(csv.ReadDouble());                    
			daten.SteuerQtx = csv.ReadInt32();               
			daten.SteuerGanglinie = csv.ReadInt32();   
			//[index]-Indexer , um in die Datenarrayliste zu schreiben
			daten[data.Count] = daten;
		}

		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6Flaeche datentemp = new Kosim6Flaeche();
			
			for (int i = 0; i < data.Count; i ++)
			{
				// Creates one row per buffered record, in buffer order; the returned id ties
				// PreInit to the new row.
				int id = Inventory.Flaeche.Create(ref manager, DatenKind.Kosimdaten, 0);
				PreInit(ref manager, i, id);
			}
		}
		
		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			Kosim6Flaeche datentemp = new Kosim6Flaeche();

			// The row is fetched by id and then typed. Three Kosim6 type strings map to befestigt,
			// one to unbefestigt and one to natuerlich; a Typ matching none leaves flaechentyp as
			// Create set it.
			KosimInventory.FlaecheRow row = Inventory.Flaeche.Get(ref manager, id);
			//Typen auf Kosim7 zuordnen       
			if (datentemp[index].Typ == ImportKosim6Manager.rm.GetString("csvImpEINZELFLAECHE") ||
				datentemp[index].Typ == ImportKosim6Manager.rm.GetString("csvImpFLAECHEUNDURCH") ||
				datentemp[index].Typ == ImportKosim6Manager.rm.GetString("csvImpFWA128"))
			{
				row.flaechentyp = (int)FlaecheKind.befestigt;
			}
			else if (datentemp[index].Typ == ImportKosim6Manager.rm.GetString("csvImpFLAECHEDURCH"))
			{
				row.flaechentyp = (int)FlaecheKind.unbefestigt;
			}
			else if (datentemp[index].Typ == ImportKosim6Manager.rm.GetString("csvImpFLAECHENATUERLICH"))
			{
				row.flaechentyp = (int)FlaecheKind.natuerlich;
			}
			row.Bezeichnung = datentemp[index].Name;
			row.Beschreibung = datentemp[index].Beschreibung;
			row.IDZiel = 0;
			row.IDParametersatzAbfluss = 0;
			row.IDGebiet = 0;
			row.IDRegen = 0;
			// The storage and flow time values go to these columns only for non-natural areas;
			// natural areas get them in the block further down.
			if (row.flaechentyp != (int)FlaecheKind.natuerlich)
			{
				row.AnzahlSpeicherN = datentemp[index].n;
				row.Speicherkonstante = datentemp[index].K;
				row.TypBerechnungSpeicherkonstante = datentemp[index].SteuerSpeicherkonstante;
				row.LaengsteFliesszeitKanal = datentemp[index].FliesszeitKanal;
				row.FliesszeitOberflaeche = datentemp[index].FliesszeitOberflaeche;
			}
			row.Flaeche = datentemp[index].Flaeche;
			// A unit flag of 1 gives TypFlaeche 0; any other value, such as 0 or 2, gives 1.
			if (datentemp[index].SteuerEinheitFlaeche == 1)
			{
				row.TypFlaeche = 0;
			}
			else
			{
				row.TypFlaeche = 1;//Kosim6 nur gesamte Flaeche
			}
			if (row.flaechentyp == (int)FlaecheKind.natuerlich)
			{
				//Kosim 6 nur K und n für Trockenwetter
				row.AnzahlSpeicherN1 = datentemp[index].n;
				row.TypBerechnungKNat1 = datentemp[index].SteuerSpeicherkonstante;
				row.Speicherkonstante1 = datentemp[index].K;
				// Storage sets 1 and 2 both get the same n, K and calculation type. The two flow
				// time columns are reused for the watercourse length and its slope.
				row.AnzahlSpeicherN2 = row.AnzahlSpeicherN1;
				row.TypBerechnungKNat2 = row.TypBerechnungKNat1;
				row.Speicherkonstante2 = row.Speicherkonstante1;
				row.Fliessgewaesserlaenge = datentemp[index].FliesszeitKanal;
				row.GefaelleFliessgewaesserlaenge = datentemp[index].FliesszeitOberflaeche;
			}
		}

		/// <summary>
		/// For every Flaeche row, finds the first buffered record with the same name; rows without
		/// one are skipped untouched.
		/// </summary>
		public static void FindAndSet(ref InventoryManager manager)
		{
			Kosim6Flaeche datentemp = new Kosim6Flaeche();
			Kosim6Gebiet gebiet = new Kosim6Gebiet();
			Kosim6AbflussbildungUndurchlaessig u = new Kosim6AbflussbildungUndurchlaessig();
			Kosim6AbflussbildungNatuerlich n = new Kosim6AbflussbildungNatuerlich();
			Kosim6AbflussbildungDurchlaessig d = new Kosim6AbflussbildungDurchlaessig();
			
			//Alle Einzelflächen
			foreach (KosimInventory.FlaecheRow row in manager.dsKosimInventory.Flaeche.Rows)
			{
				// An area without a buffered row of its name is skipped.
				int i = 0;
				for (; i < data.Count; i++)
				{
					if (row.Bezeichnung == datentemp[i].Name)
					{
						break;
					}
				}
				if (i == data.Count)
					continue;
				//Alle Gebiete
				foreach (KosimInventory.GebietRow gebietrow in manager.dsKosimInventory.Gebiet.Rows)
				{
					// The first Gebiet row with the record's region name supplies IDGebiet; with
					// none, IDGebiet stays 0 from PreInit.
					if (datentemp[i].Gebiet == gebietrow.Bezeichnung)
					{
						row.IDGebiet = gebietrow.id;
						break;
					}
				}
				//Parametersatz-Einzelflaeche ** der Parametersatztyp==1 ist veraltet, wird nicht übergeben
				foreach (KosimInventory.ParametersatzAbflussBefestigtRow undurchlaessigParam in manager.dsKosimInventory.ParametersatzAbflussBefestigt.Rows)
				{
					// Only user-defined sets count, which is how the rows created by the
					// Kosim6Abflussbildung classes are marked.
					if (undurchlaessigParam.parametersatztyp == (int)ParametertypKind.benutzerdefiniert && datentemp[i].Parameter == undurchlaessigParam.Bezeichnung)
					{
						row.IDParametersatzAbfluss = undurchlaessigParam.id;
						break;
					}
				}
				// The three tables are searched in turn, and a match in a later table overwrites
				// an earlier one. So if a parameter name exists in several, Unbefestigt wins over
				// Natuerlich, which wins over Befestigt.
				foreach (KosimInventory.ParametersatzAbflussNatuerlichRow naturparam in manager.dsKosimInventory.ParametersatzAbflussNatuerlich.Rows)
				{
					if (naturparam.parametersatztyp == (int)ParametertypKind.benutzerdefiniert && datentemp[i].Parameter == naturparam.Bezeichnung)
					{
						row.IDParametersatzAbfluss = naturparam.id;
						break;
					}
				}
				foreach (KosimInventory.ParametersatzAbflussUnbefestigtRow durchlaessigParam in manager.dsKosimInventory.ParametersatzAbflussUnbefestigt.Rows)
				{
					if (durchlaessigParam.parametersatztyp == (int)ParametertypKind.benutzerdefiniert && datentemp[i].Parameter == durchlaessigParam.Bezeichnung)
					{
						row.IDParametersatzAbfluss = durchlaessigParam.id;
						break;
					}
				}
				// The coordinates and rain source come from the buffered Kosim6Gebiet record with
				// the same region name. The rain name is resolved to an id by
				// ImportKosim6Manager.FindIDZiel. Without a matching region, these columns keep
				// their earlier values.
				for (int j = 0; j < Kosim6Gebiet.GetDataCount(); j++)
				{
					//zugehoeriges Gebiet der EF wird gesucht
					if (datentemp[i].Gebiet == gebiet[j].GetName())
					{
						//Koordinaten
						row.GKKRechts = gebiet[j].GetGKKRechts();
						row.GKKHoch = gebiet[j].GetGKKHoch();
						//IDZiel
						row.IDZiel = 0;
						//IDRegen
						row.IDRegen = ImportKosim6Manager.FindIDZiel(ref manager, gebiet[j].GetRegen(), false);
						break;
					}
				}
			}
		}
	}
}
