using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Evdania.ImportExport.Adapters
{
    /// <summary>
    /// The product catalogue of the report dialog (XML, root element dorrinex): per KosimProcess table the catalogue types
    /// that extend its rows by their description, and the fields whose values are read from the result database.
    /// </summary>
    [XmlRoot("dorrinex")]
    public class dorrinex
    {
        [XmlElement("Tabelle")]
        public List<Tabelle> Tabelle { get; set; } = new List<Tabelle>();

        public static dorrinex LoadFromFile(string fileName)
        {
            using (FileStream stream = File.OpenRead(fileName))
                return (dorrinex)new XmlSerializer(typeof(dorrinex)).Deserialize(stream);
        }
    }

    /// <summary>
    /// A KosimProcess table (Name) with its catalogue types and fields.
    /// </summary>
    public class Tabelle
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Rows get the columns of the catalogue type whose TypDorrinex equals their description.
        /// </summary>
        [XmlAttribute]
        public bool ExtendByKatalog { get; set; }

        [XmlElement("Typ")]
        public List<Typ> Typ { get; set; } = new List<Typ>();

        [XmlElement("Feld")]
        public List<Feld> Feld { get; set; } = new List<Feld>();
    }

    /// <summary>
    /// A catalogue type, as the dialog's Excel reading writes it: TypDorrinex, Name, NameDraen, Drossel and its KatFeld values.
    /// </summary>
    public class Typ
    {
        public string TypDorrinex { get; set; }
        public string Name { get; set; }
        public string NameDraen { get; set; }
        public bool Drossel { get; set; }

        [XmlElement("KatFeld")]
        public List<KatFeld> KatFeld { get; set; } = new List<KatFeld>();
    }

    /// <summary>
    /// A catalogue value: column name and value.
    /// </summary>
    public class KatFeld
    {
        [XmlAttribute]
        public string name { get; set; }

        public string Wert { get; set; }
    }

    /// <summary>
    /// A column added to the table (Typ string, double or int), filled by its SQL (with the row's key column as {0})
    /// times multiplikator, rounded to decimalplaces; without SQL the fixed Wert (picture columns).
    /// </summary>
    public class Feld
    {
        [XmlAttribute]
        public string name { get; set; }

        [XmlAttribute]
        public string Typ { get; set; }

        [XmlAttribute]
        public string key { get; set; }

        [XmlAttribute]
        public int multiplikator { get; set; }

        [XmlIgnore]
        public bool multiplikatorSpecified { get; set; }

        [XmlAttribute]
        public int decimalplaces { get; set; }

        [XmlIgnore]
        public bool decimalplacesSpecified { get; set; }

        public string SQL { get; set; }

        public string Wert { get; set; }
    }
}
