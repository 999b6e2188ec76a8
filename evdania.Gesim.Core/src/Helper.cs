using System;
using Evdania.IO;

namespace evdania.Gesim.Core
{
    /// <summary>
    /// Summary description for Helper. GeSim Helper ...
    /// </summary>
    class Helper
    {
        /// <summary>
        /// Berechnet die Anzahl der Tage zwischen zwei Tagen
        /// </summary>
        /// <param name="iDat1"></param>
        /// <param name="iDat2"></param>
        /// <returns></returns>
        public static int DATCOM(int[] iDat1, int[] iDat2)
        {
            // Arrays are ordered day, month, year. The time of day is ignored.
            DateTime d1 = new DateTime(iDat1[2], iDat1[1], iDat1[0]);
            DateTime d2 = new DateTime(iDat2[2], iDat2[1], iDat2[0]);
            return (int)((d2 - d1).TotalDays);
        }

        public static int DATCOMY(int[] iDat1, int[] iDat2)
        {
            // Only the difference of the years, independent of day and month.
            return iDat2[2] - iDat1[2];
        }

        /// <summary>
        /// Addiert Tage, Std. und Min. zu Datum iDat dazu
        /// </summary>
        /// <param name="iDat"></param>
        /// <param name="iDat2"></param>
        /// <param name="iTag"></param>
        /// <param name="iStunde"></param>
        /// <param name="iMin"></param>
        public static void DNEU(int[] iDat, ref int[] iDat2, int iTag, int iStunde, int iMin)
        {
            // Uses hour and minute from iDat, but only the date part is written back to iDat2.
            DateTime d = new DateTime(iDat[2], iDat[1], iDat[0], iDat[3], iDat[4], 0);
            d = d.AddDays(iTag);
            d = d.AddHours(iStunde);
            d = d.AddMinutes(iMin);

            iDat2[0] = d.Day;
            iDat2[1] = d.Month;
            iDat2[2] = d.Year;
        }


        public static DateTime ToDate(int[] iDat)
        {
            return new DateTime(iDat[2], iDat[1], iDat[0], iDat[3], iDat[4], 0);
        }



        /// <summary>
        /// Reads "(12, 30) (UEBGEB(I), I=3, 6), (LAUFKA(I), I=1, 3)
        /// <para/>Format: 40x,4I15
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="UEBGEB"></param>
        public static void Read6x8(FortranReaderMitException reader, ref int[] UEBGEB)
        {
            // Read6x9 reads exactly the same 40x,4I15 layout.
            reader.X(40);
            UEBGEB[0] = reader.I(15);
            UEBGEB[1] = reader.I(15);
            UEBGEB[2] = reader.I(15);
            UEBGEB[3] = reader.I(15);

            reader.NextLine();
        }


        /// <summary>
        /// Reads "(12, 30) (UEBGEB(I), I=3, 6), (LAUFKA(I), I=1, 3)
        /// <para/>Format: 40x,4I15
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="UEBGEB"></param>
        public static void Read6x9(FortranReaderMitException reader, ref int[] UEBGEB)
        {
            reader.X(40);
            UEBGEB[0] = reader.I(15);
            UEBGEB[1] = reader.I(15);
            UEBGEB[2] = reader.I(15);
            UEBGEB[3] = reader.I(15);

            reader.NextLine();
        }


        /// <summary>
        /// Reads "(9H FS... NTAG, MESSTU"
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="IZWI"></param>
        public static void ReadIZWI(FortranReaderMitException reader, ref int IZWI)
        {
            reader.X(16);
            // Format 16x,I9.
            IZWI = reader.I(9);  //0-24 Stunden Angabe
            reader.NextLine();
        }


        /// <summary>
        /// Reads "Intervallend-Daten
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="iDat"></param>
        /// <param name="IZWI"></param>
        /// <param name="Q"></param>
        /// <param name="B"></param>
        /// <param name="ANTEIL"></param>
        /// <param name="curr">Datum des letzten Intervals. Wird benötigt um beim Jahreswecksel die Jahreswerte Tabelle in GESIM richtig zu befüllen</param>
        public static void ReadVals(FortranReaderMitException reader, ref int[] iDat, ref int IZWI, ref double Q, ref double[] B, double ANTEIL, ref DateTime curr)
        {
            try
            {
                DateTime last = curr;

                string current = reader.CurrentLine.Trim();
                if (current.Contains("JAHRESERGEBNIS"))
                {
                    Console.WriteLine("JAHRESERGEBNIS");
                }

                // The markers 888888 and 999999 end the interval list. The duration is read, Q and
                // the first four loads are set to zero, and the method returns.
                if (current == "888888" || current == "999999")
                {
                    reader.X(16);
                    IZWI = reader.I(9);  //0-24 Stunden Angabe
                    Q = 0;
                    for (int j = 0; j < 4; j++) { B[j] = 0.0; }
                    reader.NextLine();
                    return;
                }

                // Fixed column layout: dd.mm.yyyy hh:mm, each field followed by one separator
                // column.
                iDat[0] = reader.I(2);              ///< 1st day of the interval
                reader.X(1);

                iDat[1] = reader.I(2);              ///< month of the interval
                reader.X(1);

                iDat[2] = reader.I(4);              ///< year of the interval
                reader.X(1);

                iDat[3] = reader.I(2);              ///< h of the interval
                reader.X(1);
                iDat[4] = reader.I(2);              ///< min of the interval
                reader.X(1);

                IZWI = reader.I(9);                 ///< Dauer des Intervals in Min

                Q = reader.F(15, 8);                ///< Q
                // Non-positive Q is replaced by a tiny value so that later divisions by Q do not
                // fail. The loads B then keep the values of the previous interval.
                if (Q <= 0)
                {
                    Q = 0.000001;   //Darf nicht 0 sein, sonst fängt das Programm an zu flüstern :-)
                }
                else
                {
                    B[0] = reader.F(15, 8);         ///< Frachten CSB
                    B[1] = reader.F(15, 8);         ///< Frachten TS
                    B[2] = reader.F(15, 8);         ///< Frachten org. N
                    B[3] = reader.F(15, 8);         ///< Frachten P
                }

                // The end date of the interval is passed back through curr for the next call.
                curr = new DateTime(iDat[2], iDat[1], iDat[0], iDat[3], iDat[4], 0); ///< Aktuelles Intervall-Ende
                if (last != new DateTime())  //Standardwert nicht in letztes Datum übernehmen
                {
                    int currYear = curr.Year;
                    int lastYear = last.Year;
                }
               
                reader.NextLine();
            }
            catch (Exception ex)
            {
                // On a read error the line is read again at the duration column. If that column
                // holds an end marker the error is swallowed, otherwise it is rethrown with the
                // line text.
                reader.ReReadLine();
                reader.X(16 + 9);
                reader.X(15);
                IZWI = reader.I(9);
                if (IZWI != 999999 && IZWI != 888888)
                {
                    //Ausgabe nur, wenn es kein "Ende-Intervall" ist
                    throw new Exception("Fehler beim Lesen eines Intervalls in Zeile " + reader.CurrentLine + Environment.NewLine +  ex.Message);
                }
            }
        }



    }
}
