// Stand-in for ComponentOne C1Pdf (C1.C1Pdf): the PDF component as the form designer sets it up; its settings are kept only (nothing in the program writes a PDF through it).
using System;
using System.ComponentModel;
using System.Drawing;

namespace C1.C1Pdf
{
    public class C1PdfDocument : Component
    {
        public C1PdfDocument()
        {
            DocumentInfo = new PdfDocumentInfo();
        }

        public PdfDocumentInfo DocumentInfo { get; private set; }
        public int MaxHeaderBookmarkLevel { get; set; }
        public string PdfVersion { get; set; }
        public Graphics RefDC { get; set; }
        public float RotateAngle { get; set; }
        public bool UseFastTextOut { get; set; }
        public bool UseFontShaping { get; set; }
    }

    public class PdfDocumentInfo
    {
        public string Author { get; set; }
        public DateTime CreationDate { get; set; }
        public string Creator { get; set; }
        public string Keywords { get; set; }
        public string Producer { get; set; }
        public string Subject { get; set; }
        public string Title { get; set; }
    }
}
