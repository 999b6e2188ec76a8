/*
 * Checks the imported tables for consistency and fills in missing TE areas, writing the results to
 * Protokoll. Pruefung01 compares every Haltung, Speichereinrichtung, Einleitstelle and Klaeranlage
 * row against every Schacht row by name. It logs an error for each missing or repeated match and
 * clears the shared static status flag. Each pair of rows counts as one progress step. Pruefung02
 * gives each Haltung whose gebietsname has no TEGebiet a matching area, creating it through
 * TEGebiet.SetNewRow and reloading the list of names. How Haltungen without an area name are
 * handled depends on Randbedingungen.Haltungsflaechen.
 */
using System;
using System.Collections;
using System.Resources;


namespace Evdania.Kosim.Data.ImportISYBAU96
{
	/// <summary>
	/// Summary description for Konsistenz.
	/// </summary>
	public class Konsistenz
	{
		/// <summary>
		/// Shared by Pruefung01 and the Check methods. Pruefung01 resets it, and each Check method
		/// sets it false whenever it logs an error, which makes Pruefung01 return false.
		/// </summary>
		private static bool status = true;

        /// <summary>
        /// Prüfung auf Konsistenz.
        /// Eine Haltung muss zwei gültige Schächte als Randpunkte haben.
        /// Ein Schacht darf im Sinne der Netzauflösung (mehr als zwei Haltungen schneiden den gleichen Schacht) 
        /// nur von zwei Haltungen als Randpunkt benutzt werden.
        /// </summary>
        /// <param name="manager"></param>
		public static bool Pruefung01(ref ImportISYBAU96Manager manager)
		{
			// Reset at the start so that a failure from an earlier run does not carry over into
			// this result.
			status = true;
            ArrayList alFehlerUeberfluessig = new ArrayList();
            ArrayList alFehlerHaltung = new ArrayList();
            ArrayList alFehlerSB = new ArrayList();
            ArrayList alFehlerEinleit = new ArrayList();
            ArrayList alFehlerKla = new ArrayList();

			Protokoll.WriteStartUnterschrittXML(ResxStrings.KonsistenzpruefungHaltungSchaechte);
			manager.setActionMsg(ResxStrings.Schritt4von5);
			// One step per Haltung-Schacht pair; for example, 40 Haltungen and 100 Schächte give
			// 4000 steps, matching the nested loops in CheckHaltung.
			manager.SetMaxStep(manager.dsIsybau96.Haltung.Rows.Count*manager.dsIsybau96.Schacht.Rows.Count);
            //Haltung prüfen
            alFehlerHaltung = CheckHaltung(ref manager);


			manager.setActionMsg(ResxStrings.KonsistenzpruefungSBKanalstammdaten);
            //Speicher- Einleitstellen, Kläranlagen prüfen
			long speicherEinleitKlaerAnlagenSteps = 0;
            speicherEinleitKlaerAnlagenSteps += manager.dsIsybau96.Speichereinrichtung.Rows.Count*manager.dsIsybau96.Schacht.Rows.Count;
            speicherEinleitKlaerAnlagenSteps += manager.dsIsybau96.Einleitstelle.Rows.Count * manager.dsIsybau96.Schacht.Rows.Count;
            speicherEinleitKlaerAnlagenSteps += manager.dsIsybau96.Klaeranlage.Rows.Count * manager.dsIsybau96.Schacht.Rows.Count;
            manager.SetMaxStep(speicherEinleitKlaerAnlagenSteps);
            // Called in this order after CheckHaltung, so the protocol lists Haltung errors first,
            // then Speichereinrichtung, Einleitstelle and Klaeranlage errors.
            alFehlerSB = CheckSpeichereinrichtung(ref manager); 
            alFehlerEinleit = CheckEinleitstelle(ref manager);
            alFehlerKla = CheckKlaeranlage(ref manager);

            // Alle Fehler zusammenstellen
            if (alFehlerHaltung.Count > 0)
            {
                if (alFehlerUeberfluessig.Count > 0)
                    alFehlerUeberfluessig.Add("");
                alFehlerUeberfluessig.Add(ResxStrings.KonsistenzfehlerHaltungSchaechte);
                alFehlerUeberfluessig.Add("");
                for (int i = 0; i < alFehlerHaltung.Count; i++)
                    alFehlerUeberfluessig.Add(alFehlerHaltung[i]);
            }
            if (alFehlerSB.Count > 0)
            {
                if (alFehlerUeberfluessig.Count > 0)
                    alFehlerUeberfluessig.Add("");
                alFehlerUeberfluessig.Add(ResxStrings.KonsistenzfehlerSBSchaechte);
                alFehlerUeberfluessig.Add("");
                for (int i = 0; i < alFehlerSB.Count; i++)
                    alFehlerUeberfluessig.Add(alFehlerSB[i]);
            }
            if (alFehlerEinleit.Count > 0)
            {
                if (alFehlerUeberfluessig.Count > 0)
                    alFehlerUeberfluessig.Add("");
                alFehlerUeberfluessig.Add(ResxStrings.KonsistenzfehlerEinleistelleSchaechte);
                alFehlerUeberfluessig.Add("");
                for (int i = 0; i < alFehlerEinleit.Count; i++)
                    alFehlerUeberfluessig.Add(alFehlerEinleit[i]);
            }
            if (alFehlerKla.Count > 0)
            {
                if (alFehlerUeberfluessig.Count > 0)
                    alFehlerUeberfluessig.Add("");
                alFehlerUeberfluessig.Add(ResxStrings.KonsistenzfehlerKLASchaechte);
                alFehlerUeberfluessig.Add("");
                for (int i = 0; i < alFehlerKla.Count; i++)
                    alFehlerUeberfluessig.Add(alFehlerKla[i]);
            }
            // Ausgabe
            if (alFehlerUeberfluessig.Count > 0)
            {
                for (int i = 0; i < alFehlerUeberfluessig.Count; i++)
                    Protokoll.WriteFehlerXML(alFehlerUeberfluessig[i].ToString());
                status = false;
            }
            else if (status)
                Protokoll.WriteInformationXML(ResxStrings.keineFehler);
            Protokoll.WriteEndUnterschrittXML();
            return status;
        }










        /// <summary>
        /// Prüfung der Haltung
        /// </summary>
        /// <param name="manager"></param>
        /// <returns></returns>
        private static ArrayList CheckHaltung(ref ImportISYBAU96Manager manager)
        {
            ArrayList alFehlerUeberfluessig = new ArrayList();
            int haltungVonschacht = 0;
            int haltungAufschacht = 0;
            // For each Haltung, counts the Schacht rows whose name equals vonSchachtname and those
            // whose name equals bisSchachtname. Both counters are reset after each Haltung.
            foreach (ISYBAU96.HaltungRow haltung in manager.dsIsybau96.Haltung.Rows)
            {
                foreach (ISYBAU96.SchachtRow schacht in manager.dsIsybau96.Schacht.Rows)
                {
                    if (haltung.vonSchachtname == schacht.name)
                        haltungVonschacht++;

                    if (haltung.bisSchachtname == schacht.name)
                        haltungAufschacht++;

                    // Once either count exceeds 1 the condition stays true for the rest of the
                    // inner loop. The error is therefore written for every remaining Schacht as
                    // well; for example, a second match at the 3rd of 10 Schächte gives 8 entries.
                    if ((haltungVonschacht > 1) || (haltungAufschacht > 1))
                    {
                        Protokoll.WriteFehlerXML(string.Format(ResxStrings.weitererVerweisFuerHaltungAufSchachtGefunden,
                            haltung.name, schacht.name));
                        status = false;
                    }
                    manager.SetStep();
                }
                // Zero matches means no Schacht carries the referenced name. This is also the
                // result for every Haltung when the Schacht table is empty.
                if (haltungVonschacht == 0)
                {
                    Protokoll.WriteFehlerXML(string.Format(ResxStrings.keinGueltigerVonSchachtVerweisGefunden, haltung.name));
                    status = false;
                }
                if (haltungAufschacht == 0)
                {
                    Protokoll.WriteFehlerXML(string.Format(ResxStrings.keinGueltigerBisSchachtVerweisGefunden, haltung.name));
                    status = false;
                }
                haltungVonschacht = 0;
                haltungAufschacht = 0;
            }
            return alFehlerUeberfluessig;
        }

        /// <summary>
        /// Prüfung der Speichereinrichtung
        /// </summary>
        /// <param name="manager"></param>
        /// <returns></returns>
        private static ArrayList CheckSpeichereinrichtung(ref ImportISYBAU96Manager manager)
        {
            ArrayList alFehlerUeberfluessig = new ArrayList();
            int speicherSchacht = 0;

            // Same pattern as CheckHaltung, but the Speichereinrichtung's own name must match
            // exactly one Schacht name; both missing and repeated matches are logged.
            foreach (ISYBAU96.SpeichereinrichtungRow speicher in manager.dsIsybau96.Speichereinrichtung.Rows)
            {
                foreach (ISYBAU96.SchachtRow schacht in manager.dsIsybau96.Schacht.Rows)
                {
                    if (speicher.name == schacht.name)
                        speicherSchacht++;

                    if (speicherSchacht > 1)
                    {
                        Protokoll.WriteFehlerXML(string.Format(ResxStrings.weitererVerweisFuerSBGefundenAufSchacht,
                            speicher.name, schacht.name));
                        status = false;
                    }
                    manager.SetStep();
                }
                if (speicherSchacht == 0)
                {
                    Protokoll.WriteFehlerXML(string.Format(ResxStrings.keinSchachtFuerSpeichereinrichtungGefunden, speicher.name));
                    status = false;
                }
                speicherSchacht = 0;
            }
            return alFehlerUeberfluessig;
        }

        /// <summary>
        /// Prüfung der Einleitstellen
        /// </summary>
        /// <param name="manager"></param>
        /// <returns></returns>
        private static ArrayList CheckEinleitstelle(ref ImportISYBAU96Manager manager)
        {
            ArrayList alFehlerUeberfluessig = new ArrayList();
            int einleitstelleSchacht = 0;

            // Each Einleitstelle is matched by its own name against the Schacht names, with the
            // same counting and reset as the Speichereinrichtung check.
            foreach (ISYBAU96.EinleitstelleRow einl in manager.dsIsybau96.Einleitstelle.Rows)
            {
                foreach (ISYBAU96.SchachtRow schacht in manager.dsIsybau96.Schacht.Rows)
                {
                    if (einl.name == schacht.name)
                        einleitstelleSchacht++;

                    if (einleitstelleSchacht > 1)
                    {
                        Protokoll.WriteFehlerXML(string.Format(ResxStrings.weitererVerweisFuerSBGefundenAufSchacht,
                            einl.name, schacht.name));
                        status = false;
                    }
                    manager.SetStep();
                }
                if (einleitstelleSchacht == 0)
                {
                    Protokoll.WriteFehlerXML(string.Format(ResxStrings.keinSchachtFuerEinleitstelleGefunden, einl.name));
                    status = false;
                }
                einleitstelleSchacht = 0;
            }
            return alFehlerUeberfluessig;
        }

        /// <summary>
        /// Prüfung der Kläranlagen
        /// </summary>
        /// <param name="manager"></param>
        /// <returns></returns>
        private static ArrayList CheckKlaeranlage(ref ImportISYBAU96Manager manager)
        {
            ArrayList alFehlerUeberfluessig = new ArrayList();
            int klaeranlageSchacht = 0;

            // Each Klaeranlage must share its name with exactly one Schacht; the counter is reset
            // per Klaeranlage.
            foreach (ISYBAU96.KlaeranlageRow klaer in manager.dsIsybau96.Klaeranlage.Rows)
            {
                foreach (ISYBAU96.SchachtRow schacht in manager.dsIsybau96.Schacht.Rows)
                {
                    if (klaer.name == schacht.name)
                        klaeranlageSchacht++;

                    if (klaeranlageSchacht > 1)
                    {
                        Protokoll.WriteFehlerXML(string.Format(ResxStrings.weitererVerweisFuerSBGefundenAufSchacht,
                            klaer.name, schacht.name));
                        status = false;
                    }
                    manager.SetStep();
                }
                if (klaeranlageSchacht == 0)
                {
                    Protokoll.WriteFehlerXML(string.Format(ResxStrings.keinSchachtFuerKlaeranlageGefunden, klaer.name));
                    status = false;
                }
                klaeranlageSchacht = 0;
            }
            return alFehlerUeberfluessig;
        }

		/// <summary>
		/// Fehlende TG- Gebiete anlegen
		/// </summary>
		/// <param name="manager"></param>
		public static void Pruefung02(ref ImportISYBAU96Manager manager)
		{
			ArrayList tgGebietsnamen = new ArrayList();
            ArrayList noGebietsnamen = new ArrayList();
			
			Protokoll.WriteStartUnterschrittXML(ResxStrings.KonsistenzpruefungHaltungTEGebiet);
			bool neuExist = false;
			int neuNamedInc = 1;
			// Names of the existing TEGebiet rows. The list is reloaded after each SetNewRow, so
			// later Haltungen with the same name find the new area instead of creating it again.
			tgGebietsnamen = Find.GetTEGebietsnamen(ref manager);
			manager.SetMaxStep(manager.dsIsybau96.Haltung.Rows.Count);
			foreach(ISYBAU96.HaltungRow ha in manager.dsIsybau96.Haltung.Rows)
			{
				bool gebietExist=false;
				for(int j=0; j<tgGebietsnamen.Count; j++)
				{
					if(ha.gebietsname == tgGebietsnamen[j].ToString()) 
					{
						gebietExist=true;
						break;
					}
				}
				if(!gebietExist)
				{
					// A Haltung that names an unknown area gets a new area created under that
					// exact name.
					if(ha.gebietsname!="") 	// Gebietsnamen angegeben
					{
						TEGebiet.SetNewRow(ref manager, ha.gebietsname);
						tgGebietsnamen = Find.GetTEGebietsnamen(ref manager);
						Protokoll.WriteInformationXML(string.Format(ResxStrings.TEGebietAngelegt, ha.gebietsname));
					}
					else
					{	// Haltungsfläche > 0
						// A Haltung with no area name and a total area of zero or less is left
						// without an area and only counts as a progress step.
						if(ha.flaecheGesamt>0)
						{
							if(Randbedingungen.Haltungsflaechen == 0) // Alle Haltungsflächen dem Einzugsgebiet "Nichtangeschlossene Bereiche" zuordnen
							{
								// While neuExist is false, the name list is searched for Neu and
								// the area is created if it is absent. The next nameless Haltung
								// then finds it in the reloaded list and sets neuExist, so later
								// ones skip the search.
								if(!neuExist)
								{
									for(int k = 0; k<tgGebietsnamen.Count ; k++)
									{
										if(tgGebietsnamen[k].ToString() == ResxStrings.Neu)
											neuExist = true;
									}
									if(!neuExist)
									{
										TEGebiet.SetNewRow(ref manager, ResxStrings.Neu);
										tgGebietsnamen = Find.GetTEGebietsnamen(ref manager);
										Protokoll.WriteInformationXML(ResxStrings.TEGebietMitNamenNeu);
									}
									ha.gebietsname = ResxStrings.Neu;
									Protokoll.WriteInformationXML(string.Format(ResxStrings.DieHaltungWurdeDemTEGebietZugeordnet, ha.name, ha.gebietsname));
								}
								else
								{	// "NICHTANGESCHL" wurde angelegt
									ha.gebietsname = ResxStrings.Neu;
									Protokoll.WriteInformationXML(string.Format(ResxStrings.DieHaltungWurdeDemTEGebietZugeordnet, ha.name, ha.gebietsname));
								}
							}
							else if(Randbedingungen.Haltungsflaechen == 1) // Haltungsfläche der Haltung als TEG-Gebiet anlegen
							{
								// Generated names are Neu followed by a counter starting at 1, for
								// example Neu1 and then Neu2, so each nameless Haltung with area
								// gets its own area.
								string neuNamed = ResxStrings.Neu+neuNamedInc.ToString();
								TEGebiet.SetNewRow(ref manager, neuNamed);
								tgGebietsnamen = Find.GetTEGebietsnamen(ref manager);
								Protokoll.WriteInformationXML(string.Format(ResxStrings.TEGebietAngelegt, neuNamed));
								// Haltung dem Gebiet zuordnen
								ha.gebietsname = neuNamed;
								Protokoll.WriteInformationXML(string.Format(ResxStrings.DieHaltungWurdeDemTEGebietZugeordnet, ha.name, ha.gebietsname));
								neuNamedInc++;
							}
							else if(Randbedingungen.Haltungsflaechen == 2) // Haltungsfläche der Haltung wird ignoriert
							{
								// Mode 2 only logs the Haltung. Any value of Haltungsflaechen
								// other than 0, 1 or 2 leaves the Haltung unchanged without a
								// protocol entry.
								Protokoll.WriteInformationXML(string.Format(ResxStrings.HaltungsflaechenHaltungWerdenNichtBeruecksichtigt, ha.name));
							}
						}
					}
				}
				manager.SetStep();
			}
			Protokoll.WriteEndUnterschrittXML();
		}
	}
}
