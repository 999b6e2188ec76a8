// Stand-in for ComponentOne C1PrintDocument (C1.C1Preview): the document object model (render objects, tables, styles, units, page layouts, outlines) as the viewer's reports build it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace C1.C1Preview
{
    /// <summary>
    /// The enums carry only the members the viewer uses; C1Preview's AlignHorzEnum also has
    /// Justify, among others, which this stub does not declare.
    /// </summary>
    public enum AlignHorzEnum { Left, Center, Right }
    /// <summary>
    /// Only Top is declared in this stub, while the C1Preview AlignVertEnum also offers Center and
    /// Bottom.
    /// </summary>
    public enum AlignVertEnum { Top }
    public enum BreakEnum { None, Page }
    public enum ImageAlignHorzEnum { Left, Center }
    public enum PageNumberingChangeModeEnum { Set }
    public enum SplitBehaviorEnum { Auto, Never }
    public enum StackingRulesEnum { BlockTopToBottom, BlockLeftToRight, InlineLeftToRight }
    public enum StretchColumnEnum { None, Width }
    public enum TableFooterEnum { None }
    public enum TableHeaderEnum { None, All }
    public enum TableSizingModeEnum { Default, FirstRow, AllRows }
    public enum TextPositionEnum { Normal, Subscript, Superscript }
    /// <summary>
    /// Only Document is declared here; C1Preview's UnitTypeEnum also names concrete units such as
    /// millimetres, inches and points.
    /// </summary>
    public enum UnitTypeEnum { Document }

    /// <summary>
    /// A length as text: "1mm", "0.5cm", "2in", "10pt", "80%", "parent", "parent - prev.width", "Auto".
    /// Resolved to millimetres (the document unit) during layout.
    /// </summary>
    public struct Unit
    {
        private readonly string expression;

        public Unit(string expression)
        {
            this.expression = expression;
        }

        public static readonly Unit Auto = new Unit("Auto");

        public static implicit operator Unit(string expression)
        {
            return new Unit(expression);
        }

        public Unit AsUnit
        {
            get { return this; }
        }

        internal bool IsEmpty
        {
            get { return string.IsNullOrWhiteSpace(expression); }
        }

        internal bool IsAuto
        {
            get { return !IsEmpty && expression.Trim().Equals("auto", StringComparison.OrdinalIgnoreCase); }
        }

        public override string ToString()
        {
            return expression ?? string.Empty;
        }

        /// <summary>Millimetres; parent is the length that "parent" and percentages refer to, prev the previous sibling's.</summary>
        internal float Resolve(float parent, float prev)
        {
            if (IsEmpty || IsAuto)
                return 0f;
            string s = expression.Replace(" ", string.Empty).ToLowerInvariant();
            float sum = 0f;
            int sign = 1;
            int start = 0;
            for (int i = 0; i <= s.Length; i++)
            {
                // A sign right after a number's exponent or at the start belongs to the number.
                bool end = i == s.Length;
                if (!end && (s[i] == '+' || s[i] == '-') && i > start && s[i - 1] != 'e')
                    end = true;
                if (!end)
                    continue;
                if (i > start)
                    sum += sign * Term(s.Substring(start, i - start), parent, prev);
                if (i < s.Length)
                    sign = s[i] == '-' ? -1 : 1;
                start = i + 1;
            }
            return sum;
        }

        private static float Term(string t, float parent, float prev)
        {
            if (t.StartsWith("parent"))
                return parent;
            if (t.StartsWith("prev"))
                return prev;
            int i = 0;
            while (i < t.Length && (char.IsDigit(t[i]) || t[i] == '.' || t[i] == ',' || t[i] == '-' || t[i] == '+'))
                i++;
            float value;
            if (!float.TryParse(t.Substring(0, i).Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return 0f;
            switch (t.Substring(i))
            {
                case "cm": return value * 10f;
                case "in": return value * 25.4f;
                case "pt": return value * 25.4f / 72f;
                case "px": return value * 25.4f / 96f;
                case "%": return parent * value / 100f;
                default: return value;
            }
        }
    }

    /// <summary>Spacing (outside) or padding (inside) of an object, per side; a side not set is inherited from nothing and counts as 0.</summary>
    public class Offsets
    {
        internal Unit? top, bottom, left, right;

        public Unit Top { get { return top ?? default(Unit); } set { top = value; } }
        public Unit Bottom { get { return bottom ?? default(Unit); } set { bottom = value; } }
        public Unit Left { get { return left ?? default(Unit); } set { left = value; } }
        public Unit Right { get { return right ?? default(Unit); } set { right = value; } }

        public Unit All
        {
            get { return Top; }
            set { top = bottom = left = right = value; }
        }
    }

    public class LineDef
    {
        public LineDef(Unit width, Color color)
        {
            Width = width;
            Color = color;
        }

        public static LineDef Default
        {
            get { return new LineDef("0.3mm", Color.Black); }
        }

        public static LineDef DefaultBold
        {
            get { return new LineDef("0.6mm", Color.Black); }
        }

        internal Unit Width { get; private set; }
        internal Color Color { get; private set; }

        internal float WidthMm
        {
            get { return Width.Resolve(0, 0); }
        }
    }

    /// <summary>Grid lines of a table (outer edges, inner horizontal and vertical lines) or of one row or group.</summary>
    public class TableLines
    {
        public LineDef Top { get; set; }
        public LineDef Bottom { get; set; }
        public LineDef Left { get; set; }
        public LineDef Right { get; set; }
        public LineDef Horz { get; set; }
        public LineDef Vert { get; set; }
    }

    public class ImageAlign
    {
        public ImageAlignHorzEnum AlignHorz { get; set; }
    }

    public class C1HyperlinkTextAttrs
    {
        public C1HyperlinkTextAttrs(Color foreColor, Color backColor, bool underline)
        {
            ForeColor = foreColor;
            BackColor = backColor;
            Underline = underline;
        }

        internal Color ForeColor { get; private set; }
        internal Color BackColor { get; private set; }
        internal bool Underline { get; private set; }
    }

    /// <summary>
    /// Style of an object. Font, font flags, text colour and alignment are inherited from the container
    /// when not set; spacing, padding, background, lines and image alignment belong to the object alone.
    /// </summary>
    public class Style
    {
        internal Font font;
        internal bool? fontBold, fontItalic, fontUnderline;
        internal Color? textColor, backColor;
        internal AlignHorzEnum? textAlignHorz;
        internal AlignVertEnum? textAlignVert;
        private Offsets spacing, padding;
        private TableLines gridLines;
        private ImageAlign imageAlign;

        public Font Font { get { return font; } set { font = value; } }
        public bool FontBold { get { return fontBold ?? false; } set { fontBold = value; } }
        public bool FontItalic { get { return fontItalic ?? false; } set { fontItalic = value; } }
        public bool FontUnderline { get { return fontUnderline ?? false; } set { fontUnderline = value; } }
        public Color TextColor { get { return textColor ?? Color.Black; } set { textColor = value; } }
        public Color BackColor { get { return backColor ?? Color.Transparent; } set { backColor = value; } }
        public AlignHorzEnum TextAlignHorz { get { return textAlignHorz ?? AlignHorzEnum.Left; } set { textAlignHorz = value; } }
        public AlignVertEnum TextAlignVert { get { return textAlignVert ?? AlignVertEnum.Top; } set { textAlignVert = value; } }
        public Offsets Spacing { get { return spacing ?? (spacing = new Offsets()); } }
        public Offsets Padding { get { return padding ?? (padding = new Offsets()); } }
        public TableLines GridLines { get { return gridLines ?? (gridLines = new TableLines()); } }
        public LineDef ShapeLine { get; set; }
        public ImageAlign ImageAlign { get { return imageAlign ?? (imageAlign = new ImageAlign()); } }
        public C1HyperlinkTextAttrs HyperlinkAttrs { get; set; }
        public C1HyperlinkTextAttrs ActiveHyperlinkAttrs { get; set; }
        public C1HyperlinkTextAttrs VisitedHyperlinkAttrs { get; set; }

        internal Offsets SpacingOrNull { get { return spacing; } }
        internal Offsets PaddingOrNull { get { return padding; } }
        internal TableLines GridLinesOrNull { get { return gridLines; } }
        internal ImageAlign ImageAlignOrNull { get { return imageAlign; } }
    }

    public class RenderObjectCollection : IEnumerable
    {
        private readonly List<RenderObject> items = new List<RenderObject>();
        private readonly RenderObject owner;

        internal RenderObjectCollection(RenderObject owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        /// <summary>
        /// The indexer is internal in this stub, unlike C1Preview, whose RenderObjectCollection
        /// exposes it publicly.
        /// </summary>
        internal RenderObject this[int index]
        {
            get { return items[index]; }
        }

        public void Add(RenderObject obj)
        {
            obj.Parent = owner;
            items.Add(obj);
        }

        public void Insert(int index, RenderObject obj)
        {
            obj.Parent = owner;
            items.Insert(index, obj);
        }

        public void Clear()
        {
            items.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        internal List<RenderObject> List
        {
            get { return items; }
        }
    }

    public abstract class RenderObject
    {
        private RenderObjectCollection children;

        protected RenderObject()
        {
            Style = new Style();
        }

        public Style Style { get; private set; }
        public RenderObjectCollection Children { get { return children ?? (children = new RenderObjectCollection(this)); } }
        public string Name { get; set; }
        public Unit Width { get; set; }
        public Unit Height { get; set; }
        public BreakEnum BreakBefore { get; set; }
        public BreakEnum BreakAfter { get; set; }
        public SplitBehaviorEnum SplitVertBehavior { get; set; }
        public LayoutChangeNewPage LayoutChangeBefore { get; set; }
        public PageNumberingChange PageNumberingChange { get; set; }

        internal RenderObject Parent { get; set; }
    }

    public class RenderArea : RenderObject
    {
        public StackingRulesEnum Stacking { get; set; }
    }

    public class RenderEmpty : RenderObject
    {
    }

    public class RenderText : RenderObject
    {
        public string Text { get; set; }
    }

    public class RenderParagraph : RenderObject
    {
        public RenderParagraph()
        {
            Content = new ParagraphObjectsCollection();
        }

        public ParagraphObjectsCollection Content { get; private set; }
    }

    public class ParagraphObjectsCollection
    {
        internal readonly List<KeyValuePair<string, TextPositionEnum>> Runs = new List<KeyValuePair<string, TextPositionEnum>>();

        public void AddText(string text)
        {
            AddText(text, TextPositionEnum.Normal);
        }

        public void AddText(string text, TextPositionEnum position)
        {
            Runs.Add(new KeyValuePair<string, TextPositionEnum>(text ?? string.Empty, position));
        }
    }

    public class RenderImage : RenderObject
    {
        public RenderImage()
        {
        }

        public RenderImage(Image image)
        {
            Image = image;
        }

        public Image Image { get; set; }
    }

    /// <summary>End points of a line relative to its object; X1 defaults to 0 and X2 to the object's width.</summary>
    public class Line
    {
        public Unit X1 { get; set; }
        public Unit Y1 { get; set; }
        public Unit X2 { get; set; }
        public Unit Y2 { get; set; }
    }

    public class RenderLine : RenderObject
    {
        public RenderLine()
        {
            Line = new Line();
        }

        public Line Line { get; private set; }
    }

    /// <summary>Table of contents: one line per item with the number of the page on which its object starts.</summary>
    public class RenderToc : RenderObject
    {
        internal readonly List<TocItem> Items = new List<TocItem>();

        public void AddItem(string text, RenderObject target, int level)
        {
            Items.Add(new TocItem { Text = text, Target = target, Level = level });
        }

        internal class TocItem
        {
            public string Text;
            public RenderObject Target;
            public int Level;
        }
    }

    public class OutlineNode
    {
        public OutlineNode(string caption, RenderObject location)
        {
            Caption = caption;
            Location = location;
            Children = new OutlineNodeCollection();
        }

        public OutlineNodeCollection Children { get; private set; }
        internal string Caption { get; private set; }
        internal RenderObject Location { get; private set; }
    }

    public class OutlineNodeCollection : IEnumerable
    {
        private readonly List<OutlineNode> nodes = new List<OutlineNode>();

        public void Add(OutlineNode node)
        {
            nodes.Add(node);
        }

        public void Add(string caption, RenderObject location)
        {
            nodes.Add(new OutlineNode(caption, location));
        }

        public void Clear()
        {
            nodes.Clear();
        }

        public IEnumerator GetEnumerator()
        {
            return nodes.GetEnumerator();
        }
    }

    /// <summary>Paper size and margins; Width and Height are those of the upright sheet, Landscape turns it.</summary>
    public class C1PageSettings
    {
        public C1PageSettings()
        {
            // A4 with one-inch margins, the .NET page defaults.
            Width = "210mm";
            Height = "297mm";
            LeftMargin = RightMargin = TopMargin = BottomMargin = "1in";
        }

        public bool Landscape { get; set; }
        public Unit Width { get; set; }
        public Unit Height { get; set; }
        public Unit LeftMargin { get; set; }
        public Unit RightMargin { get; set; }
        public Unit TopMargin { get; set; }
        public Unit BottomMargin { get; set; }

        internal C1PageSettings Clone()
        {
            return (C1PageSettings)MemberwiseClone();
        }
    }

    /// <summary>Page settings, header and footer; what a changed layout leaves unset is taken from the layout in force.</summary>
    public class PageLayout
    {
        private C1PageSettings pageSettings;

        public C1PageSettings PageSettings
        {
            get { return pageSettings ?? (pageSettings = new C1PageSettings()); }
            set { pageSettings = value; }
        }

        public RenderObject PageHeader { get; set; }
        public RenderObject PageFooter { get; set; }

        internal C1PageSettings PageSettingsOrNull
        {
            get { return pageSettings; }
        }

        public PageLayout Clone()
        {
            return new PageLayout
            {
                pageSettings = pageSettings == null ? null : pageSettings.Clone(),
                PageHeader = PageHeader,
                PageFooter = PageFooter
            };
        }

        /// <summary>This layout with whatever it leaves unset taken from <paramref name="outer"/>.</summary>
        internal PageLayout Over(PageLayout outer)
        {
            return new PageLayout
            {
                pageSettings = pageSettings ?? outer.PageSettings,
                PageHeader = PageHeader ?? outer.PageHeader,
                PageFooter = PageFooter ?? outer.PageFooter
            };
        }
    }

    /// <summary>Starts the object on a new page with another page layout; Nested restores the previous layout after it.</summary>
    public class LayoutChangeNewPage
    {
        public PageLayout PageLayout { get; set; }
        public bool Nested { get; set; }
    }

    public class PageNumberingChange
    {
        public PageNumberingChange(PageNumberingChangeModeEnum mode, int value)
        {
            Mode = mode;
            Value = value;
        }

        internal PageNumberingChangeModeEnum Mode { get; private set; }
        internal int Value { get; private set; }
    }

    // ---------------------------------------------------------------- tables

    public class TableVector
    {
        internal TableVector()
        {
            Style = new Style();
            CellStyle = new Style();
        }

        /// <summary>Style of the row or column as a whole (lines, background; text properties pass to its cells).</summary>
        public Style Style { get; private set; }

        /// <summary>Style applied to each cell of the row or column.</summary>
        public Style CellStyle { get; private set; }
    }

    public class TableRow : TableVector
    {
        internal readonly Dictionary<int, TableCell> Cells = new Dictionary<int, TableCell>();
    }

    public class TableCol : TableVector
    {
        public Unit Width { get; set; }
        public StretchColumnEnum Stretch { get; set; }
    }

    public class TableCell
    {
        private RenderArea area;

        internal TableCell(RenderTable table)
        {
            Table = table;
            Style = new Style();
        }

        public string Text { get; set; }
        public Style Style { get; private set; }

        /// <summary>Area whose children are shown in the cell instead of Text.</summary>
        public RenderArea Area
        {
            get
            {
                if (area == null)
                {
                    area = new RenderArea();
                    area.Parent = Table;
                }
                return area;
            }
        }

        internal RenderArea AreaOrNull { get { return area; } }
        internal RenderTable Table { get; private set; }
    }

    public class TableCellCollection
    {
        private readonly RenderTable table;

        internal TableCellCollection(RenderTable table)
        {
            this.table = table;
        }

        /// <summary>The cell at row, col; the table grows to hold it.</summary>
        public TableCell this[int row, int col]
        {
            get
            {
                table.Cols.EnsureCount(col + 1);
                TableRow r = table.Rows.EnsureCount(row + 1)[row];
                TableCell cell;
                if (!r.Cells.TryGetValue(col, out cell))
                {
                    cell = new TableCell(table);
                    r.Cells.Add(col, cell);
                }
                return cell;
            }
        }
    }

    public class TableRowCollection
    {
        private readonly RenderTable table;
        internal readonly List<TableRow> Items = new List<TableRow>();

        internal TableRowCollection(RenderTable table)
        {
            this.table = table;
        }

        public int Count
        {
            get { return Items.Count; }
        }

        public TableRow this[int index]
        {
            get { return EnsureCount(index + 1).Items[index]; }
        }

        /// <summary>Inserts count empty rows before index; the rows from there move down, with their groups.</summary>
        public void Insert(int index, int count)
        {
            EnsureCount(index);
            for (int i = 0; i < count; i++)
                Items.Insert(index, new TableRow());
            foreach (TableVectorGroup g in table.RowGroups.Items)
                if (g.Start >= index)
                    g.Start += count;
        }

        internal TableRowCollection EnsureCount(int count)
        {
            while (Items.Count < count)
                Items.Add(new TableRow());
            return this;
        }
    }

    public class TableColCollection
    {
        internal readonly List<TableCol> Items = new List<TableCol>();

        public int Count
        {
            get { return Items.Count; }
        }

        public TableCol this[int index]
        {
            get
            {
                EnsureCount(index + 1);
                return Items[index];
            }
        }

        internal void EnsureCount(int count)
        {
            while (Items.Count < count)
                Items.Add(new TableCol());
        }
    }

    /// <summary>A run of rows: a header group is repeated at the top of each page; a group is kept on one page with MinVectorsBefore rows before it.</summary>
    public class TableVectorGroup
    {
        internal TableVectorGroup(int start, int count)
        {
            Start = start;
            Count = count;
            Style = new Style();
        }

        public TableHeaderEnum Header { get; set; }
        public TableFooterEnum Footer { get; set; }
        public int MinVectorsBefore { get; set; }
        public Style Style { get; private set; }

        internal int Start { get; set; }
        internal int Count { get; private set; }
    }

    public class TableVectorGroupCollection
    {
        private readonly RenderTable table;
        internal readonly List<TableVectorGroup> Items = new List<TableVectorGroup>();

        internal TableVectorGroupCollection(RenderTable table)
        {
            this.table = table;
        }

        public TableVectorGroup this[int start, int count]
        {
            get
            {
                TableVectorGroup g = Items.Find(x => x.Start == start && x.Count == count);
                if (g == null)
                {
                    g = new TableVectorGroup(start, count);
                    Items.Add(g);
                    table.Rows.EnsureCount(start + count);
                }
                return g;
            }
        }
    }

    public class RenderTable : RenderObject
    {
        public RenderTable()
        {
            Cells = new TableCellCollection(this);
            Rows = new TableRowCollection(this);
            Cols = new TableColCollection();
            RowGroups = new TableVectorGroupCollection(this);
            CellStyle = new Style();
        }

        public RenderTable(int rowCount, int colCount) : this()
        {
            Rows.EnsureCount(rowCount);
            Cols.EnsureCount(colCount);
        }

        public TableCellCollection Cells { get; private set; }
        public TableRowCollection Rows { get; private set; }
        public TableColCollection Cols { get; private set; }
        public TableVectorGroupCollection RowGroups { get; private set; }

        /// <summary>Style applied to every cell.</summary>
        public Style CellStyle { get; private set; }

        /// <summary>FirstRow / AllRows: columns without a width take the width of their content in those rows.</summary>
        public TableSizingModeEnum ColumnSizingMode { get; set; }
    }
}
