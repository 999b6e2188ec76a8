using System.Collections.Generic;
using System.Drawing;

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
}
