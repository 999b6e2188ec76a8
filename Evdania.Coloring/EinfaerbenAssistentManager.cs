/*
 * Reads the numbers of a coloring's statistics query, shows their count, minimum, maximum and mean
 * through a display callback, and splits their range into equal-width classes that it writes as
 * rows of a condition table (color, from, to). Two public constructors adapt a UI interface, or a
 * text box plus an XML node, to one private constructor that stores the query, the database, the
 * table and the display action. GetWerte is the only data source: ShowStatistik and KlassenBilden
 * each run the query again. ShowDialog asks for the number of classes and then calls
 * KlassenBilden.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Evdania.Extran.Database;

namespace Evdania.Coloring
{
    /// <summary>
    /// Statistik der Werte einer Einfärbung und Vorschlag gleich breiter Klassen
    /// </summary>
    public interface IEinfaerbenAssistentManager
    {
        void ShowStatistik();

        void ShowDialog(bool bedingungenErsetzen);
    }

    /// <summary>
    /// Werte der Statistikabfrage einer Einfärbung: Anzahl, Minimum, Maximum, Mittelwert; der Assistent teilt den
    /// Bereich in gleich breite Klassen mit Farben von Grün nach Rot und schreibt sie als Bedingungen (Farbe, von, bis).
    /// </summary>
    public class EinfaerbenAssistentManager : IEinfaerbenAssistentManager
    {
        private readonly DataTable bedingungen;
        private readonly string statistikAbfrage;
        private readonly DirectDatabase database;
        private readonly Action<string> zeigeStatistik;

        /// <summary>
        /// A null einfaerbung gives a null query, but statistikUI must not be null, because its
        /// method is bound here.
        /// </summary>
        public EinfaerbenAssistentManager(IStatistikUI statistikUI, DataTable bedingungen, IEinfaerbung einfaerbung, DirectDatabase database)
            : this(bedingungen, einfaerbung?.Statistik, database, statistikUI.ShowStatistik)
        {
        }

        /// <summary>
        /// Für eine Einfärbung der Ansichtsdefinition: ihr Kindelement Statistik ist die Abfrage.
        /// </summary>
        public EinfaerbenAssistentManager(TextBox statistik, DataTable bedingungen, XmlNode einfaerbung, DirectDatabase database)
            : this(bedingungen, einfaerbung?.SelectSingleNode("Statistik")?.InnerText, database, text => statistik.Text = text)
        {
        }

        private EinfaerbenAssistentManager(DataTable bedingungen, string statistikAbfrage, DirectDatabase database, Action<string> zeigeStatistik)
        {
            this.bedingungen = bedingungen;
            this.statistikAbfrage = statistikAbfrage;
            this.database = database;
            this.zeigeStatistik = zeigeStatistik;
        }

        /// <summary>
        /// Symbol des Klassendialogs
        /// </summary>
        public Icon Icon { get; set; }

        /// <summary>
        /// Die Zahlen der ersten Zahlenspalte der Statistikabfrage
        /// </summary>
        public List<double> GetWerte()
        {
            List<double> werte = new List<double>();
            if (string.IsNullOrWhiteSpace(statistikAbfrage))
                return werte;
            // Takes one value per row: the first column whose value has one of the listed numeric
            // types. For example, the row ("K1", 3.5, 7) adds 3.5, and a row with no numeric
            // column adds nothing.
            using (DbDataReader reader = database.ReadSelect(statistikAbfrage))
            {
                while (reader.Read())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        object value = reader.GetValue(i);
                        // DBNull and any other types, such as strings or bytes, are passed over,
                        // so the next column is tried.
                        if (value is double || value is float || value is decimal || value is int || value is long || value is short)
                        {
                            werte.Add(Convert.ToDouble(value));
                            break;
                        }
                    }
                }
            }
            return werte;
        }

        public void ShowStatistik()
        {
            List<double> werte = GetWerte();
            // Min, Max and Average throw on an empty sequence, so an empty result shows only the
            // count.
            if (werte.Count == 0)
            {
                zeigeStatistik("Anzahl: 0");
                return;
            }
            // G6 keeps six significant digits; the current culture sets the decimal separator.
            zeigeStatistik(string.Format(CultureInfo.CurrentCulture, "Anzahl: {0}\r\nMinimum: {1:G6}\r\nMaximum: {2:G6}\r\nMittelwert: {3:G6}",
                werte.Count, werte.Min(), werte.Max(), werte.Average()));
        }

        /// <summary>
        /// Fragt die Anzahl der Klassen und schreibt sie als Bedingungen; mit bedingungenErsetzen ersetzen sie die
        /// vorhandenen, sonst kommen sie hinzu.
        /// </summary>
        public void ShowDialog(bool bedingungenErsetzen)
        {
            using (Form dialog = new Form { Text = "Klassen", ClientSize = new Size(240, 80), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false })
            {
                if (Icon != null)
                    dialog.Icon = Icon;
                // The class count is limited to 1–20 and starts at 5.
                NumericUpDown anzahl = new NumericUpDown { Location = new Point(120, 12), Width = 100, Minimum = 1, Maximum = 20, Value = 5 };
                Button ok = new Button { Location = new Point(64, 46), Text = "OK", DialogResult = DialogResult.OK };
                Button abbrechen = new Button { Location = new Point(148, 46), Text = "Abbrechen", DialogResult = DialogResult.Cancel };
                dialog.Controls.AddRange(new Control[] { new Label { Location = new Point(12, 15), Width = 100, Text = "Anzahl Klassen" }, anzahl, ok, abbrechen });
                dialog.AcceptButton = ok;
                dialog.CancelButton = abbrechen;
                // Cancel or closing the window leaves the condition table unchanged.
                if (dialog.ShowDialog() == DialogResult.OK)
                    KlassenBilden((int)anzahl.Value, bedingungenErsetzen);
            }
        }

        /// <summary>
        /// Teilt den Wertebereich in anzahl gleich breite Klassen.
        /// </summary>
        public void KlassenBilden(int anzahl, bool bedingungenErsetzen)
        {
            List<double> werte = GetWerte();
            // This return comes before any clearing, so an empty query result leaves existing
            // conditions in place even when replacing.
            if (werte.Count == 0 || anzahl < 1)
                return;
            double min = werte.Min();
            double max = werte.Max();
            // Example: min 10, max 30 and 4 classes give a width of 5, so the classes are 10–15,
            // 15–20, 20–25 and 25–30. If all values are equal, the width is 0 and every class runs
            // from min to min.
            double breite = (max - min) / anzahl;
            if (bedingungenErsetzen)
                bedingungen.Rows.Clear();
            for (int i = 0; i < anzahl; i++)
            {
                DataRow row = bedingungen.NewRow();
                // The fraction runs from 0 for the first class to 1 for the last. With 5 classes,
                // i=2 gives 0.5 and the color (127,127,0); a single class gets pure green.
                double anteil = anzahl == 1 ? 0 : (double)i / (anzahl - 1);
                // Columns 0–2 must be color, from and to, as in the non-group table. The count
                // column is left as DBNull.
                row[0] = Color.FromArgb(255, (int)(255 * anteil), (int)(255 * (1 - anteil)), 0);
                row[1] = min + i * breite;
                // The last upper bound is set to max itself, so rounding in min + anzahl·breite
                // cannot leave the largest value outside every class.
                row[2] = i == anzahl - 1 ? max : min + (i + 1) * breite;
                bedingungen.Rows.Add(row);
            }
        }
    }
}
