// Stand-in for ComponentOne C1PrintDocument (C1.C1Preview): lays the render objects out in millimetres (texts, paragraphs, images, lines, areas, tables, table of contents) and draws them with GDI+.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;

namespace C1.C1Preview
{
    /// <summary>The styles an object inherits from: its own first, then its containers'.</summary>
    internal sealed class Chain
    {
        private static readonly Font DefaultFont = new Font("Arial", 10f);
        private static readonly Dictionary<Tuple<Font, FontStyle>, Font> Fonts = new Dictionary<Tuple<Font, FontStyle>, Font>();

        public readonly Style Style;
        public readonly Chain Next;

        public Chain(Style style, Chain next)
        {
            Style = style;
            Next = next;
        }

        public static T? Find<T>(Chain c, Func<Style, T?> get) where T : struct
        {
            for (; c != null; c = c.Next)
            {
                T? v = get(c.Style);
                if (v.HasValue)
                    return v;
            }
            return null;
        }

        public static Font Font(Chain c)
        {
            Font f = null;
            for (Chain x = c; x != null && f == null; x = x.Next)
                f = x.Style.font;
            f = f ?? DefaultFont;
            FontStyle fs = f.Style;
            fs = Flag(fs, FontStyle.Bold, Find(c, s => s.fontBold));
            fs = Flag(fs, FontStyle.Italic, Find(c, s => s.fontItalic));
            fs = Flag(fs, FontStyle.Underline, Find(c, s => s.fontUnderline));
            if (fs == f.Style)
                return f;
            var key = Tuple.Create(f, fs);
            Font styled;
            if (!Fonts.TryGetValue(key, out styled))
                Fonts[key] = styled = new Font(f, fs);
            return styled;
        }

        private static FontStyle Flag(FontStyle fs, FontStyle flag, bool? on)
        {
            if (!on.HasValue)
                return fs;
            return on.Value ? fs | flag : fs & ~flag;
        }

        public static Color TextColor(Chain c)
        {
            return Find(c, s => s.textColor) ?? Color.Black;
        }

        public static AlignHorzEnum AlignHorz(Chain c)
        {
            return Find(c, s => s.textAlignHorz) ?? AlignHorzEnum.Left;
        }
    }

    /// <summary>
    /// Text measured on a 96-dpi bitmap in pixels and converted to millimetres (libgdiplus measures and
    /// draws text in pixels whatever the page unit, so everything is drawn in device pixels).
    /// </summary>
    internal static class Measure
    {
        private static readonly Bitmap Bitmap = new Bitmap(1, 1);
        public static readonly Graphics G;
        public static readonly StringFormat Token;

        static Measure()
        {
            G = Graphics.FromImage(Bitmap);
            G.PageUnit = GraphicsUnit.Pixel;
            Token = new StringFormat(StringFormat.GenericTypographic);
            Token.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
        }

        public static float LineHeight(Font f)
        {
            return f.GetHeight(G) * 25.4f / G.DpiY;
        }

        public static float TokenWidth(string token, Font f)
        {
            return G.MeasureString(token, f, new PointF(0, 0), Token).Width * 25.4f / G.DpiX;
        }
    }

    internal sealed class DrawContext
    {
        private static readonly Dictionary<Tuple<Font, float>, Font> DeviceFonts = new Dictionary<Tuple<Font, float>, Font>();
        private float sx, sy;
        private Graphics g;

        public int PageNo;
        public int PageCount;
        public Func<RenderObject, int> PageOf;
        public bool Printer;

        public Graphics G
        {
            get { return g; }
            set
            {
                g = value;
                g.PageUnit = GraphicsUnit.Pixel;
                sx = g.DpiX / 25.4f;
                sy = g.DpiY / 25.4f;
            }
        }

        public string Tags(string text)
        {
            if (string.IsNullOrEmpty(text) || text.IndexOf('[') < 0)
                return text;
            // Only [PageNo] and [PageCount] are replaced in this stub, and any other bracketed tag
            // is drawn as written. C1PrintDocument also resolves its other predefined tags and the
            // user tags of its Tags collection.
            return text.Replace("[PageNo]", PageNo.ToString()).Replace("[PageCount]", PageCount.ToString());
        }

        public void Text(string text, Font font, Color color, float x, float y)
        {
            // Sized in device pixels: libgdiplus renders point sizes at 96 dpi whatever the device. A printer's graphics
            // (Mono, PostScript) places and sizes text in points (1/72 inch) whatever its page unit and resolution.
            float tx = Printer ? 72f / 25.4f : sx, ty = Printer ? 72f / 25.4f : sy;
            Font f;
            var key = Tuple.Create(font, ty);
            if (!DeviceFonts.TryGetValue(key, out f))
                DeviceFonts[key] = f = new Font(font.FontFamily, font.SizeInPoints * ty * 25.4f / 72f, font.Style, GraphicsUnit.Pixel);
            using (var b = new SolidBrush(color))
                g.DrawString(text, f, b, x * tx, y * ty, Measure.Token);
        }

        public void Fill(Color color, float x, float y, float w, float h)
        {
            using (var b = new SolidBrush(color))
                g.FillRectangle(b, x * sx, y * sy, w * sx, h * sy);
        }

        public void Line(Color color, float width, float x1, float y1, float x2, float y2)
        {
            using (var p = new Pen(color, Math.Max(1f, width * sx)))
                g.DrawLine(p, x1 * sx, y1 * sy, x2 * sx, y2 * sy);
        }

        public void Image(Image image, float x, float y, float w, float h)
        {
            g.DrawImage(image, new RectangleF(x * sx, y * sy, w * sx, h * sy));
        }
    }

    internal abstract class Box
    {
        public float W, H;

        public abstract void Draw(DrawContext dc, float x, float y);
    }

    /// <summary>An object with its spacing (outside), background and padding (inside) around its content.</summary>
    internal sealed class FrameBox : Box
    {
        public float SpaceLeft, SpaceTop, PadLeft, PadTop;
        public float BorderW, BorderH;
        public Color? Back;
        public Box Content;

        public override void Draw(DrawContext dc, float x, float y)
        {
            float bx = x + SpaceLeft, by = y + SpaceTop;
            if (Back.HasValue && Back.Value.A > 0)
                dc.Fill(Back.Value, bx, by, BorderW, BorderH);
            Content.Draw(dc, bx + PadLeft, by + PadTop);
        }
    }

    internal sealed class EmptyBox : Box
    {
        public override void Draw(DrawContext dc, float x, float y)
        {
        }
    }

    /// <summary>Runs of text (normal, subscript, superscript) broken into lines at word boundaries.</summary>
    internal sealed class ParagraphBox : Box
    {
        private static readonly Regex Tokens = new Regex(@"\r?\n|[^\s]+[ \t]*|[ \t]+");
        private readonly List<Piece> pieces = new List<Piece>();
        private Color color;

        private readonly List<int> lineStarts = new List<int>();
        private AlignHorzEnum align;

        private struct Piece
        {
            public string Text;
            public Font Font;
            public float X, Y;
        }

        public static ParagraphBox Text(string text, Chain chain, float width, bool auto)
        {
            var runs = new List<KeyValuePair<string, TextPositionEnum>> { new KeyValuePair<string, TextPositionEnum>(text ?? string.Empty, TextPositionEnum.Normal) };
            return Layout(runs, chain, width, auto);
        }

        /// <summary>Width of the longest line when nothing is wrapped.</summary>
        public static float NaturalWidth(IEnumerable<KeyValuePair<string, TextPositionEnum>> runs, Chain chain)
        {
            return Layout(runs, chain, 100000f, true).W;
        }

        public static ParagraphBox Layout(IEnumerable<KeyValuePair<string, TextPositionEnum>> runs, Chain chain, float width, bool auto)
        {
            Font baseFont = Chain.Font(chain);
            Font small = Small(baseFont);
            float lineH = Measure.LineHeight(baseFont);
            var tokens = new List<Tuple<string, Font, float, TextPositionEnum>>();
            float natural = 0, run = 0;
            foreach (var r in runs)
            {
                Font f = r.Value == TextPositionEnum.Normal ? baseFont : small;
                foreach (Match m in Tokens.Matches(r.Key))
                {
                    bool newLine = m.Value.EndsWith("\n");
                    // Page number tags take the room of a three-digit number.
                    float w = newLine ? 0 : Measure.TokenWidth(m.Value.Replace("[PageNo]", "999").Replace("[PageCount]", "999"), f);
                    tokens.Add(Tuple.Create(newLine ? "\n" : m.Value, f, w, r.Value));
                    run = newLine ? 0 : run + w;
                    natural = Math.Max(natural, run);
                }
            }
            if (auto)
                width = Math.Min(natural + 0.1f, width);

            AlignHorzEnum align = Chain.AlignHorz(chain);
            var box = new ParagraphBox { color = Chain.TextColor(chain), align = align };
            float x = 0, y = 0;
            int lineStart = 0;
            Action endLine = () =>
            {
                float shift = box.Shift(lineStart, box.pieces.Count, x, width);
                for (int i = lineStart; i < box.pieces.Count; i++)
                {
                    Piece p = box.pieces[i];
                    p.X += shift;
                    box.pieces[i] = p;
                }
                box.lineStarts.Add(lineStart);
                lineStart = box.pieces.Count;
                y += lineH;
                x = 0;
            };
            foreach (var t in tokens)
            {
                if (t.Item1 == "\n")
                {
                    endLine();
                    continue;
                }
                if (x > 0 && x + t.Item3 > width + 0.01f && t.Item1.Trim().Length > 0)
                    endLine();
                float dy = t.Item4 == TextPositionEnum.Subscript ? lineH - Measure.LineHeight(small) : 0;
                box.pieces.Add(new Piece { Text = t.Item1, Font = t.Item2, X = x, Y = y + dy });
                x += t.Item3;
            }
            if (x > 0 || y == 0)
                endLine();
            box.W = width;
            box.H = y;
            return box;
        }

        private static readonly Dictionary<Font, Font> SmallFonts = new Dictionary<Font, Font>();

        private static Font Small(Font f)
        {
            Font small;
            if (!SmallFonts.TryGetValue(f, out small))
                SmallFonts[f] = small = new Font(f.FontFamily, f.Size * 0.65f, f.Style, f.Unit);
            return small;
        }

        /// <summary>Offset of a line of the given width for the alignment; trailing blanks do not count.</summary>
        private float Shift(int from, int to, float used, float width, Func<Piece, string> text = null)
        {
            if (to > from)
            {
                Piece last = pieces[to - 1];
                string t = text == null ? last.Text : text(last);
                used -= Measure.TokenWidth(t, last.Font) - Measure.TokenWidth(t.TrimEnd(), last.Font);
            }
            float shift = align == AlignHorzEnum.Center ? (width - used) / 2 : align == AlignHorzEnum.Right ? width - used : 0;
            return Math.Max(0, shift);
        }

        public override void Draw(DrawContext dc, float x, float y)
        {
            for (int l = 0; l < lineStarts.Count; l++)
            {
                int from = lineStarts[l], to = l + 1 < lineStarts.Count ? lineStarts[l + 1] : pieces.Count;
                bool tags = false;
                for (int i = from; i < to; i++)
                    tags |= dc.Tags(pieces[i].Text) != pieces[i].Text;
                if (!tags)
                {
                    for (int i = from; i < to; i++)
                        dc.Text(pieces[i].Text, pieces[i].Font, color, x + pieces[i].X, y + pieces[i].Y);
                    continue;
                }
                // Page numbers replace their tags: the line is measured again and aligned anew.
                float used = 0;
                for (int i = from; i < to; i++)
                    used += Measure.TokenWidth(dc.Tags(pieces[i].Text), pieces[i].Font);
                float px = x + Shift(from, to, used, W, p => dc.Tags(p.Text));
                for (int i = from; i < to; i++)
                {
                    string t = dc.Tags(pieces[i].Text);
                    dc.Text(t, pieces[i].Font, color, px, y + pieces[i].Y);
                    px += Measure.TokenWidth(t, pieces[i].Font);
                }
            }
        }
    }

    internal sealed class ImageBox : Box
    {
        public Image Image;
        public ImageAlignHorzEnum Align;

        public override void Draw(DrawContext dc, float x, float y)
        {
            if (Image == null || W <= 0 || H <= 0)
                return;
            // Scaled into the box keeping its proportions.
            float iw = NaturalWidth(Image), ih = NaturalHeight(Image);
            float k = Math.Min(W / iw, H / ih);
            float w = iw * k, h = ih * k;
            float dx = Align == ImageAlignHorzEnum.Center ? (W - w) / 2 : 0;
            dc.Image(Image, x + dx, y, w, h);
        }

        public static float NaturalWidth(Image img)
        {
            return img.Width * 25.4f / (img.HorizontalResolution > 0 ? img.HorizontalResolution : 96f);
        }

        public static float NaturalHeight(Image img)
        {
            return img.Height * 25.4f / (img.VerticalResolution > 0 ? img.VerticalResolution : 96f);
        }
    }

    internal sealed class LineBox : Box
    {
        public float X1, Y1, X2, Y2, Thickness;
        public Color Color;

        public override void Draw(DrawContext dc, float x, float y)
        {
            dc.Line(Color, Thickness, x + X1, y + Y1, x + X2, y + Y2);
        }
    }

    internal sealed class StackBox : Box
    {
        public readonly List<Tuple<Box, float, float>> Items = new List<Tuple<Box, float, float>>();

        public override void Draw(DrawContext dc, float x, float y)
        {
            foreach (var i in Items)
                i.Item1.Draw(dc, x + i.Item2, y + i.Item3);
        }
    }

    internal sealed class TocBox : Box
    {
        private const float NumberWidth = 12f;
        private readonly List<Tuple<RenderObject, ParagraphBox, float, float>> lines = new List<Tuple<RenderObject, ParagraphBox, float, float>>();
        private Font font;
        private Color color;

        public static TocBox Layout(RenderToc toc, Chain chain, float width)
        {
            var box = new TocBox { font = Chain.Font(chain), color = Chain.TextColor(chain), W = width };
            float y = 0;
            foreach (RenderToc.TocItem item in toc.Items)
            {
                float indent = Math.Max(0, item.Level - 1) * 5f;
                ParagraphBox text = ParagraphBox.Text(item.Text, chain, Math.Max(1f, width - indent - NumberWidth), false);
                box.lines.Add(Tuple.Create(item.Target, text, indent, y));
                y += text.H;
            }
            box.H = y;
            return box;
        }

        public override void Draw(DrawContext dc, float x, float y)
        {
            foreach (var l in lines)
            {
                l.Item2.Draw(dc, x + l.Item3, y + l.Item4);
                int page = dc.PageOf(l.Item1);
                if (page > 0)
                {
                    string number = page.ToString();
                    dc.Text(number, font, color, x + W - Measure.TokenWidth(number, font), y + l.Item4);
                }
            }
        }
    }

    /// <summary>Column widths, row heights and laid-out cells of a table.</summary>
    internal sealed class TableLayout
    {
        public readonly RenderTable Table;
        public readonly float[] ColX;
        public readonly float[] RowH;
        public readonly float Width;
        private readonly Dictionary<long, Cell> cells = new Dictionary<long, Cell>();

        private sealed class Cell
        {
            public Box Content;
            public float PadLeft, PadTop;
            public Color? Back;
        }

        public TableLayout(Layouter layouter, RenderTable t, Chain tableChain, float width, bool auto)
        {
            Table = t;
            int n = t.Cols.Count, m = t.Rows.Count;
            var widths = new float[n];
            var isAuto = new bool[n];
            float fixedSum = 0;
            for (int c = 0; c < n; c++)
            {
                Unit u = t.Cols.Items[c].Width;
                isAuto[c] = u.IsEmpty || u.IsAuto;
                if (!isAuto[c])
                    fixedSum += widths[c] = u.Resolve(width, 0);
            }
            bool measure = auto || t.ColumnSizingMode != TableSizingModeEnum.Default;
            int autoCount = 0;
            float autoSum = 0;
            for (int c = 0; c < n; c++)
            {
                if (!isAuto[c])
                    continue;
                autoCount++;
                if (measure)
                {
                    int rows = t.ColumnSizingMode == TableSizingModeEnum.FirstRow ? Math.Min(1, m) : m;
                    for (int r = 0; r < rows; r++)
                        widths[c] = Math.Max(widths[c], NaturalWidth(r, c, tableChain));
                    autoSum += widths[c];
                }
            }
            float room = width - fixedSum;
            int stretch = t.Cols.Items.FindIndex(col => col.Stretch == StretchColumnEnum.Width);
            if (!auto && stretch >= 0 && !isAuto[stretch] && measure && width - (fixedSum - widths[stretch]) - autoSum >= 2f)
            {
                // The stretching column takes what the others leave of the table's width.
                widths[stretch] = width - (fixedSum - widths[stretch]) - autoSum;
                autoCount = 0;
            }
            else if (autoCount > 0 && !measure)
            {
                for (int c = 0; c < n; c++)
                    if (isAuto[c])
                        widths[c] = Math.Max(2f, room / autoCount);
            }
            else if (autoCount > 0 && autoSum > room)
            {
                float k = room > 0 ? room / autoSum : 0;
                for (int c = 0; c < n; c++)
                    if (isAuto[c])
                        widths[c] = Math.Max(2f, widths[c] * k);
            }
            if (!auto && n > 0)
            {
                // What is left of a fixed table width goes to the stretching column, else to the auto columns.
                float left = width - Sum(widths);
                if (left > 0.01f && stretch >= 0)
                    widths[stretch] += left;
                else if (left > 0.01f && autoCount > 0)
                    for (int c = 0; c < n; c++)
                        if (isAuto[c])
                            widths[c] += left / autoCount;
            }
            ColX = new float[n + 1];
            for (int c = 0; c < n; c++)
                ColX[c + 1] = ColX[c] + widths[c];
            Width = ColX[n];

            RowH = new float[m];
            // Each cell is laid out in the width of its own column and adds to its own row's
            // height only. Cells spanning several rows or columns, which C1PrintDocument supports
            // through SpanRows and SpanCols, are not laid out or drawn across them in this stub.
            for (int r = 0; r < m; r++)
                for (int c = 0; c < n; c++)
                {
                    Chain chain = CellChain(r, c, tableChain);
                    TableCell tc = CellOrNull(r, c);
                    float pl = Pad(r, c, s => s.left), pr = Pad(r, c, s => s.right), pt = Pad(r, c, s => s.top), pb = Pad(r, c, s => s.bottom);
                    float cw = Math.Max(0.5f, widths[c] - pl - pr);
                    Box content;
                    if (tc != null && tc.AreaOrNull != null && tc.AreaOrNull.Children.Count > 0)
                        content = layouter.Stack(tc.AreaOrNull, cw, false, new Chain(tc.AreaOrNull.Style, chain));
                    else
                        content = ParagraphBox.Text(tc == null ? null : tc.Text, chain, cw, false);
                    cells[Key(r, c)] = new Cell { Content = content, PadLeft = pl, PadTop = pt, Back = BackColor(r, c) };
                    RowH[r] = Math.Max(RowH[r], content.H + pt + pb);
                }
        }

        private static float Sum(float[] a)
        {
            float s = 0;
            foreach (float x in a)
                s += x;
            return s;
        }

        private static long Key(int r, int c)
        {
            return ((long)r << 32) | (uint)c;
        }

        private TableCell CellOrNull(int r, int c)
        {
            TableCell cell;
            Table.Rows.Items[r].Cells.TryGetValue(c, out cell);
            return cell;
        }

        private IEnumerable<TableVectorGroup> GroupsOf(int r)
        {
            foreach (TableVectorGroup g in Table.RowGroups.Items)
                if (r >= g.Start && r < g.Start + g.Count)
                    yield return g;
        }

        /// <summary>Cell, its row's and column's cell styles, its groups, the row, the column, the table's cell style, then the table.</summary>
        private Chain CellChain(int r, int c, Chain tableChain)
        {
            TableRow row = Table.Rows.Items[r];
            TableCol col = Table.Cols.Items[c];
            var list = new List<Style>();
            TableCell cell = CellOrNull(r, c);
            if (cell != null)
                list.Add(cell.Style);
            list.Add(row.CellStyle);
            list.Add(col.CellStyle);
            foreach (TableVectorGroup g in GroupsOf(r))
                list.Add(g.Style);
            list.Add(row.Style);
            list.Add(col.Style);
            list.Add(Table.CellStyle);
            Chain chain = tableChain;
            for (int i = list.Count - 1; i >= 0; i--)
                chain = new Chain(list[i], chain);
            return chain;
        }

        private float Pad(int r, int c, Func<Offsets, Unit?> side)
        {
            TableCell cell = CellOrNull(r, c);
            Style[] styles = { cell == null ? null : cell.Style, Table.Rows.Items[r].CellStyle, Table.Cols.Items[c].CellStyle, Table.CellStyle };
            foreach (Style s in styles)
                if (s != null && s.PaddingOrNull != null && side(s.PaddingOrNull).HasValue)
                    return side(s.PaddingOrNull).Value.Resolve(0, 0);
            return 0f;
        }

        private Color? BackColor(int r, int c)
        {
            TableCell cell = CellOrNull(r, c);
            var styles = new List<Style> { cell == null ? null : cell.Style, Table.Rows.Items[r].CellStyle, Table.Cols.Items[c].CellStyle };
            foreach (TableVectorGroup g in GroupsOf(r))
                styles.Add(g.Style);
            styles.Add(Table.Rows.Items[r].Style);
            styles.Add(Table.Cols.Items[c].Style);
            styles.Add(Table.CellStyle);
            foreach (Style s in styles)
                if (s != null && s.backColor.HasValue)
                    return s.backColor;
            return null;
        }

        private float NaturalWidth(int r, int c, Chain tableChain)
        {
            TableCell tc = CellOrNull(r, c);
            if (tc == null)
                return 0;
            Chain chain = CellChain(r, c, tableChain);
            float w = 0;
            if (tc.AreaOrNull != null && tc.AreaOrNull.Children.Count > 0)
            {
                foreach (RenderObject o in tc.AreaOrNull.Children.List)
                {
                    var p = o as RenderParagraph;
                    var t = o as RenderText;
                    Chain oc = new Chain(o.Style, new Chain(tc.AreaOrNull.Style, chain));
                    if (p != null)
                        w = Math.Max(w, ParagraphBox.NaturalWidth(p.Content.Runs, oc));
                    else if (t != null)
                        w = Math.Max(w, ParagraphBox.Text(t.Text, oc, 100000f, true).W);
                }
            }
            else
                w = ParagraphBox.Text(tc.Text, chain, 100000f, true).W;
            return w + Pad(r, c, s => s.left) + Pad(r, c, s => s.right) + 0.2f;
        }

        /// <summary>Rows repeated at the top of every page.</summary>
        public List<int> HeaderRows()
        {
            var rows = new SortedSet<int>();
            foreach (TableVectorGroup g in Table.RowGroups.Items)
                if (g.Header != TableHeaderEnum.None)
                    for (int r = g.Start; r < g.Start + g.Count && r < RowH.Length; r++)
                        rows.Add(r);
            return new List<int>(rows);
        }

        /// <summary>The other rows in runs that stay on one page: single rows, or a group with MinVectorsBefore rows before it.</summary>
        public List<List<int>> Units(ICollection<int> header)
        {
            var unitOf = new int[RowH.Length];
            for (int r = 0; r < unitOf.Length; r++)
                unitOf[r] = r;
            foreach (TableVectorGroup g in Table.RowGroups.Items)
            {
                if (g.Header != TableHeaderEnum.None)
                    continue;
                int first = Math.Max(0, g.Start - g.MinVectorsBefore);
                int last = Math.Min(RowH.Length - 1, g.Start + g.Count - 1);
                for (int r = first + 1; r <= last; r++)
                    unitOf[r] = unitOf[first];
            }
            var units = new List<List<int>>();
            int current = -1;
            for (int r = 0; r < RowH.Length; r++)
            {
                if (header.Contains(r))
                    continue;
                if (units.Count == 0 || unitOf[r] != current)
                    units.Add(new List<int>());
                current = unitOf[r];
                units[units.Count - 1].Add(r);
            }
            return units;
        }

        private LineDef TopLine(int r)
        {
            TableLines l = Table.Rows.Items[r].Style.GridLinesOrNull;
            if (l != null && l.Top != null)
                return l.Top;
            foreach (TableVectorGroup g in Table.RowGroups.Items)
                if (g.Start == r && g.Style.GridLinesOrNull != null && g.Style.GridLinesOrNull.Top != null)
                    return g.Style.GridLinesOrNull.Top;
            return null;
        }

        private LineDef BottomLine(int r)
        {
            TableLines l = Table.Rows.Items[r].Style.GridLinesOrNull;
            if (l != null && l.Bottom != null)
                return l.Bottom;
            foreach (TableVectorGroup g in Table.RowGroups.Items)
                if (g.Start + g.Count - 1 == r && g.Style.GridLinesOrNull != null && g.Style.GridLinesOrNull.Bottom != null)
                    return g.Style.GridLinesOrNull.Bottom;
            return null;
        }

        public void Draw(DrawContext dc, float x, float y, IList<int> rows)
        {
            int n = ColX.Length - 1;
            var rowY = new float[rows.Count + 1];
            rowY[0] = y;
            for (int i = 0; i < rows.Count; i++)
                rowY[i + 1] = rowY[i] + RowH[rows[i]];
            for (int i = 0; i < rows.Count; i++)
                for (int c = 0; c < n; c++)
                {
                    Cell cell = cells[Key(rows[i], c)];
                    if (cell.Back.HasValue && cell.Back.Value.A > 0)
                        dc.Fill(cell.Back.Value, x + ColX[c], rowY[i], ColX[c + 1] - ColX[c], RowH[rows[i]]);
                }
            for (int i = 0; i < rows.Count; i++)
                for (int c = 0; c < n; c++)
                {
                    Cell cell = cells[Key(rows[i], c)];
                    cell.Content.Draw(dc, x + ColX[c] + cell.PadLeft, rowY[i] + cell.PadTop);
                }
            if (rows.Count == 0)
                return;
            TableLines g = Table.Style.GridLinesOrNull ?? new TableLines();
            float right = x + Width;
            HLine(dc, TopLine(rows[0]) ?? g.Top, x, right, rowY[0]);
            for (int i = 1; i < rows.Count; i++)
                HLine(dc, TopLine(rows[i]) ?? BottomLine(rows[i - 1]) ?? g.Horz, x, right, rowY[i]);
            HLine(dc, BottomLine(rows[rows.Count - 1]) ?? g.Bottom, x, right, rowY[rows.Count]);
            VLine(dc, g.Left, x, rowY[0], rowY[rows.Count]);
            for (int c = 1; c < n; c++)
                VLine(dc, g.Vert, x + ColX[c], rowY[0], rowY[rows.Count]);
            VLine(dc, g.Right, right, rowY[0], rowY[rows.Count]);
        }

        private static void HLine(DrawContext dc, LineDef l, float x1, float x2, float y)
        {
            if (l != null)
                dc.Line(l.Color, l.WidthMm, x1, y, x2, y);
        }

        private static void VLine(DrawContext dc, LineDef l, float x, float y1, float y2)
        {
            if (l != null)
                dc.Line(l.Color, l.WidthMm, x, y1, x, y2);
        }
    }

    /// <summary>Some rows of a table: all of them, or the rows that fall on one page (headers repeated).</summary>
    internal sealed class TableBox : Box
    {
        private readonly TableLayout table;
        private readonly List<int> rows;

        public TableBox(TableLayout table, List<int> rows)
        {
            this.table = table;
            this.rows = rows;
            W = table.Width;
            foreach (int r in rows)
                H += table.RowH[r];
        }

        public override void Draw(DrawContext dc, float x, float y)
        {
            table.Draw(dc, x, y, rows);
        }
    }

    /// <summary>Lays out one render object (not split over pages) into a box.</summary>
    internal sealed class Layouter
    {
        internal static float Side(Offsets o, Func<Offsets, Unit?> side, float parent)
        {
            if (o == null)
                return 0f;
            Unit? u = side(o);
            return u.HasValue ? u.Value.Resolve(parent, 0) : 0f;
        }

        /// <summary>
        /// parentW: the container's inner width ("parent", percentages); fillW: the width an object without
        /// a width takes; prevW: the previous sibling's width ("prev.width").
        /// </summary>
        public FrameBox Layout(RenderObject o, float parentW, float fillW, float prevW, Chain inherited)
        {
            var chain = new Chain(o.Style, inherited);
            Offsets sp = o.Style.SpacingOrNull, pd = o.Style.PaddingOrNull;
            float sl = Side(sp, s => s.left, parentW), sr = Side(sp, s => s.right, parentW);
            float st = Side(sp, s => s.top, parentW), sb = Side(sp, s => s.bottom, parentW);
            float pl = Side(pd, s => s.left, parentW), pr = Side(pd, s => s.right, parentW);
            float pt = Side(pd, s => s.top, parentW), pb = Side(pd, s => s.bottom, parentW);

            bool auto = o.Width.IsAuto || (o.Width.IsEmpty && (o is RenderImage || o is RenderEmpty));
            float bw = !o.Width.IsEmpty && !o.Width.IsAuto ? o.Width.Resolve(parentW, prevW) : Math.Max(0, fillW - sl - sr);
            float cw = Math.Max(0, bw - pl - pr);
            float? fixedH = !o.Height.IsEmpty && !o.Height.IsAuto ? o.Height.Resolve(0, 0) : (float?)null;

            Box content = Content(o, cw, auto, fixedH.HasValue ? Math.Max(0, fixedH.Value - pt - pb) : (float?)null, chain);
            if (auto)
                bw = content.W + pl + pr;
            float bh = fixedH ?? content.H + pt + pb;
            return new FrameBox
            {
                SpaceLeft = sl,
                SpaceTop = st,
                PadLeft = pl,
                PadTop = pt,
                BorderW = bw,
                BorderH = bh,
                Back = o.Style.backColor,
                Content = content,
                W = bw + sl + sr,
                H = bh + st + sb
            };
        }

        private Box Content(RenderObject o, float cw, bool auto, float? fixedH, Chain chain)
        {
            var text = o as RenderText;
            if (text != null)
                return ParagraphBox.Text(text.Text, chain, cw, auto);
            var para = o as RenderParagraph;
            if (para != null)
                return ParagraphBox.Layout(para.Content.Runs, chain, cw, auto);
            var image = o as RenderImage;
            if (image != null)
            {
                var box = new ImageBox { Image = image.Image, Align = o.Style.ImageAlignOrNull == null ? ImageAlignHorzEnum.Left : o.Style.ImageAlignOrNull.AlignHorz };
                if (image.Image == null)
                {
                    box.W = auto ? 0 : cw;
                    box.H = fixedH ?? 0;
                    return box;
                }
                float iw = ImageBox.NaturalWidth(image.Image), ih = ImageBox.NaturalHeight(image.Image);
                if (!auto)
                {
                    box.W = cw;
                    box.H = fixedH ?? cw * ih / iw;
                }
                else if (fixedH.HasValue)
                {
                    box.H = fixedH.Value;
                    box.W = Math.Min(cw, fixedH.Value * iw / ih);
                }
                else
                {
                    // Natural size, shrunk to the width available.
                    float k = iw > cw && cw > 0 ? cw / iw : 1f;
                    box.W = iw * k;
                    box.H = ih * k;
                }
                return box;
            }
            var line = o as RenderLine;
            if (line != null)
            {
                LineDef def = o.Style.ShapeLine ?? LineDef.Default;
                var box = new LineBox { Thickness = def.WidthMm, Color = def.Color, W = cw };
                box.X1 = line.Line.X1.IsEmpty ? 0 : line.Line.X1.Resolve(cw, 0);
                box.X2 = line.Line.X2.IsEmpty ? cw : line.Line.X2.Resolve(cw, 0);
                box.Y1 = line.Line.Y1.Resolve(0, 0);
                box.Y2 = line.Line.Y2.Resolve(0, 0);
                box.H = Math.Max(box.Y1, box.Y2) + box.Thickness / 2;
                return box;
            }
            var table = o as RenderTable;
            if (table != null)
            {
                var layout = new TableLayout(this, table, chain, cw, auto);
                return new TableBox(layout, AllRows(layout));
            }
            var toc = o as RenderToc;
            if (toc != null)
                return TocBox.Layout(toc, chain, cw);
            var area = o as RenderArea;
            if (area != null)
                return Stack(area, cw, auto, chain);
            return new EmptyBox { W = auto ? 0 : cw, H = 0 };
        }

        internal static List<int> AllRows(TableLayout layout)
        {
            var rows = new List<int>();
            for (int r = 0; r < layout.RowH.Length; r++)
                rows.Add(r);
            return rows;
        }

        /// <summary>The children of an area, top to bottom or left to right (starting a new line when one does not fit).</summary>
        internal StackBox Stack(RenderArea area, float cw, bool auto, Chain chain)
        {
            var box = new StackBox();
            float x = 0, y = 0, lineH = 0, prev = 0, right = 0;
            bool across = area.Stacking != StackingRulesEnum.BlockTopToBottom;
            foreach (RenderObject child in area.Children.List)
            {
                if (!across)
                {
                    FrameBox b = Layout(child, cw, cw, prev, chain);
                    box.Items.Add(Tuple.Create((Box)b, 0f, y));
                    y += b.H;
                    right = Math.Max(right, b.W);
                    prev = b.BorderW;
                    continue;
                }
                FrameBox c = Layout(child, cw, Math.Max(0, cw - x), prev, chain);
                if (x > 0 && c.W > cw - x + 0.01f)
                {
                    y += lineH;
                    x = lineH = 0;
                    c = Layout(child, cw, cw, prev, chain);
                }
                box.Items.Add(Tuple.Create((Box)c, x, y));
                x += c.W;
                lineH = Math.Max(lineH, c.H);
                right = Math.Max(right, x);
                prev = c.BorderW;
            }
            box.W = auto ? right : cw;
            box.H = y + lineH;
            return box;
        }
    }
}
