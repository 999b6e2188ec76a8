/*
 * Lays out the shared ports for the Mischwasserbauwerk node family. Every subclass reports Zulauf,
 * Abfluss and both overflow ports, and only the overflow ports get special positions.
 * SetPortPositions runs the base layout and then picks one of three outcomes from ElementtypNummer
 * and RRB_DBN_Entkoppeln: two overflows around nested inner rectangles for decoupled DBH/DBN, a
 * single overflow on the smaller inner rectangle for the listed types, or both overflows hidden.
 * The placement helpers read NodeOrient and the port orientations from _values and size their
 * rectangles from _mainObjekt, so _mainObjekt must already be set. SetRueckstau also redraws the
 * main outline dashed.
 */
using System.Drawing;
using System.Windows.Forms;
using Northwoods.Go;
using System.Drawing.Drawing2D;

namespace Evdania.Viewer.Core
{
    public abstract class KosimNodeMischwasserbauwerk : KosimViewerNode
    {
        #region Properties
        /// <summary>
        /// Gibt <var> true </var> wenn der Knoten einen Zulauf hat.
        /// </summary>
        public override bool HasZulauf
        {
            // Fixed to true, so every derived basin type reports a Zulauf whatever its values are.
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gibt <var> true </var> wenn der Knoten einen Abfluss hat.
        /// </summary>
        public override bool HasAbfluss
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gibt <var> true </var> wenn der Knoten einen Überlauf hat.
        /// </summary>
        public override bool HasUeberlauf
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gibt <var> true </var> wenn der Knoten einen zweiten Überlauf hat.
        /// </summary>
        public override bool HasUeberlauf2
        {
            // Also fixed to true; whether the second overflow is actually shown is decided
            // separately in SetPortPositions through its Visible flag.
            get
            {
                return true;
            }
        }
        #endregion

        #region Construction and Destruction

        ///<inheritdoc/>
        public KosimNodeMischwasserbauwerk(KosimNodeValues values, IDiagramNode diagramNode) : base(values, diagramNode)
        {
        }

        #endregion




        #region Initialization

        ///<inheritdoc/>
        protected override void SetPortPositions()
        {
            // The base layout runs first, and the rest of this method only touches Ueberlauf and
            // Ueberlauf2, so what the base set for those two can be overridden here.
            base.SetPortPositions();

            // Decoupled DBH and DBN basins take the two-overflow layout and stop here. When
            // RRB_DBN_Entkoppeln is not true, they fall through to the next check, where DBH and
            // DBN are listed again.
            if (ElementtypNummer == (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_DBH || ElementtypNummer == (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_DBN)
            {
                if (this._values.RRB_DBN_Entkoppeln == true)
                {
                    SetPortPositionDurchlaufbecken();
                    return;
                }
            }

            // Every type in this list, including non-decoupled DBH and DBN, gets a single visible
            // overflow, and the return keeps the hiding below from running.
            if (ElementtypNummer == (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_FBH || ElementtypNummer == (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_FBN ||
                ElementtypNummer == (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_SKOE || ElementtypNummer == (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_RUE ||
                ElementtypNummer == (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_DBH || ElementtypNummer == (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_DBN ||
                ElementtypNummer == (int)KosimViewerNode_ElementtypNummer.Mischwasserbauwerk_SKUE)
            {
                SetPortPositionFangbecken();
                return;
            }

            // Any other element type shows neither overflow port; the null checks skip ports that
            // are absent.
            if (Ueberlauf != null)
                Ueberlauf.Visible = false;
            if (Ueberlauf2 != null)
                Ueberlauf2.Visible = false;
        }
        #endregion

        #region Private
        /// <summary>
        /// Positioniert die Anschlüsse für ein Durchlaufbecken im Fall, dass die Becken entkoppelt sind.
        /// </summary>
        private void SetPortPositionDurchlaufbecken()
        {
            // UE1 is positioned relative to the larger inner rectangle and UE2 relative to the
            // smaller one, so each overflow has its own reference rectangle.
            GoRectangle innerGreaterSquare = this.InnerGreaterSquare();
            GoRectangle innerSmallerSquare = this.InnerSmallerSquare();

            // Both flags stay 0 when the matching port orientation is neither Left nor Right, or
            // when NodeOrient is not one of the four handled sides, and that 0 is passed on
            // unchanged to SetSpotLocation.
            int specialFlags = 0;
            int specialFlags2 = 0;

            this.Ueberlauf.Visible = true;
            this.Ueberlauf2.Visible = true;

            // The UE1 flag depends on both the port side and the node orientation, and both
            // branches draw on the same four values, e.g. NodeOrient Top gives 16 for Left and 8
            // for Right.
            if (_values.PortOrientUE1 == PositionKind.Left)
            {
                switch (_values.NodeOrient)
                {
                    case PositionKind.Top:
                        specialFlags = 16;
                        break;
                    case PositionKind.Left:
                        specialFlags = 8;
                        break;
                    case PositionKind.Right:
                        specialFlags = 2;
                        break;
                    case PositionKind.Bottom:
                        specialFlags = 4;
                        break;
                }
            }
            else if (_values.PortOrientUE1 == PositionKind.Right)
            {
                switch (_values.NodeOrient)
                {
                    case PositionKind.Top:
                        specialFlags = 8;
                        break;
                    case PositionKind.Left:
                        specialFlags = 4;
                        break;
                    case PositionKind.Right:
                        specialFlags = 16;
                        break;
                    case PositionKind.Bottom:
                        specialFlags = 2;
                        break;
                }
            }

            // ue2
            if (_values.PortOrientUE2 == PositionKind.Left)
            {
                // UE2 uses the same four values as UE1 but with a different mapping, e.g.
                // NodeOrient Top gives 2 for Left and 4 for Right.
                switch (_values.NodeOrient)
                {
                    case PositionKind.Top:
                        specialFlags2 = 2;
                        break;
                    case PositionKind.Left:
                        specialFlags2 = 16;
                        break;
                    case PositionKind.Right:
                        specialFlags2 = 4;
                        break;
                    case PositionKind.Bottom:
                        specialFlags2 = 8;
                        break;
                }
            }
            else if (_values.PortOrientUE2 == PositionKind.Right)
            {
                switch (_values.NodeOrient)
                {
                    case PositionKind.Top:
                        specialFlags2 = 4;
                        break;
                    case PositionKind.Left:
                        specialFlags2 = 2;
                        break;
                    case PositionKind.Right:
                        specialFlags2 = 8;
                        break;
                    case PositionKind.Bottom:
                        specialFlags2 = 16;
                        break;
                }
            }

            // Both calls pass 1 as the second argument; only the reference rectangle and the flag
            // chosen above differ between the two overflows.
            this.SetSpotLocation(this.Ueberlauf, 1, innerGreaterSquare, specialFlags);      // Ue1
            this.SetSpotLocation(this.Ueberlauf2, 1, innerSmallerSquare, specialFlags2);    // Ue2
        }
        /// <summary>
        /// Berechnet die innere größere Figur.
        /// </summary>
        /// <returns>Die innere grüßere Form.</returns>
        private GoRectangle InnerGreaterSquare()
        {
            // The centre is read before any resizing so the adjusted rectangle can be put back
            // around it.
            System.Drawing.PointF middlepoint = _mainObjekt.Center;
            GoRectangle innerGreaterSquare = new GoRectangle();
            // Starts as a copy of the main figure's bounds, so the dimension that is not changed
            // below keeps the figure's size.
            innerGreaterSquare.Bounds = _mainObjekt.Bounds;

            // Left and Right set the width, Top and Bottom the height, each to 1.5 × _StdSize; for
            // example, _StdSize 20 gives 30. Any other NodeOrient leaves the copied bounds as they
            // are.
            switch (_values.NodeOrient)
            {
                case PositionKind.Left:
                    innerGreaterSquare.Width = _StdSize + _StdSize / 2f;
                    break;
                case PositionKind.Right:
                    innerGreaterSquare.Width = _StdSize + _StdSize / 2f;
                    break;
                case PositionKind.Bottom:
                    innerGreaterSquare.Height = _StdSize + _StdSize / 2f;
                    break;
                case PositionKind.Top:
                    innerGreaterSquare.Height = _StdSize + _StdSize / 2f;
                    break;
            }

            // Re-centring on the saved midpoint makes the resized rectangle extend equally on both
            // sides of the main figure's centre.
            innerGreaterSquare.Center = middlepoint;
            return innerGreaterSquare;
        }
        /// <summary>
        /// Positioniert die Abluüsse eines Fangbeckens.
        /// </summary>
        private void SetPortPositionFangbecken()
        {
            GoRectangle r = new GoRectangle();                          // outer rectangle
            r.Bounds = this.BoundingRect;

            GoRectangle innerSmallerSquare = this.InnerSmallerSquare();

            // special port flag
            int specialFlags = 0;

            // Single-overflow layout: UE1 is shown and UE2 hidden, each guarded by a null check.
            if (Ueberlauf != null)
                Ueberlauf.Visible = true;
            if (Ueberlauf2 != null)
                Ueberlauf2.Visible = false;

            // The flag comes from a different value set (32 to 256) than the two-overflow layout.
            // The Right branch reuses the Left branch's values with opposite node orientations
            // swapped, e.g. Left/Top gives 256 and Right/Bottom also gives 256. Any other
            // combination leaves the flag at 0.
            if (_values.PortOrientUE1 == PositionKind.Left)
            {
                switch (_values.NodeOrient)
                {
                    case PositionKind.Top:
                        specialFlags = 256;
                        break;
                    case PositionKind.Left:
                        specialFlags = 128;
                        break;
                    case PositionKind.Right:
                        specialFlags = 32;
                        break;
                    case PositionKind.Bottom:
                        specialFlags = 64;
                        break;
                }
            }
            else if(_values.PortOrientUE1 == PositionKind.Right)
            {
                switch (_values.NodeOrient)
                {
                    case PositionKind.Top:
                        specialFlags = 64;
                        break;
                    case PositionKind.Left:
                        specialFlags = 32;
                        break;
                    case PositionKind.Right:
                        specialFlags = 128;
                        break;
                    case PositionKind.Bottom:
                        specialFlags = 256;
                        break;
                }
            }
            this.SetSpotLocation(this.Ueberlauf, 1, innerSmallerSquare, specialFlags);
        }
        #endregion

        public override void SetRueckstau()
        {
            // The base handling runs first; after it, only the outline pen of the main figure is
            // replaced.
            base.SetRueckstau();

            // Only a main object that is a GoShape gets the dashed outline; anything else keeps
            // what the base call left.
            GoShape goShape = _mainObjekt as GoShape;
            if(goShape != null)
            {
                // The new pen copies just the colour and width of the current one. The custom dash
                // pattern is scaled by the pen width in GDI+, so a width of 2 gives 6-unit dashes
                // with 2-unit gaps.
                Pen pen = new Pen(goShape.PenColor);
                pen.Width = goShape.Pen.Width;
                pen.DashStyle = DashStyle.Custom;
                pen.DashPattern = new float[] { 3, 1 };

                goShape.Pen = pen;
            }
        }
    }
}
