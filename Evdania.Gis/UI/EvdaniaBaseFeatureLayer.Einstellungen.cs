using Evdania.Gui.Controls;

namespace Evdania.Gis.UI
{
    public partial class EvdaniaBaseFeatureLayer
    {
        /// <summary>
        /// The product's fixed settings (node size, link width, colours); set by the viewer before layers are made.
        /// </summary>
        public static FesteProduktabhaengeEinstellung Einstellungen { get; set; }
    }
}
