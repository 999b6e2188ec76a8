// Stand-in for ComponentOne C1Sizer (C1.Win.C1Sizer): a plain Panel; the child controls keep the positions and anchors the designer gives them, the grid definition is kept only.
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Sizer
{
    public class C1Sizer : Panel, ISupportInitialize
    {
        public string GridDefinition { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
