using NetTopologySuite.Geometries;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// An area given by its geometry.
    /// </summary>
    public class MapFlaeche : MapElement
    {
        public IGeometry Geometrie { get; set; }

        public override IGeometry GetGeometry()
        {
            return Geometrie;
        }
    }

    /// <summary>
    /// Karteninformation zu einer Einzelfläche.
    /// </summary>
    public class MapEinzelflaeche : MapFlaeche
    {
        public int Typ { get; set; }

        public int Flaechentyp { get; set; }

        public string Regenschreiber { get; set; }

        /// <summary>
        /// The area is assigned to a pipe.
        /// </summary>
        public bool HaltungZugeordnet { get; set; }

        /// <summary>
        /// The area is assigned to a stormwater treatment.
        /// </summary>
        public bool RWBZugeordnet { get; set; }
    }

    /// <summary>
    /// Karteninformation zu einer Einzugsfläche.
    /// </summary>
    public class MapEinzugsflaeche : MapFlaeche
    {
        public bool IsEinzugsflaeche { get; set; }

        public bool IsHaltungsflaeche { get; set; }

        public bool IsTWEinzugsflaeche { get; set; }

        public string Layername { get; set; }
    }

    /// <summary>
    /// Karteninformation zu einem Flurstück.
    /// </summary>
    public class MapFlurstueck : MapFlaeche
    {
        public int Typ { get; set; }
    }

    /// <summary>
    /// Karteninformation zu einem Bauwerk: its outline, else its point.
    /// </summary>
    public class MapBauwerk : MapPoint
    {
        public IGeometry Geometry2 { get; set; }

        public override IGeometry GetGeometry()
        {
            if (Geometry2 != null && !Geometry2.IsEmpty)
            {
                return Geometry2;
            }
            return base.GetGeometry();
        }
    }

    /// <summary>
    /// Karteninformation zu einem Einzeleinleiter.
    /// </summary>
    public class MapEinzeleinleiter : MapPoint
    {
        public int Abwasserart { get; set; }

        public int Herkunft { get; set; }

        public int Planungsstatus { get; set; }
    }

    /// <summary>
    /// Karteninformation zu einem Außengebiet.
    /// </summary>
    public class MapAussengebiet : MapPoint
    {
    }
}
