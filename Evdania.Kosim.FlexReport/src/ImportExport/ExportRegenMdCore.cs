using System;
using System.Collections.Generic;
using Evdania.ImportExport.Adapters;
using Evdania.IO;

namespace Evdania.ImportExport.MD
{
    /// <summary>
    /// Writes a rain series for a period into a rain file in the fixed-column MD format that the main program's
    /// RegendateiMD reads: line 1 station (5), 15 blank, name (30), right and high coordinate (F8.3), coordinate system
    /// (3), ground level (F8.2); line 2 station, interval width, dimension, start and end (DDMMYYYYhhmmss), number of
    /// comment lines, record kind, unit text; the comment lines (date columns blank); one record per line of twelve
    /// intervals, station and DDMMYYYYhhmmss of its first interval, the record type (blank: values in I5, N: no rain)
    /// and the values in 1/1000 mm; an end record E.
    /// </summary>
    public class ExportRegenMdCore
    {
        private const int Dimension = 1000;
        private const int MaxKommentarzeilen = 9;

        private readonly RegenschreiberAdapter schreiber;
        private readonly RegenreiheAdapter reihe;
        private readonly DateTime von;
        private readonly DateTime bis;
        private readonly string dateiname;

        public ExportRegenMdCore(RegenschreiberAdapter schreiber, RegenreiheAdapter reihe, DateTime von, DateTime bis, string dateiname)
        {
            this.schreiber = schreiber;
            this.reihe = reihe;
            this.von = von;
            this.bis = bis;
            this.dateiname = dateiname;
        }

        public void WriteFile()
        {
            int intervall = reihe.Intervallbreite;
            if (intervall <= 0 || 60 % intervall != 0)
                throw new ArgumentException("Intervallbreite " + intervall + " wird im MD-Format nicht unterstützt.");
            const int werteProZeile = 12;
            TimeSpan dauerProZeile = TimeSpan.FromMinutes(intervall * werteProZeile);

            // rain per interval start within the period
            var werte = new Dictionary<DateTime, double>();
            foreach (var kv in reihe.Niederschlag)
                if (kv.Key >= von && kv.Key <= bis && kv.Value.HasValue)
                    werte[kv.Key] = werte.TryGetValue(kv.Key, out double w) ? w + kv.Value.Value : kv.Value.Value;

            string[] kommentar = (schreiber.Kommentar ?? string.Empty).Split(new[] { Environment.NewLine, "\n" }, StringSplitOptions.RemoveEmptyEntries);
            int anzahlKommentar = Math.Min(kommentar.Length, MaxKommentarzeilen);
            string station = schreiber.Station ?? reihe.Station;
            DateTime start = new DateTime(von.Year, von.Month, von.Day, von.Hour, 0, 0);

            using (var ftn = new FortranWriter(dateiname))
            {
                ftn.A(5, station);
                ftn.X(15);
                ftn.A(30, schreiber.Name);
                ftn.F(8, 3, 0);
                ftn.X(1);
                ftn.F(8, 3, 0);
                ftn.X(1);
                ftn.A(3, schreiber.KBS);
                ftn.X(1);
                ftn.F(8, 2, 0);
                ftn.NextLine();

                ftn.A(5, station);
                ftn.X(15);
                ftn.I(5, intervall);
                ftn.I(5, Dimension);
                ftn.Write(start.ToString("ddMMyyyyHHmmss"));
                ftn.Write(bis.ToString("ddMMyyyyHHmmss"));
                ftn.I(5, anzahlKommentar);
                ftn.I(5, 1);
                ftn.A(10, "1/1000 mm");
                ftn.NextLine();

                for (int i = 0; i < anzahlKommentar; i++)
                {
                    ftn.A(5, station);
                    ftn.X(14);
                    ftn.A(60, kommentar[i]);
                    ftn.NextLine();
                }

                for (DateTime zeile = start; zeile <= bis; zeile += dauerProZeile)
                {
                    var zeilenwerte = new int[werteProZeile];
                    bool regen = false;
                    for (int i = 0; i < werteProZeile; i++)
                    {
                        if (werte.TryGetValue(zeile.AddMinutes(i * intervall), out double mm))
                        {
                            zeilenwerte[i] = (int)Math.Round(mm * Dimension);
                            regen |= zeilenwerte[i] != 0;
                        }
                    }
                    ftn.A(5, station);
                    ftn.Write(zeile.ToString("ddMMyyyyHHmmss"));
                    if (!regen)
                    {
                        ftn.A(1, "N");
                    }
                    else
                    {
                        ftn.A(1, " ");
                        foreach (int wert in zeilenwerte)
                            ftn.I(5, wert);
                    }
                    ftn.NextLine();
                }

                ftn.A(5, station);
                ftn.X(14);
                ftn.A(1, "E");
                ftn.NextLine();
            }
        }
    }
}
