// Stand-in for ComponentOne FlexViewer (C1.Win.FlexViewer): the viewer control for a document source; as no report engine stands behind it, it shows the document's name only.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1Document;

namespace C1.Win.FlexViewer
{
    public class C1FlexViewer : ScrollableControl, ISupportInitialize
    {
        private C1DocumentSource documentSource;

        public C1DocumentSource DocumentSource
        {
            get { return documentSource; }
            set
            {
                documentSource = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (documentSource != null)
                TextRenderer.DrawText(e.Graphics, documentSource.DocumentName ?? string.Empty, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
