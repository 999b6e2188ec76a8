/*
 * Stores twelve monthly factors in a fixed array indexed by the Monate enum, and converts them to
 * and from a semicolon-separated string.
 */
using System;
using System.Globalization;

namespace Evdania.Kosim.Data.Inventory
{
	public class MonatsfaktorenInfo
	{
		private double[] faktoren;

		private readonly char seperator = ';';

		/// <summary>
		/// Member order matters, because each member's value (Jan = 0 through Dez = 11) is used
		/// directly as the array index.
		/// </summary>
		public enum Monate
		{
			Jan,
			Feb,
			Mar,
			Apr,
			Mai,
			Jun,
			Jul,
			Aug,
			Sep,
			Okt,
			Nov,
			Dez
		}

		public MonatsfaktorenInfo()
		{
			faktoren = new double[12];
		}

		public override string ToString()
		{
			return "Monatsfaktoren";
		}

		public void ReadFromInfo(MonatsfaktorenInfo source)
		{
			Array.Copy(source.faktoren, faktoren, 12);
		}
		public bool SetFaktorenFromString(string monate)
		{
			return monate.ToDoubleArray(faktoren, seperator);
		}
		public string GetFaktorenAsString()
		{
			string retVal = string.Empty;

			for (int i = 0; i < 12; i++)
			{
				retVal += faktoren[i].ToString(CultureInfo.InvariantCulture);
				// The last factor gets no separator, so twelve values produce eleven semicolons.
				retVal += (i == 11 ? "" : seperator.ToString());
			}
			return retVal;
		}

		public double GetValue(Monate monat)
		{
			return faktoren[(int)monat];
		}

		public void SetValue(Monate monat, double faktor)
		{
			faktoren[(int)monat] = faktor;
		}
	}
}
