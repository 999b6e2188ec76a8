using System;
using System.Collections;
using System.Windows.Forms;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
	/// <summary>
	/// Beschreibung von Kosim6Verdunstung.
	/// </summary>
	public class Kosim6Verdunstung
	{
		#region  ========  Attributes  ========

		/// <summary>
		/// Holds one evaporation name and its single uniform value.
		/// </summary>
		private string Name;				// Bezeichnung in Kosim5: Name
		private double Verdunstung;			// Wert für die Verdunstung

		#endregion

		#region  ========  Properties  ========

		/// <summary>
		/// Static list shared by all instances; ClearData must be called between imports.
		/// </summary>
		private static ArrayList data = new ArrayList();
		public Kosim6Verdunstung this[int index] 
		{ 
			get 
			{
				if (index > -1 
					&& index < data.Count)
				{
					return (Kosim6Verdunstung)data[index];
				}
				else
				{
					return null;
				}
			}
			set 
			{ 
				if (index > -1 
                        && index < data.Count)
				{
					data[index] = value;
				}
				else if (index == data.Count) 
				{ 
					data.Add (value);
				} 
				else 
				{
					ImportProtokoll.SetMessage(string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerVerdunstung"), value.Name));
				}
			}    
		}
		#endregion

		#region  ========  Methods  ========

		internal static void ClearData()
		{
			data.Clear();
		}

		public static void Read(ref CSVReader csv)
		{
			// Lesen aus der csv eines Verdunstungswertes
			Kosim6Verdunstung tmp = new Kosim6Verdunstung();
			tmp.Name = csv.ReadString();
			tmp.Verdunstung = csv.ReadDouble();
			tmp[data.Count] = tmp;
		}

		/// <summary>
		/// No new row is created; every record overwrites the first existing evaporation row, so
		/// the last record wins.
		/// </summary>
		public static void SetRow(ref InventoryManager manager)
		{
			// nur einen Datensatz in Tabelle 'Verdunstung' vorbelegen
			Kosim6Verdunstung tmp = new Kosim6Verdunstung();

			for (int i = 0; i < data.Count; i++)
			{
				int ibase = Evdania.Kosim.Data.Inventory.Verdunstung.GetIDFirst(ref manager);

				PreInit(ref manager, i, ibase);
			}
		}
		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			// Einzelne Felder der Tabelle 'Verdunstung' vorbelegen
			Kosim6Verdunstung tmp = new Kosim6Verdunstung();

			// Eintrag in der Datentabelle
			KosimInventory.VerdunstungRow ir = Evdania.Kosim.Data.Inventory.Verdunstung.Get(ref manager, id);

			// Verdunstung im Tabelle Pgang
			ir.verdunstungstyp = (int)Evdania.Kosim.Data.Inventory.VerdunstungKind.periodisch;

			// Name
			ir.Bezeichnung = tmp[index].Name;
			ir.Beschreibung = "";

			// einheitlicher Wert
			ir.Verdunstung = tmp[index].Verdunstung;

			// Verdunstung in l/(s*ha)
			ir.Einheit = (int)Evdania.Kosim.Data.Inventory.EinheitVerdunstungKind.LiterProSekundeHa;

			// Berechnungstyp
			ir.verdunstungstyp = (int)Evdania.Kosim.Data.Inventory.VerdunstungKind.konstant;

			// Jahresgang
			ir.Jahresgang = true;

			// Tagesgang (soll eigentlich Vorhanden sein)
			ir.Tagesgang = true;

			// Verdunstung bei Regenereignis
			KosimInventory.SimulationsgrunddatenRow ie = Simulationsgrunddaten.Get(ref manager); 
			// Without base simulation data, evaporation during rain defaults to off.
			if(ie!=null)
			{
				ir.VerdunstungBeiRegen = ie.VerdunstungBeiEreignis;
			}
			else
			{
				ir.VerdunstungBeiRegen = false;
			}
		}
		#endregion
	}
}
