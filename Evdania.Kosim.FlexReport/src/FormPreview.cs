/*
 * Shows a report in a full-window viewer; the report can be passed to the constructor or assigned
 * later through DocumentSource, which reads and writes the viewer's own source directly.
 */
using System.Windows.Forms;
using C1.Win.FlexReport;

namespace Evdania.Kosim.FlexReport
{
    public partial class FormPreview : Form
    {
        public FormPreview(C1FlexReport report)
        {
            InitializeComponent();

            c1FlexViewer1.DocumentSource = report;
        }

        public FormPreview()
        {
            InitializeComponent();
        }

        public C1.Win.C1Document.C1DocumentSource DocumentSource
        {
            get { return c1FlexViewer1.DocumentSource; }
            set { c1FlexViewer1.DocumentSource = value; }
        }
    }
}
