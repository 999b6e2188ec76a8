/*
 * Builds a virtual rain gauge from a KOSTRA design-rain file and writes its series as data files.
 * Write reads the KOSTRA values for one return period into a KostraDO. ErstelleRegenreihen turns
 * each rain duration into a block of equal 5-minute values on 1 May, giving each duration its own
 * year. ExportManyYears then writes one file per calendar year through ExportRegenMdCore. Problems
 * reach the user through message boxes, and Write reports the outcome as a bool.
 */
using System;
using System.Windows.Forms;
using Evdania.ImportExport.Adapters;
using Evdania.ImportExport.MD;

namespace Evdania.Kosim.FlexReport
{
    public class ExportRegen
    {
        /// <summary>
        /// Width in minutes of every rain interval. ErstelleRegenreihen steps timestamps by it and
        /// splits each duration's total into dauer/INTERVALL equal values, and Write passes it,
        /// cast to int, as the series' Intervallbreite.
        /// </summary>
        public const double INTERVALL = 5;// für alle Bemessungsregen gilt eine definierte Intervallbreite
        public const string REGENSCHREIBER = "0001";
        /// <summary>
        /// Year of the first rain block when 5 and 10 minutes are excluded; when they are included,
        /// ErstelleRegenreihen starts two years earlier, at 2018.
        /// </summary>
        public const int JAHRREGENBEGIN = 2020;        

        private string _strKostraDatei;
        private string _strAusgabeVerzeichnis;
        /// <summary>
        /// Return period in years. It selects the KOSTRA values, forms the gauge and file names and
        /// appears in the gauge comment.
        /// </summary>
        private int _jahr;
        private bool _inkl5und10min;

        public ExportRegen(string strKostraDatei, string strAusgabeVerzeichnis, int jahr, bool inkl5und10min)
        {
            _strKostraDatei = strKostraDatei;
            _strAusgabeVerzeichnis = strAusgabeVerzeichnis;
            _jahr = jahr;
            _inkl5und10min = inkl5und10min;
        }

        /// <summary>
        /// Returns true after a successful export, and also when ReadKostraFile returns false, in
        /// which case nothing is written. Returns false after a message box when the export reports
        /// messages or anything throws.
        /// </summary>
        public bool Write()
        {
            
            ImportKostraXml importKostraXml = new ImportKostraXml();
            // Gauge name from the return period padded to three digits, e.g. 5 gives "T005" and
            // 100 gives "T100". It is reused below for the station, the gauge name and the output
            // file name.
            string nutzer = "T" + _jahr.ToString("000");   //RegenschreiberNamen definieren bzw. erstellen
            importKostraXml.SetNames(_strKostraDatei, nutzer);
            KostraDO kostraDO = new KostraDO();  //Hilfsklasse, in der die Daten zwischengespeichert werden

            try
            {
                if (importKostraXml.ReadKostraFile(ref kostraDO, _jahr, _inkl5und10min))  //Daten einlesen und in KostraDO speichern 
                {
                    RegenschreiberAdapter regenschreiber = new RegenschreiberAdapter();  //RegenschreiberAdapter erstellen
                    regenschreiber.Station = regenschreiber.Name = nutzer;
                    regenschreiber.Kommentar = "Virtueller Regenschreiber für Modellregen aus KOSTRA" + Environment.NewLine;
                    regenschreiber.Kommentar += "Erstellt aus der Datei " + System.IO.Path.GetFileName(_strKostraDatei) + Environment.NewLine;
                    regenschreiber.Kommentar += string.Format("Mit der Wiederkehrzeit {0} Jahre", _jahr);
                    regenschreiber.KBS = "GKK";                            
                    
                    RegenreiheAdapter regenreihe = new RegenreiheAdapter();  //RegenreiheAdapter erstellen
                    regenreihe.Intervallbreite = (int)INTERVALL;
                    regenreihe.Station = regenschreiber.Station;
                    regenreihe.Kommentar = regenschreiber.Kommentar;

                    ErstelleRegenreihen(kostraDO, regenreihe);
                    // E.g. jahr 5 gives the file NT005.dat in the output directory;
                    // ExportManyYears appends the year to this name when the series spans several
                    // years.
                    string dateiname = System.IO.Path.Combine(_strAusgabeVerzeichnis, "N" + nutzer + ".dat"); 
                    // The keys are appended in ascending time, one year per duration, so the first
                    // and last entries bound the whole series. If the series is empty, the index
                    // access throws and the catch below reports it.
                    string result = ExportManyYears(regenschreiber, regenreihe, regenreihe.Niederschlag[0].Key, regenreihe.Niederschlag[(regenreihe.Niederschlag.Count)-1].Key, dateiname, false, false);  //MD-Datei schreiben
                    if (!string.IsNullOrEmpty(result))
                    {
                        MessageBox.Show(result);
                        return false;
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            return true;
        }

        //Erzeugung der Datei inkl. jahresweiser Auftrennung
        public string ExportManyYears(RegenschreiberAdapter schreiber, RegenreiheAdapter reihe, DateTime dtFrom, DateTime dtTo,
            string dateiname, bool consoleOutput, bool yearStyleForOne)
        {
            // Collects the messages to return; an empty string means every file was written.
            System.Text.StringBuilder returnsb = new System.Text.StringBuilder();

            // Files always cover whole calendar years, whatever the time of day in dtFrom and
            // dtTo. E.g. keys from 2020-05-01 to 2023-05-01 00:55 produce four files, each running
            // from 1 Jan 00:00 to 31 Dec 23:59.
            DateTime tmpFrom = new DateTime(dtFrom.Year, 1, 1, 0, 0, 0);

            string basisName = System.IO.Path.GetFileNameWithoutExtension(dateiname);
            string basisExt = System.IO.Path.GetExtension(dateiname);
            string basisDir = System.IO.Path.GetDirectoryName(dateiname);

            // A single year yields one file covering exactly dtFrom to dtTo. Any exception from
            // WriteFile here is not caught and propagates to the caller, which for Write is its
            // catch block.
            if (dtFrom.Year == dtTo.Year)
            {
                string dn = dateiname;
                if (yearStyleForOne)
                {
                    string jahrAdd = string.Format("N{0}", tmpFrom.Year);
                    dn = System.IO.Path.Combine(basisDir, basisName + jahrAdd + basisExt);
                }
                ExportRegenMdCore regenCore = new ExportRegenMdCore(schreiber, reihe, dtFrom, dtTo, dn);
                regenCore.WriteFile();
            }
            else
            {
                // The overwrite question is asked only once. After the user agrees at the first
                // existing file, later existing files are overwritten without asking. Answering No
                // returns at once and leaves the files of earlier years in place.
                bool fileExistQuestionAlreadyAsked = false;
                while (tmpFrom.Year <= dtTo.Year)
                {
                    DateTime actTo = new DateTime(tmpFrom.Year, 12, 31, 23, 59, 0);
                    // E.g. NT005.dat and the year 2021 become NT005N2021.dat in the same
                    // directory.
                    string jahrAdd = string.Format("N{0}", tmpFrom.Year);
                    string dn = System.IO.Path.Combine(basisDir, basisName + jahrAdd + basisExt);

                    if (consoleOutput)
                    {
                        Console.WriteLine(tmpFrom.Year.ToString());
                    }
                    if (System.IO.File.Exists(dn) && !fileExistQuestionAlreadyAsked)
                    {
                        if (MessageBox.Show("Die Datei " + dn + " existiert bereits." + Environment.NewLine +
                            "Soll die Datei und alle folgenden Dateien überschrieben werden?",
                            "Frage", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            returnsb.AppendLine("Erstellung vom Anwender abgebrochen.");
                            return returnsb.ToString();
                        }
                        fileExistQuestionAlreadyAsked = true;
                    }

                    // A year that fails to write is recorded in the returned text, and the loop
                    // moves on to the next year.
                    ExportRegenMdCore regenCore = new ExportRegenMdCore(schreiber, reihe, tmpFrom, actTo, dn);
                    try
                    {
                        regenCore.WriteFile();
                    }
                    catch (Exception ex)
                    {
                        returnsb.AppendLine(string.Format("Der Zeitraum von {0} bis {1} konnte nicht exportiert werden: {2}",
                            tmpFrom.ToShortDateString(), actTo.ToShortDateString(), ex.Message));
                        if (consoleOutput)
                        {
                            Console.WriteLine(string.Format("Der Zeitraum von {0} bis {1} konnte nicht exportiert werden: {2}",
                                tmpFrom.ToShortDateString(), actTo.ToShortDateString(), ex.Message));
                        }
                    }

                    tmpFrom = new DateTime(tmpFrom.Year + 1, 1, 1, 0, 0, 0);
                }
            }

            return returnsb.ToString();
        }

        /// <summary>
        /// Appends to any values already in the list. Each included duration reads its total from
        /// the KostraDO property named "Regen" + dauer + "min" and becomes one block of 5-minute
        /// values starting 1 May 00:00. The year rises by one per included duration.
        /// </summary>
        private void ErstelleRegenreihen(KostraDO kostra, RegenreiheAdapter rrAdapter)        //Metode, um die Werte aus der KOSTRADO in die Vorgaben des Regenschreiber-Adapters zu schreiben
        {
            if (rrAdapter.Niederschlag == null)
            {
                rrAdapter.Niederschlag = new System.Collections.Generic.List<Basestructures.EvdaniaKeyValuePair<DateTime, double?>>();
            }

            int jahr = JAHRREGENBEGIN;
            // Including 5 and 10 minutes adds two blocks, so the start moves back two years.
            if (_inkl5und10min)
            {
                jahr -= 2;
            }

            for (int idauer = 0; idauer < ImportKostraXml.DauernX.Length; idauer++)
            {
                double dauer = ImportKostraXml.DauernX[idauer];
                // Skipped durations do not use up a year.
                if (!_inkl5und10min && (dauer == 5 || dauer == 10))
                {
                    continue;
                }

                // E.g. dauer 15 with a total of 12 mm gives 3 values of 4 mm at 00:00, 00:05 and
                // 00:10.
                int intCount = (int)(dauer / INTERVALL);
                // Read by reflection, so a missing property makes GetProperty return null and the
                // call throws. The value must also be a boxed double for the cast to succeed.
                double regenSumme = (double)kostra.GetType().GetProperty("Regen" + dauer + "min").GetValue(kostra);
                double regenProIntervall = regenSumme / (dauer / INTERVALL);

                DateTime actValDate = new DateTime(jahr, 5, 1, 0, 0, 0);
                for (int idx = 0; idx < intCount; idx++)
                {
                    rrAdapter.Niederschlag.Add(new Evdania.Basestructures.EvdaniaKeyValuePair<DateTime, double?>(actValDate, regenProIntervall));
                    actValDate = actValDate.AddMinutes(ExportRegen.INTERVALL);
                }

                jahr += 1;
            }
        }

    }

}
