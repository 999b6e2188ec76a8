/*
 * Lays out a graph of Systemelement nodes as 2D points in one of four directions. CheckZiel first
 * links each element to the elements whose idZiel or idZiel2 match its id, then lets the elements
 * work out their levels and predecessor counts. It then marks a main strand, seeded from an
 * element on the highest level, and lines that strand up on a straight axis. Unplaced predecessors
 * are fanned out around placed nodes, main strand first and then every element by level. Finally
 * all points are shifted so the smallest coordinates sit 20 units from the origin, with results
 * written into each element's loc.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Evdania.Kosim.Data.Database;

namespace Evdania.Kosim.Data.Inventory
{
    public class Systemlogik
    {
        /// <summary>
        /// The bounds are static, so they are shared by every instance; each layout resets them
        /// before it starts.
        /// </summary>
        public static float minX = 9999999f;
        public static float minY = 9999999f;
        public static float maxX = -9999999f;
        public static float maxY = -9999999f;

        /// <summary>
        /// Largest number of elements sharing one level; CheckZiel computes it and uses it for the
        /// main strand's cross-axis coordinate.
        /// </summary>
        public int maxParallel;
        /// <summary>
        /// Highest ebeneSystemelement among the elements; the Top and Left layouts count strand
        /// positions down from it.
        /// </summary>
        public int maxEbene;
        public List<Systemelement> Systemelemente = new List<Systemelement>();
        /// <summary>
        /// Chooses which coordinate formulas CheckZiel uses; any value other than Top, Left or
        /// Right takes the Bottom-style default branch.
        /// </summary>
        PositionKind richtung = PositionKind.Bottom;

        public Systemlogik(PositionKind r)
        {
            this.richtung = r;
        }

        /// <summary>
        /// Call after Systemelemente is filled. Vorgaenger lists are not cleared here, so a
        /// repeated call adds every link again. An empty list makes Max throw
        /// InvalidOperationException.
        /// </summary>
        public void CheckZiel()
        {
            // Extreme sentinels let the first compared location replace each bound.
            minX = 9999999f;
            minY = 9999999f;
            maxX = -9999999f;
            maxY = -9999999f;

            #region Vorgaenger, Nachfolger setzen
            foreach (Systemelement nachfolger in this.Systemelemente)
            {
                // Every element is matched against every other, so linking is quadratic. An
                // element whose idZiel and idZiel2 name the same target is added to that target's
                // Vorgaenger twice.
                foreach (Systemelement vorfahr in this.Systemelemente.Where(element => element.idZiel == nachfolger.id))
                {
                    nachfolger.Vorgaenger.Add(vorfahr);
                    vorfahr.Nachfolger = nachfolger;
                }

                foreach (Systemelement vorfahr in this.Systemelemente.Where(element => element.idZiel2 == nachfolger.id))
                {
                    nachfolger.Vorgaenger.Add(vorfahr);
                    vorfahr.Nachfolger2 = nachfolger;
                }
            }
            #endregion

            #region Ebene bestimmen
            int ebene = 0;
            foreach (Systemelement sys in Systemelemente)
            {
                sys.CheckVorgaenger(sys, ebene);
            }
            #endregion

            #region Max bestimmen
            foreach (Systemelement sys in Systemelemente)
            {
                sys.CountPredecessor(sys, sys);
            }
            SystemelementeComparerMaxAnzahlVorgaenger comparerMax = new Systemlogik.SystemelementeComparerMaxAnzahlVorgaenger();
            foreach (Systemelement sys in Systemelemente)
            {
                // Ascending anzahlMaximaleVorgaenger order means the fan loops below place a
                // node's predecessor with the lowest count first, at the smallest angle.
                sys.Vorgaenger.Sort(comparerMax);
            }
            #endregion

            #region Positionen bestimmen
            SystemelementeComparerEbene comparer = new SystemelementeComparerEbene();
            // List.Sort is not stable, so elements on the same level may come out in any relative
            // order; only the level order is fixed.
            Systemelemente.Sort(comparer);

            IEnumerable<IGrouping<int, Systemelement>> zgs = Systemelemente.GroupBy(element => element.ebeneSystemelement);
            maxParallel = 0;
            foreach (IGrouping<int, Systemelement> g in zgs)
            {
                // Counts the group's members; levels holding 1, 3 and 2 elements give maxParallel
                // 3.
                int count = 0;
                foreach (Systemelement s in g)
                {
                    count++;
                }
                if (maxParallel < count)
                {
                    maxParallel = count;
                }
            }
            maxEbene = Systemelemente.Max(e => e.ebeneSystemelement);
            // SetHauptstrang is called on just one element of the highest level, the first in the
            // level-sorted list.
            Systemelemente.Where(element => element.ebeneSystemelement == maxEbene).FirstOrDefault().SetHauptstrang();

            IOrderedEnumerable<Systemelement> list = Systemelemente.Where(element => element.hauptstrang == true).OrderByDescending(element => element.ebeneSystemelement);
            float dif = 150f;
            // The main strand's cross-axis coordinate is 50 per unit of maxParallel: with
            // maxParallel 3 it is 150f.
            float punkt = (float)((dif * maxParallel) / 3);
            // ebene is reused as a running rank along the strand, not the element's level: the
            // highest-level strand element gets rank 1.
            ebene = 1;
            foreach (Systemelement s in list)
            {
                switch (richtung)
                {
                    // Top and Left count back from maxEbene, so the strand runs the other way:
                    // with maxEbene 4, ranks 1, 2, 3 give 450, 300, 150, while Bottom gives 150,
                    // 300, 450.
                    case PositionKind.Top:
                        s.loc = new PointF(punkt, (maxEbene - ebene) * dif);
                        break;
                    case PositionKind.Left:
                        s.loc = new PointF((maxEbene - ebene) * dif, punkt);
                        break;
                    case PositionKind.Right:
                        s.loc = new PointF(ebene * dif, punkt);
                        break;
                    default:
                        s.loc = new PointF(punkt, ebene * dif);
                        break;
                }

                // In this method, only main-strand locations update the bounds.
                if(minY > s.loc.Y)
                {
                    minY = s.loc.Y;
                }

                if(minX > s.loc.X)
                {
                    minX = s.loc.X;
                }

                if(maxY < s.loc.Y)
                {
                    maxY = s.loc.Y;
                }

                if(maxX < s.loc.X)
                {
                    maxX = s.loc.X;
                }

                ebene++;
                // Marking strand elements as placed makes the fan loops skip them as predecessors.
                s.gesetzt = true;
            }
            IOrderedEnumerable<Systemelement> orderList = Systemelemente.Where(element => element.hauptstrang == true).OrderBy(element => element.ebeneSystemelement);
            // direction is never reset between nodes or between the two loops. Sides therefore
            // alternate across every fanned predecessor in call order, starting on the negative
            // side.
            int direction = -1;
            foreach (Systemelement sys in orderList)
            {
                // The step splits 90 degrees into Count + 1 parts and converts to radians. Three
                // predecessors give 22.5 degrees, placing them at 22.5, 45 and 67.5 degrees.
                double winkel = (((double)90 / (double)(sys.Vorgaenger.Count + 1)) * (Math.PI / 180));
                double x = 0;
                double y = 0;
                float koordinateX = 0;
                float koordinateY = 0;
                foreach (Systemelement vorgaenger in sys.Vorgaenger)
                {
                    // Skipped predecessors do not advance winkel, so the placed ones take the
                    // first angles in order.
                    if (!vorgaenger.gesetzt)
                    {
                        x = Math.Cos(winkel);
                        y = Math.Sin(winkel);
                        // The angle grows by the same step, e.g. 30, 60 degrees, so it stays
                        // below 90 degrees.
                        winkel = winkel + (((double)90 / (double)(sys.Vorgaenger.Count + 1)) * (Math.PI / 180));

                        switch (richtung)
                        {
                            case PositionKind.Top:
                                koordinateX = (float)(sys.loc.X + (x * direction * dif));
                                koordinateY = (float)(sys.loc.Y + (y * dif));
                                break;
                            case PositionKind.Left:
                                koordinateX = (float)(sys.loc.X + (x * dif));
                                koordinateY = (float)(sys.loc.Y + (y * direction * dif));
                                break;
                            case PositionKind.Right:
                                koordinateX = (float)(sys.loc.X - (x * dif));
                                koordinateY = (float)(sys.loc.Y + (y * direction * dif));
                                break;
                            // For Bottom, a predecessor at 30 degrees lands about 129.9 sideways
                            // (cos 30 times 150, sign from direction) and 75 lower on Y (sin 30
                            // times 150 subtracted).
                            default:
                                koordinateX = (float)(sys.loc.X + (x * direction * dif));
                                koordinateY = (float)(sys.loc.Y - (y * dif));
                                break;
                        }
                        vorgaenger.SetPositionRek2(richtung, dif, direction, koordinateX, koordinateY);
                        direction = direction * -1;
                    }
                }
            }
            // The second pass fans out predecessors of every element by level ascending. Within a
            // level, nodes with a higher anzahlMaximaleVorgaenger go first.
            foreach (Systemelement sys in Systemelemente.OrderBy(element => element.ebeneSystemelement).ThenByDescending(element => element.anzahlMaximaleVorgaenger))
            {
                double winkel = (((double)90 / (double)(sys.Vorgaenger.Count + 1)) * (Math.PI / 180));
                double x = 0;
                double y = 0;
                float koordinateX = 0;
                float koordinateY = 0;
                foreach (Systemelement vorgaenger in sys.Vorgaenger)
                {
                    if (!vorgaenger.gesetzt)
                    {
                        x = Math.Cos(winkel);
                        y = Math.Sin(winkel);
                        winkel = winkel + (((double)90 / (double)(sys.Vorgaenger.Count + 1)) * (Math.PI / 180));

                        switch (richtung)
                        {
                            case PositionKind.Top:
                                koordinateX = (float)(sys.loc.X + (x * direction * dif));
                                koordinateY = (float)(sys.loc.Y + (y * dif));
                                break;
                            case PositionKind.Left:
                                koordinateX = (float)(sys.loc.X + (x * dif));
                                koordinateY = (float)(sys.loc.Y + (y * direction * dif));
                                break;
                            case PositionKind.Right:
                                koordinateX = (float)(sys.loc.X - (x * dif));
                                koordinateY = (float)(sys.loc.Y + (y * direction * dif));
                                break;
                            default:
                                koordinateX = (float)(sys.loc.X + (x * direction * dif));
                                koordinateY = (float)(sys.loc.Y - (y * dif));
                                break;
                        }
                        vorgaenger.SetPositionRek2(richtung, dif, direction, koordinateX, koordinateY);
                        direction = direction * -1;
                    }
                }
            }
            #endregion
            #region verschieben vom Punkt X0/Y0
            // Moving the minimum back by 20 before subtracting leaves a 20-unit margin: an element
            // at minY 150 ends at Y 20.
            minY -= 20;
            minX -= 20;

            foreach(Systemelement element in Systemelemente)
            {
                // These in-place updates compile only because loc is a field, since PointF is a
                // struct.
                element.loc.Y -= minY;
                element.loc.X -= minX;
            }
            #endregion
        }

        /// <summary>
        /// Orders elements by ebeneSystemelement ascending; used for the level sort that precedes
        /// grouping.
        /// </summary>
        public class SystemelementeComparerEbene : IComparer<Systemelement>
        {
            public int Compare(Systemelement x, Systemelement y)
            {
                if (x.ebeneSystemelement > y.ebeneSystemelement)
                    return 1;
                if (x.ebeneSystemelement < y.ebeneSystemelement)
                    return -1;
                else
                    return 0;
            }
        }

        /// <summary>
        /// Orders by anzahlMaximaleVorgaenger ascending, so each sorted Vorgaenger list starts with
        /// its smallest predecessor count.
        /// </summary>
        public class SystemelementeComparerMaxAnzahlVorgaenger : IComparer<Systemelement>
        {
            public int Compare(Systemelement x, Systemelement y)
            {
                if (x.anzahlMaximaleVorgaenger > y.anzahlMaximaleVorgaenger)
                    return 1;
                if (x.anzahlMaximaleVorgaenger < y.anzahlMaximaleVorgaenger)
                    return -1;
                else
                    return 0;
            }
        }
    }
}
