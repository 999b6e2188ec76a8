/*
 * Reads one month of daily values for a named annual hydrograph and merges them into the matching
 * Kosim6Jahresganglinie. A curve is created there when the name is not yet present.
 */
using System;
using System.Collections;
using System.Resources;
using System.Windows.Forms;

using Evdania.Kosim.Data.Inventory;
using Evdania.IO;

namespace Evdania.Kosim.Data.Import
{
	public class Kosim6JahresganglinieMonat
	{
		public static int a;

		public Kosim6JahresganglinieMonat()
		{
		}

		private static System.Collections.ArrayList data = new System.Collections.ArrayList();

		private string	Name;
		private int		Monat;
		private float[]	Tag;

		public Kosim6JahresganglinieMonat this[int index]
		{
			get
			{
				if (index > -1 && index < data.Count)
					return (Kosim6JahresganglinieMonat)data[index];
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
					ImportProtokoll.SetMessage(string.Format(ImportKosim6Manager.rmStr.GetString("excIndexerMonatsganglinie"), value.Name));
			}
		}

		internal static void ClearData()
		{
			data.Clear();
		}

		/// <summary>
		/// The number of daily values read depends on the month: 28 for February, 30 for April,
		/// June, September and November, and 31 otherwise, including month numbers outside 1 to 12.
		/// </summary>
		public static void Read(ref CSVReader csv)
		{
			Kosim6JahresganglinieMonat temp = new Kosim6JahresganglinieMonat();

			int i;

			temp.Name = csv.ReadString();
			temp.Monat = csv.ReadInt32(); //Monatszahl, 1=Januar, 12=Dezember
			int temp_Dim;
			if(temp.Monat == 2)
				temp_Dim = 28;
			else if ((temp.Monat == 4) || (temp.Monat == 6) || (temp.Monat == 9) || (temp.Monat == 11))
				temp_Dim = 30;
			else
				temp_Dim = 31;

			temp.Tag = new float[temp_Dim];

			for (i=0; i<temp_Dim; i++)
			{
				temp.Tag[i] = csv.ReadSingle(); //Tageswert im m3/s als Abflussspende
			}
			
			int countA;
			countA = Kosim6Jahresganglinie.GetDataCount();
			if (countA == 0)
				Kosim6Jahresganglinie.Create(temp.Name);

			bool con = true;
			// If no curve has this name, one is created and the loop repeats, and the next pass
			// finds it. The for loop does not stop at the first match, so every curve with the
			// same name receives the month's values.
			while (con)
			{
				
				countA = Kosim6Jahresganglinie.GetDataCount();
				if (countA != 0)
				{
					for (i=0; i<countA; i++)
					{
						if (temp.Name == Kosim6Jahresganglinie.GetName(i))
						{
							Kosim6Jahresganglinie.SetTag(temp.Tag, temp.Monat, i);
							con = false;
						}
					}
					if (con == true)
						Kosim6Jahresganglinie.Create(temp.Name);
				}
			}

		}

	}
}
