/*
 * Reads the substance names of a Kosim 6 CSV import and creates one Stoffgroessen row per name.
 * The name count is kept in a static field. GetAnzahl, GetNameKonz and GetIndex use it so the
 * StoffRW and StoffTW readers can size and index their per-substance columns, which means Read has
 * to run before those readers. GetNameKonz and GetIndex look only at the first record read.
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
	/// Summary description for Kosim6Stoffgroessen.
	/// </summary>
	public class Kosim6Stoffgroessen
	{

		#region structure of source data

		/// <summary>
		/// Each Read call overwrites this value, so it reflects the last record read.
		/// </summary>
		private static int Stoffgroessenanzahl = 0;  // static, the number is needed for all Stoffgroessen
		private string[] NameKonz;

	

		#endregion


		#region global data

		static private ArrayList data = new ArrayList();

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public Kosim6Stoffgroessen this [int index]
		{
			get
			{
				if (index>-1 && index<data.Count)
					return (Kosim6Stoffgroessen)data[index];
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
							ImportKosim6Manager.rmStr.GetString("excIndexerSG"),
							value.NameKonz));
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
		/// <returns></returns>
		public static int  GetAnzahl()
		{
			return Kosim6Stoffgroessen.Stoffgroessenanzahl;
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public static string  GetNameKonz(int index)
		{
			Kosim6Stoffgroessen data = new Kosim6Stoffgroessen();

			// At least one record must have been read, otherwise data[0] is null and the access
			// fails. index must also be below GetAnzahl.
			return data[0].NameKonz[index];
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="bezeichnung"></param>
		/// <returns></returns>
		public static int  GetIndex(string bezeichnung)
		{
			Kosim6Stoffgroessen data = new Kosim6Stoffgroessen();
			// Returns the position of the name among the first record's names, or -1 when it is
			// absent.
			for (int i=0; i<Kosim6Stoffgroessen.Stoffgroessenanzahl; i++)
				if (data[0].NameKonz[i] == bezeichnung)
					return i;

			return -1;
		}
	

		/// <summary>
		/// 
		/// </summary>
		/// <param name="csv"></param>
		public static void Read(ref CSVReader csv)
		{
			Kosim6Stoffgroessen data = new Kosim6Stoffgroessen();
			// Each record has six name columns.
			string[] tmp = new string[6];

			int i, SubstKAnzahl = 0;

			for (i=0; i<6; i++)
			{
				tmp[i] = csv.ReadString();
				// Only non-empty entries are counted, and the first SubstKAnzahl entries are then
				// kept. For example, A, B and four blanks give a count of 2 and NameKonz {A, B}.
				if (tmp[i] != "")
					SubstKAnzahl++;
			}

			data.NameKonz = new string[SubstKAnzahl];
			for (i=0; i<SubstKAnzahl; i++)
			{
				data.NameKonz[i] = tmp[i];
			}

			data[Kosim6Stoffgroessen.data.Count]=data;
			Kosim6Stoffgroessen.Stoffgroessenanzahl = SubstKAnzahl;
		}
	

		/// <summary>
		/// 
		/// </summary>
		/// <param name="manager"></param>
		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6Stoffgroessen data = new Kosim6Stoffgroessen();

			for (int i=0; i<Kosim6Stoffgroessen.data.Count; i++)
			{
				// Rows are created in NameKonz order, and the name-based PreInit overloads of
				// StoffRW and StoffTW rely on this when they match table position to column index.
				for (int j=0; j<data[i].NameKonz.Length; j++)
				{
				int id = Evdania.Kosim.Data.Inventory.Stoffgroessen.Create(
					ref manager);	// create row in kosim database table
				PreInit(ref manager, data[i].NameKonz[j], id);							// fill all fields
				}
			}	
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="manager"></param>
		/// <param name="name"></param>
		/// <param name="id"></param>
		private static void PreInit(ref InventoryManager manager, 
			string name, int id)
		{
			Kosim6Stoffgroessen data = new Kosim6Stoffgroessen();

			KosimInventory.StoffgroessenRow row = Evdania.Kosim.Data.Inventory.Stoffgroessen.Get(
				ref manager, id);

			row.Bezeichnung = name;
			row.Beschreibung = "";
		}
		
		
		#endregion
	}
}
