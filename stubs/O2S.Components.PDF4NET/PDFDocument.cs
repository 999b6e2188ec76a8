// Stand-in for O2S.Components.PDF4NET: the document, its pages and bookmarks, over PDFsharp 6.2.4.
using System.Collections.Generic;
using System.IO;
using O2S.Components.PDF4NET.Graphics;
using O2S.Components.PDF4NET.PDFFile;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace O2S.Components.PDF4NET
{
    public enum PageSize
    {
        A4
    }

    public enum OutlineDisplay
    {
        Normal,
        Bold
    }

    /// <summary>
    /// A PDF document: new and empty, or an existing file opened to be stamped and saved again.
    /// </summary>
    public class PDFDocument
    {
        internal readonly PdfDocument Pdf;

        public PDFDocument()
        {
            Schriften.Anmelden();
            Pdf = new PdfDocument();
            Pages = new PDFPageCollection();
            Outlines = new PDFOutlineCollection(Pdf.Outlines);
        }

        /// <summary>
        /// Opens an existing PDF; its pages are PDFImportedPage. The file is read whole, so it can be saved over.
        /// </summary>
        public PDFDocument(string fileName)
        {
            Schriften.Anmelden();
            Pdf = PdfReader.Open(new MemoryStream(File.ReadAllBytes(fileName)), PdfDocumentOpenMode.Modify);
            Pages = new PDFPageCollection();
            foreach (PdfPage seite in Pdf.Pages)
                Pages.Liste.Add(new PDFImportedPage(seite));
            Outlines = new PDFOutlineCollection(Pdf.Outlines);
        }

        public PageSize PageSize { get; set; } = PageSize.A4;

        public PDFPageCollection Pages { get; }

        public PDFOutlineCollection Outlines { get; }

        public PDFPage AddPage()
        {
            PDFPage seite = new PDFPage(Pdf.AddPage());
            seite.PdfSeite.Size = PdfSharp.PageSize.A4;
            Pages.Liste.Add(seite);
            return seite;
        }

        /// <summary>
        /// Inserts a new page at the 0-based index.
        /// </summary>
        public PDFPage InsertPage(int index)
        {
            PDFPage seite = new PDFPage(Pdf.InsertPage(index));
            seite.PdfSeite.Size = PdfSharp.PageSize.A4;
            Pages.Liste.Insert(index, seite);
            return seite;
        }

        public void SaveToFile(string fileName)
        {
            foreach (PDFPage seite in Pages.Liste)
                seite.Schliessen();
            Pdf.Save(fileName);
        }
    }

    public class PDFPageCollection
    {
        internal readonly List<PDFPage> Liste = new List<PDFPage>();

        public int Count => Liste.Count;

        public PDFPage this[int index] => Liste[index];
    }

    /// <summary>
    /// A page. Width and Height are in points; Canvas draws over the page's content.
    /// </summary>
    public class PDFPage
    {
        internal readonly PdfPage PdfSeite;

        internal PDFPage(PdfPage seite)
        {
            PdfSeite = seite;
            Canvas = new PDFGraphics(seite, false);
        }

        public PDFGraphics Canvas { get; }

        public PDFLogicalUnit LogicalUnit => Canvas.LogicalUnit;

        public float Width => (float)PdfSeite.Width.Point;

        public float Height => (float)PdfSeite.Height.Point;

        internal virtual void Schliessen()
        {
            Canvas.Schliessen();
        }
    }

    public class PDFOutline
    {
        internal PDFOutline(PdfOutline outline)
        {
            Outlines = new PDFOutlineCollection(outline.Outlines);
        }

        public PDFOutlineCollection Outlines { get; }
    }

    public class PDFOutlineCollection
    {
        private readonly PdfOutlineCollection outlines;

        internal PDFOutlineCollection(PdfOutlineCollection outlines)
        {
            this.outlines = outlines;
        }

        /// <summary>
        /// Adds a bookmark to the page; top is the position on the page it opens at (0: the page's top).
        /// </summary>
        public PDFOutline Add(string title, PDFColor color, bool expanded, OutlineDisplay display, PDFPage page, float top)
        {
            PdfOutline outline = outlines.Add(title, page.PdfSeite, expanded,
                display == OutlineDisplay.Bold ? PdfOutlineStyle.Bold : PdfOutlineStyle.Regular, color.Farbe);
            return new PDFOutline(outline);
        }
    }
}
