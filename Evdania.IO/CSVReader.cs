using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// CSV-Leser, der Fehler still übergeht: fehlende oder ungültige Felder ergeben den Vorgabewert
    /// (leerer Text, 0, false), NextLine liefert am Dateiende false.
    /// </summary>
    public class CSVReader : BaseCSVReader
    {
        public CSVReader(string path) : this(path, Encoding.UTF8) { }

        public CSVReader(string path, Encoding encoding) : base(path, encoding, false) { }
    }
}
