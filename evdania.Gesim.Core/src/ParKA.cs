/*
 * Reads and writes the plant data file in the fixed-width "GESIM 4" layout, moving values between
 * the shared Vars object and the file. The directory-based Read joins the directory with the file
 * name in INPGDT and calls the file-based Read with bImport false, so old precipitation codes are
 * converted. Write and the file-based Read go through the same sequence of header and value lines
 * with matching field widths, so a change to one needs the same change in the other. Both report
 * errors through Meldungen and return false instead of throwing.
 */
using System;
using SIO = System.IO;
using System.Text;
using Evdania.IO;

namespace evdania.Gesim.Core
{
    public class ParKA
    {
        /// <summary>
        /// Reads the plant data file named by INPGDT, using the conversion of old phosphate codes.
        /// </summary>
        public bool Read(Vars vars, string directory)
        {
            // INPGDT must already hold the plant file name; ParGeneral.Read fills it from the
            // gespar file.
            string file = SIO.Path.Combine(directory, vars.INPGDT);
            return Read(vars, file, false);
        }

        /// <summary>
        /// Writes the plant data for stage 0 in the fixed-width "GESIM 4" layout. A header text
        /// line comes before each value line, so the file can be read back by Read.
        /// </summary>
        public bool Write(Vars vars, string file)
        {
            try
            {
                using (FortranWriter writer = new FortranWriter(file, false))
                {
                    writer.A(7, "GESIM 4");
                    writer.NextLine();
                    writer.A(7, " TS-Gehalt");
                    writer.NextLine();
                    // FBTS is the only field written with two decimals, and Read takes it back
                    // with F(10, 2); the other real fields use three.
                    writer.F(10, 2, vars.FBTS);
                    writer.NextLine();
                    writer.Write("       VKB   Flaeche     Hoehe");
                    writer.NextLine();
                    // Only index 0 of the per-stage arrays is written here, so values of any other
                    // stage are not stored in this file.
                    writer.I(10, vars.NVORKB);
                    writer.F(10, 3, vars.AVORKB[0]);
                    writer.F(10, 3, vars.HVORKB[0]);
                    writer.NextLine();
                    writer.Write("   Zufluss   Flaeche     Hoehe    Wasser   Schmutz    Hetero");
                    writer.NextLine();
                    writer.F(10, 3, vars.QVORKB[0]);
                    writer.F(10, 3, vars.ASUBST[0]);
                    writer.F(10, 3, vars.HSUBST[0]);
                    writer.F(10, 3, vars.FQUEBW[0]);
                    writer.F(10, 3, vars.FBUEBW[0]);
                    writer.F(10, 3, vars.ARHF1[0]);
                    writer.NextLine();
                    writer.Write("  Faellung   Elimin.       mol  Halbwert");
                    writer.NextLine();
                    // ARTPFB is written as 0-based plus 1, so 0, 1 and 2 are stored as 1, 2 and
                    // 3; without precipitation (MITPFB 0) the code 0 is stored.
                    writer.I(10, vars.MITPFB[0] != 0 ? vars.ARTPFB[0] + 1 : 0);
                    writer.F(10, 3, vars.FLUPF[0]);
                    writer.F(10, 3, vars.BETAPF[0]);
                    writer.F(10, 3, vars.HKP[0]);
                    writer.NextLine();
                    writer.Write("   Nitrif.     NH4-N   Autotr.   Sterben  Wachstum  Halbwert    Ablauf");
                    writer.NextLine();
                    // MITNTB is written as its integer value, unlike MITPFB, which is recoded on
                    // the previous value line.
                    writer.I(10, vars.MITNTB[0]);
                    writer.F(10, 3, vars.FBNH4N);
                    writer.F(10, 3, vars.ARHF2[0]);
                    writer.F(10, 3, vars.STERBR[0]);
                    writer.F(10, 3, vars.MYMAXN[0]);
                    writer.F(10, 3, vars.HKS[0]);
                    writer.F(10, 3, vars.ORGNEC[0]);
                    writer.NextLine();
                    writer.Write(" Denitrif.    Anteil");
                    writer.NextLine();
                    writer.I(10, vars.MITDNB[0]);
                    writer.F(10, 3, vars.VOLFAK[0]);
                    writer.NextLine();
                    // After the base temperature and the switch come twelve monthly factors, each
                    // 6 characters wide.
                    writer.Write("Temperatur J.gang     1     2     3     4     5     6     7     8     9    10    11    12");
                    writer.NextLine();
                    writer.F(10, 3, vars.TEMP[0]);
                    writer.I(10, vars.JTEMP[0]);
                    for (int _is = 0; _is < 12; _is++)
                    {
                        // TEMPM is indexed month first and stage second. At width 6 the twelve
                        // values take 72 characters, so this line ends at column 92, after the 20
                        // columns of TEMP and JTEMP.
                        writer.F(6, 3, vars.TEMPM[_is, 0]);
                    }
                    writer.NextLine();
                    writer.Write("     Rueck     Alter    Gehalt   CSB:BSB");
                    writer.NextLine();
                    writer.F(10, 3, vars.FEEDR1[0]);
                    writer.F(10, 3, vars.TBB[0]);
                    writer.F(10, 3, vars.TSBB[0]);
                    writer.F(10, 3, vars.VCSBE[0]);
                    writer.NextLine();
                    writer.Write("      NKB   Flaeche     Hoehe    Absink     Index");
                    writer.NextLine();
                    // The first 10 columns of this line stay empty; Read skips them with X(10).
                    writer.X(10);
                    writer.F(10, 3, vars.ANACHB[0]);
                    writer.F(10, 3, vars.HNACHB[0]);
                    writer.F(10, 3, vars.DAI[0]);
                    writer.F(10, 3, vars.ISV[0]);
                    writer.NextLine();
                    writer.Write("    Filter        TS         P     NH4-N");
                    writer.NextLine();
                    // NFILTR and NTROPF are single values, not stage arrays, but they take the
                    // first 10 columns of their lines like the stage-0 switches.
                    writer.I(10, vars.NFILTR);
                    writer.F(10, 3, vars.FFILTS[0]);
                    writer.F(10, 3, vars.FFILTP[0]);
                    writer.F(10, 3, vars.FFILTN[0]);
                    writer.NextLine();
                    writer.Write("        TK   Flaeche     Hoehe   Bewuchs Feststoff       NO3");
                    writer.NextLine();
                    writer.I(10, vars.NTROPF);
                    writer.F(10, 3, vars.ATROPF[0]);
                    writer.F(10, 3, vars.HTROPF[0]);
                    writer.F(10, 3, vars.ARTK[0]);
                    writer.F(10, 3, vars.TSABTK[0]);
                    writer.F(10, 3, vars.DENITK[0]);
                    writer.NextLine();
                }
            }
            catch (Exception ex)
            {
                // Any exception while opening or writing is caught here, so callers only see the
                // false result and the message.
                Meldungen.Add(Properties.Resources.MsgTypFehler, "Fehler beim Lesen der gespar Datei (" + file + ")" + Environment.NewLine + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// bImport true keeps MITPFB as read. False converts the old codes 1, 2 and 3 into ARTPFB
        /// 0, 1 and 2 with MITPFB 1.
        /// </summary>
        public bool Read(Vars vars, string file, bool bImport)
        {
            try
            {
                // The file is decoded with Encoding.Default, the same encoding ParGeneral uses for
                // gespar.
                using (FortranReaderMitException reader = new FortranReaderMitException(file, Encoding.Default))
                {
                    Console.WriteLine("Lesen der Kläranlagendaten aus " + vars.INPGDT);

                    // Only a file whose first seven characters are exactly "GESIM 4" is accepted.
                    string datei = reader.A(7);
                    if (String.Compare(datei, "GESIM 4") != 0)
                    {
                        // Nothing has been read into vars yet, so a wrong tag leaves vars
                        // unchanged.
                        Meldungen.Add(Properties.Resources.MsgTypFehler, "Keine 'GESIM 4' Datei (" + vars.INPGDT + ")");
                        return false;
                    }

                    // Each value line comes after a header text line, so two NextLine calls move
                    // from one value line to the next.
                    reader.NextLine();
                    // Header lines are never compared, so only the order of lines matters to Read,
                    // not their wording.
                    reader.NextLine();
                    vars.FBTS = reader.F(10, 2);
                    reader.NextLine();
                    reader.NextLine();
                    vars.NVORKB = reader.I(10);
                    vars.AVORKB[0] = reader.F(10, 3);
                    vars.HVORKB[0] = reader.F(10, 3);
                    reader.NextLine();
                    reader.NextLine();
                    vars.QVORKB[0] = reader.F(10, 3);
                    vars.ASUBST[0] = reader.F(10, 3);
                    vars.HSUBST[0] = reader.F(10, 3);
                    vars.FQUEBW[0] = reader.F(10, 3);
                    vars.FBUEBW[0] = reader.F(10, 3);
                    vars.ARHF1[0] = reader.F(10, 3);
                    reader.NextLine();
                    reader.NextLine();
                    // A file made by Write holds 0 or ARTPFB + 1 here. With bImport false, codes 1
                    // to 3 turn back into ARTPFB 0 to 2 with MITPFB 1, and a stored 0 stays MITPFB
                    // 0.
                    vars.MITPFB[0] = reader.I(10);
                    vars.FLUPF[0] = reader.F(10, 3);
                    vars.BETAPF[0] = reader.F(10, 3);
                    vars.HKP[0] = reader.F(10, 3);

                    // ALTE DATEN UMRECHNEN
                    if (!bImport)
                    {
                        // Other MITPFB values are left unchanged, and ARTPFB is not set for them.
                        if (vars.MITPFB[0] == 1)
                        {
                            vars.ARTPFB[0] = 0;
                            vars.MITPFB[0] = 1;
                        }
                        else if (vars.MITPFB[0] == 2)
                        {
                            // For example, a stored 2 becomes ARTPFB 1 and MITPFB 1, and Write
                            // stores it again as 1 + 1 = 2.
                            vars.ARTPFB[0] = 1;
                            vars.MITPFB[0] = 1;
                        }
                        else if (vars.MITPFB[0] == 3)
                        {
                            vars.ARTPFB[0] = 2;
                            vars.MITPFB[0] = 1;
                        }
                    }

                    reader.NextLine();
                    reader.NextLine();
                    vars.MITNTB[0] = reader.I(10);
                    vars.FBNH4N = reader.F(10, 3);
                    vars.ARHF2[0] = reader.F(10, 3);
                    vars.STERBR[0] = reader.F(10, 3);
                    vars.MYMAXN[0] = reader.F(10, 3);
                    vars.HKS[0] = reader.F(10, 3);
                    vars.ORGNEC[0] = reader.F(10, 3);
                    reader.NextLine();
                    reader.NextLine();
                    // MITDNB and VOLFAK share one value line. VOLFAK[0] is the factor that Ntb and
                    // Ntb1 use as (1 − VOLFAK) for stage j.
                    vars.MITDNB[0] = reader.I(10);
                    vars.VOLFAK[0] = reader.F(10, 3);
                    reader.NextLine();
                    reader.NextLine();
                    vars.TEMP[0] = reader.F(10, 3);
                    vars.JTEMP[0] = reader.I(10);
                    // The twelve monthly factors, each 6 characters wide, follow TEMP and JTEMP on
                    // the same line and fill months 0 to 11 of stage 0 in file order.
                    for (int _is = 0; _is < 12; _is++)
                        vars.TEMPM[_is, 0] = reader.F(6, 3);
                    reader.NextLine();
                    reader.NextLine();
                    vars.FEEDR1[0] = reader.F(10, 3);
                    vars.TBB[0] = reader.F(10, 3);
                    vars.TSBB[0] = reader.F(10, 3);
                    vars.VCSBE[0] = reader.F(10, 3);
                    reader.NextLine();
                    reader.NextLine();
                    // The text in the skipped 10 columns is not checked, so anything written there
                    // is ignored.
                    reader.X(10);
                    vars.ANACHB[0] = reader.F(10, 3);
                    vars.HNACHB[0] = reader.F(10, 3);
                    vars.DAI[0] = reader.F(10, 3);
                    vars.ISV[0] = reader.F(10, 3);
                    reader.NextLine();
                    reader.NextLine();
                    vars.NFILTR = reader.I(10);
                    vars.FFILTS[0] = reader.F(10, 3);
                    vars.FFILTP[0] = reader.F(10, 3);
                    vars.FFILTN[0] = reader.F(10, 3);
                    reader.NextLine();
                    reader.NextLine();
                    vars.NTROPF = reader.I(10);
                    vars.ATROPF[0] = reader.F(10, 3);
                    vars.HTROPF[0] = reader.F(10, 3);
                    vars.ARTK[0] = reader.F(10, 3);
                    vars.TSABTK[0] = reader.F(10, 3);
                    // DENITK ends the last value line. No NextLine follows, and the using block
                    // closes the reader before true is returned.
                    vars.DENITK[0] = reader.F(10, 3);
                }
            }
            catch (Exception ex)
            {
                // Any parse or I/O error is reported and returns false. Fields read before the
                // error remain in vars.
                Meldungen.Add(Properties.Resources.MsgTypFehler, "Fehler beim Lesen der gespar Datei (" + file + ")" + Environment.NewLine + ex.Message);
                return false;
            }

            return true;
        }
    }
}
