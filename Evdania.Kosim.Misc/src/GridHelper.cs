/*
 * Moves the visible columns of a grid bound to a DataView to and from the clipboard as
 * tab-separated text. CopyIntoClipboard writes the title line, a line of column captions and one
 * line per row of the view. CopyFromClipboard reads such text back, keeps only the lines whose
 * first fields all parse as numbers, and replaces every row of the view with them. Both methods
 * take their columns from GetSichtbareSpalten, so the order of the visible columns in split 0
 * decides which field goes to which column. Text copied out can therefore be pasted back as long
 * as the visible columns stay the same.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace Evdania.Kosim.Misc
{
    /// <summary>
    /// Kopiert die sichtbaren Spalten einer Kennlinientabelle in die Zwischenablage und fügt sie
    /// von dort ein: Titel, Spaltenköpfe, dann eine Zeile je Punkt, Tabulator-getrennt, wie
    /// Tabellenprogramme sie austauschen.
    /// </summary>
    internal static class GridHelper
    {
        public enum MyCopyTableKind
        {
            All
        }

        public static void CopyIntoClipboard(MyCopyTableKind wasKopieren, string titel, C1TrueDBGrid grid)
        {
            List<C1DisplayColumn> spalten = GetSichtbareSpalten(grid);
            StringBuilder sb = new StringBuilder();
            sb.Append(titel).Append("\r\n");
            // A caption may be broken over lines in the grid header, so CR becomes a space and LF
            // is dropped to keep the header on one line; for example "Q\r\n[l/s]" becomes "Q
            // [l/s]".
            sb.Append(string.Join("\t", spalten.ConvertAll(s => s.DataColumn.Caption.Replace("\r", " ").Replace("\n", "")))).Append("\r\n");
            // Values are formatted with the current culture, which is also the culture
            // CopyFromClipboard parses with, so decimal separators survive a copy and paste on the
            // same machine.
            foreach (DataRowView dr in (DataView)grid.DataSource)
                sb.Append(string.Join("\t", spalten.ConvertAll(s => Convert.ToString(dr[s.DataColumn.DataField], CultureInfo.CurrentCulture)))).Append("\r\n");
            Clipboard.SetText(sb.ToString());
        }

        /// <summary>
        /// Ersetzt die Punkte der Kennlinie durch die Zeilen der Zwischenablage, deren Felder
        /// Zahlen sind (Titel und Spaltenköpfe werden übergangen).
        /// </summary>
        public static void CopyFromClipboard(int idKennlinie, MyCopyTableKind wasKopieren, string titel, C1TrueDBGrid grid)
        {
            List<C1DisplayColumn> spalten = GetSichtbareSpalten(grid);
            List<double[]> punkte = new List<double[]>();
            foreach (string zeile in Clipboard.GetText().Split(new string[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] felder = zeile.Split('\t');
                // Lines with fewer fields than there are visible columns, such as the one-field
                // title line, are skipped. Fields beyond the column count are ignored.
                if (felder.Length < spalten.Count)
                    continue;
                double[] werte = new double[spalten.Count];
                bool zahlen = true;
                // The loop stops at the first field that fails to parse, which drops the caption
                // line. For example, with two columns and a German culture, "1,5\t2" gives {1.5,
                // 2}.
                for (int i = 0; i < spalten.Count && zahlen; i++)
                    zahlen = double.TryParse(felder[i].Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out werte[i]);
                if (zahlen)
                    punkte.Add(werte);
            }
            // When nothing in the text is numeric, the view is left untouched and the message
            // names the caption of the first visible column.
            if (punkte.Count == 0)
                throw new FormatException(string.Format(general.KeinZahlenWertInSpalte, spalten[0].DataColumn.Caption));

            DataView dv = (DataView)grid.DataSource;
            // Deleting index 0 until the view is empty removes every row the view shows. The new
            // rows are then added to the underlying table, each tagged with idKennlinie.
            while (dv.Count > 0)
                dv.Delete(0);
            foreach (double[] werte in punkte)
            {
                DataRow row = dv.Table.NewRow();
                row["IDKennlinie"] = idKennlinie;
                for (int i = 0; i < spalten.Count; i++)
                    row[spalten[i].DataColumn.DataField] = werte[i];
                dv.Table.Rows.Add(row);
            }
        }

        private static List<C1DisplayColumn> GetSichtbareSpalten(C1TrueDBGrid grid)
        {
            List<C1DisplayColumn> spalten = new List<C1DisplayColumn>();
            foreach (C1DisplayColumn spalte in grid.Splits[0].DisplayColumns)
                if (spalte.Visible)
                    spalten.Add(spalte);
            return spalten;
        }
    }
}
