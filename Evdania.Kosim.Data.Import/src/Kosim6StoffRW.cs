/*
 * Reads pollutant values for RW objects from a Kosim 6 CSV import and writes them as StoffRW rows,
 * each with one StoffRWElement row per substance. The number of values per record comes from
 * Kosim6Stoffgroessen, so the substance names must be read first. CreateTable creates one StoffRW
 * row per stored record, and the index-based PreInit adds its element rows. The name-based PreInit
 * refreshes the existing element rows of an object, and FindAndSet maps a substance index to its
 * inventory id by name.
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
	/// Summary description for Kosim6StoffRW.
	/// </summary>
	public class Kosim6StoffRW
	{
		#region structure of source data

		private string Name;
		private int SteuerStoffgroesse;
		private double[] Konz;
		#endregion


		#region global data

		/// <summary>
		/// This static list is shared by all instances and is reached through the indexer.
		/// </summary>
		static private ArrayList data = new ArrayList();

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public Kosim6StoffRW this [int index]
		{
			get
			{
				if (index>-1 && index<data.Count)
					return (Kosim6StoffRW)data[index];
				else
					return null;

			}
			set
			{
				if (index>-1 && index<data.Count)
					data[index]=value;
				else if (index==data.Count)
					data.Add(value);
				else
					ImportProtokoll.SetMessage(String.Format(
							ImportKosim6Manager.rmStr.GetString("excIndexerStoffRW"),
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
			// The local shadows the static list, so the append below names the list with the class
			// prefix.
			Kosim6StoffRW data = new Kosim6StoffRW();
			// The record length depends on this count, since each substance has one value column.
			int Anzahl = Kosim6Stoffgroessen.GetAnzahl();

			data.Name = csv.ReadString();
			data.SteuerStoffgroesse = csv.ReadInt32();
			data.Konz = new double[Anzahl];
			for (int i=0; i<Anzahl; i++)
			{
				data.Konz[i] = csv.ReadDouble();
			}
			
			data[Kosim6StoffRW.data.Count]=data;
		}
	
		/// <summary>
		/// 
		/// </summary>
		/// <param name="manager"></param>
		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6StoffRW data = new Kosim6StoffRW();

			for (int i=0; i<Kosim6StoffRW.data.Count; i++)
			{
				int id = Evdania.Kosim.Data.Inventory.StoffRW.Create(
					ref manager);	// create row in kosim database table
				PreInit(ref manager, i, id);							// fill all fields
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
			Kosim6StoffRW data = new Kosim6StoffRW();

			KosimInventory.StoffRWRow out_stoff = 
				Evdania.Kosim.Data.Inventory.StoffRW.Get(
				ref manager, id);

			// find id object
			out_stoff.IDRWObjekt = ImportKosim6Manager.FindIDObject(
				ref manager, data[index].Name);

			// find all substances
			int substcount = Kosim6Stoffgroessen.GetAnzahl();
			
			// One element row is added per substance in NameKonz order, so Konz[i] and substance
			// index i refer to the same substance.
			for (int i=0; i<substcount; i++)
			{
				KosimInventory.StoffRWElementRow row = 
					manager.dsKosimInventory.StoffRWElement.NewStoffRWElementRow();

				row.modus = 0;
				row.Pmax = 0.0;
				row.IDStoffRW = id;
				// This is 0 when no substance row carries the name.
				row.idStoffgroesse = FindAndSet(ref manager, i);
				row.Schmutzabtrag = 0;
				// A flag of 1 stores the value as Pab with modus 0, and any other flag stores it
				// as CrConst with modus 2.
				if (data[index].SteuerStoffgroesse == 1)
				{
					row.Pab = data[index].Konz[i];
					row.CrConst = 0.0;
				}
				else
				{
					row.CrConst = data[index].Konz[i];
					row.Pab = 0.0;
					row.modus = 2;
				}
				row.AkkuK1 = 0.0;
				row.AbtragK2 = 0.0;
				row.PvtNull = 0.0;
				row.unbekannt1 = 0.0;
				row.unbekannt2 = 0.0;

				manager.dsKosimInventory.StoffRWElement.AddStoffRWElementRow(row);
			  
			} 

		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="suchkey"></param>
		/// <param name="id"></param>
		internal static void PreInit(ref InventoryManager manager,
			string suchkey, int id)
		{
			Kosim6StoffRW data = new Kosim6StoffRW();

			// find order number in data list
			int pos =-1;
			// This is a linear search by name in which the first matching record is used; an
			// unknown name returns without changing anything.
			for (int i=0; i<Kosim6StoffRW.data.Count; i++)
			{
				if (data[i].Name == suchkey)
				{
					pos = i;
					break;
				}
			}
			if (pos == -1) return;

			// number of substances in substances row
			int number = 0;

			// get existing row
			KosimInventory.StoffRWRow out_stoff = 
				Evdania.Kosim.Data.Inventory.StoffRW.GetByRWID(
				ref manager, id);
			// When the object has no StoffRW row, nothing is updated.
			if (out_stoff == null) return;

			// find all substances
			foreach(KosimInventory.StoffgroessenRow substrow in 
				manager.dsKosimInventory.Stoffgroessen.Rows)
			{
				// number counts every substance row, skipped ones included, so number-1 is the
				// row's position in the substance table and indexes Konz. This relies on the table
				// order matching the read order.
				number++;

				KosimInventory.StoffRWElementRow row = 
					Evdania.Kosim.Data.Inventory.StoffRWElement.Get(
						ref manager, out_stoff.id, substrow.id);

				// Element rows that do not exist are skipped, not created.
				if (row == null) continue;

				row.Pmax = 0.0;
				row.IDStoffRW = out_stoff.id;
				row.idStoffgroesse = substrow.id;
				row.Schmutzabtrag = 0;
				if (data[pos].SteuerStoffgroesse == 1)
				{
					row.Pab = data[pos].Konz[number-1];
					row.CrConst = 0.0;
					// Like the creating PreInit, this overload sets modus: 0 for Pab
					// values, 2 for constant concentrations.
					row.modus = 0;
				}
				else
				{
					row.CrConst = data[pos].Konz[number-1];
					row.Pab = 0.0;
					row.modus = 2;
				}
				row.AkkuK1 = 0.0;
				row.AbtragK2 = 0.0;
				row.PvtNull = 0.0;
				row.unbekannt1 = 0.0;
				row.unbekannt2 = 0.0;
			} 

		}


	
	
		/// <summary>
		/// 
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="i"></param>
		public static int FindAndSet(ref InventoryManager manager, int i)
		{
			// Returns 0 when no substance row matches, and the first match wins.
			int id=0;

			// Index i refers to the names of the first Stoffgroessen record that was read.
			string s = Kosim6Stoffgroessen.GetNameKonz(i);

				foreach(KosimInventory.StoffgroessenRow row in manager.dsKosimInventory.Stoffgroessen.Rows)
				{
					if (s == row.Bezeichnung)
					{
						id = row.id;
						break;
					}
				}
			return id;
		}

		#endregion

	}
}
