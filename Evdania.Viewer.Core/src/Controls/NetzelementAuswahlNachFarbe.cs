using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Evdania.Viewer.Controls
{
    /// <summary>Welche Netzelemente eine Auswahl nach Farbe umfasst.</summary>
    public class NetzelementAuswahlNachFarbeTyp
    {
        public bool Knoten { get; set; }

        public bool Kante { get; set; }

        public bool Flaechen { get; set; }
    }

    /// <summary>Eine Ansicht, deren Netzelemente nach ihrer Farbe ausgewählt werden.</summary>
    public interface INetzelementAuswahlNachFarbe
    {
        void SetElementauswahlNachFarbe(NetzelementAuswahlNachFarbeTyp typ, List<Color> colors);
    }

    /// <summary>Eine Ansicht, die die Auswahl nach Farbe anbietet (ohne eigene Mitglieder).</summary>
    public interface INetzelementAuswahlNachFarbe0
    {
    }

    /// <summary>
    /// Wahl der Farben, deren Netzelemente (Knoten und Kanten) die Ansicht auswählt: die Farben, die die Ansicht zeigt,
    /// je eine Zeile in ihrer Farbe.
    /// </summary>
    public class FrmNetzelementAuswahlNachFarbe : Form
    {
        readonly ListView liste = new ListView { Dock = DockStyle.Fill, View = View.List, CheckBoxes = true };

        public FrmNetzelementAuswahlNachFarbe(INetzelementAuswahlNachFarbe ansicht, IEnumerable<Color> farben)
        {
            Text = "Elementauswahl nach Farbe";
            ClientSize = new Size(300, 300);
            StartPosition = FormStartPosition.CenterParent;
            foreach (Color farbe in farben.Distinct())
            {
                liste.Items.Add(new ListViewItem(farbe.Name) { BackColor = farbe, Tag = farbe });
            }
            FrmBalkenauswahl.ListeMitOkAbbrechen(this, liste).Click += (s, e) => ansicht.SetElementauswahlNachFarbe(new NetzelementAuswahlNachFarbeTyp { Knoten = true, Kante = true, Flaechen = true },
                liste.CheckedItems.Cast<ListViewItem>().Select(item => (Color)item.Tag).ToList());
        }
    }
}
