/*
 * Reads daily hydrograph records from a Kosim 6 CSV import, each a name and 24 factors, and stores
 * each as a PGanglinie row with element rows. Read appends one record per call to a static list.
 * CreateTable then creates and fills one inventory row per record, in list order. The first factor
 * is stored, and after it only factors that differ from the last stored value become element rows.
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
	/// Summary description for Tagesganglinie.
	/// </summary>
	public class Kosim6Tagesganglinie
	{

		#region structure of source data

		private string Name;
		private float[] Faktor;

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
		public Kosim6Tagesganglinie this [int index]
		{
			get
			{
				if (index>-1 && index<data.Count)
					return (Kosim6Tagesganglinie)data[index];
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
							ImportKosim6Manager.rmStr.GetString("excIndexerTagesganglinie"),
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
			Kosim6Tagesganglinie data = new Kosim6Tagesganglinie();
					
			data.Name=csv.ReadString();  


			// Exactly 24 factors are read per record, at indices 0 to 23.
			data.Faktor=new float [24];
			for (int i=0; i<24; i++)
			{
				data.Faktor[i]=csv.ReadSingle();
			}

			data[Kosim6Tagesganglinie.data.Count]=data;
		}
	
		/// <summary>
		/// 
		/// </summary>
		/// <param name="manager"></param>
		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6Tagesganglinie data = new Kosim6Tagesganglinie();

			for (int i=0; i<Kosim6Tagesganglinie.data.Count; i++)
			{
				int id = Evdania.Kosim.Data.Inventory.PGanglinie.Create(
					ref manager, DatenKind.Kosimdaten);	// create row in kosim database table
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
			Kosim6Tagesganglinie data = new Kosim6Tagesganglinie();

			KosimInventory.PGanglinieRow row = 
				Evdania.Kosim.Data.Inventory.PGanglinie.Get(
				ref manager, id);

			row.pganglinietyp=0; //Tagesganglinie Trockenwetter
			row.Vorbelegt = false;
			row.zeitschritt=2;
			row.Bezeichnung  = data[index].Name;
			row.Beschreibung = "";

			int anzahl = data[index].Faktor.Length;
			// Read always supplies 24 factors, so this guard matters only for records that were
			// filled some other way.
			if (anzahl>0)
			{
				float vorwert;

				// The element at KIndex 0 is fetched for this id rather than created anew, and
				// then overwritten.
				KosimInventory.PGanglinieElementRow rowelement = 
					Evdania.Kosim.Data.Inventory.PGanglinieElement.Get(
						ref manager, id, 0);
				rowelement.IDPGanglinie = id;
				rowelement.KIndex = 0;
				rowelement.Wert = data[index].Faktor[0];
				vorwert = data[index].Faktor[0];

				// Runs of equal values are collapsed. For example, factors 1, 1, 2, 2, 1 give
				// elements at KIndex 0 (value 1), 2 (value 2) and 4 (value 1).
				for (int i=1; i<anzahl; i++)
					if (vorwert  != data[index].Faktor[i])
				{
					rowelement = manager.dsKosimInventory.PGanglinieElement.NewPGanglinieElementRow();
					rowelement.IDPGanglinie = id;
					rowelement.KIndex = i;
					rowelement.Wert = data[index].Faktor[i];
					vorwert = data[index].Faktor[i];
					manager.dsKosimInventory.PGanglinieElement.AddPGanglinieElementRow(rowelement);
				}
			}
		}
		
		
		#endregion
	}
}
