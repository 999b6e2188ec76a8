/*
 * Collects rain gauge records from the export, each only a path string, in a static list that all
 * instances share, and turns them into inventory rows. Read appends one record per call in file
 * order. CreateTable then creates one row per record, and PreInit fills it by the same list index,
 * splitting the path into directory and file name. No FindAndSet step exists here, because a rain
 * gauge row holds no links to other elements.
 */
using System;
using System.Collections;
using Evdania.IO;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.Import
{
	/// <summary>
	/// Holds one rain gauge record; the record consists only of a file path.
	/// </summary>
	public class Kosim6Regenschreiber
	{
		public Kosim6Regenschreiber this[int index]
		{
			get{if(index > -1 && index < data.Count){
                    return ((Kosim6Regenschreiber)data[index]);
				}else return null;}
			set{if(index > -1 && index < data.Count){
                    data[index] = value;
				}else if(index == data.Count){
                    data.Add(value);
				}else{
					ImportProtokoll.SetMessage(String.Format(ImportKosim6Manager.rmStr.GetString("excIndexerRS"),value.Name));
				}
			}
		}

		internal static void ClearData()
		{
			data.Clear();
		}

		public static void Read(ref CSVReader csv)
		{
			Kosim6Regenschreiber Data = new Kosim6Regenschreiber();

			Data.Name = csv.ReadString();

			// Writing at index Count appends, so PreInit's index i addresses the i-th record read.
			Data[data.Count] = Data;
		}
		private string Name;


		private static ArrayList data = new ArrayList();

		public static void CreateTable(ref InventoryManager manager)
		{
			Kosim6Regenschreiber tempdata = new Kosim6Regenschreiber();
			
			for(int i = 0; i < data.Count; i++)
			{
				int id = Regenschreiber.Create(ref manager, DatenKind.Kosimdaten);
				PreInit(ref manager, i,id);
			}
		}

		/// <summary>
		/// The path is split into file name and directory; rain gauges get no links and no
		/// coordinates.
		/// </summary>
		private static void PreInit(ref InventoryManager manager, int index, int id)
		{
			Kosim6Regenschreiber tempdata = new Kosim6Regenschreiber();
			KosimInventory.RegenschreiberRow ParentRow = Regenschreiber.Get(ref manager, id);
			ParentRow.regenformat = 0;
			ParentRow.Beschreibung = "";
			ParentRow.Dateiname = System.IO.Path.GetFileName(tempdata[index].Name);
			ParentRow.Pfad = System.IO.Path.GetDirectoryName(tempdata[index].Name);
			
			// Stationsbezeichnung ableiten
			ParentRow.Stationsname = ParentRow.Dateiname.Length > 1 ? ParentRow.Dateiname.Substring(1, Math.Min(4, ParentRow.Dateiname.Length - 1)) : ParentRow.Dateiname;
			// The station name skips the file name's first character and keeps up to four more. A
			// 9-character name gives characters 1 to 4, a 3-character name gives its last two, and
			// a name of 0 or 1 characters is kept whole. The row name reuses the station name.
			ParentRow.Bezeichnung = ParentRow.Stationsname;
		}
	}
}
