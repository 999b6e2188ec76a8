using System;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Gui.Forms
{
    /// <summary>
    /// Farbauswahl als Editor einer Gitterspalte: ein Klick öffnet den Farbdialog, Value ist die gewählte Farbe.
    /// </summary>
    public class GridColorPicker : Button
    {
        private Color value = Color.Empty;

        public Color Value
        {
            get { return value; }
            set
            {
                this.value = value;
                BackColor = value.IsEmpty ? SystemColors.Control : value;
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog { Color = Value })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    Value = dialog.Color;
            }
        }
    }
}
