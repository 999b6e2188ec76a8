// Stand-in for O2S.Components.PDF4NET: text alignment and text boxes, over PDFsharp 6.2.4.
using System;

namespace O2S.Components.PDF4NET.Graphics.Shapes
{
    /// <summary>
    /// Where text stands in its box (or about its point): one horizontal and one vertical flag. Without a
    /// horizontal flag the text is left-aligned, without a vertical one it is centred vertically.
    /// </summary>
    [Flags]
    public enum TextAlign
    {
        Left = 1,
        Center = 2,
        Right = 4,
        Top = 16,
        Middle = 32,
        Bottom = 64,

        HorizontalLeft = Left,
        HorizontalRight = Right,
        VCenter = Middle,

        TopLeft = Top | Left,
        TopCenter = Top | Center,
        TopRight = Top | Right,
        MiddleLeft = Middle | Left,
        MiddleCenter = Middle | Center,
        MiddleRight = Middle | Right,
        BottomLeft = Bottom | Left,
        BottomCenter = Bottom | Center,
        BottomRight = Bottom | Right,

        LeftTop = Top | Left,
        LeftCenter = Middle | Left,
        RightTop = Top | Right,
        RightCenter = Middle | Right,
        VerticalCenterAndHorizontalCenter = Middle | Center
    }

    public enum ClipText
    {
        No,
        Yes
    }

    /// <summary>
    /// A text box added to a canvas: as PDFGraphics.DrawTextBox, with the gap between wrapped lines in the
    /// canvas' unit.
    /// </summary>
    public class PDFTextBox
    {
        private readonly string text;
        private readonly PDFFont font;
        private readonly PDFBrush brush;
        private readonly float x, y, width, height, angle, lineSpacing;
        private readonly TextAlign align;
        private readonly bool clip;

        public PDFTextBox(string text, PDFFont font, PDFPen pen, PDFBrush brush, float x, float y, float width, float height,
            float angle, TextAlign align, bool clip, float lineSpacing)
        {
            this.text = text;
            this.font = font;
            this.brush = brush;
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            this.angle = angle;
            this.align = align;
            this.clip = clip;
            this.lineSpacing = lineSpacing;
        }

        internal void Zeichnen(PDFGraphics canvas)
        {
            canvas.Textblock(text, font, brush, x, y, width, height, angle, align, clip, false, canvas.P(lineSpacing));
        }
    }
}
