using GeoAPI.Geometries;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Karteninformation zu einem Notiz-Point für externe Sachdaten an einem Knoten/Haltung im GIS.
    /// </summary>
    public class MapNotiz:MapPoint
    {
        /// <summary>
        /// Typ des verknüpften Elements (Schacht, Haltung, etc.)
        /// </summary>
        public string Elementtyp { get; set; }

        /// <summary>
        /// Bezeichnung des verknüpften Elements
        /// </summary>
        public string Element { get; set; }

        /// <summary>
        /// Typ der externen Anmerkung (z.B. Bild, Video, Text, Link)
        /// </summary>
        public int Typ { get; set; }

        /// <summary>
        /// Anzeige als tatsächliche Notiz (wird nicht im Selektionsfenster angezeigt)
        /// </summary>
        public bool Erledigt { get; set; }

        /// <summary>
        /// Anzeige im Selektionsfenster als Grund
        /// </summary>
        public string Kommentar_1 { get; set; }

        /// <summary>
        /// Anzeige im Selektionsfenster als Lösung
        /// </summary>
        public string Kommentar_2 { get; set; }
    }
}
