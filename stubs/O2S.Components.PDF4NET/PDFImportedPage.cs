// Stand-in for O2S.Components.PDF4NET: a page of an opened PDF, with a canvas under its content, over PDFsharp 6.2.4.
using O2S.Components.PDF4NET.Graphics;
using PdfSharp.Pdf;

namespace O2S.Components.PDF4NET.PDFFile
{
    public class PDFImportedPage : PDFPage
    {
        internal PDFImportedPage(PdfPage seite) : base(seite)
        {
            UnderCanvas = new PDFGraphics(seite, true);
        }

        /// <summary>
        /// Draws behind the page's existing content.
        /// </summary>
        public PDFGraphics UnderCanvas { get; }

        internal override void Schliessen()
        {
            UnderCanvas.Schliessen();
            base.Schliessen();
        }
    }
}
