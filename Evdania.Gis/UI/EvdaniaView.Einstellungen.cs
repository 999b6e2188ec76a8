using Evdania.Gui.Controls;

namespace Evdania.Gis.UI
{
    public partial class EvdaniaView
    {
        /// <summary>
        /// The product's settings of the view.
        /// </summary>
        public ProduktabhaengigeEinstellung Einstellungen { get; set; }

        /// <summary>
        /// The product's fixed settings: colours and sizes of nodes and links.
        /// </summary>
        public FesteProduktabhaengeEinstellung FesteEinstellungen { get; set; }
    }
}
