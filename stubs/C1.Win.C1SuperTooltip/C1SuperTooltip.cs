// Stand-in for ComponentOne C1SuperTooltip (C1.Win.C1SuperTooltip): tool tips shown through Windows Forms' ToolTip (the rich-text formatting of the real one is not rebuilt: texts show as they are).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1SuperTooltip
{
    public class C1SuperTooltipBase : Component
    {
        public Font Font { get; set; }
    }

    public class C1SuperTooltip : C1SuperTooltipBase
    {
        private readonly ToolTip toolTip;

        public C1SuperTooltip()
        {
            toolTip = new ToolTip();
        }

        public C1SuperTooltip(IContainer container) : this()
        {
            container.Add(this);
        }

        public RightToLeft RightToLeft { get; set; }

        public bool ShowAlways
        {
            get { return toolTip.ShowAlways; }
            set { toolTip.ShowAlways = value; }
        }

        public void SetToolTip(Control control, string text)
        {
            toolTip.SetToolTip(control, text);
        }

        /// <summary>A tool strip item shows its tooltip itself.</summary>
        public void SetToolTip(ToolStripItem item, string text)
        {
            item.ToolTipText = text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }
}
