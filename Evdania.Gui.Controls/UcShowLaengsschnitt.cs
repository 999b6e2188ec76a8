/*
 * Draws a longitudinal section with GDI+: invert, profile crown, water level, shafts, lids and
 * ground over the distance along the section. The constructor loads the data from the launcher
 * straight away. Each paint reads the points from the loaded DataSet, scales them into a fixed
 * plot area and draws filled areas before lines so the lines stay on top. Changes to the
 * water-level table only trigger a repaint, and the paint then reads the new values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using HEManagerInterface;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Fenster eines Längsschnitts (missing from the first commit, written from its callers): zeigt die Daten, die der
    /// Launcher aus der Ergebnisdatenbank liest, mit GDI+: Sohle, Profilscheitel, Wasserstand, Schächte (Sohle bis
    /// Oberkante) mit Deckel und Gelände, über dem Abstand entlang des Längsschnitts.
    /// </summary>
    public class UcShowLaengsschnitt : UcBasis
    {
        /// <summary>
        /// Supplies the DataSet, the water-level table name, the title, the axis texts and the Y
        /// limits that widen the plotted range.
        /// </summary>
        private readonly IEvdaniaLaengssschnittLauncher launcher;
        private readonly FileInfo datenbankDatei;
        /// <summary>
        /// Null until loaded, or when the launcher returns null; OnPaint then draws only the
        /// background.
        /// </summary>
        private DataSet daten;

        public UcShowLaengsschnitt(IDockPageContainer hauptfenster, IEvdaniaLaengssschnittLauncher launcher, FileInfo datenbankDatei, string programmname)
            : base(hauptfenster)
        {
            this.launcher = launcher;
            this.datenbankDatei = datenbankDatei;
            // Double buffering avoids flicker on the animated repaints, and ResizeRedraw rescales
            // the whole plot on every size change.
            DoubleBuffered = true;
            BackColor = Color.White;
            ResizeRedraw = true;
            Size = new Size(700, 350);
            ShowLaengsschnitt(false);
        }

        /// <summary>
        /// Holt das Fenster vom Gastprogramm.
        /// </summary>
        public void DoSetCustromUcManager(GetUcManager ucManagerDelegate)
        {
            SetCustomUcManager(ucManagerDelegate);
        }

        public IEvdaniaLaengssschnittLauncher GetLauncher()
        {
            return launcher;
        }

        /// <summary>
        /// Liest die Daten (neu, wenn forceReload) und zeichnet den Längsschnitt; Änderungen der Wasserstände (Animation)
        /// zeichnen ihn neu.
        /// </summary>
        public void ShowLaengsschnitt(bool forceReload)
        {
            // With forceReload false the launcher decides whether to return cached data.
            daten = launcher.GetLaengsschnittData(forceReload);
            DataTable wasserstand = daten?.Tables[launcher.GetNameWasserstandsTabelle()];
            if (wasserstand != null)
            {
                // Removing before adding keeps the handler subscribed at most once when repeated
                // calls return the same table.
                wasserstand.ColumnChanged -= Wasserstand_ColumnChanged;
                wasserstand.ColumnChanged += Wasserstand_ColumnChanged;
            }
            // Text is also drawn as the plot heading in OnPaint.
            Text = launcher.GetLaengsschnittTitle() + " (" + datenbankDatei.Name + ")";
            SetCaption();
            Invalidate();
        }

        private void Wasserstand_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // Invalidate only queues a repaint, so many column changes in a row lead to a single
            // paint.
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (daten == null)
                return;
            List<PointF> sohle = Punkte("Sohle", "Y");
            List<PointF> profil = Punkte("Profil", "Y");
            List<PointF> wasser = Punkte(launcher.GetNameWasserstandsTabelle(), "Y");
            List<PointF> schachtOben = Punkte("Schacht", "Y");
            List<PointF> schachtUnten = Punkte("Schacht", "Y1");
            List<PointF> deckel = Punkte("Schacht", "Deckel");
            List<PointF> gelaende = Punkte("Schacht", "Gelaende");
            // Every series feeds the axis range, so a single outlier in any table rescales the
            // whole plot.
            List<PointF> alle = sohle.Concat(profil).Concat(wasser).Concat(schachtOben).Concat(schachtUnten).Concat(deckel).Concat(gelaende).ToList();
            if (alle.Count == 0)
                return;

            float xMin = alle.Min(p => p.X), xMax = alle.Max(p => p.X);
            // The launcher limits can only widen the range. For example, data Y from 100 to 110
            // with YMinValue 95 and YMaxValue 105 gives 95 to 110, and a 5 % margin of 0.75 then
            // gives 94.25 to 110.75.
            float yMin = Math.Min(alle.Min(p => p.Y), (float)launcher.YMinValue);
            float yMax = Math.Max(alle.Max(p => p.Y), (float)launcher.YMaxValue);
            // A single X or Y value would make the scale divide by zero, so the range is opened by
            // 1.
            if (xMax <= xMin) xMax = xMin + 1;
            if (yMax <= yMin) yMax = yMin + 1;
            float rand = (yMax - yMin) * 0.05f;
            yMin -= rand;
            yMax += rand;

            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Leaves 60 px on the left and 20 px on the right for Y labels, and 30 px on top and
            // 40 px below for the title and X labels. It keeps at least 10×10 px.
            Rectangle flaeche = new Rectangle(60, 30, Math.Max(ClientSize.Width - 80, 10), Math.Max(ClientSize.Height - 70, 10));
            // Maps data to pixels. Y is inverted because screen Y grows downward, so yMin lands on
            // flaeche.Bottom and yMax on flaeche.Top.
            Func<PointF, PointF> bild = p => new PointF(
                flaeche.Left + (p.X - xMin) / (xMax - xMin) * flaeche.Width,
                flaeche.Bottom - (p.Y - yMin) / (yMax - yMin) * flaeche.Height);

            using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                g.DrawRectangle(Pens.Gray, flaeche);
                g.DrawString(Text, font, Brushes.Black, flaeche.Left, 8);
                g.DrawString(launcher.TextXAchse, font, Brushes.Black, flaeche.Left + flaeche.Width / 2, flaeche.Bottom + 20);
                g.DrawString(launcher.TextYAchse, font, Brushes.Black, 2, flaeche.Top - 16);
                // Three Y labels (bottom, middle, top) and two X labels (both ends). They are
                // placed through bild so they line up with the scaled data.
                foreach (float y in new[] { yMin, (yMin + yMax) / 2, yMax })
                    g.DrawString(y.ToString("0.00", CultureInfo.CurrentCulture), font, Brushes.Black, 2, bild(new PointF(xMin, y)).Y - 6);
                foreach (float x in new[] { xMin, xMax })
                    g.DrawString(x.ToString("0.0", CultureInfo.CurrentCulture), font, Brushes.Black, bild(new PointF(x, yMin)).X - 10, flaeche.Bottom + 4);
            }

            // Schächte: von der Sohle bis zur Oberkante
            for (int i = 0; i < Math.Min(schachtOben.Count, schachtUnten.Count); i++)
            {
                PointF oben = bild(schachtOben[i]), unten = bild(schachtUnten[i]);
                // Math.Min and Math.Abs give a positive height whichever of Y and Y1 is higher.
                // The box is 6 px wide and centred on the shaft's X.
                g.FillRectangle(Brushes.LightGray, oben.X - 3, Math.Min(oben.Y, unten.Y), 6, Math.Abs(unten.Y - oben.Y));
                g.DrawRectangle(Pens.DimGray, oben.X - 3, Math.Min(oben.Y, unten.Y), 6, Math.Abs(unten.Y - oben.Y));
            }
            // Wasserspiegel über der Sohle, je Kante ein Paar von Punkten
            for (int i = 0; i + 1 < Math.Min(sohle.Count, wasser.Count); i += 2)
            {
                // Sohle and water points are paired by index, so edge i of the water surface is
                // filled down to edge i of the invert. An odd last point is not drawn.
                PointF[] flaecheWasser = { bild(sohle[i]), bild(wasser[i]), bild(wasser[i + 1]), bild(sohle[i + 1]) };
                // The alpha of 120 keeps the shafts drawn before it visible through the water.
                using (Brush brush = new SolidBrush(Color.FromArgb(120, Color.DodgerBlue)))
                    g.FillPolygon(brush, flaecheWasser);
            }
            // Each edge is a separate segment, so the gaps between edges stay open.
            Linien(g, sohle, bild, Pens.SaddleBrown);
            Linien(g, profil, bild, Pens.Black);
            Linien(g, wasser, bild, Pens.Blue);
            // Unlike the other series, the ground is one connected dashed polyline through all
            // shaft points.
            using (Pen pen = new Pen(Color.Green) { DashStyle = DashStyle.Dash })
                Linie(g, gelaende, bild, pen);
            // Each lid is a 10 px horizontal tick at the lid height.
            foreach (PointF p in deckel.Select(bild))
                g.DrawLine(Pens.Black, p.X - 5, p.Y, p.X + 5, p.Y);
        }

        /// <summary>
        /// Die Punkte (X, spalte) einer Tabelle; leere Werte fehlen.
        /// </summary>
        private List<PointF> Punkte(string tabelle, string spalte)
        {
            // DataTableCollection returns null for an unknown name, so a missing table gives an
            // empty series, like a missing column.
            DataTable table = tabelle == null ? null : daten.Tables[tabelle];
            if (table == null || !table.Columns.Contains(spalte))
                return new List<PointF>();
            // Rows with DBNull in X or in the requested column are left out, so the series may be
            // shorter than the table.
            return table.Rows.Cast<DataRow>().Where(r => r["X"] != DBNull.Value && r[spalte] != DBNull.Value)
                .Select(r => new PointF(Convert.ToSingle(r["X"]), Convert.ToSingle(r[spalte]))).ToList();
        }

        /// <summary>
        /// Je Kante ein Paar von Punkten: jedes Paar als eigene Linie.
        /// </summary>
        private static void Linien(Graphics g, List<PointF> punkte, Func<PointF, PointF> bild, Pen pen)
        {
            // Points 0-1, 2-3 and so on form the segments; with 5 points the fifth is ignored.
            for (int i = 0; i + 1 < punkte.Count; i += 2)
                g.DrawLine(pen, bild(punkte[i]), bild(punkte[i + 1]));
        }

        private static void Linie(Graphics g, List<PointF> punkte, Func<PointF, PointF> bild, Pen pen)
        {
            // DrawLines needs at least two points.
            if (punkte.Count > 1)
                g.DrawLines(pen, punkte.Select(bild).ToArray());
        }
    }
}
