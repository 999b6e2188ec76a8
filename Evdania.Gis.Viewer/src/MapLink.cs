using NetTopologySuite.Geometries;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// A link between two nodes (pipe, weir, pump …).
    /// </summary>
    public class MapLink : MapElement, Evdania.Gui.Controls.IEvdaniaNetzansichtLSLink
    {
        private readonly IGeometry geometry;

        /// <param name="oben">Upper node.</param>
        /// <param name="unten">Lower node (direction of flow).</param>
        /// <param name="geometry">Course of the link; the straight line between the nodes when null.</param>
        public MapLink(MapNode oben, MapNode unten, IGeometry geometry)
        {
            Oben = oben;
            Unten = unten;
            this.geometry = geometry;
            oben?.AddLink(this);
            unten?.AddLink(this);
        }

        /// <summary>
        /// Makes the link of the element type (0 pipe, 1 weir, 2 pump, 3 orifice, 4 valve, 5 Q controller,
        /// 6 H controller, 7 throttle); null for other numbers.
        /// </summary>
        public static MapLink Create(int elementtyp, MapNode oben, MapNode unten, IGeometry geometry)
        {
            MapLink link = null;
            switch (elementtyp)
            {
                case 0:
                    link = new MapHaltung(oben, unten, geometry);
                    break;
                case 1:
                    link = new MapWehr(oben, unten, geometry);
                    break;
                case 2:
                    link = new MapPumpe(oben, unten, geometry);
                    break;
                case 3:
                    link = new MapGSAuslass(oben, unten, geometry);
                    break;
                case 4:
                    link = new MapSchieber(oben, unten, geometry);
                    break;
                case 5:
                    link = new MapQRegler(oben, unten, geometry);
                    break;
                case 6:
                    link = new MapHRegler(oben, unten, geometry);
                    break;
                case 7:
                    link = new MapDrossel(oben, unten, geometry);
                    break;
            }
            if (link != null)
            {
                link.ElementTypNummer = elementtyp;
            }
            return link;
        }

        public Evdania.Gui.Controls.IEvdaniaNetzansichtLSNode FromEvdaniaNode
        {
            get { return Oben; }
        }

        public Evdania.Gui.Controls.IEvdaniaNetzansichtLSNode ToEvdaniaNode
        {
            get { return Unten; }
        }

        public bool IsLinkEqual(Evdania.Gui.Controls.IEvdaniaNetzansichtLSLink otherLink)
        {
            return otherLink != null && otherLink.Name == Name;
        }

        public MapNode Oben { get; }

        public MapNode Unten { get; }

        public int Planungsstatus { get; set; }

        /// <summary>
        /// Text added to the label (e.g. the slope).
        /// </summary>
        public string Zusatztext1 { get; set; }

        /// <summary>
        /// Text shown elsewhere in the label.
        /// </summary>
        public string Zusatztext2 { get; set; }

        /// <summary>
        /// The link's course, else the straight line from the upper to the lower node; null without both nodes'
        /// coordinates.
        /// </summary>
        public override IGeometry GetGeometry()
        {
            if (geometry != null && !geometry.IsEmpty)
            {
                return geometry;
            }
            Coordinate von = Oben == null ? null : CreateCoordinate(Oben.XKoordinate, Oben.YKoordinate);
            Coordinate nach = Unten == null ? null : CreateCoordinate(Unten.XKoordinate, Unten.YKoordinate);
            if (von == null || nach == null)
            {
                return null;
            }
            return new LineString(new[] { von, nach });
        }
    }
}
