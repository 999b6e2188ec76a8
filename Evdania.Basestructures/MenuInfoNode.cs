using System.Xml;

namespace Evdania.Basestructures
{
    /// <summary>
    /// Ein Info-Eintrag einer Ansichtsdefinition für das Kontextmenü eines Netzelements: das Element der Definition, sein
    /// Info-Kindelement und der Elementtyp, für den er gilt (-1: alle).
    /// </summary>
    public class MenuInfoNode
    {
        public MenuInfoNode(int elementtypNummer, XmlNode node, XmlNode info)
        {
            ElementtypNummer = elementtypNummer;
            Node = node;
            Info = info;
        }

        public int ElementtypNummer { get; set; }

        public XmlNode Node { get; set; }

        public XmlNode Info { get; set; }

        /// <summary>
        /// DisplayName des Info-Eintrags, sonst der des Elements
        /// </summary>
        public string GetDisplayName()
        {
            XmlNode name = Info?.SelectSingleNode("@DisplayName") ?? Node?.SelectSingleNode("@DisplayName");
            return name?.Value ?? string.Empty;
        }

        public override string ToString()
        {
            return GetDisplayName();
        }
    }
}
