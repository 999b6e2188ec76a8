// Stand-in for ComponentOne C1Command docking (C1.Win.C1Command): the dock is a Panel, the docking tab a TabControl, its pages TabPages; docking, floating and visual styles are kept as settings only.
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    public enum TabSizeModeEnum { Normal, Stretch }
    public enum TabStyleEnum { Default, Office2003 }
    public enum VisualStyle { Custom, Office2010Blue, Office2010Silver }

    /// <summary>Panel that holds docking tabs.</summary>
    public class C1CommandDock : Panel, ISupportInitialize
    {
        public int Id { get; set; }
        public bool AllowFloat { get; set; }
        public bool AutoDockTop { get; set; }
        public bool AutoDockBottom { get; set; }
        public bool AutoDockLeft { get; set; }
        public bool AutoDockRight { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class C1DockingTab : TabControl, ISupportInitialize
    {
        private TabSizeModeEnum tabSizeMode;

        public C1DockingTab()
        {
            UIStrings = new UIStrings();
        }

        public BorderStyle BorderStyle { get; set; }
        public bool CanAutoHide { get; set; }
        public bool CanCloseTabs { get; set; }
        public bool CanMoveTabs { get; set; }
        public bool KeepClosedPages { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowSingleTab { get; set; }
        public int TabsSpacing { get; set; }
        public TabStyleEnum TabStyle { get; set; }
        public VisualStyle VisualStyle { get; set; }
        public VisualStyle VisualStyleBase { get; set; }
        public UIStrings UIStrings { get; private set; }

        public bool MultiLine
        {
            get { return Multiline; }
            set { Multiline = value; }
        }

        /// <summary>Stretch spreads the tabs over the whole width.</summary>
        public TabSizeModeEnum TabSizeMode
        {
            get { return tabSizeMode; }
            set
            {
                tabSizeMode = value;
                SizeMode = value == TabSizeModeEnum.Stretch ? System.Windows.Forms.TabSizeMode.FillToRight : System.Windows.Forms.TabSizeMode.Normal;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class C1DockingTabPage : TabPage
    {
        public bool CaptionVisible { get; set; }
    }

    /// <summary>Texts of the control's own commands (from the form's resources).</summary>
    public class UIStrings
    {
        public string[] Content { get; set; }
    }
}
