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
    /// baut das Dokument, die Vorschau zeigt seine Seiten, Drucken gibt sie auf einem Drucker aus.
    /// </summary>
    public class FrmShowReport : Form
    {
        readonly ReportGenerator generator;
        readonly PrintPreviewControl vorschau = new PrintPreviewControl { Dock = DockStyle.Fill, Zoom = 0.75 };

        public FrmShowReport(DatenbankManager datenbank, ViewModus modus, Bericht bericht, DateTime datum, int ersteSeite)
            : this(datenbank, modus, null, null, bericht, datum, ersteSeite)
        {
        }

        public FrmShowReport(DatenbankManager datenbank, ViewModus modus, DatenbankManager vergleich, ReportDiffAnzeigeModus vergleichsModus, Bericht bericht, DateTime datum, int ersteSeite)
        {
            Text = bericht.Bezeichnung;
            ClientSize = new Size(800, 900);
            Button btnDrucken = new Button { Text = "Drucken", Dock = DockStyle.Top, Height = 28 };
            Controls.Add(vorschau);
            Controls.Add(btnDrucken);
            btnDrucken.Click += BtnDrucken_Click;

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
        }

        void BtnDrucken_Click(object sender, EventArgs e)
        {
            using (PrintDialog dialog = new PrintDialog { Document = generator.Document.Document, UseEXDialog = true })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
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
