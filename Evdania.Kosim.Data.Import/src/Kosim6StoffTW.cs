/*
 * Reads pollutant values for TW objects from a Kosim 6 CSV import and writes them as StoffTW rows,
 * each with one StoffTWElement row per substance. For each substance a record holds a value and
 * the name of a hydrograph. The hydrograph is linked only in SetIDPeriode, after the element rows
 * exist, so elements start with IDPeriode 0. Substance count and names come from
 * Kosim6Stoffgroessen, which must be read first. The name-based PreInit overload refreshes the
 * elements of an existing object.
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
	/// Summary description for Kosim6StoffTW.
	/// </summary>
	public class Kosim6StoffTW
	{
		#region structure of source data

		private string Name;
		private int SteuerStoffgroesse;
		private double[] Konz;
		private string[] NameTWGang;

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
		public Kosim6StoffTW this [int index]
		{
			get
			{
				if (index>-1 && index<data.Count)
					return (Kosim6StoffTW)data[index];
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
							ImportKosim6Manager.rmStr.GetString("excIndexerStoffTW"),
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
			Kosim6StoffTW data = new Kosim6StoffTW();
			int Anzahl  = Kosim6Stoffgroessen.GetAnzahl();

			data.Name = csv.ReadString();
			data.SteuerStoffgroesse = csv.ReadInt32();
			data.Konz = new double[Anzahl];
			data.NameTWGang = new string[Anzahl];
			// Columns alternate per substance, value first and then hydrograph name. For example,
			// with 2 substances a record reads name, flag, v0, g0, v1, g1.
			for (int i=0; i<Anzahl; i++)
			{
				data.Konz[i] = csv.ReadDouble();
				data.NameTWGang[i] = csv.ReadString();

			}
			
			data[Kosim6StoffTW.data.Count]=data;
		}
	
		/// <summary>
		/// 
		/// </summary>
		/// <param name="manager"></param>
		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6StoffTW data = new Kosim6StoffTW();

			for (int i=0; i<Kosim6StoffTW.data.Count; i++)
			{
				int id = Evdania.Kosim.Data.Inventory.StoffTW.Create(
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
			// The local instance gives indexer access to the stored records.
			Kosim6StoffTW data = new Kosim6StoffTW();

			KosimInventory.StoffTWRow out_stoff = 
				Evdania.Kosim.Data.Inventory.StoffTW.Get(
				ref manager, id);

			// find id object
			out_stoff.IDTWObjekt = ImportKosim6Manager.FindIDObject(
				ref manager, data[index].Name);

			// find all substances
			int substcount = Kosim6Stoffgroessen.GetAnzahl();
			
			// One element row is created per substance, in NameKonz order.
			for (int i=0; i<substcount; i++)
			{
				KosimInventory.StoffTWElementRow row = 
					manager.dsKosimInventory.StoffTWElement.NewStoffTWElementRow();

				row.IDStoffTW = id;
				// This is 0 when no substance row carries the name.
				row.idStoffgroesse = FindAndSet(ref manager, i);
				row.Verschmutzung = data[index].Konz[i];
				// The flag values 0, 1 and 2 map to TypVerschmutzung 0, 3 and 1, so for example a
				// flag of 2 stores type 1.
				if (data[index].SteuerStoffgroesse == 0)
					row.TypVerschmutzung = 0;
				if (data[index].SteuerStoffgroesse == 1)
					row.TypVerschmutzung = 3;
				if (data[index].SteuerStoffgroesse == 2)
					row.TypVerschmutzung = 1;

				row.IDPeriode = 0; //because of constraints, the deciding value is set later

				manager.dsKosimInventory.StoffTWElement.AddStoffTWElementRow(row);
			  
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
			Kosim6StoffTW data = new Kosim6StoffTW();

			// find order number in data list
			int pos = -1;
			// The first record with the name is used, and an unknown name changes nothing.
			for (int i=0; i<Kosim6StoffTW.data.Count; i++)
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
			KosimInventory.StoffTWRow out_stoff = 
				Evdania.Kosim.Data.Inventory.StoffTW.GetByTWID(
				ref manager, id);
			if (out_stoff == null) return;

			// find all substances
			foreach(KosimInventory.StoffgroessenRow substrow in 
				manager.dsKosimInventory.Stoffgroessen.Rows)
			{
				// number is incremented before the null check, so number-1 remains the row's
				// position in the substance table even when an element is missing.
				number++;

				KosimInventory.StoffTWElementRow row = 
					Evdania.Kosim.Data.Inventory.StoffTWElement.Get(
						ref manager, out_stoff.id, substrow.id);

				if (row == null) continue;

				row.IDStoffTW = out_stoff.id;
				row.idStoffgroesse = substrow.id;
				row.Verschmutzung = data[pos].Konz[number-1];
				if (data[pos].SteuerStoffgroesse == 0)
					row.TypVerschmutzung = 0;
				if (data[pos].SteuerStoffgroesse == 1)
					row.TypVerschmutzung = 3;
				if (data[pos].SteuerStoffgroesse == 2)
					row.TypVerschmutzung = 1;

				row.IDPeriode = 0; //because of constraints, the deciding value is set later				
			} 

		}


	
	
		/// <summary>
		/// 
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="i"></param>
		public static int FindAndSet(ref InventoryManager manager, int i)
		{
			// Returns 0 when no substance row has the name found at index i.
			int id=0;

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

		/// <summary>
		/// Nachbereitung der IDPeriode
		/// </summary>
		/// <param name="manager"></param>
		public static void SetIDPeriode(ref InventoryManager manager)
		{
			// Only elements that still hold the placeholder 0 are resolved, and elements already
			// linked are left alone.
			foreach(KosimInventory.StoffTWElementRow row in manager.dsKosimInventory.StoffTWElement.Rows)
			{
				if (row.IDPeriode == 0)
				{
					KosimInventory.StoffTWRow outstofftw = 
						Evdania.Kosim.Data.Inventory.StoffTW.Get(
						ref manager, row.IDStoffTW);

					if (outstofftw == null)
						break;

					// The owning object's name is looked up through ParametersatzTWAbflussspende
					// first, and through Einzeleinleiter when that yields null.
					string abwasser = Evdania.Kosim.Data.Inventory.ParametersatzTWAbflussspende.
						GetBezeichnung(ref manager, outstofftw.IDTWObjekt);
					if (abwasser == null)
						abwasser = Evdania.Kosim.Data.Inventory.Einzeleinleiter.GetBezeichnung(
						ref manager, outstofftw.IDTWObjekt); 

					// The loop does not break on a match, so if several read records share the
					// name, the last one sets IDPeriode.
					foreach (Kosim6StoffTW data in Kosim6StoffTW.data)
					{
						if (data.Name == abwasser)
						{
							// The element's substance name is turned back into its position in
							// NameKonz, and that position indexes NameTWGang.
							int stoffIndex = Kosim6Stoffgroessen.GetIndex(
								Evdania.Kosim.Data.Inventory.Stoffgroessen.GetBezeichnung(
								ref manager, row.idStoffgroesse));
							// An unknown substance name gives -1 and leaves IDPeriode at 0.
							if (stoffIndex>=0)
							{
								// The hydrograph name is resolved to the id of a Periode of the
								// user-defined type.
								row.IDPeriode = Evdania.Kosim.Data.Inventory.Periode.
									GetID(ref manager, data.NameTWGang[stoffIndex],
									TypBerechnungPeriodeKind.BenutzerdefinierteGanglinen);
							}
						}
					} 
				}
			}
		}


		#endregion
	}
}
