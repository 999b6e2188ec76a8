/*
 * Shrinks the Haltung network by merging runs of consecutive Haltungen into single replacement
 * rows. Grobnetzbildung traces every downstream path from each start shaft with
 * Fliesswegverfolgung.GetFliesswege and walks each path pair by pair. Runs of pairs that pass the
 * checks become coarse chains when Randbedingungen.Grob is set, and what is left can become
 * transport chains when Randbedingungen.Translation is set. zentralerHaltungen records every
 * Haltung put in a chain across all paths, so no Haltung joins two chains. Only after all paths
 * are read do CreateGrobhaltungen and CreateTransportstrecken add new rows and delete the merged
 * ones, so tracing sees the unchanged network.
 */
using System;
using System.Data;
using System.Collections;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	public class Grobnetz
	{
		public static void Grobnetzbildung(ref ImportISYBAU96Manager manager)
		{
			
			ArrayList alleStartschaechte	= new ArrayList();
			ArrayList alleEndschaechte		= new ArrayList();
			ArrayList haltungenZwischenschaechten = new ArrayList();
			ArrayList zentralerHaltungen	= new ArrayList();
			ArrayList alleGrobhaltungen		= new ArrayList();
			ArrayList alleTransportstrecken	= new ArrayList();
			
			alleStartschaechte = Find.GetStartschaechte(ref manager);
			alleEndschaechte = Find.GetEndschaechte(ref manager);
			// These are shafts at which a chain must break.
			haltungenZwischenschaechten.AddRange(Find.GetSonderbauwerknamen(ref manager));
			haltungenZwischenschaechten.AddRange(Find.GetGebietsauslaesse(ref manager));
			haltungenZwischenschaechten.AddRange(Find.GetEinzeleinleiterSchaechte(ref manager));
			haltungenZwischenschaechten.AddRange(Find.GetKlaeranlagenamen(ref manager));
			manager.BereinigeArrayList(ref haltungenZwischenschaechten);
			DataRow[] rueckstauebenen = Find.GetRowsByFilter(ref manager, "Rueckstauebenen", "Rueckstauhaltungen");
			
			manager.SetMaxStep(alleStartschaechte.Count);
			for (int startschaecht = 0; startschaecht < alleStartschaechte.Count; startschaecht++)
			{
				ArrayList alleFliesswege = new ArrayList();
				// alleEndschaechte is passed as the stop list, and GetFliesswege appends every
				// shaft it expands to it. Later start shafts therefore stop where earlier paths
				// already went, and the list grows over the whole loop.
				alleFliesswege = Fliesswegverfolgung.GetFliesswege(ref manager, alleStartschaechte[startschaecht].ToString(), alleEndschaechte, true);

				for (int fliesswege = 0; fliesswege < alleFliesswege.Count; fliesswege++)
				{
					ArrayList aktuellerFliessweg = new ArrayList();
					aktuellerFliessweg = (ArrayList)alleFliesswege[fliesswege];
					// Drops Haltungen already merged on earlier paths from this path; j-- keeps
					// the index on the element that slid into the removed slot.
					for (int i = 0; i < zentralerHaltungen.Count; i++)
					{
						for (int j = 0; j < aktuellerFliessweg.Count; j++)
						{
							if (zentralerHaltungen[i].ToString() == aktuellerFliessweg[j].ToString())
							{
								aktuellerFliessweg.RemoveAt(j);
								j--;
							}
						}
					}
					// The body clears the path at its end, so it runs at most once, and paths with
					// fewer than two Haltungen are skipped.
					while (aktuellerFliessweg.Count > 1)
					{
						ArrayList aktuelleGrobhaltung = new ArrayList();
						ArrayList aktuelleTransportstrecke = new ArrayList();

						if (Randbedingungen.Grob)
						{
							for (int i = 1; i < aktuellerFliessweg.Count; i++)
							{
								bool grob = true;
								// Each step looks at the pair i-1, i and uses the first Haltung
								// row found for each name.
								DataRow[] row0 = Find.GetRowsByFilter(ref manager, aktuellerFliessweg[i-1].ToString(), "Haltung");
								DataRow[] row1 = Find.GetRowsByFilter(ref manager, aktuellerFliessweg[i].ToString(), "Haltung");
								// Column 2 of the earlier Haltung must equal column 1 of the later
								// one, so the two meet at one shaft.
								if (row0[0].ItemArray[2].ToString() != row1[0].ItemArray[1].ToString())
								{
									grob = false;
								}
								// A pair is blocked when both Haltungen have the same column 0
								// value as one Rueckstauebene element.
								foreach (DataRow rueckstauebene in rueckstauebenen)
								{
									if (row0[0].ItemArray[0].ToString() == rueckstauebene.ItemArray[0].ToString() & row1[0].ItemArray[0].ToString() == rueckstauebene.ItemArray[0].ToString())
									{
										grob = false;
									}
								}
								if (grob)
								{
									foreach (string haltung in haltungenZwischenschaechten)
									{
										// The joint shaft must not be one of the shafts in
										// haltungenZwischenschaechten.
										if (row0[0].ItemArray[2].ToString() == haltung.ToString())
										{
											grob = false;
										}
									}
								}
								if (grob)
								{
									grob = false;
									// The joint shaft must have exactly one Haltung ending there
									// and exactly one starting there, so nothing joins or leaves
									// mid-chain.
									DataRow[] rowaux0 = Find.GetRowsByFilter(ref manager, row0[0].ItemArray[2].ToString(), "BisSchachtname");
									DataRow[] rowaux1 = Find.GetRowsByFilter(ref manager, row0[0].ItemArray[2].ToString(), "VonSchachtname");
									if (rowaux0.Length == 1 & rowaux1.Length == 1)
									{
										grob = true;
									}
								}
								if (grob)
								{
									// Coarse merging also needs equal values in columns 5, 6 and 7
									// of both rows.
									if (row0[0].ItemArray[5].ToString() == row1[0].ItemArray[5].ToString())
									{
										if (row0[0].ItemArray[6].ToString() == row1[0].ItemArray[6].ToString() & row0[0].ItemArray[7].ToString() == row1[0].ItemArray[7].ToString())
										{
											// An empty chain takes both rows, while a running
											// chain adds only row1, because row0 is already its
											// last member. If H1, H2 and H3 all pass, the chain
											// becomes [H1, H2] and then [H1, H2, H3].
											if (aktuelleGrobhaltung.Count == 0)
											{
 											//	neue Grobhaltung anlegen
												aktuelleGrobhaltung.Add(row0[0]);
												aktuelleGrobhaltung.Add(row1[0]);
												zentralerHaltungen.Add(row0[0].ItemArray[0]);
												zentralerHaltungen.Add(row1[0].ItemArray[0]);
											}
											else
											{
											//	aktuelle Grobhaltung anhaengen
												aktuelleGrobhaltung.Add(row1[0]);
												zentralerHaltungen.Add(row1[0].ItemArray[0]);
											}
										}
										else if (aktuelleGrobhaltung.Count > 0)
										{
											// A failing pair closes the running chain. A shallow
											// copy is stored because the list itself is cleared
											// and reused.
											alleGrobhaltungen.Add(aktuelleGrobhaltung.Clone());
											aktuelleGrobhaltung.Clear();
										}
									}
									else if (aktuelleGrobhaltung.Count > 0)
									{
										alleGrobhaltungen.Add(aktuelleGrobhaltung.Clone());
										aktuelleGrobhaltung.Clear();
									}
								}
								else if (aktuelleGrobhaltung.Count > 0)
								{
									alleGrobhaltungen.Add(aktuelleGrobhaltung.Clone());
									aktuelleGrobhaltung.Clear();
								}
							}
							// Closes a chain that runs to the end of the path.
							if (aktuelleGrobhaltung.Count > 0)
							{
								alleGrobhaltungen.Add(aktuelleGrobhaltung.Clone());
								aktuelleGrobhaltung.Clear();
							}
						}
						if (Randbedingungen.Translation)
						{
							// Removes the Haltungen just placed in coarse chains, so transport
							// chains are built only from what is left.
							for(int i = 0; i < zentralerHaltungen.Count;i++)
							{
								for (int j = 0; j < aktuellerFliessweg.Count ; j++)
								{
									if (zentralerHaltungen[i].ToString() == aktuellerFliessweg[j].ToString())
									{
										aktuellerFliessweg.RemoveAt(j);
										j--;
										
									}
								}
							}
							// Applies the same checks as the coarse pass, without the comparison
							// of columns 5 to 7.
							for (int i = 1; i < aktuellerFliessweg.Count ; i++)
							{
								bool translation = true;
								DataRow[] row0 = Find.GetRowsByFilter(ref manager, aktuellerFliessweg[i-1].ToString(), "Haltung");
								DataRow[] row1 = Find.GetRowsByFilter(ref manager, aktuellerFliessweg[i].ToString(), "Haltung");
								if (row0[0].ItemArray[2].ToString() == row1[0].ItemArray[1].ToString())
								{
									foreach (DataRow rueckstauebene in rueckstauebenen)
									{
										if (row0[0].ItemArray[0].ToString() == rueckstauebene.ItemArray[0].ToString() & row1[0].ItemArray[0].ToString() == rueckstauebene.ItemArray[0].ToString())
										{
											translation = false;
										}
									}
									if (translation)
									{
										foreach (string haltung in haltungenZwischenschaechten)
										{
											if (row0[0].ItemArray[2].ToString() == haltung.ToString())
											{
												translation = false;
											}
										}
									}
									if (translation)
									{
										translation = false;
										DataRow[] rowaux0 = Find.GetRowsByFilter(ref manager, row0[0].ItemArray[2].ToString(), "BisSchachtname");
										DataRow[] rowaux1 = Find.GetRowsByFilter(ref manager, row0[0].ItemArray[2].ToString(), "VonSchachtname");
										if (rowaux0.Length == 1 & rowaux1.Length == 1)
										{
											translation = true;
										}
									}
									if (translation)
									{
										if (aktuelleTransportstrecke.Count == 0)											
										{
 											//	neue Transportstrecke anlegen
											aktuelleTransportstrecke.Add(row0[0]);
											aktuelleTransportstrecke.Add(row1[0]);
											zentralerHaltungen.Add(row0[0].ItemArray[0]);
											zentralerHaltungen.Add(row1[0].ItemArray[0]);
										}
										else
										{
											//	aktuelle Transportstrecke anhaengen
											aktuelleTransportstrecke.Add(row1[0]);
											zentralerHaltungen.Add(row1[0].ItemArray[0]);
										}
									}
									else if (aktuelleTransportstrecke.Count > 0)
									{
										alleTransportstrecken.Add(aktuelleTransportstrecke.Clone());
										aktuelleTransportstrecke.Clear();
									}
								}
								else if (aktuelleTransportstrecke.Count > 0)
								{
									alleTransportstrecken.Add(aktuelleTransportstrecke.Clone());
									aktuelleTransportstrecke.Clear();
								}
							}
							if (aktuelleTransportstrecke.Count > 0)
							{
								alleTransportstrecken.Add(aktuelleTransportstrecke.Clone());
								aktuelleTransportstrecke.Clear();
							}
						}
						aktuellerFliessweg.Clear();
					}
				}
				manager.SetStep();
			}
			if (alleGrobhaltungen.Count > 0)
			{
				// Coarse rows are created before transport rows, and both are created only after
				// every path has been walked.
				CreateGrobhaltungen(ref manager, alleGrobhaltungen);
			}
			if (alleTransportstrecken.Count>0)
			{
				CreateTransportstrecken(ref manager, alleTransportstrecken);
			}
		}

		/// <summary>
		/// For each chain, adds one Haltung row named after the first member plus Grob. The row
		/// runs from the first member's von shaft and bottom to the last member's bis shaft and
		/// bottom, takes the first member's profile and kanalart, and gets the summed length. It
		/// then computes the row's gradient and flow time and deletes the members by name.
		/// </summary>
		private static void CreateGrobhaltungen(ref ImportISYBAU96Manager manager, ArrayList alleGrobhaltungen)
		{
			Protokoll.WriteStartUnterschrittXML(ImportISYBAU96Manager.rmStr.GetString("ErzeugenVonGrobhaltungen"));			
			int hV = manager.dsIsybau96.Haltung.Rows.Count;
			int sV = manager.dsIsybau96.Schacht.Rows.Count;
			int grobcounter = 0;
			manager.SetMaxStep(alleGrobhaltungen.Count);
			for (int i = 0; i < alleGrobhaltungen.Count; i++)
			{
				double laenge = 0;
				ArrayList hilf = new ArrayList();
				hilf = (ArrayList)alleGrobhaltungen[i];
				ISYBAU96.HaltungRow von = (ISYBAU96.HaltungRow)hilf[0];
				ISYBAU96.HaltungRow bis = (ISYBAU96.HaltungRow)hilf[hilf.Count-1];
				ISYBAU96.HaltungRow rhr = manager.dsIsybau96.Haltung.NewHaltungRow();
				Haltung.RowInit(ref rhr);
				rhr.name = von.name + "Grob";
				rhr.vonSchachtname = von.vonSchachtname;
				rhr.bisSchachtname = bis.bisSchachtname;
				rhr.vonSchachtSohle = von.vonSchachtSohle;
				rhr.bisSchachtSohle = bis.bisSchachtSohle;
				rhr.profilart = von.profilart;
				rhr.profilhoehe = von.profilhoehe;
				rhr.profilbreite = von.profilbreite;
				// The length is the sum over all members, for example 40 + 35 + 25 = 100.
				for (int j = 0; j < hilf.Count; j++)
				{
					ISYBAU96.HaltungRow han = (ISYBAU96.HaltungRow)hilf[j];
					laenge += han.laenge;
				}
				rhr.laenge = laenge;
				rhr.kanalart1 = von.kanalart1;
				rhr.kanalart2 = von.kanalart2;
				bool status = true;
				// status is local here, so a clamped gradient is logged but does not reach any
				// run-wide flag.
				Fliesszeit.FliesszeitUndGefaelleProHaltung(rhr, ref status);
				manager.dsIsybau96.Haltung.AddHaltungRow(rhr);
				grobcounter ++;
				Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("GrobHaltungErzeugt"), rhr.name.ToString()));
	
				// Members are deleted only after the new row has read their fields.
				for (int j = 0; j < hilf.Count ;j++)
				{
					ISYBAU96.HaltungRow han = (ISYBAU96.HaltungRow)hilf[j];
					Haltung.DeleteRow(ref manager, han.name, true);
				}
				manager.SetStep();
			}
			// Called once after all chains rather than once per chain.
			Schacht.DeleteRow(ref manager);
			// Net change in row counts across this step, written to the log.
			int differenzH = hV - manager.dsIsybau96.Haltung.Rows.Count;
			int differenzS = sV - manager.dsIsybau96.Schacht.Rows.Count;
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenGrobhaltungenAngelegt"), grobcounter.ToString()));
			Protokoll.WriteInformationXML(String.Format("DasRumpfnetzWurdeUmN_HaltungenUnd_M_SchaechteReduziert",differenzH.ToString(), differenzS.ToString()));
			Protokoll.WriteEndUnterschrittXML();
		}


		/// <summary>
		/// Works like CreateGrobhaltungen, with three differences: the name suffix comes from the
		/// resource string Translation, no profile or kanalart is copied from the members, and the
		/// new row is flagged as translation.
		/// </summary>
		private static void CreateTransportstrecken(ref ImportISYBAU96Manager manager, ArrayList alleTransportstrecken)
		{
			Protokoll.WriteStartUnterschrittXML(ImportISYBAU96Manager.rmStr.GetString("ErzeugenVonTransportstrecken"));			
			int hV = manager.dsIsybau96.Haltung.Rows.Count;
			int sV = manager.dsIsybau96.Schacht.Rows.Count;
			int trcounter = 0;
			manager.SetMaxStep(alleTransportstrecken.Count);
			for (int i = 0; i < alleTransportstrecken.Count; i++)
			{
				double laenge = 0;
				ArrayList hilf = new ArrayList();
				hilf = (ArrayList)alleTransportstrecken[i];
				ISYBAU96.HaltungRow von = (ISYBAU96.HaltungRow)hilf[0];
				ISYBAU96.HaltungRow bis = (ISYBAU96.HaltungRow)hilf[hilf.Count-1];
				ISYBAU96.HaltungRow rhr = manager.dsIsybau96.Haltung.NewHaltungRow();
				Haltung.RowInit(ref rhr);
				rhr.name = von.name + ImportISYBAU96Manager.rmStr.GetString("Translation");
				rhr.vonSchachtname = von.vonSchachtname;
				rhr.bisSchachtname = bis.bisSchachtname;
				rhr.vonSchachtSohle = von.vonSchachtSohle;
				rhr.bisSchachtSohle = bis.bisSchachtSohle;
				for (int j = 0; j < hilf.Count; j++)
				{
					ISYBAU96.HaltungRow han = (ISYBAU96.HaltungRow)hilf[j];
					laenge += han.laenge;
				}
				rhr.laenge = laenge;
				bool status = true;
				Fliesszeit.FliesszeitUndGefaelleProHaltung(rhr, ref status);
				rhr.translation = true;
				manager.dsIsybau96.Haltung.AddHaltungRow(rhr);
				trcounter ++;
				Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("TransportstreckeErzeugt"), rhr.name.ToString()));
	
				for (int j = 0; j < hilf.Count ;j++)
				{
					ISYBAU96.HaltungRow han = (ISYBAU96.HaltungRow)hilf[j];
					Haltung.DeleteRow(ref manager, han.name, true);
				}
				manager.SetStep();
			}
			Schacht.DeleteRow(ref manager);
			int differenzH = hV - manager.dsIsybau96.Haltung.Rows.Count;
			int differenzS = sV - manager.dsIsybau96.Schacht.Rows.Count;
			Protokoll.WriteInformationXML(String.Format(ImportISYBAU96Manager.rmStr.GetString("EsWurdenTransportstreckenErzeugt"), trcounter.ToString()));
			Protokoll.WriteInformationXML(String.Format("DasRumpfnetzWurdeUmN_HaltungenUnd_M_SchaechteReduziert",differenzH.ToString(), differenzS.ToString()));
			Protokoll.WriteEndUnterschrittXML();
		}

	}
}
