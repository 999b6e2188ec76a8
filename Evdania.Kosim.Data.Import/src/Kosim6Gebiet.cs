/*
 * Buffers area records read from a KOSIM 6 CSV import in one static list that every instance
 * shares, then turns them into area rows of the inventory dataset. Read is called once per record
 * and appends it. CreateTable then creates one area row per buffered record and fills it with
 * defaults, name and coordinates. FindAndSet runs afterwards and matches those rows back to the
 * records by name. It sets target, rain station and dry-weather links, then derives the stormwater
 * flags and an area-weighted slope group from the surface records in Kosim6Flaeche.
 */
using System;
using System.Collections;
using System.Data;
using System.Resources;
using System.Windows.Forms;

using Evdania.Kosim.Data.Inventory;
using Evdania.IO;

namespace Evdania.Kosim.Data.Import
{
	public class Kosim6Gebiet
	{
		public Kosim6Gebiet()
		{
		}

		/// <summary>
		/// Static storage, so it outlives any single instance; ClearData must run before a new
		/// import or records from the previous one remain.
		/// </summary>
		private static System.Collections.ArrayList data = new System.Collections.ArrayList();

		private string	Name;
		private string	NameZiel;
		private string	NameRS;
		private int		SteuerGebiet;
		private double	GKKRechts;
		private double   GKKHoch;
		private int		SystemX;
		private int		SystemY;

		
		public double GetGKKRechts()
		{
			return this.GKKRechts;
		}
		
		public double GetGKKHoch()
		{
			return this.GKKHoch;
		}
		
		public string GetName()
		{
			return this.Name;
		}
		
		public string GetZiel()
		{
			return this.NameZiel;
		}
		
		public string GetRegen()
		{
			return this.NameRS;
		}
		
		public static int GetDataCount()
		{
			return data.Count;
		}

		/// <summary>
		/// Any instance reads and writes the same static list, which is why the static methods
		/// create throwaway instances just to index it. Reads out of range give null. Writing at
		/// index Count appends, and writing any other out-of-range index only logs a protocol
		/// message naming the record.
		/// </summary>
		public Kosim6Gebiet this[int index]
		{
			get
			{
				if (index > -1 && index < data.Count)
					return (Kosim6Gebiet)data[index];
				else
					return null;
			}
			set
			{
				if (index > -1 && index < data.Count)
					data[index] = value;
				else if (index == data.Count)
					data.Add(value);
				else
					ImportProtokoll.SetMessage(string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerGebiet"), value.Name));
			}
		}

		internal static void ClearData()
		{
			data.Clear();
		}
			
		/// <summary>
		/// Fields are read in a fixed column order: name, target name, rain station name, a control
		/// value, two Gauss-Krueger coordinates and two system coordinates.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			Kosim6Gebiet temp = new Kosim6Gebiet();

			temp.Name				= csv.ReadString();
			temp.NameZiel			= csv.ReadString();
			temp.NameRS				= csv.ReadString();
			temp.SteuerGebiet		= csv.ReadInt32();	//The meaning of this attribute is unknown
			temp.GKKRechts			= csv.ReadDouble();
			temp.GKKHoch			= csv.ReadDouble();
			temp.SystemX			= csv.ReadInt32();
			temp.SystemY			= csv.ReadInt32();
			// Indexing at data.Count always takes the append branch of the setter.
			temp[data.Count]		= temp;
		}

		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6Gebiet gebiet = new Kosim6Gebiet();

			// The loop index i ties each new row id to the record at the same list position, so
			// the list must not change between Read and this loop.
			for (int i=0; i<data.Count; i++)
			{
				int id = Gebiet.CreateOverImport(ref manager, DatenKind.Kosimdaten);
				PreInit(ref manager, i, id);
				ImportKosim6Manager.TakeOverSystemcoordinates(ref manager, id, gebiet[i].SystemX, gebiet[i].SystemY);
			}
		}

		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			Kosim6Gebiet gebiet = new Kosim6Gebiet();

			KosimInventory.GebietRow dr = Gebiet.Get(ref manager, id);

			// Every imported area gets type MW and zeroed links; FindAndSet later overwrites
			// IDRegen and the dry-weather parameter set for rows whose name matches a record.
			dr.gebietstyp						= (int)GebietKind.MW;
			dr.Bezeichnung						= gebiet[index].Name;
			dr.Beschreibung						= "";
			dr.IDParametersatzTWAbflussspende	= 0;
			dr.IDRegen							= 0;
			dr.TypEinwohnerwerte				= 0;
			dr.NiederschlagsbedingtesFW			= false;
			dr.TypMaxNiederschlagsbedingtesFW	= 1;
			dr.GKKRechts						= gebiet[index].GKKRechts;
			dr.GKKHoch							= gebiet[index].GKKHoch;
		}

		public static void FindAndSet(ref InventoryManager manager)
		{
			Kosim6Gebiet gebiet = new Kosim6Gebiet();
			Kosim6Flaeche flaeche = new Kosim6Flaeche();

			int j, k;
			// gebCount holds the number of Kosim6Flaeche records, which is the bound of the inner
			// surface loop.
			int gebCount = Kosim6Flaeche.GetDataCount();
			double singleNeigung = 0;
			double flSum, areaSum, sumFlaeche = 0;
			int count2 = 0;
			int set_FW = 0;

			foreach(KosimInventory.GebietRow dr in manager.dsKosimInventory.Gebiet.Rows)
			{
				k = 0;
				// If no name matches, k ends at data.Count and the indexer returns null, so the
				// row is skipped.
				while(k < data.Count)
				{	
					if(dr.Bezeichnung == gebiet[k].Name)
						break;
					k++;
				}
				if (k == data.Count)
					continue;
				//Zielgebiet
				dr.IDZiel = ImportKosim6Manager.FindIDZiel(ref manager, gebiet[k].NameZiel, false);
				//Regenstation
				dr.IDRegen = ImportKosim6Manager.FindIDZiel(ref manager, gebiet[k].NameRS, false);
				//Trockenwetterdaten
				dr.Einwohnerwerte = Kosim6Trockenwetter.GetEinwohnerwerte(ref manager, dr.Bezeichnung);
				dr.IDParametersatzTWAbflussspende = Kosim6Trockenwetter.GetParamTWAbfluss(ref manager, dr.Bezeichnung);
				//NF- Bedingung und Neigung
				singleNeigung	= 0;
				flSum 			= 0;
				areaSum 		= 0;
				sumFlaeche 		= 0;
				count2 			= 0;
				set_FW 			= 0;

				for (j=0; j< gebCount; j++)
				{
					if (dr.Bezeichnung == flaeche[j].GetGebiet())
					{
						if (flaeche[j].GetTyp() == ImportKosim6Manager.rm.GetString("csvImpFWA128"))
						{
							// Only the first matching surface of that type sets the stormwater
							// values; each further one in the same area just writes a protocol
							// message.
							if (count2 == 0)
							{
								dr.NiederschlagsbedingtesFW = true;
							
								// A control value of 1 means a fixed maximum of 100.0 with type 0;
								// otherwise the surface's own Qtx value is taken with type 1.
								if (flaeche[j].GetSteuerQtx() == 1)
								{
									dr.MaxNiederschlagsbedingtesFW		= 100.0;
									dr.TypMaxNiederschlagsbedingtesFW	= 0;
								}
								else
								{
									dr.MaxNiederschlagsbedingtesFW		= flaeche[j].GetQtx();
									dr.TypMaxNiederschlagsbedingtesFW	= 1;
								}

								count2 ++;
							}
							else
								ImportProtokoll.SetMessage(string.Format(ImportKosim6Manager.rmStr.GetString("GebietFlaecheNFW"), flaeche[j].GetGebiet()));

							set_FW = 1;
						}
						else if (set_FW == 0)
						{
							// Until a surface of the stormwater type has been seen, each other
							// surface overwrites the flag and maximum, so the last such surface
							// before it wins.
							dr.NiederschlagsbedingtesFW = false;
							
							if (flaeche[j].GetSteuerQtx() == 1)
							{
								dr.MaxNiederschlagsbedingtesFW		= 100.0;
								dr.TypMaxNiederschlagsbedingtesFW	= 0;
							}
							else
							{
								dr.MaxNiederschlagsbedingtesFW		= flaeche[j].GetQtx();
								dr.TypMaxNiederschlagsbedingtesFW	= 1;
							}
						}
					
						singleNeigung	= flaeche[j].GetNeigungsgruppe();
						flSum			= flaeche[j].GetFlaeche();

						// Weighted sum for the mean slope group: surfaces of 2 with group 1 and 3
						// with group 3 give (2*1 + 3*3) / (2 + 3) = 2.2.
						areaSum 		= singleNeigung * flSum + areaSum;
						sumFlaeche 		= flSum + sumFlaeche;
					}
				}

				// If either sum is zero, for example an area with no surfaces, Neigungsgruppe is
				// left unchanged.
				if (!(areaSum == 0) && !(sumFlaeche == 0))
					dr.Neigungsgruppe = areaSum / sumFlaeche;
			}
		}
	}
}
