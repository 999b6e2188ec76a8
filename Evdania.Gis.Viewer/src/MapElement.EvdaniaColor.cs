using Evdania.Extran.Database;

namespace Evdania.Gis.Viewer
{
    public partial class MapElement
    {
        /// <summary>
        /// Colour given by colouring (Einfärben); null when the element keeps its layer's colour.
        /// </summary>
        public EvdaniaColor EvdaniaColor { get; set; }
    }
}
