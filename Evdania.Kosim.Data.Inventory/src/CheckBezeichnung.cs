using System.Xml;
using Evdania.IO;


namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Klasse für die Kapselung einer 'Bezeichnung'-Messung<br></br>
    /// von der Basisklasse CheckElementBase abgeleitet, um deren Eigenschaften zu vererben
    /// </summary>
    public class CheckBezeichnung : CheckElementBase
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
        public int maxLength;

        /// <summary>
        /// (Untitled)
        /// </summary>
        public string g = string.Empty;

        /// <summary>
        /// Readonly-Konstruktor cl CheckBezeichnung
        /// </summary>
        public CheckBezeichnung()
            : this(30)
        {
        }

        /// <summary>
        /// Readonly-Konstruktor cl CheckBezeichnung
        /// </summary>
        public CheckBezeichnung(int maxLength)
        {
            // This length limit is set only by the constructor; the parameterless constructor
            // gives 30.
            this.maxLength = maxLength;
        }

        /// <summary>
        /// Framework für die Attributabfragen
        /// </summary>
        public override void GetAttributeExist(ref XmlTextReader tr)
	    {
            // Only presence flags are set; the message and caption values are never read from the
            // XML here.
            bmeldung = XMLHelper.AttributeExists(tr, InventoryManager.chrm.GetString("text"));
            base.GetAttributeExist(ref tr);
            return;
	    }

        /// <summary>
        /// Objectspezifische Attributabfrage
        /// </summary>
	    public void GetAttribute(ref XmlTextReader  tr)
	    {
            // Only presence flags are set, so meldung stays null and caption keeps its initial
            // empty string.
            GetAttributeExist(ref tr);
		    return;
	    }
    }
}
