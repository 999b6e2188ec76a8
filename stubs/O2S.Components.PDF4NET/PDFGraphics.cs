// Stand-in for O2S.Components.PDF4NET: the drawing canvas of a page, colours, pens, brushes, units and images, over PDFsharp 6.2.4.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using O2S.Components.PDF4NET.Graphics.Shapes;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace O2S.Components.PDF4NET.Graphics
{
    public class PDFColor
    {
        internal readonly XColor Farbe;

        public PDFColor(int r, int g, int b)
        {
            Farbe = XColor.FromArgb(r, g, b);
        }

        public PDFColor(Color color)
        {
            Farbe = XColor.FromArgb(color.A, color.R, color.G, color.B);
        }
    }

    /// <summary>
    /// A pen; its width is in points whatever the canvas' unit.
    /// </summary>
    public class PDFPen
    {
        internal readonly PDFColor Color;
        internal readonly float Width;

        public PDFPen(PDFColor color, float width)
        {
            Color = color;
            Width = width;
        }
    }

    public class PDFBrush
    {
        internal readonly PDFColor Color;

        public PDFBrush(PDFColor color)
        {
            Color = color;
        }
    }

    /// <summary>
    /// The unit of a canvas' coordinates and sizes, as points per unit.
    /// </summary>
    public abstract class PDFLogicalUnit
    {
        internal abstract double Punkte { get; }
    }

    public class PDFCMLogicalUnit : PDFLogicalUnit
    {
        internal override double Punkte => 72 / 2.54;
    }

    public class PDFPointLogicalUnit : PDFLogicalUnit
    {
        internal override double Punkte => 1;
    }

    public enum KeepAspectRatio
    {
        /// <summary>the image fills the width, its height follows its proportions</summary>
        KeepWidth,
        /// <summary>the image is as large as fits into width and height, in its proportions</summary>
        KeepAspectRatioByFit,
        WidthHeight,
        HeightAndWidth
    }

    public class PDFTextFormatOptions
    {
        public TextAlign Align { get; set; } = TextAlign.TopLeft;

        public bool BreakLongWords { get; set; }

        public ClipText ClipText { get; set; } = ClipText.No;

        /// <summary>
        /// Rotation in degrees, counter-clockwise.
        /// </summary>
        public int Orientation { get; set; }
    }

    /// <summary>
    /// A metafile image (.emf/.wmf), played into a bitmap when loaded and drawn as PNG.
    /// </summary>
    public class PDFMetafile
    {
        internal readonly byte[] Png;

        public PDFMetafile(string fileName)
        {
            using (Metafile metafile = new Metafile(fileName))
                Png = Bilder.AlsPng(metafile);
        }
    }

    /// <summary>
    /// The canvas of a page. Coordinates and sizes are in the unit set last (points at first), from the page's top
    /// left corner downwards; font sizes and pen widths in points; angles in degrees, counter-clockwise.
    /// </summary>
    public class PDFGraphics
    {
        private static readonly PDFLogicalUnit Punkt = new PDFPointLogicalUnit();

        /// <summary>gap between wrapped lines in points, where the caller gives none</summary>
        private const double Zeilenabstand = 2;

        private readonly PdfPage seite;
        private readonly bool darunter;
        private XGraphics gfx;
        private int alpha = 255;

        internal PDFGraphics(PdfPage seite, bool darunter)
        {
            this.seite = seite;
            this.darunter = darunter;
        }

        internal PDFLogicalUnit LogicalUnit { get; private set; } = Punkt;

        private XGraphics G
        {
            get
            {
                if (gfx == null)
                    gfx = XGraphics.FromPdfPage(seite, darunter ? XGraphicsPdfPageOptions.Prepend : XGraphicsPdfPageOptions.Append);
                return gfx;
            }
        }

        /// <summary>
        /// Writes what was drawn into the page; drawing again later adds to it.
        /// </summary>
        internal void Schliessen()
        {
            if (gfx != null)
            {
                gfx.Dispose();
                gfx = null;
            }
        }

        public void SetLogicalUnit(PDFLogicalUnit unit)
        {
            LogicalUnit = unit;
        }

        /// <summary>
        /// Transparency in percent (0 opaque, 100 invisible) of everything drawn afterwards.
        /// </summary>
        public void SetTransparency(int transparency)
        {
            alpha = (int)Math.Round(255 * (100 - Math.Max(0, Math.Min(100, transparency))) / 100.0);
        }

        public void DrawLine(PDFPen pen, float x1, float y1, float x2, float y2)
        {
            G.DrawLine(Stift(pen), P(x1), P(y1), P(x2), P(y2));
        }

        public void DrawRectangle(PDFPen pen, PDFBrush brush, RectangleF rect)
        {
            DrawRectangle2(pen, brush, rect.X, rect.Y, rect.Width, rect.Height);
        }

        public void DrawRectangle(PDFBrush brush, float x, float y, float width, float height)
        {
            DrawRectangle2(null, brush, x, y, width, height);
        }

        /// <summary>
        /// Fills the rectangle with the brush and draws its outline with the pen; either may be null.
        /// </summary>
        public void DrawRectangle2(PDFPen pen, PDFBrush brush, float x, float y, float width, float height)
        {
            if (pen == null && brush == null)
                return;
            G.DrawRectangle(Stift(pen), Pinsel(brush), P(x), P(y), P(width), P(height));
        }

        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, float width, float height)
        {
            DrawTextBox(text, font, pen, brush, x, y, width, height, 0, TextAlign.TopLeft);
        }

        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, float width, float height, PDFTextFormatOptions options)
        {
            Textblock(text, font, brush, x, y, width, height, options.Orientation, options.Align, options.ClipText == ClipText.Yes,
                options.BreakLongWords, Zeilenabstand);
        }

        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, float width, float height, float angle, TextAlign align)
        {
            DrawTextBox(text, font, pen, brush, x, y, width, height, angle, align, false);
        }

        /// <summary>
        /// Writes the text into the box, wrapped at spaces and line breaks to the box's width and placed by align;
        /// with clip, what lies outside the box is cut off. The box turns by angle about its top left corner.
        /// </summary>
        public void DrawTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, float width, float height, float angle, TextAlign align, bool clip)
        {
            Textblock(text, font, brush, x, y, width, height, angle, align, clip, false, Zeilenabstand);
        }

        /// <summary>
        /// Writes one line of text at the point; align tells which point of the text lies there (e.g. BottomLeft:
        /// the text starts at x and stands on y). It turns by angle about that point.
        /// </summary>
        public void DrawText(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, float angle, TextAlign align)
        {
            if (string.IsNullOrEmpty(text) || brush == null)
                return;
            XFont xfont = font.XFont;
            double breite = font.Breite(text);
            double hoehe = font.Size;
            double px = P(x), py = P(y);
            double links = px - Waagrecht(align, breite);
            double oben = py - Senkrecht(align, hoehe);
            XGraphicsState zustand = G.Save();
            if (angle != 0)
                G.RotateAtTransform(-angle, new XPoint(px, py));
            G.DrawString(text, xfont, Pinsel(brush), new XRect(links, oben, breite, hoehe), XStringFormats.TopLeft);
            G.Restore(zustand);
        }

        public void DrawImage(string fileName, float x, float y, float width, float height, float angle, KeepAspectRatio keepAspectRatio)
        {
            using (XImage bild = XImage.FromFile(fileName))
                Bild(bild, x, y, width, height, angle, keepAspectRatio);
        }

        /// <summary>
        /// Draws a System.Drawing image, as PNG (a metafile is played into a bitmap first).
        /// </summary>
        public void DrawImage(Image image, float x, float y, float width, float height, float angle, KeepAspectRatio keepAspectRatio)
        {
            using (XImage bild = XImage.FromStream(new MemoryStream(Bilder.AlsPng(image))))
                Bild(bild, x, y, width, height, angle, keepAspectRatio);
        }

        public void DrawMetafile(PDFMetafile metafile, float x, float y, float width, float height, float angle, KeepAspectRatio keepAspectRatio)
        {
            using (XImage bild = XImage.FromStream(new MemoryStream(metafile.Png)))
                Bild(bild, x, y, width, height, angle, keepAspectRatio);
        }

        public void Add(PDFTextBox textBox)
        {
            textBox.Zeichnen(this);
        }

        internal void Textblock(string text, PDFFont font, PDFBrush brush, float x, float y, float width, float height, float angle,
            TextAlign align, bool clip, bool breakLongWords, double zeilenabstand)
        {
            if (string.IsNullOrEmpty(text) || brush == null)
                return;
            double px = P(x), py = P(y), pw = P(width), ph = P(height);
            List<string> zeilen = Umbrechen(text, font, pw, breakLongWords);
            double zeilenhoehe = font.Size;
            double blockhoehe = zeilen.Count * zeilenhoehe + (zeilen.Count - 1) * zeilenabstand;
            double oben = py + Senkrecht(align, ph) - Senkrecht(align, blockhoehe);
            XFont xfont = font.XFont;
            XBrush pinsel = Pinsel(brush);
            XGraphicsState zustand = G.Save();
            if (angle != 0)
                G.RotateAtTransform(-angle, new XPoint(px, py));
            if (clip)
                G.IntersectClip(new XRect(px, py, pw, ph));
            foreach (string zeile in zeilen)
            {
                double breite = font.Breite(zeile);
                double links = px + Waagrecht(align, pw) - Waagrecht(align, breite);
                G.DrawString(zeile, xfont, pinsel, new XRect(links, oben, breite, zeilenhoehe), XStringFormats.TopLeft);
                oben += zeilenhoehe + zeilenabstand;
            }
            G.Restore(zustand);
        }

        internal double P(float wert)
        {
            return wert * LogicalUnit.Punkte;
        }

        /// <summary>
        /// Splits the text at line breaks and then at spaces into lines no wider than the width (in points); a word
        /// wider than that stands alone, or is broken between its letters with breakLongWords.
        /// </summary>
        private static List<string> Umbrechen(string text, PDFFont font, double breite, bool breakLongWords)
        {
            List<string> zeilen = new List<string>();
            foreach (string absatz in text.Replace("\r\n", "\n").Split('\n'))
            {
                string zeile = "";
                foreach (string wort in absatz.Split(' '))
                {
                    string versuch = zeile.Length == 0 ? wort : zeile + " " + wort;
                    if (zeile.Length == 0 || font.Breite(versuch) <= breite)
                    {
                        zeile = versuch;
                    }
                    else
                    {
                        zeilen.Add(zeile);
                        zeile = wort;
                    }
                    while (breakLongWords && zeile.Length > 1 && font.Breite(zeile) > breite)
                    {
                        int n = zeile.Length - 1;
                        while (n > 1 && font.Breite(zeile.Substring(0, n)) > breite)
                            n--;
                        zeilen.Add(zeile.Substring(0, n));
                        zeile = zeile.Substring(n);
                    }
                }
                zeilen.Add(zeile);
            }
            return zeilen;
        }

        /// <summary>offset of the text's left edge from the anchor, for a text this wide</summary>
        private static double Waagrecht(TextAlign align, double breite)
        {
            if ((align & TextAlign.Right) != 0)
                return breite;
            if ((align & TextAlign.Center) != 0)
                return breite / 2;
            return 0;
        }

        /// <summary>offset of the text's top from the anchor, for a text this high; without a vertical flag: middle</summary>
        private static double Senkrecht(TextAlign align, double hoehe)
        {
            if ((align & TextAlign.Top) != 0)
                return 0;
            if ((align & TextAlign.Bottom) != 0)
                return hoehe;
            return hoehe / 2;
        }

        private void Bild(XImage bild, float x, float y, float width, float height, float angle, KeepAspectRatio keepAspectRatio)
        {
            double px = P(x), py = P(y), pw = P(width), ph = P(height);
            double verhaeltnis = bild.PixelWidth / (double)bild.PixelHeight;
            if (keepAspectRatio == KeepAspectRatio.KeepWidth)
                ph = pw / verhaeltnis;
            else if (pw / ph > verhaeltnis)
                pw = ph * verhaeltnis;
            else
                ph = pw / verhaeltnis;
            XGraphicsState zustand = G.Save();
            if (angle != 0)
                G.RotateAtTransform(-angle, new XPoint(px, py));
            G.DrawImage(bild, px, py, pw, ph);
            G.Restore(zustand);
        }

        private XPen Stift(PDFPen pen)
        {
            return pen == null ? null : new XPen(Durchscheinend(pen.Color.Farbe), pen.Width);
        }

        private XBrush Pinsel(PDFBrush brush)
        {
            return brush == null ? null : new XSolidBrush(Durchscheinend(brush.Color.Farbe));
        }

        private XColor Durchscheinend(XColor farbe)
        {
            return XColor.FromArgb((int)Math.Round(alpha * farbe.A), farbe.R, farbe.G, farbe.B);
        }
    }

    /// <summary>
    /// Images for PDFsharp: System.Drawing images as PNG bytes.
    /// </summary>
    internal static class Bilder
    {
        internal static byte[] AlsPng(Image image)
        {
            MemoryStream png = new MemoryStream();
            if (image is Metafile)
            {
                // played into a white bitmap: PNG can't hold a metafile
                using (Bitmap bitmap = new Bitmap(Math.Max(1, image.Width), Math.Max(1, image.Height)))
                {
                    using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bitmap))
                    {
                        g.Clear(Color.White);
                        g.DrawImage(image, 0, 0, bitmap.Width, bitmap.Height);
                    }
                    bitmap.Save(png, ImageFormat.Png);
                }
            }
            else
            {
                image.Save(png, ImageFormat.Png);
            }
            return png.ToArray();
        }
    }
}
