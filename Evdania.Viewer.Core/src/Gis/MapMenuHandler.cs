using System.Collections.Generic;
using System.Xml;

using Evdania.Basestructures;
using Evdania.Gis.Viewer;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Das Kontextmenü eines Kartenobjekts: dieselben Ganglinien und Infos wie in der Netzansicht
    /// (<see cref="DiagramMenuHandler"/>), für seinen Namen und Elementtyp.
    /// </summary>
    internal static class MapMenuHandler
    {
        public static void CreateMenu(MapElement element, List<XmlNode> diagramme, List<MenuInfoNode> infos)
        {
            element.ContextMenuProvider = () => new DiagramMenuHandler(element.ElementTypNummer, element.Name, diagramme, infos).GetContextMenuItems(null);
        }
    }
}
