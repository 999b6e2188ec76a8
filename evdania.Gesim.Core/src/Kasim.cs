/*
 * Runs the day-by-day treatment-plant simulation over the inflow file named by INPLFD. It first
 * skips the file header and the dry-weather block, moves forward to the simulation start and
 * checks that the first record has the start date. Each simulation day is split into 1440 / IDT
 * steps. Each step takes its inflow Q and loads B from the dry-weather matrix, from the last
 * record read, or by linear interpolation between BALT and BNEXT. It then converts units, runs the
 * plant modules per reactor and adds outflow and per-reactor sums into vars. The markers 888888
 * and 999999 in the record stream cause block reads into UEBGEB. Any exception becomes an error
 * message and a false return.
 */
using System;
using System.IO;
using System.Linq;
using Evdania.IO;

namespace evdania.Gesim.Core
{
    class Kasim
    {
	    /// <summary>
	    /// Returns true when the whole period up to IDTEND was simulated, and false after adding an
	    /// error message. It reads IDT, DT and FAKTOR4GPROS as KasimO.Calc sets them, and it
	    /// updates many fields of vars in place.
	    /// </summary>
	    public bool Calc(Vars vars, string directory) 
        {
            try
            {
                bool simulationEnd = false;
                // Filled by ReadVals for each record. ToDate turns it into that record's date,
                // which is checked against IDTANF at the start and against IDTEND at the end.
                int[] actValues = new int[6];
                // ISUMTS[0] is raised by one per simulated day, so it restarts from zero on each
                // run.
                vars.ISUMTS[0] = 0f;
                vars.ISUMTS[1] = 0f;
                double vsum = 0.0;		//;Zufluss (m³) am aktuellen Tag
                double csum = 0.0;		//;BSB-Fracht am aktuellen Tag
                // Set by ReadVals and ReadIZWI. A positive value keeps the dry-weather branch
                // active and is counted down once per read step. 888888 and 999999 are marker
                // values.
                int nextremedia = 0;
                DateTime actdate = new DateTime();
                Console.WriteLine("Begin der Simulation");

                // The using block disposes the reader on every exit, including the early false
                // returns and the exceptions.
                using (FortranReaderMitException infile = new FortranReaderMitException(
                                                                    Path.Combine(directory,vars.INPLFD)))
                {
                    // Seven header lines are skipped before the dry-weather block.
                    infile.NextLine();	infile.NextLine();	infile.NextLine();
                    infile.NextLine();	infile.NextLine();  infile.NextLine();
                    infile.NextLine();
                    // One dry-weather line per input interval: IDTIN = 15 gives 96 lines per day.
                    int numlinesperday = 1440 / vars.IDTIN;
                    infile.MoveLines(numlinesperday);	//'Die Dokumentation wird ueberlesen
                    // After the skip, the current line must be the end marker of the dry-weather
                    // block. If it is not, the block length does not fit IDTIN and the run stops.
                    if (!infile.CurrentLine.Contains("TROCKENWETTERMATRIX ENDE"))
                    {
                        Meldungen.Add(Properties.Resources.MsgTypFehler,
                            string.Format(Properties.Resources.TWMatrixErwartet, vars.INPLFD, infile.CurrentRow, infile.CurrentLine));
                        return false;
                    }
                    infile.NextLine();
                    infile.NextLine();		//Header auch ueberlesen
                    // A positive day count means the simulation starts after the file's first
                    // date, so records before IDTANF are skipped.
                    int numDaysSimulationsstart2period = Helper.DATCOM(vars.IDAT, vars.IDTANF);
                    if (numDaysSimulationsstart2period > 0)
                    {
                        // Each skipped day costs numlinesperday lines, plus two lines for each
                        // unit that DATCOMY returns.
                        int numlinesToMove = numDaysSimulationsstart2period * numlinesperday + Helper.DATCOMY(vars.IDAT, vars.IDTANF) * 2;
                        // The reader stops one line short. The ReadVals call that follows must
                        // then produce the start date, which the date check below enforces.
                        infile.MoveLines(numlinesToMove - 1);
                        if (infile.EOF)
                            throw new Exception(string.Format("Nach dem Vorrücken auf den Simulationzeitraum (ab {0} bis {1} ) sind keine Daten zum Simulieren mehr vorhanden.", vars.IDTANF[2], vars.IDTEND[2]));
                        // IDAT now holds the start date, so the day stepping below begins from
                        // IDTANF.
                        vars.IDAT = vars.IDTANF;    // hier wird es sein, dass man im letzten Kalenderjahr startet, wenn man vorher die lux auf den Simulationsanfang vorgespult hat sind bereits alle lines durch.
                    }
                    // This first record fills QNEXT and BNEXT, which act as the target of the
                    // first interpolation.
                    Helper.ReadVals(infile, ref actValues, ref nextremedia, ref vars.QNEXT, ref vars.BNEXT, vars.ANTEIL, ref actdate);
                    
                    if (Helper.ToDate(actValues) != Helper.ToDate(vars.IDTANF)) // erster einzulesender Wert muss Starttag entsprechen. 
                    {
                        Meldungen.Add(Properties.Resources.MsgTypFehler,
                            string.Format(Properties.Resources.AnfangdatumUngleichSimanfang, Helper.ToDate(actValues).ToString(), Helper.ToDate(vars.IDTANF).ToString()));
                        return false;
                    }
                    
                    // Saugkanalfak
                    vars.QNEXT *= vars.ANTEIL;
                    // Only the four read loads are scaled. B[4] and B[5] are derived from them
                    // later, so they pick up the factor through that derivation.
                    for (int i = 0; i < 4; i++)
                        vars.BNEXT[i] *= vars.ANTEIL;
                    // A year-end marker cannot be the first record, because no data has been
                    // simulated yet.
                    if (nextremedia == 888888)
                        throw new Exception(string.Format("Fehler : Unerwartete Jahresendemarkierung {0} in Zeile {1} ",nextremedia,infile.CurrentRow));

                    // This is the number of dry-weather columns per day: NDRY = 60 gives 24.
                    int idtDAB = 1440 / vars.NDRY;
                    // The previous values start from the last dry-weather column, the end of the
                    // day before. The first interpolation therefore runs from dry weather toward
                    // the first record.
                    vars.QALT = vars.DRYMAT[0, idtDAB - 1];
                    for (int i = 0; i < 4; i++)
                    {
                        // DRYMAT row 3 is split by FBNH4N into B index 2 and B index 4. With
                        // FBNH4N = 0.25 and a value of 8, they get 6 and 2.
                        if (i == 2)
                        {
                            vars.BALT[i] = (1.0 - vars.FBNH4N) * vars.DRYMAT[i + 1, idtDAB - 1];
                            vars.BALT[4] = vars.FBNH4N * vars.DRYMAT[i + 1, idtDAB - 1];
                        }
                        else
                            vars.BALT[i] = vars.DRYMAT[i + 1, idtDAB - 1];
                    }
                    // The sixth load is FBTS times the first load row.
                    vars.BALT[5] = vars.FBTS * vars.DRYMAT[1, idtDAB - 1];
                    // This is the number of steps per day, not minutes: IDT = 5 gives 288 steps.
                    int Simminutes = 1440 / vars.IDT;
                    // Holds the year of the day being simulated. When it changes, KaOut3.Write
                    // runs for the year just finished.
                    int idtDayOld = vars.IDAT[2];
                    // Steps one day back because the loop adds one day before simulating. The
                    // first pass therefore simulates IDTANF itself.
                    Helper.DNEU(vars.IDAT, ref vars.IDAT, -1, 0, 0);// erster Wert des Simstarttags soll am Anfang stehen. dieser wird dummerweise per defaul um 1 Tag raufgesetzt.
                    while (!simulationEnd)
                    {
                        Helper.DNEU(vars.IDAT, ref vars.IDAT, 1, 0, 0);//wieder Simtag korriegieren
                        // Ends the run once the date of the last record read lies beyond IDTEND.
                        simulationEnd = Helper.DATCOM(actValues, vars.IDTEND) < 0;
                        if (!simulationEnd)
                        {
                            // Day and month are taken once per day to index the daily sums in
                            // BTSUAB.
                            int day = vars.IDAT[0];
                            int month = vars.IDAT[1];
                            for (int j = 1; j <= Simminutes; j++)
                            {
                                // IDAT only changes between days, so this fires on the first step
                                // of a new year and writes the results of the old year.
                                if (idtDayOld != vars.IDAT[2])
                                {
                                    KaOut3.Write(vars, directory, idtDayOld);
                                    idtDayOld = vars.IDAT[2];
                                }
                                // Q still holds the previous step's value converted to per-day
                                // units, so QTMIN1 carries that converted value.
                                vars.QTMIN1 = vars.Q;
                                // This branch is taken while nextremedia is positive, or once
                                // simulationEnd is set after the 888888 block. The step then uses
                                // the dry-weather values for its time of day instead of measured
                                // data.
                                if (nextremedia > 0 | simulationEnd)
                                {
                                    // The counter drops once per input interval. With IDT = 5 and
                                    // IDTIN = 15, it drops at j = 3, 6, 9 and so on.
                                    if (j * vars.IDT % vars.IDTIN == 0)
                                        nextremedia -= 1;
                                    // dryColumn is the 1-based dry-weather column of this step. For
                                    // example, IDT = 5, NDRY = 60 and j = 12 give column 1.
                                    int dryColumn = j * vars.IDT / vars.NDRY;
                                    // Steps before the first full dry-weather interval give 0 and
                                    // use the last column. With IDT = 5 and NDRY = 60, this covers
                                    // j = 1 to 11.
                                    if (dryColumn == 0)
                                        dryColumn = idtDAB;
                                    vars.Q = vars.DRYMAT[0, dryColumn - 1];
                                    for (int i = 0; i < 4; i++)
                                    {
                                        if (i == 2)
                                        {
                                            vars.B[i] = (1.0 - vars.FBNH4N) * vars.DRYMAT[i + 1, dryColumn - 1];
                                            vars.B[4] = vars.FBNH4N * vars.DRYMAT[i + 1, dryColumn - 1];
                                        }
                                        else
                                            vars.B[i] = vars.DRYMAT[i + 1, dryColumn - 1];
                                    }
                                    vars.B[5] = vars.FBTS * vars.DRYMAT[1, dryColumn - 1];
                                }
                                else
                                {
                                    // On a read step, the step takes the values of the record read
                                    // ahead. The next record is then read, so QNEXT and BNEXT
                                    // always stay one record ahead.
                                    if (j * vars.IDT % vars.IDTIN == 0)
                                    {
                                        vars.Q = vars.QNEXT;
                                        for (int i = 0; i < 4; i++)
                                        {
                                            if (i == 2)
                                            {
                                                vars.B[i] = (1.0 - vars.FBNH4N) * vars.BNEXT[i];
                                                vars.B[4] = vars.FBNH4N * vars.BNEXT[i];
                                            }
                                            else
                                                vars.B[i] = vars.BNEXT[i];
                                        }
                                        vars.B[5] = vars.FBTS * vars.BNEXT[0];
                                        // Reads ahead. This record becomes the target for
                                        // interpolation over the next interval.
                                        Helper.ReadVals(infile, ref actValues, ref nextremedia, ref vars.QNEXT, ref vars.BNEXT, vars.ANTEIL, ref actdate);
                                        vars.QNEXT *= vars.ANTEIL;
                                        for (int i = 0; i < 4; i++)
                                            vars.BNEXT[i] *= vars.ANTEIL;

                                        // After the 888888 marker, the block is read into UEBGEB,
                                        // its first four values are scaled by ANTEIL and cut to
                                        // int, and IN8888 records that it has been read.
                                        if (nextremedia == 888888)
                                        {
                                            vars.IN8888 = true;
                                            Helper.Read6x8(infile, ref vars.UEBGEB);
                                            for (int i = 0; i < 4; i++)
                                                vars.UEBGEB[i] = (int)(vars.UEBGEB[i] * vars.ANTEIL);

                                            // The record after the marker block decides whether
                                            // measured data continue.
                                            Helper.ReadVals(infile, ref actValues, ref nextremedia, ref vars.QNEXT, ref vars.BNEXT, vars.ANTEIL, ref actdate);
                                            // continue skips the rest of this step. Because
                                            // simulationEnd is now true, the day's remaining steps
                                            // take the dry-weather branch.
                                            if (Helper.DATCOM(actValues, vars.IDTEND) < 0)
                                            {
                                                simulationEnd = true;
                                                continue;
                                            }
                                            else
                                            {
                                                vars.QNEXT *= vars.ANTEIL;
                                                for (int i = 0; i < 4; i++)
                                                    vars.BNEXT[i] *= vars.ANTEIL;

                                                // A 999999 marker directly after the 888888 block is
                                                // read the same way and ends the simulation.
                                                if (nextremedia == 999999)
                                                {
                                                    vars.IN9999 = true;
                                                    Helper.Read6x9(infile, ref vars.UEBGEB);
                                                    for (int i = 0; i < 4; i++)
                                                        vars.UEBGEB[i] = (int)(vars.UEBGEB[i] * vars.ANTEIL);
                                                    simulationEnd = true;
                                                }
                                            }
                                        }// 888888 daten einlesen
                                        else if (nextremedia == 999999)
                                            throw new Exception(string.Format("Fehler : Unerwartete Jahresendemarkierung {0} in Zeile {1} ohne vorhergehende Jahresergebnisse (888888).", nextremedia, infile.CurrentRow));
                                    }//Zeitschritt zum Einlesen von Messdaten
                                    else
                                    {
                                        // stepsToNextRead counts the steps left until the next read,
                                        // including this one. Dividing the remaining gap by stepsToNextRead
                                        // makes Q reach QNEXT exactly on the read step. For
                                        // example, IDTIN = 15, IDT = 5 and j = 1 give (15 - 5) / 5
                                        // + 1 = 3, so the first step covers one third of the gap.
                                        int stepsToNextRead = (vars.IDTIN - j * vars.IDT % vars.IDTIN) / vars.IDT + 1; //Minuten, die noch bis zum Einlesen der Messdaten vergehen
                                        // Q moves a 1/stepsToNextRead share of the remaining gap
                                        // from the previous step's value toward QNEXT.
                                        vars.Q = vars.QALT + (vars.QNEXT - vars.QALT) / stepsToNextRead;
                                        for (int i = 0; i < 4; i++)
                                        {
                                            if (i == 2)
                                            {
                                                // The target is the split value of BNEXT. Each of
                                                // the two parts therefore moves toward its own share
                                                // of the read load.
                                                vars.B[i] = vars.BALT[i] + ((1.0 - vars.FBNH4N) * vars.BNEXT[i] - vars.BALT[i]) / stepsToNextRead;
                                                vars.B[4] = vars.BALT[4] +
                                                (vars.FBNH4N * vars.BNEXT[i] - vars.BALT[4]) / stepsToNextRead;
                                            }
                                            else
                                                vars.B[i] = vars.BALT[i] + (vars.BNEXT[i] - vars.BALT[i]) / stepsToNextRead;
                                        }
                                        // The sixth load moves toward FBTS times the first read
                                        // load.
                                        vars.B[5] = vars.BALT[5] + (vars.FBTS * vars.BNEXT[0] - vars.BALT[5]) / stepsToNextRead;
                                    }//nächster Zulaufdatensatz
                                }
                                // The values are saved before the unit conversion below, so the
                                // interpolation always works in input units.
                                vars.QALT = vars.Q;
                                for (int i = 0; i < 6; i++)
                                    vars.BALT[i] = vars.B[i];
                                // A step lasts 60 * IDT seconds. With Q = 100 and IDT = 5, this
                                // adds 30 to the daily inflow sum that is printed.
                                vsum += vars.Q * 60.0 * vars.IDT / 1000.0;
                                csum += vars.B[0] * 60.0 * vars.IDT / 1000.0;
                                // From here on, Q and B are in per-day units for the modules and
                                // the sums.
                                vars.Q *= 86400.0 / 1000.0; // ;[m³/s]->[1000m³/d]
                                for (int i = 0; i < 6; i++)
                                    vars.B[i] = vars.B[i] * 86400.0 / 1000.0; // ;[kg,g/m³]->[kg,g/s]->[t,kg/d]
                                // DT is the step as a fraction of a day, so these sums add up
                                // inflow amounts.
                                for (int i = 0; i < 6; i++)
                                    vars.BSUMZU[i, 0] = vars.BSUMZU[i, 0] + vars.B[i] * vars.DT;
                                vars.QSUMZU[0] = vars.QSUMZU[0] + vars.Q * vars.DT;

                                // This runs once per step, before the reactor loop.
                                VKB.Calc(vars); // ;Volumenkonzentrationsberechnung

                                //;Beginn Schleife Reaktorschleife *****
                                for (int i = 0; i < vars.NSUBST; i++)//Schleife ueber alle Reaktoren
                                {
                                    Helpar.Calc(vars, i); // Umrechen parameter mit hilfe von Korrekrturfaktoren auf Tagesmittelwerte -> wird aber nicht mehr genutzt bzw ist immer 1
                                    Sab.Calc(vars, i); // Sauerstoffmodul
                                    // Dgl is called with mode 1 for TSC here, mode 2 for TSP and
                                    // mode 3 for TSN. It updates the value passed by ref.
                                    Dgl.Calc(vars, i, ref (vars.TSC[i]), (vars.USC[i]), (vars.TSCAB[i]), (vars.TSCNK[i]), 1);
                                    // Pfb3 runs only when MITPFB and ARTPFB are both 1 for this
                                    // reactor.
                                    if ((vars.MITPFB[i] == 1))
                                       if ((vars.ARTPFB[i] == 1))
                                            Pfb3.Calc(vars, i);
                                    // Pfb1 takes no reactor index and runs in every pass of the
                                    // loop.
                                    Pfb1.Calc(vars);
                                    if ((vars.MITPFB[i] == 1))
                                    {
                                            Pfb2.Calc(vars, i);
                                            Dgl.Calc(vars, i, ref (vars.TSP[i]), (vars.USP[i]), (vars.TSPAB[i]), (vars.TSPNK[i]), 2);
                                    }
                                     if ((vars.MITNTB[i] == 1))
                                    {
                                            Ntb.Calc(vars, i);
                                            Dgl.Calc(vars, i, ref (vars.TSN[i]), (vars.USN[i]), (vars.TSNAB[i]),(vars.TSNNK[i]), 3);
                                    }
                                     // Dnb runs last for each reactor, after all the stages it
                                     // has.
                                     Dnb.Calc(vars, i);
                                }// For i = 1 To NSUBST
                                 // ;Ende Schleife Reaktorschleife *****

                                Nkb.Calc(vars);
                                Flb.Calc(vars); // Berechnung des Feststofflabors -> im Prinzip nur SAK-Naeherung
                                // After Flb, the sixth load is added back into the others with
                                // fixed factors. With B[5] = 10, B[0] gains 10, B[1] gains 16,
                                // B[2] and B[4] gain 0.6 each, and B[3] gains about 0.167.
                                vars.B[0] = vars.B[0] + vars.B[5];
                                vars.B[1] = vars.B[1] + vars.B[5] * 1.6;
                                vars.B[2] = vars.B[2] + 0.06 * vars.B[5];
                                vars.B[3] = vars.B[3] + (5.0 / 300.0) * vars.B[5];
                                vars.B[4] = vars.B[4] + 0.06 * vars.B[5];
                                Tk.Calc(vars); //;Bypassaussortierung und Akkumulation der Mengen, EL-Mengen nirgends berücksichtigt.

                                // The output adds bypass values QUE and BUE to the plant outflow
                                // and scales the sum by FAKTOR4GPROS. The columns are written in
                                // the order 0, 1, 3, 4, 2.
                                if (vars.AusgabeGanglinien && vars.AusgabedateiGanglinien != null)
                                {
                                    try
                                    {
                                        vars.AusgabedateiGanglinien.WriteStep(Helper.ToDate(actValues),
                                                                              (vars.Q + vars.QUE) * vars.FAKTOR4GPROS,
                                                                              (vars.B[0] + vars.BUE[0]) * vars.FAKTOR4GPROS,
                                                                              (vars.B[1] + vars.BUE[1]) * vars.FAKTOR4GPROS,
                                                                              (vars.B[3] + vars.BUE[3]) * vars.FAKTOR4GPROS,
                                                                              (vars.B[4] + vars.BUE[4]) * vars.FAKTOR4GPROS,
                                                                              (vars.B[2] + vars.BUE[2]) * vars.FAKTOR4GPROS,
                                                                              vars.NO3NE * vars.FAKTOR4GPROS,
                                                                              (vars.B[4] + vars.B[2] + vars.BUE[4] + vars.BUE[2] + vars.NO3NE) * vars.FAKTOR4GPROS);
                                    }
                                    catch
                                    {
                                        // kein Fehler.
                                    }
                                }

                                // The outflow sums use B after the additions above. Unlike the
                                // time-series output, they do not include BUE.
                                for (int i = 0; i < 6; i++)
                                    vars.BSUMAB[i, 0] = vars.BSUMAB[i, 0] + vars.B[i] * vars.DT;
                                vars.NO3NES[0] = vars.NO3NES[0] + vars.NO3NE * vars.DT;
                                vars.QSUMAB[0] = vars.QSUMAB[0] + vars.Q * vars.DT;
                                // ;Temporäre Summation der Tagesmittel für Ausgabe in die TK-Files
                                if (vars.TKAOUT == 1)
                                {
                                    // TKAPAR selects which of the seven parameters get daily sums,
                                    // indexed by day and month. Slot 7 always collects flow
                                    // including QUE.
                                    if (vars.TKAPAR[0] == 1)
                                        vars.BTSUAB[0, day - 1, month - 1] = vars.BTSUAB[0, day - 1, month - 1] + (vars.B[0] + vars.BUE[0]) * vars.DT;
                                    if (vars.TKAPAR[1] == 1)
                                        vars.BTSUAB[1, day - 1, month - 1] = vars.BTSUAB[1, day - 1, month - 1] + (vars.B[1] + vars.BUE[1]) * vars.DT;
                                    if (vars.TKAPAR[2] == 1)
                                        vars.BTSUAB[2, day - 1, month - 1] = vars.BTSUAB[2, day - 1, month - 1] + (vars.B[3] + vars.BUE[3]) * vars.DT;
                                    if (vars.TKAPAR[3] == 1)
                                        vars.BTSUAB[3, day - 1, month - 1] = vars.BTSUAB[3, day - 1, month - 1] + (vars.B[4] + vars.BUE[4]) * vars.DT;
                                    if (vars.TKAPAR[4] == 1)
                                        vars.BTSUAB[4, day - 1, month - 1] = vars.BTSUAB[4, day - 1, month - 1] + (vars.B[2] + vars.BUE[2]) * vars.DT;
                                    if (vars.TKAPAR[5] == 1)
                                        vars.BTSUAB[5, day - 1, month - 1] = vars.BTSUAB[5, day - 1, month - 1] + vars.NO3NE * vars.DT;
                                    if (vars.TKAPAR[6] == 1)
                                        vars.BTSUAB[6, day - 1, month - 1] = vars.BTSUAB[6, day - 1, month - 1] + (vars.B[4] + vars.B[2] + vars.BUE[4] + vars.BUE[2] + vars.NO3NE) * vars.DT;
                                    vars.BTSUAB[7, day - 1, month - 1] = vars.BTSUAB[7, day - 1, month - 1] + (vars.Q + vars.QUE) * vars.DT;
                                }
                                // Per-reactor step sums are added up over the day. TSN and TSP are
                                // summed even for reactors without those stages.
                                for (int i = 0; i < vars.NSUBST; i++)
                                {
                                    vars.TSCSU[i] = vars.TSCSU[i] + vars.TSC[i] * vars.DT;
                                    vars.TSNSU[i] = vars.TSNSU[i] + vars.TSN[i] * vars.DT;
                                    vars.TSPSU[i] = vars.TSPSU[i] + vars.TSP[i] * vars.DT;
                                    vars.TSGSU[i] = vars.TSGSU[i] + (vars.TSC[i] + vars.TSN[i] + vars.TSP[i]) * vars.DT;
                                    vars.USCSU[i] = vars.USCSU[i] + vars.USC[i] * vars.DT;
                                    vars.USNSU[i] = vars.USNSU[i] + vars.USN[i] * vars.DT;
                                    vars.USPSU[i] = vars.USPSU[i] + vars.USP[i] * vars.DT;
                                    vars.USGSU[i] = vars.USGSU[i] + (vars.USC[i] + vars.USN[i] + vars.USP[i]) * vars.DT;
                                }
                            }
                            // Counted once per simulated day, after all its steps.
                            vars.ISUMTS[0]++; // ;Aufsummieren der Anzahl Simulationstage

                            // ;Kummulieren von Temporären Summen für QUELLDATA seit letztem Gesamtaustausch von vars
                            for (int i = 0; i < vars.NSUBST; i++)
                            {
                                // The daily sums are added into the running totals and then reset
                                // for the next day.
                                vars.TSCSUM[i, 0] = vars.TSCSUM[i, 0] + vars.TSCSU[i];
                                vars.TSNSUM[i, 0] = vars.TSNSUM[i, 0] + vars.TSNSU[i];
                                vars.TSPSUM[i, 0] = vars.TSPSUM[i, 0] + vars.TSPSU[i];
                                vars.TSGSUM[i, 0] = vars.TSGSUM[i, 0] + vars.TSGSU[i];
                                vars.USCSUM[i, 0] = vars.USCSUM[i, 0] + vars.USCSU[i];
                                vars.USNSUM[i, 0] = vars.USNSUM[i, 0] + vars.USNSU[i];
                                vars.USPSUM[i, 0] = vars.USPSUM[i, 0] + vars.USPSU[i];
                                vars.USGSUM[i, 0] = vars.USGSUM[i, 0] + vars.USGSU[i];
                                vars.TSCSU[i] = 0.0;
                                vars.TSNSU[i] = 0.0;
                                vars.TSPSU[i] = 0.0;
                                vars.TSGSU[i] = 0.0;
                                vars.USCSU[i] = 0.0;
                                vars.USNSU[i] = 0.0;
                                vars.USPSU[i] = 0.0;
                                vars.USGSU[i] = 0.0;
                            }
                            // Prints the simulated date with that day's inflow volume and
                            // first-load sum, which are then reset.
                            Console.WriteLine(string.Format("{0:D2}.{1:D2}.{2} - Zuflus : {3,15:N3} m³ BSB-Fracht : {4,15:N3} kg",
                                vars.IDAT[0], vars.IDAT[1], vars.IDAT[2], vsum, csum));
                            vsum = 0.0;
                            csum = 0.0;
                        }
                    }
                    // If the data ended without year markers, reads on until a marker is found.
                    // The loop ends once ReadIZWI returns an 888888 or 999999 marker.
                    if (!vars.IN8888 && !vars.IN9999)
                    {
                        while (nextremedia != 888888 && nextremedia != 999999)
                            Helper.ReadIZWI(infile, ref nextremedia);
                    }
                    // An 888888 block that has not been read yet is read now, and the next marker
                    // is fetched after it.
                    if (!vars.IN8888 && nextremedia == 888888)
                    {
                        vars.IN8888 = true;
                        Helper.Read6x8(infile, ref vars.UEBGEB);
                        Helper.ReadIZWI(infile, ref nextremedia);
                        for (int i = 0; i < 4; i++)
                            vars.UEBGEB[i] = (int)(vars.UEBGEB[i] * vars.ANTEIL);
                    }// 888888 daten einlesen
                    // Writes the results of the last year, which the in-loop year check does not
                    // reach.
                    KaOut3.Write(vars, directory, idtDayOld);
                    // A 999999 block that has not been read yet is read after the year output.
                    if (!vars.IN9999)
                        if (nextremedia == 999999)
                        {
                            vars.IN9999 = true;
                            Helper.Read6x9(infile, ref vars.UEBGEB);
                            for (int i = 0; i < 4; i++)
                                vars.UEBGEB[i] = (int)(vars.UEBGEB[i] * vars.ANTEIL);
                            simulationEnd = true;
                        }
                }//Streamreader for trockenwetterdaten
            }
            catch (EvdaniaIoException fehler)
            {
                // Both handlers add the same message text followed by the exception message.
                Meldungen.Add(Properties.Resources.MsgTypFehler,
                            "Fehler bei der Simulation der Kläranlage. " + Environment.NewLine + fehler.Message);
                return false;
            }
            catch (Exception fehler)
            {
                Meldungen.Add(Properties.Resources.MsgTypFehler,
                            "Fehler bei der Simulation der Kläranlage. " + Environment.NewLine + fehler.Message);
                return false;
            }

            // Reached only when no exception occurred and neither early date check failed.
            return true;

        }// Sub kaim
    }
}
