/*
 * Computes the gradient, full-flow capacity and flow time of Haltung rows, and sums flow times
 * along traced paths. FliesszeitundGefaelle runs the per-row method over every Haltung inside a
 * log section with progress steps, and Grobnetz calls the per-row method directly for rows it
 * builds. Heights, length and profile must already be set on a row before it is computed.
 */
using System;
using System.Data;
using System.Collections;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	public class Fliesszeit
	{
		public static void FliesszeitundGefaelle(ref ImportISYBAU96Manager manager)
		{
			bool status = true;
			Protokoll.WriteStartUnterschrittXML(ImportISYBAU96Manager.rmStr.GetString("BerechnungVonFliesszeitUndGefaelleAllerHaltungen"));
			manager.SetMaxStep(manager.dsIsybau96.Haltung.Rows.Count);
			for (int i = 0; i < manager.dsIsybau96.Haltung.Rows.Count; i++)
			{
				FliesszeitUndGefaelleProHaltung((ISYBAU96.HaltungRow)manager.dsIsybau96.Haltung.Rows[i], ref status);
				manager.SetStep();
			} 
			if (status) Protokoll.WriteInformationXML(ImportISYBAU96Manager.rmStr.GetString("GefaelleOK1"));
			Protokoll.WriteEndUnterschrittXML();
		}


		internal static void FliesszeitUndGefaelleProHaltung(ISYBAU96.HaltungRow row, ref bool status)
		{
			row.gefaelle = BerechneGefaelle(row.vonSchachtSohle, row.bisSchachtSohle, row.laenge);
			// BerechneGefaelle returns exactly 0.0001 for a zero or rising slope, so this equality
			// flags that case, and status stays false for the rest of the run.
			if (row.gefaelle == 0.0001)
			{
				status = false;
				Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("GefaelleNichtOK"), row.name));
			}
			// Profile height is scaled by 0.001; for example, 800 becomes 0.8.
			double k = (double)row.profilhoehe * 0.001;
			if (row.profilart == 3) // Rechteckprofil
			{
				double b = (double)row.profilbreite * 0.001;
				row.querschnittsflaeche = k * b;
				// Hydraulic diameter is 4A over the perimeter; with k 1.0 and b 0.5, A is 0.5 and
				// d is 2·0.5/1.5 ≈ 0.667.
				row.hydraulDurchmesser = 2 * row.querschnittsflaeche / (k + b);
			}
			else if (row.profilart == 1) // Eiprofil
			{
				row.querschnittsflaeche = 0.51046 * Math.Pow(k, 2);
				row.hydraulDurchmesser = 0.77244 * k;
				row.profilbreite = 0;
			}
			else // alle anderen
			{
				row.querschnittsflaeche = Math.PI * Math.Pow(k, 2) / 4;
				row.hydraulDurchmesser = k;
				row.profilbreite = 0;
			}
			// Full-flow discharge in the form of the Prandtl-Colebrook equation: area times the
			// mean velocity obtained from hydraulic diameter, gradient and a roughness of
			// Betriebsrauhheit/1000.
			row.qvoll = row.querschnittsflaeche * (-2 * Math.Log10( 3.4135999999999994E-06/(row.hydraulDurchmesser*Math.Sqrt(19.62*row.hydraulDurchmesser*row.gefaelle)) + Randbedingungen.Betriebsrauhheit/1000/(3.71*row.hydraulDurchmesser)) *Math.Sqrt(19.62*row.hydraulDurchmesser*row.gefaelle));
			// Only kanalart1 K gets a flow time: length divided by the full-flow velocity qvoll/A,
			// then divided by 60. For example, 120 / 2.0 = 60, which gives 1.0.
			if (row.kanalart1.ToString() == "K")
				row.fliesszeit = row.laenge / (row.qvoll / row.querschnittsflaeche) / 60;
			else 
				row.fliesszeit = 0;
		}


		/// <summary>
		/// Sums column 23 of the Haltung row for each name in a path and returns the largest sum,
		/// or 0 when there are no paths. Every name must exist as a Haltung, otherwise haltg[0]
		/// throws.
		/// </summary>
		public static double LaengsteFliesszeit(ref ImportISYBAU96Manager manager, ArrayList fliesswege)
		{
			ArrayList schaechte	= new ArrayList();
			double laengsteFliesszeit = 0;
			for (int i = 0; i < fliesswege.Count; i++)
			{
				double fliesszeit = 0;
				schaechte = (ArrayList)fliesswege[i];
				for (int j = 0; j < schaechte.Count; j++)
				{
					DataRow[] haltg = Find.GetRowsByFilter(ref manager, schaechte[j].ToString(), "Haltung");
					fliesszeit += (double)haltg[0].ItemArray[23];
				}
				if (fliesszeit > laengsteFliesszeit)
				{
					laengsteFliesszeit = fliesszeit;
				}
			}
			return laengsteFliesszeit;
		}


		public static double BerechneGefaelle(double vonSchachtSohle, double bisSchachtSohle, double laenge)
		{
			double gefaelle = 0;
			// Drop over length, for example (102.0 − 101.5) / 100 = 0.005; a zero or negative
			// result is replaced by 0.0001.
			gefaelle = (vonSchachtSohle - bisSchachtSohle) / laenge;
			if (gefaelle <= 0)
			{
				gefaelle = 0.0001;
			}
			return gefaelle;
		}
	}
}
