/*
 * Writes the results of one dry-weather day, held in Vars, to two files in the input directory: a
 * fixed-width text report named by OUTGLS and a CSV file with the same name and a .csv extension.
 * Write calls the report writer, then the CSV writer, and only afterwards zeroes the outflow,
 * overflow, nitrate, sludge production and solids values that both writers read. Both writers
 * derive the same figures independently. Outflow loads are BSUMAB plus BUEB, concentrations in
 * mg/l are load divided by volume times 1000, and the inflow N load is split into NH4-N and
 * organic N by FBNH4N. A final block on solids, sludge production and sludge age is repeated once
 * for each n below NSUBST.
 */
namespace evdania.Gesim.Core
{
   using System;
   using System.IO;
   using System.Text;
   using Evdania.IO;

   /// <summary>
   /// Holds no instance state. Every method is static and works on the Vars object passed in; all
   /// of them read it, and Write also clears parts of it.
   /// </summary>
   internal class KaOut2
   {
      /// <summary>
      /// Kurzer Begleitstrich für die Beschriftung einer Berechnungsergebnistabelle.
      /// </summary>
      private const string KURZDOPPELLINIE = " =========================";

      /// <summary>
      /// Doppelter Abschlussstrich (lang) für die Beschriftung einer Berechnungsergebnistabelle.
      /// </summary>
      private const string LANGEDOPPELLINIE = " ===============================================";

      /// <summary>
      /// Einfacher Abschlussstrich (kurz) für die Beschriftung einer Berechnungsergebnistabelle.
      /// </summary>
      private const string KURZEINFACHLINIE = " -----------------------------------------";

      /// <summary>
      /// Einfacher Abschlussstrich (lang) für die Beschriftung einer Berechnungsergebnistabelle.
      /// </summary>
      private const string LANGEINFACHLINIE = " ------------------------------------------------------------------------------------------------------------------------------";

      /// <summary>
      /// Erstellt die Ausgabedatei eines Tertiärtankberechnungslaufes.
      /// </summary>
      /// <param name="vars">Zentrales Datenobjekt.</param>
      /// <param name="directory">Verzeichnis der Eingabedatei.</param>
      public static void Write(Vars vars, string directory)
      {
         // The text report is written first. Both calls read the Vars fields that are reset below,
         // so they must run before the resets or they would output zeros.
         WriteFormatierteAusgabe(vars, directory);
         WriteCSV(vars, directory);

         // Clears column 0 of all six rows of BUEB and BSUMAB. These are the overflow and summed
         // outflow loads whose sums form every outflow figure in both files.
         for (int i = 0; i < 6; i++)
         {
            vars.BUEB[i, 0] = 0;
            vars.BSUMAB[i, 0] = 0;
         }

         // Zeroes the outflow and overflow volumes, the nitrate outflow load, the sludge
         // production USCS/USNS/USPS and the solids TSCS/TSNS/TSPS. XMC, XMN, XMP, CZUMAX, CABMAX
         // and CNOMAX are left unchanged.
         vars.QSUMAB[0] = 0;
         vars.QUEB[0] = 0;
         vars.NO3NES[0] = 0;
         vars.USCS = 0;
         vars.USNS = 0;
         vars.USPS = 0;
         vars.TSCS = 0;
         vars.TSNS = 0;
         vars.TSPS = 0;
      }

      /// <summary>
      /// Erstellt die CSV-Ausgabedatei eines Tertiärtankberechnungslaufes.
      /// </summary>
      /// <param name="vars">Zentrales Datenobjekt.</param>
      /// <param name="directory">Verzeichnis der Eingabedatei.</param>
      public static void WriteCSV(Vars vars, string directory)
      {
         // totalFrachtZu first holds the inflow total-N load and is later reused for the inflow
         // total-N concentration.
         double gesamtMittel;
         double gesamtKonz;
         double ablaufMenge;
         double uebFrachtNH4N;
         double totalFrachtZu;

         // The six slots follow the substance index of the Vars arrays, as read from the column
         // each slot is written under: 0 BSB, 1 CSB, 2 organic N, 3 phosphorus, 4 NH4-N. Slot 5 is
         // written only from CZUMAX and CABMAX, under Nges.
         double[] ablaufMittel = new double[6];
         double[] ablaufKonz = new double[6];
         double[] uebabMittel = new double[6];
         double[] zulaufMittel = new double[6];

         // Path.ChangeExtension swaps an existing extension or appends one. An OUTGLS of "run.out"
         // therefore gives "run.csv", placed in the same directory as the text report.
         var file = Path.ChangeExtension(vars.OUTGLS, "csv");
         using (var writer = new CSVWriterEx(Path.Combine(directory, file), true, Encoding.UTF8))
         {
            writer.Write("TROCKENWETTERFRACHTEN");
            writer.NextLine();
            writer.Write("Herkunft, Q [cbm/d], BSB [kg/d], CSB [kg/d], PHOSPHOR [kg/d], NH4-N [kg/d], ORG-N [kg/d], NO3-N [kg/d],Nges [kg/d]");
            writer.NextLine();

            // nD is the second argument to every numeric Write below. It stays 2 for the load and
            // concentration rows and is set to 0 before the solids block.
            int nD = 2;
            // Columns follow the header order, not the index order, so BDRY[3] (phosphorus) comes
            // before the N columns.
            writer.Write(Properties.Resources.Zulauf);
            writer.Write(vars.QDRY, nD);
            writer.Write(vars.BDRY[0], nD);
            writer.Write(vars.BDRY[1], nD);
            writer.Write(vars.BDRY[3], nD);
            // The inflow N load BDRY[2] is split by the fraction FBNH4N. For example, 100 kg/d
            // with FBNH4N 0.6 gives 60 kg/d NH4-N and 40 kg/d organic N, and their sum, the full
            // BDRY[2], is written as Nges.
            writer.Write(vars.FBNH4N * vars.BDRY[2], nD);
            writer.Write((1 - vars.FBNH4N) * vars.BDRY[2], nD);
            // The inflow has no nitrate, so the NO3-N column gets a constant 0.
            writer.Write(0);
            writer.Write(totalFrachtZu = vars.BDRY[2], nD);
            writer.NextLine();

            // Outflow volume and loads combine the treated outflow (QSUMAB, BSUMAB) with the
            // overflow (QUEB, BUEB), all taken from column 0.
            ablaufMenge = vars.QSUMAB[0] + vars.QUEB[0];
            for (int k = 0; k < 6; k++)
            {
               ablaufMittel[k] = vars.BSUMAB[k, 0] + vars.BUEB[k, 0];
            }

            // Total N outflow adds NH4-N (slot 4), nitrate and organic N (slot 2). For example, 20
            // + 15 + 5 = 40 kg/d.
            gesamtMittel = ablaufMittel[4] + vars.NO3NES[0] + ablaufMittel[2];
            writer.Write(Properties.Resources.Ablauf);
            writer.Write(ablaufMenge, nD);
            writer.Write(ablaufMittel[0], nD);
            writer.Write(ablaufMittel[1], nD);
            writer.Write(ablaufMittel[3], nD);
            writer.Write(ablaufMittel[4], nD);
            writer.Write(ablaufMittel[2], nD);
            writer.Write(vars.NO3NES[0], nD);
            writer.Write(gesamtMittel, nD);
            writer.NextLine();

            uebFrachtNH4N = vars.BUEB[4, 0];

            nD = 2;
            writer.Write("TROCKENWETTERKONZENTRATIONEN");
            writer.NextLine();
            writer.Write("Herkunft, BSB [mg/l], CSB [mg/l], PHOSPHOR [mg/l], NH4-N [mg/l], ORG-N [mg/l], NO3-N [mg/l], Nges [mg/l]");
            writer.NextLine();

            // A load in kg/d divided by cbm/d gives kg/cbm, and times 1000 gives mg/l: 90 kg/d
            // over 3000 cbm/d gives 30 mg/l. A QDRY of 0 yields infinity or NaN in double
            // arithmetic rather than an exception.
            totalFrachtZu = vars.BDRY[2] / vars.QDRY * 1000;

            // Slot 2 gets only the organic share (1 - FBNH4N) of the N load, and slot 4 below gets
            // the NH4-N share. Slots 0, 1 and 3 are plain load over volume.
            for (int l = 0; l < 4; l++)
            {
               if (l == 2)
               {
                  zulaufMittel[l] = ((1 - vars.FBNH4N) * vars.BDRY[l]) / vars.QDRY * 1000;
               }
               else
               {
                  zulaufMittel[l] = vars.BDRY[l] / vars.QDRY * 1000;
               }
            }

            zulaufMittel[4] = vars.FBNH4N * vars.BDRY[2] / vars.QDRY * 1000;

            writer.Write(Properties.Resources.ZulaufTagesmittel);
            writer.Write(zulaufMittel[0], nD);
            writer.Write(zulaufMittel[1], nD);
            writer.Write(zulaufMittel[3], nD);
            writer.Write(zulaufMittel[4], nD);
            writer.Write(zulaufMittel[2], nD);
            writer.Write(0);
            writer.Write(totalFrachtZu, nD);
            writer.NextLine();

            // The combined outflow loads serve as the numerators of the outflow concentrations
            // that follow.
            for (int m = 0; m < 6; m++)
            {
               ablaufMittel[m] = vars.BSUMAB[m, 0] + vars.BUEB[m, 0];
            }

            for (int n = 0; n < 6; n++)
            {
               // Daily mean outflow concentrations in mg/l, obtained from the outflow loads and
               // the total outflow volume.
               ablaufKonz[n] = ablaufMittel[n] / ablaufMenge * 1000;
            }

            // Total N concentration uses the same three terms as gesamtMittel, divided by the
            // combined volume ablaufMenge.
            gesamtKonz = (ablaufMittel[4] + ablaufMittel[2] + vars.NO3NES[0]) / ablaufMenge * 1000;
            writer.Write(Properties.Resources.AblaufTagesmittel);
            writer.Write(ablaufKonz[0], nD);
            writer.Write(ablaufKonz[1], nD);
            writer.Write(ablaufKonz[3], nD);
            writer.Write(ablaufKonz[4], nD);
            writer.Write(ablaufKonz[2], nD);
            // The nitrate concentration is computed inline because NO3NES is not part of the
            // six-slot arrays.
            writer.Write(vars.NO3NES[0] / ablaufMenge * 1000, nD);
            writer.Write(gesamtKonz, nD);
            writer.NextLine();

            // Overflow concentrations are only formed when the overflow volume reaches 0.001
            // cbm/d, which keeps a zero or near-zero QUEB out of the divisor.
            if (vars.QUEB[0] >= 0.001)
            {
               gesamtKonz = vars.BUEB[4, 0] / vars.QUEB[0] * 1000;
               for (int n = 0; n < 6; n++)
               {
                  uebabMittel[n] = vars.BUEB[n, 0] / vars.QUEB[0] * 1000;
               }
            }

            writer.Write(Properties.Resources.ZULAUFTAGESSPITZE);
            // Peak values in CZUMAX are scaled by 1000 to the mg/l of the header, so 0.035 becomes
            // 35. Slot 5 goes under Nges.
            writer.Write(vars.CZUMAX[0] * 1000, nD);
            writer.Write(vars.CZUMAX[1] * 1000, nD);
            writer.Write(vars.CZUMAX[3] * 1000, nD);
            writer.Write(vars.CZUMAX[4] * 1000, nD);
            writer.Write(vars.CZUMAX[2] * 1000, nD);
            // The inflow peak row again puts 0 in the NO3-N column, this time passed as a double
            // together with nD.
            writer.Write(0d, nD);
            writer.Write(vars.CZUMAX[5] * 1000, nD);
            writer.NextLine();

            writer.Write(Properties.Resources.ABLAUFTAGESSPITZE);
            writer.Write(vars.CABMAX[0] * 1000, nD);
            writer.Write(vars.CABMAX[1] * 1000, nD);
            writer.Write(vars.CABMAX[3] * 1000, nD);
            writer.Write(vars.CABMAX[4] * 1000, nD);
            writer.Write(vars.CABMAX[2] * 1000, nD);
            // The outflow peak row fills NO3-N from CNOMAX, a separate scalar, scaled by 1000 like
            // the other peaks.
            writer.Write(vars.CNOMAX * 1000, nD);
            writer.Write(vars.CABMAX[5] * 1000, nD);
            writer.NextLine();

            // Solids, sludge production and sludge age are passed with 0 instead of 2.
            nD = 0;
            // The block is written once for each n below NSUBST. Only MITNTB[n] depends on n; the
            // solids and sludge values are the same scalars on every pass.
            for (int n = 0; n < vars.NSUBST; n++)
            {
               writer.Write("TROCKENSUBSTANZGEHALT IM BELEBUNGSBECKEN BZW. NACHKLAERBECKEN");
               writer.NextLine();
               writer.Write("Herkunft, TSc [kg], TSn [kg], TSp [kg], TSges [kg]");
               writer.NextLine();
               writer.Write(Properties.Resources.Belebungsbecken);
               // Activated-tank solids come from TSCS/TSNS/TSPS and final-clarifier solids from
               // XMC/XMN/XMP. The fourth column of each row is the sum of the three.
               writer.Write(vars.TSCS, nD);
               writer.Write(vars.TSNS, nD);
               writer.Write(vars.TSPS, nD);
               writer.Write(vars.TSCS + vars.TSNS + vars.TSPS, nD);
               writer.NextLine();

               writer.Write(Properties.Resources.Nacklaerbecken);
               writer.Write(vars.XMC, nD);
               writer.Write(vars.XMN, nD);
               writer.Write(vars.XMP, nD);
               writer.Write(vars.XMC + vars.XMN + vars.XMP, nD);
               writer.NextLine();

               writer.Write("SCHLAMMPRODUKTION IM BELEBUNGSBECKEN");
               writer.NextLine();
               writer.Write("USc [kg/d], USn [kg/d], USp [kg/d], USges [kg/d]");
               writer.NextLine();
               writer.Write(vars.USCS, nD);
               writer.Write(vars.USNS, nD);
               writer.Write(vars.USPS, nD);
               writer.Write(vars.USCS + vars.USNS + vars.USPS, nD);
               writer.NextLine();

               writer.Write("SCHLAMMALTER IM BELEBUNGSBECKEN");
               writer.NextLine();
               writer.Write("TC [d], TN [d]");
               writer.NextLine();
               // Sludge age is solids mass over daily production, e.g. 3000 kg / 300 kg/d = 10 d,
               // and a production of 0 gives infinity or NaN. The TN column is written only when
               // MITNTB[n] is 1; otherwise only TC is written.
               if (vars.MITNTB[n] == 1)
               {
                  writer.Write(vars.TSCS / vars.USCS, nD);
                  writer.Write(vars.TSNS / vars.USNS, nD);
               }
               else
               {
                  writer.Write(vars.TSCS / vars.USCS, nD);
               }

               writer.NextLine();
            }
         }
      }

      /// <summary>
      /// Erstellt eine formatierten Ausgabedatei eines Tertiärtankberechnungslaufes.
      /// </summary>
      /// <param name="vars">Zentrales Datenobjekt.</param>
      /// <param name="directory">Verzeichnis der Eingabedatei.</param>
      public static void WriteFormatierteAusgabe(Vars vars, string directory)
      {
         // Here totalFrachtZu is an int holding the rounded inflow N load, and the inflow N
         // concentration goes to totalKonzZu instead.
         double gesamtMittel;
         double gesamtKonz;
         double ablaufMenge;
         double uebFrachtNges;
         double totalKonzZu;
         int totalFrachtZu;

         double[] ablaufMittel = new double[6];
         double[] ablaufKonz = new double[6];
         double[] uebabMittel = new double[6];
         double[] zulaufMittel = new double[6];

         // Math.Round rounds halves to even by default, so 12.5 becomes 12 and 13.5 becomes 14.
         // The other load columns format their doubles with F0 instead.
         totalFrachtZu = (int)System.Math.Round(vars.BDRY[2]);
         // The report goes to the directory joined with OUTGLS, the same name the CSV writer
         // derives its file name from.
         using (var writer = new CSVWriter(Path.Combine(directory, vars.OUTGLS), true, System.Text.Encoding.UTF8))
         {
            writer.WriteLine(" - GESAMTEMISSION - ");
            writer.NextLine();
            writer.NextLine();

            writer.WriteLine(" ERGEBNISSE EINES TROCKENTAGES");
            writer.WriteLine(KURZDOPPELLINIE);

            writer.NextLine();
            writer.NextLine();

            writer.WriteLine(" TROCKENWETTERFRACHTEN");
            writer.NextLine();
            writer.WriteLine(LANGEINFACHLINIE);
            writer.WriteLine("                                      Q           BSB         CSB    PHOSPHOR       NH4-N       ORG-N       NO3-N        Nges");
            writer.WriteLine(LANGEINFACHLINIE);
            writer.WriteLine("                                   [cbm/d]      [kg/d]      [kg/d]      [kg/d]      [kg/d]      [kg/d]      [kg/d]      [kg/d]");
            writer.WriteLine(LANGEINFACHLINIE);
            // Each value is right-aligned in a 12-character field with no decimals ({0,12:F0}),
            // and the padded label keeps the numbers under the header columns. For example, 3000
            // is written as eight spaces followed by 3000.
            writer.WriteLine(" ZULAUF                       " + string.Format("{0,12:F0}", vars.QDRY) + string.Format("{0,12:F0}", vars.BDRY[0]) + string.Format("{0,12:F0}", vars.BDRY[1]) +
                string.Format("{0,12:F0}", vars.BDRY[3]) + string.Format("{0,12:F0}", vars.FBNH4N * vars.BDRY[2]) + string.Format("{0,12:F0}", (1 - vars.FBNH4N) * vars.BDRY[2]) +
                string.Format("{0,12:F0}", 0) + string.Format("{0,12:F0}", totalFrachtZu));
            // This repeats the combination of treated outflow and overflow used in WriteCSV,
            // giving the same volume and loads.
            ablaufMenge = vars.QSUMAB[0] + vars.QUEB[0];

            for (int k = 0; k < 6; k++)
            {
               ablaufMittel[k] = vars.BSUMAB[k, 0] + vars.BUEB[k, 0];
            }

            // Nges of the outflow row is NH4-N plus nitrate plus organic N, the same sum as in the
            // CSV.
            gesamtMittel = ablaufMittel[4] + vars.NO3NES[0] + ablaufMittel[2];
            writer.WriteLine(" ABLAUF");
            writer.WriteLine("          GESAMT (KA)         " + string.Format("{0,12:F0}", ablaufMenge) + string.Format("{0,12:F0}", ablaufMittel[0]) +
                               string.Format("{0,12:F0}", ablaufMittel[1]) + string.Format("{0,12:F0}", ablaufMittel[3]) + string.Format("{0,12:F0}", ablaufMittel[4]) +
                               string.Format("{0,12:F0}", ablaufMittel[2]) + string.Format("{0,12:F0}", vars.NO3NES[0]) + string.Format("{0,12:F0}", gesamtMittel));

            // The last overflow column holds the NH4-N plus organic N overflow load (BUEB[4,0] +
            // BUEB[2,0]) as its total-N value.
            uebFrachtNges = vars.BUEB[4, 0] + vars.BUEB[2, 0];

            // The overflow volume is taken from QUEB[0], the same value the total outflow volume
            // above uses.
            writer.WriteLine("   davon  UEBERLAUF (KA)      " + string.Format("{0,12:F0}", vars.QUEB[0]) + string.Format("{0,12:F0}", vars.BUEB[0, 0]) +
                string.Format("{0,12:F0}", vars.BUEB[1, 0]) + string.Format("{0,12:F0}", vars.BUEB[3, 0]) + string.Format("{0,12:F0}", vars.BUEB[4, 0]) +
                string.Format("{0,12:F0}", vars.BUEB[2, 0]) + string.Format("{0,12:F0}", 0) + string.Format("{0,12:F0}", uebFrachtNges));

            writer.NextLine();
            writer.NextLine();

            writer.WriteLine(" TROCKENWETTERKONZENTRATIONEN");
            writer.WriteLine(LANGEINFACHLINIE);
            writer.NextLine();
            writer.WriteLine(LANGEINFACHLINIE);
            writer.WriteLine("                                                  BSB         CSB    PHOSPHOR       NH4-N       ORG-N       NO3-N        Nges");
            writer.WriteLine(LANGEINFACHLINIE);
            writer.WriteLine("                                                [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]      [mg/l]");
            writer.WriteLine(LANGEINFACHLINIE);
            writer.NextLine();

            // Uses the same mg/l conversion and NH4-N/organic split as in WriteCSV, but the values
            // are printed with two decimals ({0,12:F2}).
            totalKonzZu = vars.BDRY[2] / vars.QDRY * 1000;

            for (int l = 0; l < 4; l++)
            {
               if (l == 2)
               {
                  zulaufMittel[l] = ((1 - vars.FBNH4N) * vars.BDRY[l]) / vars.QDRY * 1000;
               }
               else
               {
                  zulaufMittel[l] = vars.BDRY[l] / vars.QDRY * 1000;
               }
            }

            zulaufMittel[4] = vars.FBNH4N * vars.BDRY[2] / vars.QDRY * 1000;

            writer.WriteLine(" ZULAUF - TAGESMITTEL                     " + string.Format("{0,12:F2}", zulaufMittel[0]) + string.Format("{0,12:F2}", zulaufMittel[1]) +
           string.Format("{0,12:F2}", zulaufMittel[3]) + string.Format("{0,12:F2}", zulaufMittel[4]) + string.Format("{0,12:F2}", zulaufMittel[2]) +
           string.Format("{0,12:F2}", 0) + string.Format("{0,12:F2}", totalKonzZu));

            writer.WriteLine(" ABLAUF - TAGESMITTEL");

            for (int m = 0; m < 6; m++)
            {
               ablaufMittel[m] = vars.BSUMAB[m, 0] + vars.BUEB[m, 0];
            }

            // An ablaufMenge of zero gives infinity or NaN here, because double division does not
            // throw.
            for (int n = 0; n < 6; n++)
            {
               ablaufKonz[n] = ablaufMittel[n] / ablaufMenge * 1000;
            }

            gesamtKonz = (ablaufMittel[4] + ablaufMittel[2] + vars.NO3NES[0]) / ablaufMenge * 1000;
            writer.WriteLine("          GESAMT (KA)                     " + string.Format("{0,12:F2}", ablaufKonz[0]) + string.Format("{0,12:F2}", ablaufKonz[1]) +
           string.Format("{0,12:F2}", ablaufKonz[3]) + string.Format("{0,12:F2}", ablaufKonz[4]) + string.Format("{0,12:F2}", ablaufKonz[2]) +
           string.Format("{0,12:F2}", vars.NO3NES[0] / ablaufMenge * 1000) + string.Format("{0,12:F2}", gesamtKonz));
            writer.NextLine();

            // The overflow concentration row appears only when QUEB is at least 0.001 cbm/d. Its
            // total N is NH4-N plus organic N over the overflow volume, and its NO3-N column is a
            // fixed 0.
            if (vars.QUEB[0] >= 0.001)
            {
               gesamtKonz = (vars.BUEB[4, 0] + vars.BUEB[2, 0]) / vars.QUEB[0] * 1000;
               for (int n = 0; n < 6; n++)
               {
                  uebabMittel[n] = vars.BUEB[n, 0] / vars.QUEB[0] * 1000;
               }

               writer.WriteLine("   davon  UEBERLAUF (KA)                  " + string.Format("{0,12:F2}", uebabMittel[0]) + string.Format("{0,12:F2}", uebabMittel[1]) + string.Format("{0,12:F2}", uebabMittel[3]) +
                 string.Format("{0,12:F2}", uebabMittel[4]) + string.Format("{0,12:F2}", uebabMittel[2]) + string.Format("{0,12:F2}", 0) + string.Format("{0,12:F2}", gesamtKonz));
            }

            // Peak concentrations are scaled by 1000 to mg/l and keep the header column order,
            // with slot 5 under Nges.
            writer.WriteLine(" ZULAUF - TAGESSPITZE                     " + string.Format("{0,12:F2}", vars.CZUMAX[0] * 1000) + string.Format("{0,12:F2}", vars.CZUMAX[1] * 1000) +
              string.Format("{0,12:F2}", vars.CZUMAX[3] * 1000) + string.Format("{0,12:F2}", vars.CZUMAX[4] * 1000) + string.Format("{0,12:F2}", vars.CZUMAX[2] * 1000) +
              string.Format("{0,12:F2}", 0) + string.Format("{0,12:F2}", vars.CZUMAX[5] * 1000));

            writer.WriteLine(" ABLAUF - TAGESSPITZE                     " + string.Format("{0,12:F2}", vars.CABMAX[0] * 1000) + string.Format("{0,12:F2}", vars.CABMAX[1] * 1000) +
              string.Format("{0,12:F2}", vars.CABMAX[3] * 1000) + string.Format("{0,12:F2}", vars.CABMAX[4] * 1000) + string.Format("{0,12:F2}", vars.CABMAX[2] * 1000) +
              string.Format("{0,12:F2}", vars.CNOMAX * 1000) + string.Format("{0,12:F2}", vars.CABMAX[5] * 1000));

            // Printed directly under the two peak rows as the qualifier that applies to them.
            writer.WriteLine("   (OHNE UEBERLAUF)");
            writer.NextLine();
            writer.NextLine();

            writer.WriteLine(" ERGEBNISSE EINES TROCKENTAGES (FORTSETZUNG)");
            writer.WriteLine(KURZDOPPELLINIE);

            // Repeated once for each n below NSUBST, as in the CSV. Only the volumes VSUBST[n],
            // ANACHB[n], HNACHB[n] and the flag MITNTB[n] vary with n.
            for (int n = 0; n < vars.NSUBST; n++)
            {
               writer.WriteLine(" TROCKENSUBSTANZ-GEHALT IM BELEBUNGSBECKEN BZW. NACHKLAERBECKEN");
               writer.WriteLine(LANGEINFACHLINIE);
               writer.WriteLine("              BELEBUNGSBECKEN               I              NACHKLAERBECKEN");
               writer.WriteLine("       TSc       TSn       TSp     TSges    I       TSc       TSn       TSp     TSges");
               writer.WriteLine(LANGEINFACHLINIE);
               writer.WriteLine("       [kg]      [kg]      [kg]      [kg]   I       [kg]      [kg]      [kg]      [kg]");
               writer.WriteLine("   [kg/cbm]  [kg/cbm]  [kg/cbm]  [kg/cbm]   I   [kg/cbm]  [kg/cbm]  [kg/cbm]  [kg/cbm]");
               writer.WriteLine(LANGEINFACHLINIE);
               // The first value line gives masses in kg ({0,10:F0}); the "I" separates the
               // activated tank from the final clarifier, matching the header lines.
               writer.WriteLine(" " + string.Format("{0,10:F0}", vars.TSCS) + string.Format("{0,10:F0}", vars.TSNS) + string.Format("{0,10:F0}", vars.TSPS) + string.Format("{0,10:F0}", vars.TSCS + vars.TSNS + vars.TSPS) + "   I " + string.Format("{0,10:F0}", vars.XMC) + string.Format("{0,10:F0}", vars.XMN) + string.Format("{0,10:F0}", vars.XMP) + string.Format("{0,10:F0}", vars.XMC + vars.XMN + vars.XMP));
               writer.WriteLine("                                            I");
               // The second line divides the same masses by volumes to give kg/cbm with three
               // decimals. Activated-tank values are divided by VSUBST[n] and clarifier values by
               // ANACHB[n] * HNACHB[n]; for example, 3000 kg over 1500 cbm is 2.000.
               writer.WriteLine(" " + string.Format("{0,10:F3}", vars.TSCS / vars.VSUBST[n]) + string.Format("{0,10:F3}", vars.TSNS / vars.VSUBST[n]) + string.Format("{0,10:F3}", vars.TSPS / vars.VSUBST[n]) + string.Format("{0,10:F3}", (vars.TSCS + vars.TSNS + vars.TSPS) / vars.VSUBST[n]) + "   I " + string.Format("{0,10:F3}", vars.XMC / (vars.ANACHB[n] * vars.HNACHB[n])) + string.Format("{0,10:F3}", vars.XMN / (vars.ANACHB[n] * vars.HNACHB[n])) + string.Format("{0,10:F3}", vars.XMP / (vars.ANACHB[n] * vars.HNACHB[n])) + string.Format("{0,10:F3}", (vars.XMC + vars.XMN + vars.XMP) / (vars.ANACHB[n] * vars.HNACHB[n])));
               writer.NextLine();
               writer.NextLine();

               writer.WriteLine(" SCHLAMMPRODUKTION IM BELEBUNGSBECKEN");
               writer.NextLine();
               writer.WriteLine(KURZEINFACHLINIE);
               writer.WriteLine("       USc       USn       USp     USges");
               writer.WriteLine(KURZEINFACHLINIE);
               writer.WriteLine("     [kg/d]    [kg/d]    [kg/d]    [kg/d]");
               writer.WriteLine(KURZEINFACHLINIE);
               // Daily sludge production per fraction, plus their sum, in 10-character fields
               // without decimals.
               writer.WriteLine(" " + string.Format("{0,10:F0}", vars.USCS) + string.Format("{0,10:F0}", vars.USNS) + string.Format("{0,10:F0}", vars.USPS) + string.Format("{0,10:F0}", vars.USCS + vars.USNS + vars.USPS));
               writer.NextLine();
               writer.NextLine();
               writer.NextLine();

               writer.WriteLine(" SCHLAMMALTER IM BELEBUNGSBECKEN");
               writer.NextLine();
               writer.WriteLine(KURZEINFACHLINIE);
               writer.WriteLine("        TC        TN");
               writer.WriteLine(KURZEINFACHLINIE);
               writer.WriteLine("        [d]       [d]");
               writer.WriteLine(KURZEINFACHLINIE);
               // Sludge age is mass over daily production, as in the CSV, e.g. 3000 / 300 = 10
               // days. The TN value is added only when MITNTB[n] is 1.
               if (vars.MITNTB[n] == 1)
               {
                  writer.WriteLine(" " + string.Format("{0,10:F0}", vars.TSCS / vars.USCS) + string.Format("{0,10:F0}", vars.TSNS / vars.USNS));
               }
               else
               {
                  writer.WriteLine(" " + string.Format("{0,10:F0}", vars.TSCS / vars.USCS));
               }

               writer.NextLine();
               writer.NextLine();
               writer.NextLine();
            }
         }
      }
   }
}
