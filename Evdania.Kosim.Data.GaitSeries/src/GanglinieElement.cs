using System;
using System.Data;
using System.Globalization;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.GaitSeries
{
    /// <summary>
    /// Die Faktoren einer Ganglinie. Im Projekt (PGanglinieElement) steht ein Faktor nur an den
    /// Stellen (KIndex), an denen er sich ändert, und gilt bis zur nächsten Stelle; zum Bearbeiten
    /// erhält jede Stunde (Tagesgang, X 0..23) bzw. jeder Tag (Jahresgang, X 1..365) eine Zeile.
    /// </summary>
    public class GanglinieElement
    {
        public const int STUNDEN = 24;
        public const int TAGE = 365;

        /// <summary>
        /// Liest die 24 Stundenfaktoren; dv: die Zeilen PGanglinieElement der Ganglinie, nach KIndex sortiert.
        /// </summary>
        public static void ReadTagesgang(ref GaitSeries ds, DataView dv)
        {
            double[] werte = GetWerte(dv, STUNDEN);
            int idPGanglinie = (int)dv[0]["IDPGanglinie"];
            for (int i = 0; i < STUNDEN; i++)
                AddElement(ds, 0, idPGanglinie, i, werte[i], string.Format("{0:00}:00", i));
        }

        /// <summary>
        /// Liest die 365 Tagesfaktoren, jeden Tag unter seinem Monat (Ganglinie, id 1..12).
        /// </summary>
        public static void ReadJahresgang(ref GaitSeries ds, DataView dv)
        {
            double[] werte = GetWerte(dv, TAGE);
            int idPGanglinie = (int)dv[0]["IDPGanglinie"];
            for (int monat = 1; monat <= 12; monat++)
                ds.Ganglinie.AddGanglinieRow(monat, CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(monat));
            // a year without 29 February
            DateTime tag = new DateTime(2001, 1, 1);
            for (int i = 0; i < TAGE; i++, tag = tag.AddDays(1))
                AddElement(ds, tag.Month, idPGanglinie, i + 1, werte[i], tag.ToString("dd.MM.", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Schreibt alle Faktoren der bearbeiteten Ganglinie nach PGanglinieElement, nach X
        /// geordnet ab KIndex 0; gilt für Tages- und Jahresgang.
        /// </summary>
        public static void WriteTagesgang(ref GaitSeries ds, ref InventoryManager manager)
        {
            DataView dv = new DataView(ds.GanglinieElement, "", "X", DataViewRowState.CurrentRows);
            for (int i = 0; i < dv.Count; i++)
            {
                GaitSeries.GanglinieElementRow row = (GaitSeries.GanglinieElementRow)dv[i].Row;
                PGanglinieElement.Create(manager, row.IDPGanglinie, i, row.Y);
            }
        }

        /// <summary>
        /// Der Faktor jeder Stelle 0..anzahl-1: der Wert der letzten gespeicherten Stelle davor
        /// (vor der ersten Stelle deren Wert).
        /// </summary>
        private static double[] GetWerte(DataView dv, int anzahl)
        {
            double[] werte = new double[anzahl];
            int naechste = 0;
            double wert = (float)dv[0]["Wert"];
            foreach (DataRowView dr in dv)
            {
                int index = (int)dr["KIndex"];
                for (; naechste < index && naechste < anzahl; naechste++)
                    werte[naechste] = wert;
                wert = (float)dr["Wert"];
            }
            for (; naechste < anzahl; naechste++)
                werte[naechste] = wert;
            return werte;
        }

        private static void AddElement(GaitSeries ds, int idGanglinie, int idPGanglinie, int x, double y, string xAsDateString)
        {
            GaitSeries.GanglinieElementRow row = ds.GanglinieElement.NewGanglinieElementRow();
            row.IDGanglinie = idGanglinie;
            row.IDPGanglinie = idPGanglinie;
            row.X = x;
            row.Y = y;
            row.XasDateString = xAsDateString;
            ds.GanglinieElement.AddGanglinieElementRow(row);
        }
    }
}
