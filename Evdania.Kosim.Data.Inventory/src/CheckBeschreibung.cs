using System.Xml;
using Evdania.IO;

namespace Evdania.Kosim.Data.Inventory
{
    /// <summary>
    /// Klasse für die Kapselung einer 'Beschreibung'-Messung<br></br>
    /// von der Basisklasse CheckElementBase abgeleitet, um deren Eigenschaften zu vererben
    /// </summary>
    public class CheckBeschreibung : CheckElementBase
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
        /// Readonly-Konstruktor cl CheckBeschreibung
        /// </summary>
        public CheckBeschreibung()
            : this(126)
        {
        }

        /// <summary>
        /// Readonly-Konstruktor cl CheckBeschreibung
        /// </summary>
        public CheckBeschreibung(int maxLength)
        {
            // This length limit is set only by the constructor; the parameterless constructor
            // gives 126.
            this.maxLength = maxLength;
        }
        /// <summary>
        /// Framework für die Attributabfragen
        /// </summary>
        public override void GetAttributeExist(ref XmlTextReader tr)
	    {
            // The XML is not consulted at all: message and caption are forced on and the message
            // comes from the resources, so configuration attributes have no effect here.
            bmeldung = true;  // immer Meldung, setzt die DataGrid-Meldungszeile
            bcaption = true;  // immer Bezeichnung, für die DatenGridMeldungszeile, statt des Elementnamens
            // Overwrites any earlier meldung on every call.
            meldung = global::Evdania.Kosim.Data.Inventory.Properties.Resources.LaengeBeschreibung; // in Resource:parameter, kann durch angelegte Resource LaengeBeschreibung denSring/en ùberschreien - ist ok
            return;
	    }
    }
}
