/*
 * A dialog lists each bar element by its key, with a checkbox preset from Anzeigen, and on OK
 * writes every checkbox state back into the dictionary it was given. It shares its
 * list-plus-buttons layout with the colour selection dialog.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Evdania.Viewer.Core;

namespace Evdania.Viewer.Controls
{
    /// <summary>Auswahl der Elemente, deren Balken das Balkendiagramm zeigt (BalkenElement.Anzeigen).</summary>
    public class FrmBalkenauswahl : Form
    {
        readonly Dictionary<string, UcShowBalken.BalkenElement> elemente;
        readonly CheckedListBox liste = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public FrmBalkenauswahl(Dictionary<string, UcShowBalken.BalkenElement> elemente)
        {
            this.elemente = elemente;
            Text = "Balkenauswahl";
            ClientSize = new Size(300, 400);
            StartPosition = FormStartPosition.CenterParent;
            foreach (KeyValuePair<string, UcShowBalken.BalkenElement> element in elemente)
            {
                liste.Items.Add(element.Key, element.Value.Anzeigen);
            }
            // Only OK writes back; Abbrechen or closing the window leaves the elements as they
            // were.
            ListeMitOkAbbrechen(this, liste).Click += BtnOk_Click;
        }

        /// <summary>Die Liste füllt das Fenster, darunter OK und Abbrechen; gibt den OK-Knopf zurück.</summary>
        internal static Button ListeMitOkAbbrechen(Form form, Control liste)
        {
            Button btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 90 };
            Button btnAbbrechen = new Button { Text = "Abbrechen", DialogResult = DialogResult.Cancel, Width = 90 };
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            buttons.Controls.Add(btnAbbrechen);
            // The panel flows right to left, so Abbrechen, added first, sits at the right edge
            // with OK to its left.
            buttons.Controls.Add(btnOk);
            // The list is added before the panel, so the panel docks to the bottom first and the
            // list fills only the space that is left.
            form.Controls.Add(liste);
            form.Controls.Add(buttons);
            // Enter presses OK and Escape presses Abbrechen; the buttons' DialogResult closes a
            // dialog shown modally.
            form.AcceptButton = btnOk;
            form.CancelButton = btnAbbrechen;
            return btnOk;
        }

        void BtnOk_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < liste.Items.Count; i++)
            {
                // Each item's text is the dictionary key it came from, so every lookup finds its
                // element.
                elemente[(string)liste.Items[i]].Anzeigen = liste.GetItemChecked(i);
            }
        }
    }
}
