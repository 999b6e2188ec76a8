using GeoAPI.Geometries;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Karteninformation zu einem Straßeneinlaufpoint an einem Knoten im GIS.
    /// </summary>
    public class MapStrassenablauf:MapPoint
    {
        /// <summary>
        /// Schacht der Verknüpfung ("Schacht_Id Schacht_Art") oder null.
        /// </summary>
        public string Anschlussschacht
        {
            get;
            set;
        }

        /// <summary>
        /// Oberfläche [m²].
        /// </summary>
        public double Oberflaeche
        {
            get;
            set;
        }

        /// <summary>
        /// Schluckvermögen [l/s].
        /// </summary>
        public double Schluckvermoegen
        {
            get;
            set;
        }
    }
}
