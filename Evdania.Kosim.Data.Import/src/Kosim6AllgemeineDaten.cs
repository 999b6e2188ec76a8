/*
 * Buffers general simulation settings read from a CSV source and transfers them to the
 * Simulationsgrunddaten row of the inventory. Read appends each record to the static list data,
 * which all instances share, so the throwaway instances in the other methods reach it through the
 * indexer. CreateTable copies every buffered record through PreInit into the row returned by
 * Simulationsgrunddaten.Get and leaves IDRegen at 0. FindAndSet runs afterwards, once rain gauge
 * rows exist. It links each Simulationsgrunddaten row to the Regenschreiber whose file name
 * carries the station of the first buffered record.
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

	public class Kosim6AllgemeineDaten
	{
		static ArrayList data = new ArrayList();

		int DeltaT;			 
		double KapazitaetKlaeranlage; 
		string SimDatumBeginn;		 
		string SimZeitBeginn;		 
		string SimDatumEnde;		 
		string SimZeitEnde;			 
		string GangDatumBeginn;		 
		string GangZeitBeginn;		 
		string GangDatumEnde;		 
		string GangZeitEnde;		 
		int SteuerAusgabe;			 
		int SteuerUeberregnung;		 
		string Station;			 
		double Einstauvolumen;		 
		string Info1;				 
		string Info2;				 
		double NiederschlagRepraesentativ; 
		int SteuerVerdunstungBeiEreignis;	 
		int AnzahlAuszugebendeEreignisse;	 

		/// <summary>
		/// Reads return null outside 0..Count-1. Writes replace in range, append at Count and log
		/// anything beyond.
		/// </summary>
		public Kosim6AllgemeineDaten this[int index]
		{
			get
			{
				if (index > -1 && index < data.Count)
				{
					return (Kosim6AllgemeineDaten)data[index];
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
						string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerAllgemeines")));
				}
			}
		}
		
		internal static void ClearData()
		{
			data.Clear();
		}
		
		/// <summary>
		/// Nineteen values are read in fixed column order; the dates and times stay strings until
		/// PreInit parses them.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			Kosim6AllgemeineDaten daten = new Kosim6AllgemeineDaten();
			
			daten.DeltaT = csv.ReadInt32(); 
			daten.KapazitaetKlaeranlage = System.Convert.ToDouble(csv.ReadDouble());	
			daten.SimDatumBeginn = csv.ReadString();     
			daten.SimZeitBeginn = csv.ReadString();		     
			daten.SimDatumEnde = csv.ReadString();		     
			daten.SimZeitEnde = csv.ReadString();				 
			daten.GangDatumBeginn = csv.ReadString();		     
			daten.GangZeitBeginn = csv.ReadString();			 
			daten.GangDatumEnde = csv.ReadString();		     
			daten.GangZeitEnde = csv.ReadString();				 
			daten.SteuerAusgabe = csv.ReadInt32();			
			daten.SteuerUeberregnung = csv.ReadInt32();		
			daten.Station = csv.ReadString();           
			daten.Einstauvolumen = System.Convert.ToDouble(csv.ReadDouble());			    
			daten.Info1 = csv.ReadString();              
			daten.Info2 = csv.ReadString();				 
			daten.NiederschlagRepraesentativ = System.Convert.ToDouble(csv.ReadDouble());  
			daten.SteuerVerdunstungBeiEreignis = csv.ReadInt32(); 
			daten.AnzahlAuszugebendeEreignisse = csv.ReadInt32();
			
			//[index]-Indexer , um in die Datenarrayliste zu schreiben
			daten[data.Count] = daten;;
		}
		
		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6AllgemeineDaten datentemp = new Kosim6AllgemeineDaten();

			for (int i = 0; i < data.Count; i++)
			{
				KosimInventory.SimulationsgrunddatenRow row = Simulationsgrunddaten.Get(ref manager);
				PreInit(ref row, i);
			}
		}
		
		private static void PreInit(ref KosimInventory.SimulationsgrunddatenRow row, int index)
		{
			Kosim6AllgemeineDaten datentemp = new Kosim6AllgemeineDaten();

			row.DeltaT = datentemp[index].DeltaT;
			row.TypDeltaT =  2;
			row.TypAusgabeEinstau = 0;
			row.ProzentEinstauwasserstand = datentemp[index].Einstauvolumen;
			// DateTime.Parse joins the date and time with a space and uses the current culture;
			// text it cannot read throws FormatException.
			row.Simulationsbeginn = DateTime.Parse(datentemp[index].SimDatumBeginn + " " + datentemp[index].SimZeitBeginn);
			// The end time read from the file is not used: the end is fixed at 23:55:00 on the end
			// date.
			row.Simulationsende =  DateTime.Parse(datentemp[index].SimDatumEnde + " 23:55:00");
			// Left at 0 here; FindAndSet fills it in from the rain gauge table.
			row.IDRegen = 0;
			row.TypUeberregnung = datentemp[index].SteuerUeberregnung; 
			// Only the value 1 switches this on, and 0 or any other number gives false;
			// SteuerAusgabe below works the same way.
			if (datentemp[index].SteuerVerdunstungBeiEreignis == 1)
			{
				row.VerdunstungBeiEreignis =  true;
			}
			else
			{
				row.VerdunstungBeiEreignis = false;
			}
			if (datentemp[index].SteuerAusgabe == 1)
			{
				row.Ganglinienausgabe = true;
			}
			else
			{
				row.Ganglinienausgabe = false;
			}
			row.Ganglinienbeginn = DateTime.Parse(datentemp[index].GangDatumBeginn + " " + datentemp[index].GangZeitBeginn);
			row.Ganglinienende = DateTime.Parse(datentemp[index].GangDatumEnde + " " + datentemp[index].GangZeitEnde);
			row.StatRueckstauInHaltung = false;
			row.MindestDNBeiRueckstau = 0;
			row.StatVolumenVerringerungQt24 = false;
		}
		
		/// <summary>
		/// The station code is taken from each gauge file name as up to four characters after the
		/// first. For example, "_ABCD.ewrl" gives "ABCD" and "_AB" gives "AB", while a
		/// one-character name is compared whole. The comparison uses only the buffered record at
		/// index 0, however many records were read.
		/// </summary>
		public static void FindAndSet(ref InventoryManager manager)
		{
			Kosim6AllgemeineDaten datentemp = new Kosim6AllgemeineDaten();
			//Alle in Kosim definierten Simulationsgrunddaten
			foreach (KosimInventory.SimulationsgrunddatenRow row in manager.dsKosimInventory.Simulationsgrunddaten.Rows)
			{
				//Alle in Kosim definierten Regenreiher
				foreach (KosimInventory.RegenschreiberRow rainrow in manager.dsKosimInventory.Regenschreiber.Rows)
				{
					//Hackskirperei durch Split nicht realisierbar
					//Dateiname= _" station ".ewrl
					string station = rainrow.Dateiname.Length > 1 ? rainrow.Dateiname.Substring(1, Math.Min(4, rainrow.Dateiname.Length - 1)) : rainrow.Dateiname;
					
					// With no buffered rows datentemp[0] is null and this line throws.
					if (datentemp[0].Station == station)
					{
						row.IDRegen= rainrow.id;
						// The first matching gauge wins; the inner loop stops and the next
						// Simulationsgrunddaten row is handled.
						break;
					}
				}
			}
		}
	}
}
