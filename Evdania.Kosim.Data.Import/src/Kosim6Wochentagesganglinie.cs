using System;
using System.Collections;
using Evdania.IO;

namespace Evdania.Kosim.Data.Import
{
	/// <summary>
	/// Holds one weekly pattern record (WTGANG) of the version-6 export: for working days,
	/// Saturday and Sunday the name of a daily pattern and its relative factor. Read by
	/// Kosim6Trockenwetterganglinie by the pattern's name.
	/// </summary>
	public class Kosim6Wochentagesganglinie
	{
		private string Name;
		private string NameTGWerktag;
		private double FaktorWerktag;
		private string NameTGSamstag;
		private double FaktorSamstag;
		private string NameTGSonntag;
		private double FaktorSonntag;

		private static ArrayList data = new ArrayList();

		/// <summary>
		/// Reads return null outside 0..Count-1; writes replace an entry, append at exactly Count,
		/// and otherwise only log a message with the record name.
		/// </summary>
		public Kosim6Wochentagesganglinie this[int index]
		{
			get{if(index > -1 && index < data.Count){
					return ((Kosim6Wochentagesganglinie)data[index]);
				}else return null;}
			set{if(index > -1 && index < data.Count){
					data[index] = value;
				}else if(index == data.Count){
					data.Add(value);
				}else{
					ImportProtokoll.SetMessage(String.Format(ImportKosim6Manager.rmStr.GetString("excIndexerWTGanglinie"),value.Name));
				}
			}
		}

		internal static void ClearData()
		{
			data.Clear();
		}

		/// <summary>
		/// Fields in export column order: name, then daily pattern and factor for working days,
		/// Saturday and Sunday.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			Kosim6Wochentagesganglinie Data = new Kosim6Wochentagesganglinie();
			Data.Name = csv.ReadString();
			Data.NameTGWerktag = csv.ReadString();
			Data.FaktorWerktag = csv.ReadDouble();
			Data.NameTGSamstag = csv.ReadString();
			Data.FaktorSamstag = csv.ReadDouble();
			Data.NameTGSonntag = csv.ReadString();
			Data.FaktorSonntag = csv.ReadDouble();
			Data[data.Count] = Data;
		}

		/// <summary>
		/// The record of that name, or null; with repeated names the first one.
		/// </summary>
		private static Kosim6Wochentagesganglinie Find(string name)
		{
			foreach(Kosim6Wochentagesganglinie item in data)
			{
				if(item.Name == name)
					return item;
			}
			return null;
		}

		// Unknown names give factor 0 and an empty pattern name.
		public static double GetFaktorWerktag(string name)
		{
			Kosim6Wochentagesganglinie item = Find(name);
			return item == null ? 0 : item.FaktorWerktag;
		}

		public static double GetFaktorSamstag(string name)
		{
			Kosim6Wochentagesganglinie item = Find(name);
			return item == null ? 0 : item.FaktorSamstag;
		}

		public static double GetFaktorSonntag(string name)
		{
			Kosim6Wochentagesganglinie item = Find(name);
			return item == null ? 0 : item.FaktorSonntag;
		}

		public static string GetNameTGWerktag(string name)
		{
			Kosim6Wochentagesganglinie item = Find(name);
			return item == null ? "" : item.NameTGWerktag;
		}

		public static string GetNameTGSamstag(string name)
		{
			Kosim6Wochentagesganglinie item = Find(name);
			return item == null ? "" : item.NameTGSamstag;
		}

		public static string GetNameTGSonntag(string name)
		{
			Kosim6Wochentagesganglinie item = Find(name);
			return item == null ? "" : item.NameTGSonntag;
		}
	}
}
