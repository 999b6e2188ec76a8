using System.Xml;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Klasse für die Kapselung einer 'ConditionInt32'-Messung<br></br>
    /// von der Basisklasse CheckElementBase abgeleitet, um deren Eigenschaften zu vererben
    /// </summary>
    public class CheckConditionInt32 : CheckElementBase
    {
        /// <summary>
        /// (Untitled)
        /// </summary>
        public string meldung = string.Empty;
        /// <summary>
        /// (Untitled)
        /// </summary>
        public bool bmeldung;
        /// <summary>
        /// (Untitled)
        /// </summary>
        public string g = string.Empty;

        /// <summary>
        /// (Untitled)
        /// </summary>
        public override void GetAttributeExist(ref XmlTextReader tr)
	    {
            // The message is taken from the "text" attribute; its presence flag is set here before
            // any read.
            bmeldung = XMLHelper.AttributeExists(tr, InventoryManager.chrm.GetString("text"));
            base.GetAttributeExist(ref tr);
            return;
	    }

        /// <summary>
        /// (Untitled)
        /// </summary>
	    public void GetAttribute(ref XmlTextReader  tr)
	    {
            // The flags come first; meldung keeps string.Empty when the text attribute is absent.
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
