// Stand-in for O2S.Components.PDF4NET: fonts, over PDFsharp 6.2.4 with Debian's Liberation fonts (fonts-liberation2).
using System;
using System.Drawing;
using System.IO;
using O2S.Components.PDF4NET.Graphics.Fonts;
using PdfSharp.Drawing;
using PdfSharp.Fonts;

namespace O2S.Components.PDF4NET.Graphics
{
    /// <summary>
    /// A font; Size and measured widths are in points.
    /// </summary>
    public abstract class PDFFont
    {
        private static readonly XGraphics Messen = XGraphics.CreateMeasureContext(new XSize(595, 842), XGraphicsUnit.Point, XPageDirection.Downwards);

        internal XFont XFont { get; }

        protected PDFFont(string family, float size, bool bold, bool italic)
        {
            Schriften.Anmelden();
            Size = size;
            XFontStyleEx stil = (bold ? XFontStyleEx.Bold : XFontStyleEx.Regular) | (italic ? XFontStyleEx.Italic : XFontStyleEx.Regular);
            XFont = new XFont(family, size, stil);
        }

        public float Size { get; }

        /// <summary>
        /// Width of the text in one line, in points.
        /// </summary>
        public float MeasureString(string text)
        {
            return (float)Breite(text);
        }

        internal double Breite(string text)
        {
            return string.IsNullOrEmpty(text) ? 0 : Messen.MeasureString(text, XFont).Width;
        }
    }
}

namespace O2S.Components.PDF4NET.Graphics.Fonts
{
    /// <summary>
    /// A TrueType font made from a System.Drawing font (family, size in points, bold, italic). The font is always
    /// embedded as a subset, so embed and subset change nothing.
    /// </summary>
    public class TrueTypeFont : PDFFont
    {
        public TrueTypeFont(Font font, bool embed, bool subset)
            : base(font.Name, font.SizeInPoints, font.Bold, font.Italic)
        {
        }
    }
}

namespace O2S.Components
{
    /// <summary>
    /// Font files for PDFsharp (which finds none by itself on Linux): every family is written in Liberation Sans,
    /// which has Arial's widths, from Debian's fonts-liberation2.
    /// </summary>
    internal class Schriften : IFontResolver
    {
        private const string Ordner = "/usr/share/fonts/truetype/liberation2/";

        private static readonly object Sperre = new object();

        internal static void Anmelden()
        {
            lock (Sperre)
            {
                if (GlobalFontSettings.FontResolver == null)
                    GlobalFontSettings.FontResolver = new Schriften();
            }
        }

        public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
        {
            string schnitt = isBold ? (isItalic ? "BoldItalic" : "Bold") : (isItalic ? "Italic" : "Regular");
            return new FontResolverInfo("LiberationSans-" + schnitt);
        }

        public byte[] GetFont(string faceName)
        {
            return File.ReadAllBytes(Path.Combine(Ordner, faceName + ".ttf"));
        }
    }
}
