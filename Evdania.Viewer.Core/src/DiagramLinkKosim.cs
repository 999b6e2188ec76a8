/*
 * Styles a link of a Kosim network once, in the constructor, from its KosimLinkValues. Haltung and
 * Transportstrecke links get a blue pen 3 wide, dashed for retention with backflow, with a hollow
 * arrow for both retention modes and a filled arrow for translation. Verknuepfung links get a thin
 * blue pen without highlight. A link at risk of backflow always gets the dashed pen and marks its
 * target node. The InitPens and InitBasics hooks stay empty.
 */
namespace Evdania.Viewer.Core
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using Evdania.Basestructures;
    using Northwoods.Go;

    /// <summary>
    /// Link in kosim Diagram.
    /// </summary>
    public class DiagramLinkKosim : DiagramLink
    {
        /// <summary>
        /// Supplies the Id, the type number, the transport mode, the backflow flag and the target
        /// Id.
        /// </summary>
        private KosimLinkValues _values;

        public int Id
        {
            get { return _values.Id; }
        }

        public DiagramLinkKosim(NetzansichtView view, int elementtypNummer, string art, string name, KosimLinkValues values)
            : base(view, elementtypNummer, art, name)
        {
            _values = values;

            // Label in der Mitte der Kante
            MidLabel = new GoText
            {
                Alignment = GoObject.Middle,
                Selectable = false,
            };

            AdjustingStyle = GoLinkAdjustingStyle.Scale;
            RealLink.ToArrow = true; // Mit Pfeil.

            ToArrow = true;

            // Other type numbers skip all styling here and keep the pen from the base class; an
            // unlisted transport mode also leaves the pen unchanged.
            switch (_values.ElementtypNummer)
            {
                case KosimViewerLink_ElementtypNummer.Haltung:
                case KosimViewerLink_ElementtypNummer.Transportstrecke:
                    Highlight = true;
                    ToArrowWidth = 12.0f;
                    SuspendsUpdates = false;
                    switch (_values.Transportmodus)
                    {
                        case TransportmodusKind.Retention:
                            Pen = GetActivePen();
                            ToArrowFilled = false;
                            break;
                        case TransportmodusKind.RetentionMitRueckstau:
                            Pen = GetPenRueckstau();
                            ToArrowFilled = false;
                            break;
                        case TransportmodusKind.Translation:
                            Pen = GetActivePen();
                            ToArrowFilled = true;
                            break;
                    }

                    break;

                case KosimViewerLink_ElementtypNummer.Verknuepfung:
                    Pen = GetPenVerknuepfung();
                    Highlight = false;
                    HighlightPen = null;
                    ToArrowWidth = 4.0f;
                    ToArrowFilled = true;
                    SuspendsUpdates = false;

                    ToArrowFilled = true;
                    break;
            }

            // This overrides the pen chosen above for every link type. The target is looked up by
            // IdZiel in the view's document; if it is not found there, no node is marked.
            if (_values.Rueckstaugefaehrdet)
            {
                Pen = GetPenRueckstau();
                KosimViewerNode viewerNode = FindKosimViewerNode(_values.IdZiel, view.Document);
                viewerNode?.SetRueckstau();
            }
        }

        private Pen GetPenVerknuepfung()
        {
            return new Pen(Color.Blue, 1.0f);
        }

        private Pen GetPenRueckstau()
        {
            Pen pen = new Pen(Color.Blue, 3.0f);
            pen.Brush = Brushes.Blue;
            pen.DashStyle = DashStyle.Custom;
            // GDI+ scales dash values by the pen width, so at width 3 this draws 18 units and
            // leaves a 9-unit gap.
            pen.DashPattern = new float[] { 6, 3 };

            return pen;
        }

        /// <summary>
        /// Returns the first KosimViewerNode whose Id matches, or null when there is none.
        /// </summary>
        public static KosimViewerNode FindKosimViewerNode(int id, GoDocument document)
        {
            foreach (GoObject diagObj in document)
            {
                if (diagObj is KosimViewerNode && (diagObj as KosimViewerNode).Id == id)
                {
                    return (KosimViewerNode)diagObj;
                }
            }

            return null;
        }

        private Pen GetActivePen()
        {
            return new Pen(Color.Blue, 3.0f);
        }

        protected override void InitPens()
        {
        }

        protected override void InitBasics()
        {
        }
    }
}
