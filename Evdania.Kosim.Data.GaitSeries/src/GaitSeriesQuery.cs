using System;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.Data.GaitSeries
{
    /// <summary>
    /// Prüfung der Jahressumme und Austausch der Faktoren über die Zwischenablage (eine Zeile je
    /// Stunde bzw. Tag: Stelle, Tabulator, Faktor, wie Tabellenprogramme sie einfügen).
    /// </summary>
    public class GaitSeriesQuery
    {
        /// <summary>
        /// Die 365 Tagesfaktoren müssen zusammen 365 ergeben (im Mittel 1).
        /// </summary>
        public static bool CheckJahresSumme(double summe, ref string msg)
        {
            if (summe > (365.0001) | summe < (364.9999))
            {
                msg = ResxStrings.MsgPruefsumme365;
                return false;
            }
            return true;
        }

        public void WriteToClipboard(GaitSeries ds, PGanglinieTypKind typ)
        {
            StringBuilder sb = new StringBuilder();
            foreach (GaitSeries.GanglinieElementRow row in GetElemente(ds))
            {
                sb.Append(typ == PGanglinieTypKind.Jahresgang ? row.XasDateString : row.X.ToString(CultureInfo.CurrentCulture));
                sb.Append('\t').Append(row.Y.ToString(CultureInfo.CurrentCulture)).Append("\r\n");
            }
            Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Übernimmt aus der Zwischenablage je Zeile den letzten Wert als Faktor; die Anzahl der
        /// Zeilen muss der Anzahl der Stunden bzw. Tage entsprechen.
        /// </summary>
        public bool ReadFromClipboard(GaitSeries ds, ref string msg, PGanglinieTypKind typ)
        {
            GaitSeries.GanglinieElementRow[] rows = GetElemente(ds);
            string[] zeilen = Clipboard.GetText().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (zeilen.Length != rows.Length)
            {
                msg = string.Format(ResxStrings.MsgAnzahlWerte, zeilen.Length, rows.Length);
                return false;
            }
            double[] werte = new double[zeilen.Length];
            for (int i = 0; i < zeilen.Length; i++)
            {
                string[] felder = zeilen[i].Split('\t');
                if (!double.TryParse(felder[felder.Length - 1].Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out werte[i]))
                {
                    msg = string.Format(ResxStrings.MsgKeinZahlenwert, i + 1);
                    return false;
                }
            }
            for (int i = 0; i < rows.Length; i++)
                rows[i].Y = werte[i];
            return true;
        }

        private static GaitSeries.GanglinieElementRow[] GetElemente(GaitSeries ds)
        {
            DataView dv = new DataView(ds.GanglinieElement, "", "X", DataViewRowState.CurrentRows);
            GaitSeries.GanglinieElementRow[] rows = new GaitSeries.GanglinieElementRow[dv.Count];
            for (int i = 0; i < dv.Count; i++)
                rows[i] = (GaitSeries.GanglinieElementRow)dv[i].Row;
            return rows;
        }
    }
}
