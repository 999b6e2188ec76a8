// Stand-in for ComponentOne C1List (C1.Win.C1List): a list filled with AddItem over Windows Forms' ListBox (one column; layout settings are kept only).
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.C1List
{
    public enum DataModeEnum { Normal, AddItem }
    public enum SelectionModeEnum { One, MultiExtended }

    public class C1List : ListBox, ISupportInitialize
    {
        private SelectionModeEnum selectionMode;

        public C1List()
        {
            Images = new List<Image>();
            PreviewInfo = new PrintPreviewWinSettings();
            IntegralHeight = false;
        }

        public bool AllowColMove { get; set; }
        public bool AllowSort { get; set; }
        public bool ColumnHeaders { get; set; }
        public DataModeEnum DataMode { get; set; }
        public Color DeadAreaBackColor { get; set; }
        public bool ExtendRightColumn { get; set; }
        public List<Image> Images { get; private set; }
        public long MatchEntryTimeout { get; set; }
        public string PropBag { get; set; }
        public Color RowSubDividerColor { get; set; }
        public PrintPreviewWinSettings PreviewInfo { get; private set; }

        public new SelectionModeEnum SelectionMode
        {
            get { return selectionMode; }
            set
            {
                selectionMode = value;
                base.SelectionMode = value == SelectionModeEnum.MultiExtended ? System.Windows.Forms.SelectionMode.MultiExtended : System.Windows.Forms.SelectionMode.One;
            }
        }

        public void AddItem(string item)
        {
            Items.Add(item);
        }

        /// <summary>Text of a row; the list has one column.</summary>
        public string GetItemText(int row, int col)
        {
            // The col argument is ignored, so every column gives the row's one item text; in the
            // real C1List each column of a row holds its own text.
            return GetItemText(Items[row]);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class PrintPreviewWinSettings
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public int ZoomFactor { get; set; }
    }
}
