using System;
using System.Collections.Generic;
using System.Drawing;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Element des Abflusssystems für das automatische Anordnen (Systemlogik): Objekt mit seinem
    /// Ziel (bzw. zweitem Ziel), seinen Vorgängern und seiner Position.
    /// </summary>
    public class Systemelement
    {
        public int id;
        public string bez;
        public KosimObjekt.Objekttyp typ;
        public int idZiel;
        public int idZiel2;
        public PointF loc;
        public List<Systemelement> Vorgaenger = new List<Systemelement>();
        public Systemelement Nachfolger;
        public Systemelement Nachfolger2;
        /// <summary>
        /// Länge des längsten Fließweges von einem Anfangselement bis zu diesem Element
        /// </summary>
        public int ebeneSystemelement;
        /// <summary>
        /// Anzahl aller Elemente oberhalb dieses Elements
        /// </summary>
        public int anzahlMaximaleVorgaenger;
        public bool gesetzt;
        public bool hauptstrang;

        /// <summary>
        /// Setzt die Ebene von sys und allen Elementen unterhalb auf mindestens ebene, ebene + 1 ...
        /// </summary>
        public void CheckVorgaenger(Systemelement sys, int ebene)
        {
            // a closed loop in the data would never end: no path is longer than the element count
            CheckVorgaenger(sys, ebene, new HashSet<Systemelement>());
        }

        private void CheckVorgaenger(Systemelement sys, int ebene, HashSet<Systemelement> weg)
        {
            if (!weg.Add(sys))
                return;
            if (sys.ebeneSystemelement < ebene)
                sys.ebeneSystemelement = ebene;
            if (sys.Nachfolger != null)
                CheckVorgaenger(sys.Nachfolger, ebene + 1, weg);
            if (sys.Nachfolger2 != null)
                CheckVorgaenger(sys.Nachfolger2, ebene + 1, weg);
            weg.Remove(sys);
        }

        /// <summary>
        /// Zählt die Elemente oberhalb von sys in anzahlMaximaleVorgaenger von start.
        /// </summary>
        public void CountPredecessor(Systemelement start, Systemelement sys)
        {
            CountPredecessor(start, sys, new HashSet<Systemelement>());
        }

        private void CountPredecessor(Systemelement start, Systemelement sys, HashSet<Systemelement> gezaehlt)
        {
            foreach (Systemelement vorgaenger in sys.Vorgaenger)
            {
                if (vorgaenger != start && gezaehlt.Add(vorgaenger))
                {
                    start.anzahlMaximaleVorgaenger++;
                    CountPredecessor(start, vorgaenger, gezaehlt);
                }
            }
        }

        /// <summary>
        /// Markiert den Hauptstrang: dieses Element und aufwärts jeweils den Vorgänger mit den
        /// meisten Elementen oberhalb.
        /// </summary>
        public void SetHauptstrang()
        {
            Systemelement sys = this;
            while (sys != null && !sys.hauptstrang)
            {
                sys.hauptstrang = true;
                Systemelement next = null;
                foreach (Systemelement vorgaenger in sys.Vorgaenger)
                {
                    if (next == null || vorgaenger.anzahlMaximaleVorgaenger >= next.anzahlMaximaleVorgaenger)
                        next = vorgaenger;
                }
                sys = next;
            }
        }

        /// <summary>
        /// Setzt dieses Element auf (x, y) und fächert seine noch nicht gesetzten Vorgänger wie
        /// Systemlogik um es herum auf.
        /// </summary>
        public void SetPositionRek2(PositionKind richtung, float dif, int direction, float x, float y)
        {
            this.loc = new PointF(x, y);
            this.gesetzt = true;

            double winkel = ((double)90 / (double)(this.Vorgaenger.Count + 1)) * (Math.PI / 180);
            foreach (Systemelement vorgaenger in this.Vorgaenger)
            {
                if (vorgaenger.gesetzt)
                    continue;
                double vx = Math.Cos(winkel);
                double vy = Math.Sin(winkel);
                winkel = winkel + (((double)90 / (double)(this.Vorgaenger.Count + 1)) * (Math.PI / 180));
                float koordinateX;
                float koordinateY;
                switch (richtung)
                {
                    case PositionKind.Top:
                        koordinateX = (float)(this.loc.X + (vx * direction * dif));
                        koordinateY = (float)(this.loc.Y + (vy * dif));
                        break;
                    case PositionKind.Left:
                        koordinateX = (float)(this.loc.X + (vx * dif));
                        koordinateY = (float)(this.loc.Y + (vy * direction * dif));
                        break;
                    case PositionKind.Right:
                        koordinateX = (float)(this.loc.X - (vx * dif));
                        koordinateY = (float)(this.loc.Y + (vy * direction * dif));
                        break;
                    default:
                        koordinateX = (float)(this.loc.X + (vx * direction * dif));
                        koordinateY = (float)(this.loc.Y - (vy * dif));
                        break;
                }
                vorgaenger.SetPositionRek2(richtung, dif, direction, koordinateX, koordinateY);
                direction = direction * -1;
            }
        }
    }
}
