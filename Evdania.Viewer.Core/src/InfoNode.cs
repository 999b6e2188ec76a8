/*
 * Holds an element type number with two XML nodes and resolves a display name from them.
 * GetDisplayName prefers the DisplayName attribute of Info and falls back to the one on Node.
 */
namespace Evdania.Viewer.Core
{
    using System.Xml;

    public class InfoNode
    {
        private int _ElementtypNummer;

        private XmlNode _Node;

        public int ElementtypNummer
        {
            get
            {
                return this._ElementtypNummer;
            }
        }

        public XmlNode Node
        {
            get
            {
                return this._Node;
            }
        }

        public XmlNode Info
        {
            get;
            private set;
        }

        /// <summary>
        /// Erstellt eine neue InfoNode
        /// </summary>
        /// <param name="nr">ElementtypNummer des Elements</param>
        /// <param name="node">XmlNode mit der Bezeichnung des Elements</param>
        /// <param name="info">XmlNode mit Informationen über die anzuzeigende Information</param>
        public InfoNode(int nr, XmlNode node, XmlNode info)
        {
            this._ElementtypNummer = nr;
            this._Node = node;
            this.Info = info;
        }

        public string GetDisplayName()
        {
            // SelectSingleNode returns null when Info lacks the attribute, which selects the
            // fallback; an empty attribute value still counts as present and yields an empty name.
            XmlNode n = this.Info.SelectSingleNode("@DisplayName");
            string name = string.Empty;
            if (n != null)
            {
                name = n.Value;
            }
            else
            {
                // The fallback reads Value directly, so Node must carry a DisplayName attribute.
                name = this.Node.SelectSingleNode("@DisplayName").Value;
            }
            return name;
        }
    }
}
