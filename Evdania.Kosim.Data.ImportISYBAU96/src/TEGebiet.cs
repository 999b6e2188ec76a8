/*
 * Builds and aggregates area rows in the dataset's TEGebiet table. Read parses one fixed-width
 * record 1 into a new row, and SetNewRow adds a row that holds only a name; both start from
 * RowInit defaults. Gebietsdatenaggregieren then walks every area row and gets its Haltung rows.
 * It derives outlets and heads from how their column 1 and column 2 values link, checks where
 * storage and overflow rows sit, and sets the flow time when there is exactly one outlet.
 * Gebietsbildung finally sums areas and classifies the area.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;

using Evdania.IO;
using static Evdania.Kosim.Data.ImportISYBAU96.ISYBAU96;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	/// <summary>
	/// Summary description for TEGebiet.
	/// </summary>
	public class TEGebiet
	{
		/// <summary>
		/// Sets every field that is read later, so a row can be added even when parsing stops
		/// early; neigungsgruppe starts at 1, the same fallback Gebietsbildung uses when there is
		/// no flaecheBefestigt.
		/// </summary>
		private static void RowInit(ref TEGebietRow row)
		{
			row.name = "";
			row.ewDichte = 0;
			row.wasserverbrauch = 0;
			row.stundenmittel = 0;
			row.fremdwasseranteil = 0;
			row.fliesszeit = 0;
			row.gebietsauslass = "";
			row.gebietstyp = 0;
			row.einwohnerwerte = 0;
			row.neigungsgruppe = 1;
			row.durchmesser_gefaelle = 0;
			row.gesamtlaenge = 0;
			row.summeflaechegesamt = 0;
			row.summeflaechebefestigt = 0;
			row.summeflaechedach = 0;
			row.speicherkonstante_bef = 0;
			row.speicherkonstante_unbef = 0;
		}

		public static void Clear()
		{
		}



		/// <summary>
		/// The two-digit record number must be 1. After one skipped column come a five-character
		/// name and four numbers with two decimals (widths 6, 6, 5 and 7, one column skipped before
		/// the last). A wrong record number or an empty name returns false; a zero in any of the
		/// first three numbers only logs a warning.
		/// </summary>
		public static bool Read(ref ImportISYBAU96Manager manager, ref FortranReader ft)
		{
			bool ok = true;
			TEGebietRow rowTE = manager.dsIsybau96.TEGebiet.NewTEGebietRow(); 
			TEGebiet.RowInit(ref rowTE);

			int recordnr;

			string name = "";
			double wert = 0;
			
			ft.I(out recordnr, 2);
			if (recordnr == 1)
			{
				ft.X(1);
				ft.A(out name, 5);
				if (name == "")
				{
					ok = false;
					Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("fehlendeTEGebietsbezeichnung"));
				}
				else
				{
					// Trailing blanks from the fixed-width field are trimmed, so "AB   " is stored
					// as "AB".
					rowTE.name = name.TrimEnd();
					name = "";

					ft.X(1);

					ft.F(out wert, 6, 2);
					if (wert == 0)
					{
						Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("EWDichte0imTEGebiet"), rowTE.name));
					}
					rowTE.ewDichte = wert;
					wert = 0;
				
					ft.F(out wert, 6, 2);
					if (wert == 0)
					{
						Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("Wasserverbrauch0imTEGebiet"), rowTE.name));
					}
					rowTE.wasserverbrauch = wert;
					wert = 0;
					
					ft.F(out wert, 5, 2);
					if (wert == 0)
					{
						Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("Stundenmittel0imTEGebiet"), rowTE.name));
					}
					rowTE.stundenmittel = wert;
					wert = 0;

					ft.X(1);
					
					ft.F(out wert, 7, 2);
					rowTE.fremdwasseranteil = wert;
					wert = 0;
				}
				
			}
			else
			{
				ok = false;
				Protokoll.WriteFehlerXML(ImportISYBAU96Manager.rmStr.GetString("Record 1 fehlt"));				
			}
			
			// The row is added on every path, failures included, so any field that was not read
			// keeps its RowInit default.
			manager.dsIsybau96.TEGebiet.AddTEGebietRow(rowTE);

			return ok;
		}

		/***** daten zum aktuellen gebiet werden erzeugt *******/
		public static void SetNewRow(ref ImportISYBAU96Manager manager, string gebietsname)
		{
			// Adds a row named after the area, with every other field at its RowInit default.
			TEGebietRow rowTE = manager.dsIsybau96.TEGebiet.NewTEGebietRow();
			TEGebiet.RowInit(ref rowTE);
			rowTE.name = gebietsname;
			manager.dsIsybau96.TEGebiet.AddTEGebietRow(rowTE);
		}

		/// <summary>
		/// Progress is reported once per area row: the maximum step is the row count, and SetStep
		/// runs at the end of each iteration. fliesszeit is set before Gebietsbildung runs because
		/// Gebietsbildung derives the storage constants from it.
		/// </summary>
		public static void Gebietsdatenaggregieren(ref ImportISYBAU96Manager manager)
		{
			Protokoll.WriteStartUnterschrittXML(ImportISYBAU96Manager.rmStr.GetString("GebietsdatenAggregieren"));
			manager.SetMaxStep(manager.dsIsybau96.TEGebiet.Rows.Count);
			foreach (TEGebietRow row_G in manager.dsIsybau96.TEGebiet.Rows)
			{
				
				System.Collections.ArrayList ArrayListGebietsauslaesse = new System.Collections.ArrayList();
				System.Collections.ArrayList ArrayListGebietsteil = new System.Collections.ArrayList();
				System.Collections.ArrayList ArrayListSpeicherliste = new System.Collections.ArrayList();
				System.Collections.ArrayList ArrayListUeberlaufsliste = new System.Collections.ArrayList();
				
				bool gebietStimmtInSichÜberein = true;


				// Haltung rows for this area; their column 1 and column 2 values are compared as
				// strings below.
				DataRow[] haltungen = Find.GetRowsByFilter(ref manager, row_G.name, "HaltungenzumTEGebiet");
				// An outlet is a column 2 value that matches no row's column 1. For example, rows
				// (A, B) and (B, C) give outlet C. The inner check keeps duplicates out.
				for(int i = 0; i < haltungen.Length; i++)
				{
					bool is_in = false;
					for(int k = 0; k < haltungen.Length; k++)
					{
						if(haltungen[i].ItemArray[2].ToString() == haltungen[k].ItemArray[1].ToString())
						{
							is_in = true;
						}
					}
					if(!is_in)
					{
						bool gleich = false;
						for(int p = 0; p < ArrayListGebietsauslaesse.Count; p++)
						{
							if(ArrayListGebietsauslaesse[p].ToString() == haltungen[i].ItemArray[2].ToString())
							{
								gleich = true;
							}
						}
						if(!gleich)
						{
							ArrayListGebietsauslaesse.Add(haltungen[i].ItemArray[2]);
						}
					}
				}

				// The mirror check: a column 1 value that matches no row's column 2 goes to
				// ArrayListGebietsteil, so the example above gives A.
				for(int a = 0; a < haltungen.Length; a++)
				{
					bool is_in = false;
					for(int k = 0; k < haltungen.Length; k++)
					{
						if(haltungen[a].ItemArray[1].ToString() == haltungen[k].ItemArray[2].ToString())
						{
							is_in = true;
						}
					}
					if(!is_in)
					{
						bool gleich = false;
						for(int p = 0; p < ArrayListGebietsteil.Count; p++)
						{
							if(ArrayListGebietsteil[p].ToString() == haltungen[a].ItemArray[1].ToString())
							{
								gleich = true;
							}
						}
						if(!gleich)
						{
							ArrayListGebietsteil.Add(haltungen[a].ItemArray[1]);
						}
					}
				}


				// For each storage row, this records the column 1 value of the first Haltung row
				// whose column 1 equals the storage name.
				foreach (SpeichereinrichtungRow speicherrow in manager.dsIsybau96.Speichereinrichtung.Rows)
				{
					for (int i = 0; i < haltungen.Length; i++)
					{
						if 	(haltungen[i].ItemArray[1].ToString() == speicherrow.name)
						{
							ArrayListSpeicherliste.Add(haltungen[i].ItemArray[1]);
							break;
						}
					}
				}
				// A storage entry that is not also in ArrayListGebietsteil logs a warning and
				// marks the area inconsistent, which stops the flow time from being set.
				for (int j = 0; j < ArrayListSpeicherliste.Count;j++)
				{
					bool gleich = false;
					for (int k = 0; k < ArrayListGebietsteil.Count; k++)
					{
						if	(ArrayListSpeicherliste[j].ToString() == ArrayListGebietsteil[k].ToString())
						{
							gleich = true;
						}
					}
					if (!gleich)
					{
						Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("GebietZugleichVorUndNachSpeicherbauwerk"), row_G.name, ArrayListSpeicherliste[j].ToString()));
						gebietStimmtInSichÜberein = false;
					}
				}
				// The overflow rows get the same collection and check.
				foreach (UeberlaufRow ueberlaufrow in manager.dsIsybau96.Ueberlauf.Rows)
				{
					for (int i = 0; i < haltungen.Length; i++)
					{
						if 	(haltungen[i].ItemArray[1].ToString() == ueberlaufrow.name)
						{
							ArrayListUeberlaufsliste.Add(haltungen[i].ItemArray[1]);
							break;
						}
					}
				}
				for (int j = 0; j < ArrayListUeberlaufsliste.Count;j++)
				{
					bool gleich = false;
					for (int k = 0; k < ArrayListGebietsteil.Count; k++)
					{
						if	(ArrayListUeberlaufsliste[j].ToString() == ArrayListGebietsteil[k].ToString())
						{
							gleich = true;
						}
					}
					if (!gleich)
					{
						Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("GebietZugleichVorUndNachUeberlauf"), row_G.name, ArrayListUeberlaufsliste[j].ToString()));
						gebietStimmtInSichÜberein = false;
					}
				}

				// There are no outlets when there are no Haltung rows, or when every column 2
				// value also occurs in some column 1.
				if(ArrayListGebietsauslaesse.Count == 0)
				{
					Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("DasGebietEnthaeltKeineHaltungen"), row_G.name));
					Protokoll.WriteInformationXML("Das Gebiet '" + row_G.name + "' enthält keine Haltungen. Die Gebietsdaten werden zusammengefasst und in KOSIM importiert.");
				}
				else if (ArrayListGebietsauslaesse.Count == 1)
				{
					// The flow time is computed only for a consistent area with exactly one
					// outlet. Otherwise fliesszeit and gebietsauslass keep their current values,
					// which are 0 and empty for a fresh row.
					if(gebietStimmtInSichÜberein)
					{
						ArrayList fliesswege = new ArrayList();
						fliesswege = Fliesswegverfolgung.GetFliesswege(ref manager, ArrayListGebietsauslaesse[0].ToString(), ArrayListGebietsteil, false);
						row_G.fliesszeit = Fliesszeit.LaengsteFliesszeit(ref manager, fliesswege);
						row_G.gebietsauslass = ArrayListGebietsauslaesse[0].ToString();	
					}
				}
				else 
				{
					Protokoll.WriteWarnungXML(string.Format(ImportISYBAU96Manager.rmStr.GetString("MsgGebietMehrereAuslaesse"), row_G.name));
				}
				// Runs for every area, whatever the outcome of the outlet check.
				Gebietsbildung(ref manager, row_G, haltungen);
				manager.SetStep();
			}
			Protokoll.WriteEndUnterschrittXML();
		}


		/// <summary>
		/// Sums the Haltung rows into totals and weighted means, derives the storage constants,
		/// picks gebietstyp and writes the results to row_G. Each row is cast to HaltungRow, so the
		/// filter must return rows of that table.
		/// </summary>
		private static void Gebietsbildung(ref ImportISYBAU96Manager manager, TEGebietRow row_G, DataRow[] haltungen)
		{

			double neigungsgruppe = 1;
			double durchmesser_gefaelle = 0;
			double speicherkonstante_befestigt = 0;

			double speicherkonstante_unbefestigt = 0;

			int gebietstyp = -1;

			int speicherkonstanteZeitconstant = 3;

			bool hat_Last = false;


			double neigungSumme = 0; //Zähler
			double durchmesser_gefaelleSumme = 0;
			double fliesslaengenSumme = 0;

			double summeflaechegesamt = 0;
			double summeflaechebefestigt = 0;
			double summeflaechedach = 0;
			double direkteinl_RW = 0;
			double direkteinl = 0;


			for(int i=0; i < haltungen.Length; i++)
			{
				HaltungRow row_H = (HaltungRow)haltungen[i];

				summeflaechegesamt = summeflaechegesamt + row_H.flaecheGesamt;
				summeflaechebefestigt = summeflaechebefestigt + row_H.flaecheBefestigt;
				summeflaechedach = summeflaechedach + row_H.flaecheDach;
				direkteinl_RW = direkteinl_RW + row_H.zuflussRW;
				direkteinl = direkteinl + row_H.zuflussSW + row_H.zuflussFW + 
					row_H.zuflussG + row_H.zuflussH + row_H.zuflussI + row_H.zuflussTW;

				// This is the numerator of a flaecheBefestigt-weighted mean. Classes 1 and 3 on
				// areas 2 and 2 give (2 + 6) / 4 = 2.
				neigungSumme = neigungSumme + (row_H.neigungsklasse * row_H.flaecheBefestigt);
				// This is the numerator of a length-weighted mean of hydraulDurchmesser times
				// gefaelle, divided by fliesslaengenSumme below.
				durchmesser_gefaelleSumme = durchmesser_gefaelleSumme + (row_H.hydraulDurchmesser * row_H.gefaelle * row_H.laenge);
				fliesslaengenSumme = fliesslaengenSumme + row_H.laenge;
			}
			// ewDichte from record 1 is scaled by the total area, for example 40 × 2.5 = 100.
			double einwohnerwerte = row_G.ewDichte * summeflaechegesamt;

			// With no flaecheBefestigt the mean has no divisor, so the class falls back to 1.
			if(summeflaechebefestigt > 0)
			{
				neigungsgruppe = neigungSumme / summeflaechebefestigt;
			}
			else 
			{
				neigungsgruppe = 1;
			}

			if (fliesslaengenSumme > 0)
			{
				durchmesser_gefaelle = durchmesser_gefaelleSumme / fliesslaengenSumme;
			}
			// Multiplying and dividing by speicherkonstanteZeitconstant cancels out, so the
			// constant is a quarter of fliesszeit plus the configured flow time; 10 and 6 give 4.
			speicherkonstante_befestigt = 0.25 * (row_G.fliesszeit + Randbedingungen.Fliesszeitbefestigt) * speicherkonstanteZeitconstant / (double)speicherkonstanteZeitconstant;
			speicherkonstante_unbefestigt = 0.25 * (row_G.fliesszeit + Randbedingungen.Fliesszeitunbefestigt) * speicherkonstanteZeitconstant / (double)speicherkonstanteZeitconstant;

			// There is a load only when einwohnerwerte and wasserverbrauch are both positive.
			if (einwohnerwerte > 0 && row_G.wasserverbrauch > 0)
			{
				hat_Last = true;
			}

			// The first branch that matches wins. With flaecheBefestigt or zuflussRW present, the
			// type is 0 when there is direct inflow or a load, and 3 otherwise. Without them,
			// inflow or a load gives 1. Leftover area beyond flaecheBefestigt gives 3, and
			// anything else leaves -1.
			if((summeflaechebefestigt > 0 || direkteinl_RW > 0) && (direkteinl > 0 || hat_Last))
			{
				gebietstyp = 0;
			}

			else if ((summeflaechebefestigt > 0 || direkteinl_RW > 0) && (direkteinl == 0 || !hat_Last))
			{
				gebietstyp = 3;
			}
			else if ((summeflaechebefestigt == 0 || direkteinl_RW == 0) && (direkteinl > 0 || hat_Last))
			{
				gebietstyp = 1;
			}
			else if (direkteinl_RW == 0 && (direkteinl > 0 || hat_Last) && Randbedingungen.FW)
			{
				gebietstyp = 2;
			}
			else if (summeflaechegesamt - summeflaechebefestigt > 0)
			{
				gebietstyp = 3;
			}

			row_G.einwohnerwerte = einwohnerwerte;
			row_G.neigungsgruppe = neigungsgruppe;
			row_G.durchmesser_gefaelle = durchmesser_gefaelle;
			row_G.gebietstyp = gebietstyp;
			row_G.gesamtlaenge = fliesslaengenSumme;
			row_G.speicherkonstante_bef = speicherkonstante_befestigt;
			row_G.speicherkonstante_unbef = speicherkonstante_unbefestigt;

			row_G.summeflaechegesamt = summeflaechegesamt;
			row_G.summeflaechebefestigt = summeflaechebefestigt;
			row_G.summeflaechedach = summeflaechedach;
		}
	}
}
