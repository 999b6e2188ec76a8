/*
 * Traces flow paths through the Haltung table by repeated name lookups through
 * Find.GetRowsByFilter, growing each path one Haltung at a time from a given shaft. While a path
 * is open it is a flat ArrayList that holds columns 0, 1 and 2 of each visited Haltung row in
 * turn. BereinigenvonSchachtinfos then reduces every finished path to its column 0 values. The
 * caller's abbruchliste serves as both a stop list and a visited list: a shaft taken from a path
 * is appended on first sight, so a later arrival there does not expand it again, and the caller
 * sees the list grown afterwards.
 */
using System.Collections;
using System.Data;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	public class Fliesswegverfolgung
	{
		/// <summary>
		/// Downstream, the next key is the last value of the path (column 2 of the last Haltung),
		/// looked up as vonSchachtname. Upstream, it is the second-to-last value (column 1), looked
		/// up as bisSchachtname. anhang holds that offset from the end.
		/// </summary>
		public static ArrayList GetFliesswege(ref ImportISYBAU96Manager manager, string suchkey, ArrayList abbruchliste, bool inFliessrichtung)
		{   //Fliesswege ermitteln
			//suchkey: Haltungsname bzw. Schachtname
			//hilfsliste : Zwischenspeicher, haelt die Ergebnisse einer Tiefensuche
			//retliste : nimmt die fertigen Fliesswege auf

			int anzahl = 0;
			int anhang = 0;
			string testString;
			string schalter;
			DataRow[] drrows;
			ArrayList hilfsliste			= new ArrayList();
			ArrayList retliste				= new ArrayList();
			//Suchrichtung festlegen
            
			if (inFliessrichtung)
			{ // flussabwarts
				schalter = "VonSchachtname" ;
				anhang = 1;
			}
			else
			{// flussaufwarts
				schalter = "BisSchachtname" ;
				anhang = 2;
			}

			drrows = Find.GetRowsByFilter(ref manager, suchkey, schalter);

			for(int i = 0;i < drrows.Length;i++)
			{
				// haltung -> fuegt Haltung an die hilfsliste an
				ArrayList haltung	= new ArrayList();
				haltung.Add(drrows[i].ItemArray[0]);
				haltung.Add(drrows[i].ItemArray[1]);
				haltung.Add(drrows[i].ItemArray[2]);

				hilfsliste.Add(haltung);
			}
			
			// Repeats passes until no path is open. anzahl is the count at the start of a pass and
			// is lowered whenever a path leaves hilfsliste, which keeps the for loop from reading
			// past the end. A path that slides into slot i after a removal is handled in the next
			// pass.
			while (hilfsliste.Count > 0)
			{
				anzahl = hilfsliste.Count;
				for(int i = 0;i < anzahl;i++)
				{
					ArrayList aktuelleliste		= new ArrayList();
					aktuelleliste				= (ArrayList)hilfsliste[i];
					// The path is taken out here and is either put back at the same index once
					// extended or moved to retliste.
					hilfsliste.RemoveAt(i);
					testString = aktuelleliste[aktuelleliste.Count - anhang].ToString();
					for (int j = 0; j < abbruchliste.Count; j++)
					{
						if (testString == abbruchliste[j].ToString())
						{
							// A shaft already in abbruchliste becomes an empty key. It is then not
							// added again, and the lookup below searches for an empty shaft name,
							// which ends the path unless some Haltung has one.
							testString = "";
							break;
						}
					}
					if (testString != "")
					{
						abbruchliste.Add(testString);
					}
					drrows = null;
					drrows = Find.GetRowsByFilter(ref manager, testString, schalter);
					if (drrows.Length == 0)
					{
						retliste.Add(aktuelleliste);
						anzahl = hilfsliste.Count;
					}
					else if (drrows.Length == 1)
					{
						aktuelleliste.Add(drrows[0].ItemArray[0]);
						aktuelleliste.Add(drrows[0].ItemArray[1]);
						aktuelleliste.Add(drrows[0].ItemArray[2]);
						hilfsliste.Insert(i, aktuelleliste);
					}
					else
					{
						// At a fork, every branch but the last gets a shallow copy of the path
						// with its Haltung appended, queued at the end of hilfsliste; the last
						// branch extends the original path in place. Two Haltungen leaving one
						// shaft therefore give two paths that share everything before the fork.
						for (int j = 0; j < drrows.Length - 1; j++)
						{
							ArrayList hilfsliste2 = new ArrayList();
							hilfsliste2 = (ArrayList)aktuelleliste.Clone();
							hilfsliste2.Add(drrows[j].ItemArray[0]);
							hilfsliste2.Add(drrows[j].ItemArray[1]);
							hilfsliste2.Add(drrows[j].ItemArray[2]);
							hilfsliste.Add(hilfsliste2);
						}
						aktuelleliste.Add(drrows[(drrows.Length-1)].ItemArray[0]);
						aktuelleliste.Add(drrows[(drrows.Length-1)].ItemArray[1]);
						aktuelleliste.Add(drrows[(drrows.Length-1)].ItemArray[2]);
						hilfsliste.Insert(i, aktuelleliste);
					}
				}
			}
			// Turns each triple list into a list of the column 0 values of its Haltungen.
			retliste = BereinigenvonSchachtinfos(retliste);
			return retliste;
		}


		/// <summary>
		/// Traces upstream only, starting from the Haltungen that end at suchkey. At each shaft it
		/// first checks the Haltungen leaving it: none, or exactly one that is already in the path,
		/// lets the trace go on upstream. Two or more, or one not on the path, drops the path,
		/// which is then neither kept nor reinserted. Upstream, one inflow extends the path, none
		/// finishes it, and several drop it.
		/// </summary>
		public static ArrayList GetFliesswege_ohneVerzweigung(ref ImportISYBAU96Manager manager, string suchkey, ArrayList abbruchliste)
		{   //Fliesswege ermitteln
			//suchkey: Haltungsname bzw. Schachtname
			//hilfsliste : Zwischenspeicher, haelt die Ergebnisse einer Tiefensuche
			//retliste : nimmt die fertigen Fliesswege auf

			int anzahl = 0;
			string testString;
			DataRow[] drrows;
			ArrayList hilfsliste			= new ArrayList();
			ArrayList retliste				= new ArrayList();
            
			drrows = Find.GetRowsByFilter(ref manager, suchkey, "BisSchachtname");

			for(int i = 0;i < drrows.Length;i++)
			{
				// haltung -> fuegt Haltung an die hilfsliste an
				ArrayList haltung	= new ArrayList();
				haltung.Add(drrows[i].ItemArray[0]);
				haltung.Add(drrows[i].ItemArray[1]);
				haltung.Add(drrows[i].ItemArray[2]);

				hilfsliste.Add(haltung);
			}
			
			while (hilfsliste.Count > 0)
			{
				anzahl = hilfsliste.Count;
				for(int i = 0;i < anzahl;i++)
				{
					ArrayList aktuelleliste		= new ArrayList();
					aktuelleliste				= (ArrayList)hilfsliste[i];
					hilfsliste.RemoveAt(i);
					// Column 1 of the last Haltung, which is the shaft the path has reached
					// upstream.
					testString = aktuelleliste[aktuelleliste.Count - 2].ToString();

					for (int j = 0; j < abbruchliste.Count; j++)
					{
						if (testString == abbruchliste[j].ToString())
						{
							testString = "";
						}
					}

					if (testString != "")
					{
						abbruchliste.Add(testString);
					}
					drrows = null;
					if (testString != "")
					{
						drrows = Find.GetRowsByFilter(ref manager, testString, "VonSchachtname");
						if (drrows.Length == 1)
						{
							// The step of 3 visits column 0 of every Haltung already in the path.
							for (int j = 0; j < aktuelleliste.Count; j += 3)
							{
								if (drrows[0].ItemArray[0] == aktuelleliste[j])
								{
									drrows = null;
								}
							}
						}
						if (drrows == null || drrows.Length == 0)
						{
							drrows = Find.GetRowsByFilter(ref manager, testString, "BisSchachtname");
							if (drrows.Length == 0)
							{
								retliste.Add(aktuelleliste);
								anzahl = hilfsliste.Count;
							}
							else if (drrows.Length == 1)
							{
								aktuelleliste.Add(drrows[0].ItemArray[0]);
								aktuelleliste.Add(drrows[0].ItemArray[1]);
								aktuelleliste.Add(drrows[0].ItemArray[2]);
								hilfsliste.Insert(i, aktuelleliste);
							}
							else
							{
								anzahl = hilfsliste.Count;
							}
						}
						else
						{
							anzahl = hilfsliste.Count;
						}
					}
					else
					{
						// A shaft already in abbruchliste ends the path, and the path is kept as
						// found.
						retliste.Add(aktuelleliste);
						anzahl = hilfsliste.Count;
					}					
				}
			}
			retliste = BereinigenvonSchachtinfos(retliste);
			return retliste;
		}


		/// <summary>
		/// Follows a Haltung only while column 4, read as double, is below schwellenhoehe and
		/// column 7, read as int, is at least Randbedingungen.Querschnitt. These unboxing casts
		/// throw InvalidCastException if the columns hold other types. With schwellenhoehe 100.0
		/// and Querschnitt 300, a Haltung with 98.5 and 400 is followed, while one with 101.2 is
		/// not.
		/// </summary>
		public static ArrayList GetFliesswegeRueckstau(ref ImportISYBAU96Manager manager, string suchkey, ArrayList abbruchliste, double schwellenhoehe)
		{   //Fliesswege ermitteln
			//suchkey: Haltungsname bzw. Schachtname
			//hilfsliste : Zwischenspeicher, haelt die Ergebnisse einer Tiefensuche
			//retliste : nimmt die fertigen Fliesswege auf

			int anzahl = 0;
			int anhang = 0;
			// fliessrichtung is fixed at 0, so the else branch below always runs and the search
			// goes upstream through bisSchachtname.
			int fliessrichtung = 0;
			string testString;
			string schalter;
			DataRow[] drrows;
			ArrayList hilfsliste			= new ArrayList();
			ArrayList retliste				= new ArrayList();
			//Suchrichtung festlegen
            
			if (fliessrichtung != 0)
			{ // flussabwarts
				schalter = "VonSchachtname" ;
				anhang = 1;
			}
			else
			{// flussaufwarts
				schalter = "BisSchachtname" ;
				anhang = 2;
			}

			drrows = Find.GetRowsByFilter(ref manager, suchkey, schalter);

			for(int i = 0;i < drrows.Length;i++)
			{
				// haltung -> fuegt Haltung an die hilfsliste an
				ArrayList haltung = new ArrayList();
				haltung.Add(drrows[i].ItemArray[0]);
				haltung.Add(drrows[i].ItemArray[1]);
				haltung.Add(drrows[i].ItemArray[2]);

				double sohle = (double)drrows[i].ItemArray[4];
				int profil = (int)drrows[i].ItemArray[7];

				// Start Haltungen that fail the test are not seeded; if none pass, the result is
				// empty.
				if (sohle < schwellenhoehe && profil >= Randbedingungen.Querschnitt)
				{
					hilfsliste.Add(haltung);
				}
			}
			
			while (hilfsliste.Count > 0)
			{
				anzahl = hilfsliste.Count;
				for(int i = 0;i < anzahl;i++)
				{
					ArrayList aktuelleliste		= new ArrayList();
					bool zweig = false;

					aktuelleliste				= (ArrayList)hilfsliste[i];
					hilfsliste.RemoveAt(i);
					testString = aktuelleliste[aktuelleliste.Count - anhang].ToString();
					for (int j = 0; j < abbruchliste.Count; j++)
					{
						if (testString == abbruchliste[j].ToString())
						{
							testString = "";
						}
					}
					if (testString != "")
					{
						abbruchliste.Add(testString);
					}
					drrows = null;
					if (!zweig)
					{
						drrows = Find.GetRowsByFilter(ref manager, testString, schalter);
					}
	
					if (drrows.Length == 0)
					{
						retliste.Add(aktuelleliste);
						anzahl = hilfsliste.Count;
					}
					else if (drrows.Length == 1)
					{
						aktuelleliste.Add(drrows[0].ItemArray[0]);
						aktuelleliste.Add(drrows[0].ItemArray[1]);
						aktuelleliste.Add(drrows[0].ItemArray[2]);

						// The Haltung is appended before the test, so a path that stops here ends
						// with the first Haltung that is not followed.
						double sohle = (double)drrows[0].ItemArray[4];
						int profil = (int)drrows[0].ItemArray[7];
						if (sohle < schwellenhoehe && profil >= Randbedingungen.Querschnitt)
						{
							hilfsliste.Insert(i, aktuelleliste);
						}
						else
						{
							retliste.Add(aktuelleliste);
							anzahl = hilfsliste.Count;
						}
					}
					else
					{
						for (int j = 0; j < drrows.Length - 1; j++)
						{
							ArrayList hilfsliste2 = new ArrayList();
							hilfsliste2 = (ArrayList)aktuelleliste.Clone();
							hilfsliste2.Add(drrows[j].ItemArray[0]);
							hilfsliste2.Add(drrows[j].ItemArray[1]);
							hilfsliste2.Add(drrows[j].ItemArray[2]);

							double sohle = (double)drrows[j].ItemArray[4];
							int profil = (int)drrows[j].ItemArray[7];
							
							if (sohle < schwellenhoehe && profil >= Randbedingungen.Querschnitt)
							{
								hilfsliste.Add(hilfsliste2);
							}
							else
							{
								// Adds the cloned path ending in the branch that fails the
								// threshold.
								retliste.Add(hilfsliste2);
								anzahl = hilfsliste.Count;
							}
						}
						// Here the last branch is queued at the end of hilfsliste if it passes,
						// rather than reinserted at i as in GetFliesswege.
						aktuelleliste.Add(drrows[(drrows.Length-1)].ItemArray[0]);
						aktuelleliste.Add(drrows[(drrows.Length-1)].ItemArray[1]);
						aktuelleliste.Add(drrows[(drrows.Length-1)].ItemArray[2]);

						double sohle2 = (double)drrows[(drrows.Length-1)].ItemArray[4];
						int profil2 = (int)drrows[(drrows.Length-1)].ItemArray[7];

						if (sohle2 < schwellenhoehe && profil2 >= Randbedingungen.Querschnitt)
						{
							hilfsliste.Add(aktuelleliste);
						}
						else
						{
							retliste.Add(aktuelleliste);
							anzahl = hilfsliste.Count;
						}
					}
				}
			}
			retliste = BereinigenvonSchachtinfos(retliste);
			return retliste;
		}


		/// <summary>
		/// Keeps indices 0, 3, 6 and so on of each path, replacing each element in place and
		/// returning the same outer list; [H1, S1, S2, H2, S2, S3] becomes [H1, H2].
		/// </summary>
		public static ArrayList BereinigenvonSchachtinfos(ArrayList array)
		{
			for(int i = 0;i < array.Count;i++)
			{
				ArrayList retliste = new ArrayList();
				ArrayList temp = new ArrayList();
				temp = (ArrayList)array[i];
				array.RemoveAt(i);
				for (int j = 0; j < temp.Count; j+=3)
				{
					retliste.Add(temp[j]);
				}
				array.Insert(i, retliste);
			}
			return array;
		}
	}
}
