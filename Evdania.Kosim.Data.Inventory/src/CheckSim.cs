using Evdania.IO;

using System.Xml;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Klasse für die Kapselung einer 'Sim'-Messung<br></br>
    /// von der Basisklasse CheckElementBase abgeleitet, um deren Eigenschaften zu vererben
    /// </summary>
    public class CheckSim : CheckElementBase
    {
        /// <summary>
        /// (Untitled)
        /// </summary>
        public string meldung;
        /// <summary>
        /// (Untitled)
        /// </summary>
        public bool bmeldung;

        /// <summary>
        /// Framework für die Attributabfragen
        /// </summary>
        public override void GetAttributeExist(ref XmlTextReader tr)
	    {
            // The message is taken from the "text" attribute; this class has no limit value.
            bmeldung = XMLHelper.AttributeExists(tr, InventoryManager.chrm.GetString("text"));
            base.GetAttributeExist(ref tr);
            return;
	    }

        /// <summary>
        /// (Untitled)
        /// </summary>
	    public void GetAttribute(ref XmlTextReader  tr)
	    {
            // The flags come first; meldung stays null when the text attribute is absent.
            GetAttributeExist(ref tr);
            if (bmeldung)
            {
                meldung = XMLHelper.getAttributeString(tr, InventoryManager.chrm.GetString("text"));
            }
		    return;
	    }
    }
}
