// Stand-in for ComponentOne C1PrintDocument (C1.C1Preview): the document, its page-by-page flow of the body (page breaks, layout changes, headers and footers, page numbering, table rows split over pages with repeated headers) and its printing through PrintDocument.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;

namespace C1.C1Preview
{
    public class C1PrintDocument : Component
    {
        private List<PageData> pages;
        private Dictionary<RenderObject, int> firstPage;
        private PrintDocument printDocument;

        public C1PrintDocument()
        {
            Body = new RenderArea();
            PageLayout = new PageLayout();
            Outlines = new OutlineNodeCollection();
        }

        public RenderArea Body { get; private set; }
        public PageLayout PageLayout { get; set; }
        public OutlineNodeCollection Outlines { get; private set; }

        /// <summary>A PrintDocument that prints the generated pages, for printing or a standard print preview.</summary>
        public PrintDocument Document
        {
            get { return printDocument ?? (printDocument = new Printer(this)); }
        }

        /// <summary>A length in the given unit; the document unit is the millimetre.</summary>
        public double ConvertUnit(Unit value, UnitTypeEnum unitType)
        {
            // The unitType argument is ignored in this stub, and the length comes back as
            // Resolve(0, 0) gives it. C1PrintDocument instead converts the value to the unit type
            // asked for.
            return value.Resolve(0, 0);
        }

        /// <summary>Lays the body out into pages.</summary>
        public void Generate()
        {
            var flow = new Flow(this);
            flow.Run();
            pages = flow.Pages;
            firstPage = flow.FirstPage;
        }

        /// <summary>The number of pages of the generated document.</summary>
        public int PageCount
        {
            get { return pages == null ? 0 : pages.Count; }
        }

        internal void DrawPage(Graphics g, int index, bool printer)
        {
            PageData page = pages[index];
            PageFrame f = page.Frame;
            GraphicsState state = g.Save();
            try
            {
                var dc = new DrawContext
                {
                    G = g,
                    Printer = printer,
                    PageNo = page.Number,
                    PageCount = pages[pages.Count - 1].Number,
                    PageOf = o =>
                    {
                        int i;
                        return o != null && firstPage.TryGetValue(o, out i) ? pages[i].Number : 0;
                    }
                };
                if (f.Header != null)
                    f.Header.Draw(dc, f.MarginLeft, f.MarginTop);
                foreach (var item in page.Items)
                    item.Item1.Draw(dc, item.Item2, item.Item3);
                if (f.Footer != null)
                    f.Footer.Draw(dc, f.MarginLeft, f.PaperHeight - f.MarginBottom - f.Footer.H);
            }
            finally
            {
                g.Restore(state);
            }
        }

        internal bool IsLandscape(int index)
        {
            return pages[index].Frame.Landscape;
        }

        private sealed class Printer : PrintDocument
        {
            private readonly C1PrintDocument doc;
            private int next, end;

            public Printer(C1PrintDocument doc)
            {
                this.doc = doc;
            }

            protected override void OnBeginPrint(PrintEventArgs e)
            {
                if (doc.pages == null)
                    doc.Generate();
                // a page range (PrintRange.SomePages) prints its pages only
                bool range = PrinterSettings.PrintRange == PrintRange.SomePages;
                next = range ? Math.Max(PrinterSettings.FromPage - 1, 0) : 0;
                end = range ? Math.Min(PrinterSettings.ToPage, doc.PageCount) : doc.PageCount;
                e.Cancel = next >= end;
                base.OnBeginPrint(e);
            }

            protected override void OnQueryPageSettings(QueryPageSettingsEventArgs e)
            {
                if (next < end)
                {
                    try
                    {
                        bool landscape = doc.IsLandscape(next);
                        PaperSize paper = e.PageSettings.PaperSize;
                        // a preview frames a page by its paper size (Mono ignores Landscape there): a landscape page
                        // is previewed on turned paper
                        if (landscape && PrintController != null && PrintController.IsPreview && paper.Width < paper.Height)
                        {
                            e.PageSettings.PaperSize = new PaperSize(paper.PaperName, paper.Height, paper.Width);
                            landscape = false;
                        }
                        e.PageSettings.Landscape = landscape;
                    }
                    catch (InvalidPrinterException)
                    {
                    }
                }
                base.OnQueryPageSettings(e);
            }

            protected override void OnPrintPage(PrintPageEventArgs e)
            {
                base.OnPrintPage(e);
                bool printer = PrintController != null && !PrintController.IsPreview;
                // Mono prints every page on the document's paper: a landscape page is turned onto portrait paper
                if (printer && doc.IsLandscape(next) && e.PageBounds.Width < e.PageBounds.Height)
                {
                    e.Graphics.PageUnit = GraphicsUnit.Pixel;
                    e.Graphics.TranslateTransform(e.PageBounds.Width * e.Graphics.DpiX / 100f, 0);
                    e.Graphics.RotateTransform(90);
                }
                doc.DrawPage(e.Graphics, next++, printer);
                e.Graphics.ResetTransform();
                e.HasMorePages = next < end;
            }
        }
    }

    /// <summary>The geometry of the pages under one page layout, with its header and footer laid out.</summary>
    internal sealed class PageFrame
    {
        public bool Landscape;
        public float PaperWidth, PaperHeight, MarginLeft, MarginRight, MarginTop, MarginBottom;
        public FrameBox Header, Footer;

        public PageFrame(PageLayout layout, Layouter layouter)
        {
            C1PageSettings s = layout.PageSettings;
            Landscape = s.Landscape;
            float w = s.Width.Resolve(0, 0), h = s.Height.Resolve(0, 0);
            float l = s.LeftMargin.Resolve(0, 0), r = s.RightMargin.Resolve(0, 0), t = s.TopMargin.Resolve(0, 0), b = s.BottomMargin.Resolve(0, 0);
            if (Landscape)
            {
                PaperWidth = h;
                PaperHeight = w;
                MarginLeft = t;
                MarginRight = b;
                MarginTop = r;
                MarginBottom = l;
            }
            else
            {
                PaperWidth = w;
                PaperHeight = h;
                MarginLeft = l;
                MarginRight = r;
                MarginTop = t;
                MarginBottom = b;
            }
            if (layout.PageHeader != null)
                Header = layouter.Layout(layout.PageHeader, ContentWidth, ContentWidth, 0, null);
            if (layout.PageFooter != null)
                Footer = layouter.Layout(layout.PageFooter, ContentWidth, ContentWidth, 0, null);
        }

        public PageLayout Layout;

        public float ContentWidth
        {
            get { return PaperWidth - MarginLeft - MarginRight; }
        }

        public float ContentTop
        {
            get { return MarginTop + (Header == null ? 0 : Header.H); }
        }

        public float ContentBottom
        {
            get { return PaperHeight - MarginBottom - (Footer == null ? 0 : Footer.H); }
        }
    }

    internal sealed class PageData
    {
        public PageFrame Frame;
        public int Number;
        public readonly List<Tuple<Box, float, float>> Items = new List<Tuple<Box, float, float>>();
    }

    /// <summary>Places the body's objects on pages, splitting areas between their children and tables between rows.</summary>
    internal sealed class Flow
    {
        private readonly C1PrintDocument doc;
        private readonly Layouter layouter = new Layouter();
        private PageFrame frame;
        private PageFrame pendingFrame;
        private bool pendingBreak;
        private PageData page;
        private float y;

        public readonly List<PageData> Pages = new List<PageData>();
        public readonly Dictionary<RenderObject, int> FirstPage = new Dictionary<RenderObject, int>();

        public Flow(C1PrintDocument doc)
        {
            this.doc = doc;
        }

        public void Run()
        {
            frame = MakeFrame(doc.PageLayout);
            page = new PageData { Frame = frame, Number = 1 };
            Pages.Add(page);
            y = frame.ContentTop;
            var chain = new Chain(doc.Body.Style, null);
            float prev = 0;
            foreach (RenderObject o in doc.Body.Children.List)
                prev = Place(o, frame.MarginLeft, frame.ContentWidth, chain, prev, true);
        }

        private PageFrame MakeFrame(PageLayout layout)
        {
            return new PageFrame(layout, layouter) { Layout = layout };
        }

        private bool PageEmpty
        {
            get { return page.Items.Count == 0; }
        }

        private void NewPage()
        {
            if (PageEmpty)
            {
                // Nothing on it yet: the page takes the layout now in force.
                page.Frame = frame;
            }
            else
            {
                page = new PageData { Frame = frame, Number = page.Number + 1 };
                Pages.Add(page);
            }
            y = frame.ContentTop;
        }

        private void Put(Box box, float x)
        {
            page.Items.Add(Tuple.Create(box, x, y));
            y += box.H;
        }

        /// <summary>Places o at the current position; returns its width (for "prev.width").</summary>
        private float Place(RenderObject o, float x, float parentW, Chain inherited, float prevW, bool topLevel)
        {
            bool newPage = o.BreakBefore == BreakEnum.Page || pendingBreak;
            pendingBreak = false;
            if (pendingFrame != null)
            {
                frame = pendingFrame;
                pendingFrame = null;
                newPage = true;
            }
            PageFrame restore = null;
            if (o.LayoutChangeBefore != null)
            {
                PageLayout changed = (o.LayoutChangeBefore.PageLayout ?? new PageLayout()).Over(frame.Layout);
                if (o.LayoutChangeBefore.Nested)
                    restore = frame;
                frame = MakeFrame(changed);
                newPage = true;
            }
            if (newPage || page.Frame != frame)
                NewPage();
            if (topLevel)
            {
                x = frame.MarginLeft;
                parentW = frame.ContentWidth;
            }
            if (o.PageNumberingChange != null)
                page.Number = o.PageNumberingChange.Value;
            if (!FirstPage.ContainsKey(o))
                FirstPage[o] = Pages.Count - 1;

            float width;
            var area = o as RenderArea;
            var table = o as RenderTable;
            if (area != null && area.Stacking == StackingRulesEnum.BlockTopToBottom && o.SplitVertBehavior != SplitBehaviorEnum.Never && (o.Height.IsEmpty || o.Height.IsAuto))
                width = PlaceArea(area, x, parentW, inherited, prevW);
            else if (table != null)
                width = PlaceTable(table, x, parentW, inherited, prevW);
            else
            {
                FrameBox box = layouter.Layout(o, parentW, parentW, prevW, inherited);
                if (y + box.H > frame.ContentBottom && !PageEmpty)
                    NewPage();
                Put(box, x);
                width = box.BorderW;
            }

            if (o.BreakAfter == BreakEnum.Page)
                pendingBreak = true;
            if (restore != null)
                pendingFrame = restore;
            return width;
        }

        private float PlaceArea(RenderArea area, float x, float parentW, Chain inherited, float prevW)
        {
            Offsets sp = area.Style.SpacingOrNull, pd = area.Style.PaddingOrNull;
            float sl = Layouter.Side(sp, s => s.left, parentW), sr = Layouter.Side(sp, s => s.right, parentW);
            float pl = Layouter.Side(pd, s => s.left, parentW), pr = Layouter.Side(pd, s => s.right, parentW);
            float bw = area.Width.IsEmpty || area.Width.IsAuto ? parentW - sl - sr : area.Width.Resolve(parentW, prevW);
            float cw = Math.Max(0, bw - pl - pr);
            y += Layouter.Side(sp, s => s.top, parentW) + Layouter.Side(pd, s => s.top, parentW);
            var chain = new Chain(area.Style, inherited);
            float prev = 0;
            foreach (RenderObject child in area.Children.List)
                prev = Place(child, x + sl + pl, cw, chain, prev, false);
            y += Layouter.Side(pd, s => s.bottom, parentW) + Layouter.Side(sp, s => s.bottom, parentW);
            return bw;
        }

        private float PlaceTable(RenderTable t, float x, float parentW, Chain inherited, float prevW)
        {
            Offsets sp = t.Style.SpacingOrNull, pd = t.Style.PaddingOrNull;
            float sl = Layouter.Side(sp, s => s.left, parentW), sr = Layouter.Side(sp, s => s.right, parentW);
            float pl = Layouter.Side(pd, s => s.left, parentW), pr = Layouter.Side(pd, s => s.right, parentW);
            bool auto = t.Width.IsAuto;
            float bw = t.Width.IsEmpty || auto ? parentW - sl - sr : t.Width.Resolve(parentW, prevW);
            var layout = new TableLayout(layouter, t, new Chain(t.Style, inherited), Math.Max(0, bw - pl - pr), auto);
            float left = x + sl + pl;
            y += Layouter.Side(sp, s => s.top, parentW) + Layouter.Side(pd, s => s.top, parentW);

            List<int> header = layout.HeaderRows();
            var headerSet = new HashSet<int>(header);
            float headerH = 0;
            foreach (int r in header)
                headerH += layout.RowH[r];
            var rows = new List<int>(header);
            float rowsH = headerH;
            bool body = false;
            foreach (List<int> unit in layout.Units(headerSet))
            {
                float unitH = 0;
                foreach (int r in unit)
                    unitH += layout.RowH[r];
                if (y + rowsH + unitH > frame.ContentBottom && (body || !PageEmpty))
                {
                    if (body)
                        Put(new TableBox(layout, rows), left);
                    NewPage();
                    rows = new List<int>(header);
                    rowsH = headerH;
                    body = false;
                }
                rows.AddRange(unit);
                rowsH += unitH;
                body = true;
            }
            if (rows.Count > 0)
                Put(new TableBox(layout, rows), left);
            y += Layouter.Side(pd, s => s.bottom, parentW) + Layouter.Side(sp, s => s.bottom, parentW);
            return auto ? layout.Width + pl + pr : bw;
        }
    }
}
