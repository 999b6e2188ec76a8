/*
 * Reads area-generation settings records from a CSV into a list shared by every instance and
 * writes them into the GenerierungGebietsdaten table. Read appends one record per call.
 * CreateTable creates a table entry for each stored record, and PreInit maps that record's integer
 * switches onto the entry's flags and area types.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
	/// <summary>
	/// Beschreibung von Kosim6VBLFlaeche.
	/// </summary>
	public class Kosim6VBLFlaeche
	{
		#region  ========  Attributes  ========

		private int	AnlegenTW;				// I10
		private int	AnlegenFlaecheUndurch;	// I20
		private int	AnlegenFlaecheDurch;	// I20
		private int	AnlegenFlaecheNat;		// I12
		private int	SteuerEinheitFlaeche;	// I10

		#endregion

		#region  ========  Properties  ========

		/// <summary>
		/// Static, so records stay across imports until ClearData empties the list.
		/// </summary>
		private static ArrayList data = new ArrayList();
		public Kosim6VBLFlaeche this[int index] 
		{ 
			get 
			{
				if (index > -1 
					&& index < data.Count)
				{
					return (Kosim6VBLFlaeche)data[index];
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
					ImportProtokoll.SetMessage(ImportKosim6Manager.rmStr.GetString("excIndexerVBLFlaeche"));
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
			//VBL für Flächen
			Kosim6VBLFlaeche tmp = new Kosim6VBLFlaeche();
			tmp.AnlegenTW = csv.ReadInt32();
			tmp.AnlegenFlaecheUndurch = csv.ReadInt32();
			tmp.AnlegenFlaecheDurch = csv.ReadInt32();
			tmp.AnlegenFlaecheNat = csv.ReadInt32();
			tmp.SteuerEinheitFlaeche = csv.ReadInt32();
			// data.Count is the next free slot, so this always appends.
			tmp[data.Count] = tmp;
		}
		public static void CreateTable(ref InventoryManager manager)
		{
			// nur ein Datensatz
			// VBL für Gebiete
			Kosim6Mulde tmp = new Kosim6Mulde();

			for (int i = 0; i < data.Count; i++)
			{
				// Neither Create nor Get takes an id, so PreInit receives only the record index
				// and fills whatever row Get returns.
				Evdania.Kosim.Data.Inventory.GenerierungGebietsdaten.Create(ref manager);

				PreInit(ref manager, i);
			}
		}
		private static void PreInit(ref InventoryManager manager, int index)
		{
			// Einzelne Felder der Tabelle 'GenerierungGebietsdaten' vorbelegen
			Kosim6VBLFlaeche tmp = new Kosim6VBLFlaeche();

			// Eintrag in der Datentabelle
			KosimInventory.GenerierungGebietsdatenRow ir = Evdania.Kosim.Data.Inventory.GenerierungGebietsdaten.Get(ref manager);

			// VBL für Flächen : undurchlässig
			if (tmp[index].AnlegenFlaecheUndurch == 0)
			{
				// Stored as integer 0 or 1, while the other creation switches become booleans; any
				// nonzero input gives 1.
				ir.FlaecheBefestigtAnlegen = 0;
			}
			else
			{
				ir.FlaecheBefestigtAnlegen = 1;
			}
			ir.FlaecheTeilbefestigtAnlegen = false;

			// SteuerEinheit: 0 entspricht dauernd in m²
			if (tmp[index].SteuerEinheitFlaeche == 0)
			{
				// A unit switch of 0 gives type 1 for paved and partly paved areas; any other
				// value, e.g. 1, gives type 0.
				ir.TypFlaecheBefestigt = 1;
				ir.TypFlaecheTeilbefestigt = 1;
			}
			else
			{
				ir.TypFlaecheBefestigt = 0;
				ir.TypFlaecheTeilbefestigt = 0;
			}

			// VBL für Flächen : durchlässig
			if (tmp[index].AnlegenFlaecheDurch == 0)
			{
				// Any nonzero switch, not only 1, turns creation of permeable areas on.
				ir.FlaecheUnbefestigtAnlegen = false;
			}
			else
			{
				ir.FlaecheUnbefestigtAnlegen = true;
			}
			ir.TypFlaecheUnbefestigt = 1;		// festgelegter Wert für Kosim5

			// VBL für Flächen : natürlich
			if (tmp[index].AnlegenFlaecheNat == 0)
			{
				// Any nonzero switch turns creation of natural areas on.
				ir.FlaecheNatuerlichAnlegen = false;
			}
			else
			{
				ir.FlaecheNatuerlichAnlegen = true;
			}
			ir.TypFlaecheNatuerlich = 1;		// festgelegter Wert für Kosim5
		}
		#endregion
	}
}
