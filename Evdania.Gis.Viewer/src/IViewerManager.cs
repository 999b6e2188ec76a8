/*
 * Declares one factory method producing a FesteProduktabhaengeEinstellung from
 * Evdania.Gui.Controls.
 */
using Evdania.Gui.Controls;

namespace Evdania.Gis.Viewer
{
    public interface IViewerManager
    {
        FesteProduktabhaengeEinstellung CreateFesteEinstellung();
    }
}
