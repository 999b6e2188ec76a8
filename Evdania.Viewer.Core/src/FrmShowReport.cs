using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

using C1.C1Preview;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Report;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Vorschau eines Berichts (auch eines Vergleichsberichts mit einer zweiten Datenbank): der ReportGenerator
    /// baut das Dokument, die Vorschau zeigt die gewählte Seite ganz oder im gewählten Zoom, Drucken gibt die Seiten auf
    /// einem Drucker aus.
    /// </summary>
    public class FrmShowReport : Form
    {
        readonly ReportGenerator generator;
        readonly PrintPreviewControl vorschau = new PrintPreviewControl { Dock = DockStyle.Fill };
        readonly NumericUpDown seite = new NumericUpDown { Minimum = 1, Width = 60 };
        readonly ComboBox zoom = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 100 };

        public FrmShowReport(DatenbankManager datenbank, ViewModus modus, Bericht bericht, DateTime datum, int ersteSeite)
            : this(datenbank, modus, null, null, bericht, datum, ersteSeite)
        {
        }

        public FrmShowReport(DatenbankManager datenbank, ViewModus modus, DatenbankManager vergleich, ReportDiffAnzeigeModus vergleichsModus, Bericht bericht, DateTime datum, int ersteSeite)
        {
            Text = bericht.Bezeichnung;
            ClientSize = new Size(800, 900);
            Button btnDrucken = new Button { Text = "Drucken", AutoSize = true };
            Label seiten = new Label { AutoSize = true, Margin = new Padding(3, 8, 12, 0) };
            FlowLayoutPanel leiste = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            leiste.Controls.AddRange(new Control[]
            {
                btnDrucken, new Label { Text = "Seite", AutoSize = true, Margin = new Padding(12, 8, 3, 0) }, seite, seiten,
                new Label { Text = "Zoom", AutoSize = true, Margin = new Padding(3, 8, 3, 0) }, zoom,
            });
            Controls.Add(vorschau);
            Controls.Add(leiste);
            btnDrucken.Click += BtnDrucken_Click;
            zoom.Items.AddRange(new object[] { "Ganze Seite", "50 %", "75 %", "100 %", "150 %", "200 %" });
            zoom.SelectedIndexChanged += (s, e) =>
            {
                if (zoom.SelectedIndex == 0)
                    vorschau.AutoZoom = true;
                else
                    vorschau.Zoom = int.Parse(zoom.Text.Split(' ')[0]) / 100.0;
            };
            zoom.SelectedIndex = 0;

            generator = new ReportGenerator(datenbank, modus, bericht, datum, ersteSeite) { Document = new C1PrintDocument() };
            if (vergleich != null)
            {
                generator.VergleichsDatenbank = vergleich;
                generator.EDiffAnzeigeModus = vergleichsModus.EnumReportDiffAnzeigeModus;
                generator.DiffAnzeigeModusText = vergleichsModus.ToString();
            }
            generator.MakeDocument();
            // a table wider than set widths allow is laid out again without them
            if (generator.ValidateTabellendarstellung())
            {
                generator.MakeDocument();
            }
            vorschau.Document = generator.Document.Document;
            seite.Maximum = Math.Max(generator.Document.PageCount, 1);
            seiten.Text = "von " + seite.Maximum;
            seite.ValueChanged += (s, e) => ZeigeSeite();
            ZeigeSeite();
            ActiveControl = seite;
            // Bild auf/ab blättern
            KeyPreview = true;
            KeyDown += (s, e) =>
            {
                int schritt = e.KeyCode == Keys.PageDown ? 1 : e.KeyCode == Keys.PageUp ? -1 : 0;
                seite.Value = Math.Min(Math.Max(seite.Value + schritt, seite.Minimum), seite.Maximum);
            };
        }

        /// <summary>
        /// Zeigt die gewählte Seite allein: die Vorschau gibt jeder Seite den Rahmen ihrer ersten (Mono), so hat jede
        /// Seite den Rahmen ihres Formats.
        /// </summary>
        void ZeigeSeite()
        {
            PrinterSettings drucker = generator.Document.Document.PrinterSettings;
            drucker.PrintRange = PrintRange.SomePages;
            drucker.FromPage = drucker.ToPage = (int)seite.Value;
            vorschau.InvalidatePreview();
        }

        void BtnDrucken_Click(object sender, EventArgs e)
        {
            // gedruckt werden alle Seiten, nicht nur die der Vorschau
            generator.Document.Document.PrinterSettings.PrintRange = PrintRange.AllPages;
            using (PrintDialog dialog = new PrintDialog { Document = generator.Document.Document, UseEXDialog = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        // die Vorschau hat dem Dokument ihren Druckcontroller gegeben: gedruckt wird auf dem Drucker
                        generator.Document.Document.PrintController = new StandardPrintController();
                        generator.Document.Document.Print();
                    }
                    catch (Exception ex) when (ex is InvalidPrinterException || ex is System.ComponentModel.Win32Exception)
                    {
                        Log.Message(ex);
                        MessageBox.Show(this, ex.Message, Text);
                    }
                }
            }
        }
    }
}
