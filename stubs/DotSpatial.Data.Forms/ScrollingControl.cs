// Stand-in for DotSpatial.Data.Forms.ScrollingControl (DotSpatial): a control whose drawn document can be larger than the control and is scrolled.
using System.Drawing;
using System.Windows.Forms;

namespace DotSpatial.Data.Forms
{
    public class ScrollingControl : ScrollableControl
    {
        private Rectangle documentRectangle;

        public ScrollingControl()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>
        /// Visible part of the document.
        /// </summary>
        public Rectangle ControlRectangle { get; set; }

        /// <summary>
        /// Size of the whole drawn document; the scroll range follows it.
        /// </summary>
        public Rectangle DocumentRectangle
        {
            get { return documentRectangle; }
            set
            {
                documentRectangle = value;
                AutoScrollMinSize = new Size(HorizontalScrollEnabled ? value.Width : 0, VerticalScrollEnabled ? value.Height : 0);
            }
        }

        public bool HorizontalScrollEnabled { get; set; } = true;

        public bool VerticalScrollEnabled { get; set; } = true;

        public bool IsInitialized { get; set; }

        public bool ResetOnResize { get; set; }
    }
}
