using Evdania.IO;

using System.Xml;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Klasse für die Kapselung einer 'reference'-Messung<br></br>
    /// von der Basisklasse CheckElementBase abgeleitet, um deren Eigenschaften zu vererben
    /// </summary>
    public class CheckReferenz : CheckElementBase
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
        /// (Untitled)
        /// </summary>
        public int g;

        /// <summary>
        /// Framework für die Attributabfragen
        /// </summary>
        public override void GetAttributeExist(ref XmlTextReader tr)
	    {
            // The message attribute is named "text" in the configuration, looked up through the
            // resource manager like all attribute names.
            bmeldung = XMLHelper.AttributeExists(tr, InventoryManager.chrm.GetString("text"));
            base.GetAttributeExist(ref tr);
            return;
	    }

        /// <summary>
        /// framework for attributeextraction (OK)
        /// </summary>
	    public void GetAttribute(ref XmlTextReader  tr)
	    {
            // The flags come first; meldung stays null when no text attribute exists, because this
            // class gives it no initial value.
            GetAttributeExist(ref tr);
            if (bmeldung)
            {
                meldung = XMLHelper.getAttributeString(tr, InventoryManager.chrm.GetString("text"));
            }
            if (bcaption)
            {
                caption = XMLHelper.getAttributeString(tr, InventoryManager.chrm.GetString("caption"));
            }
		    return;
	    }
    }
}
