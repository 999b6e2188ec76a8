using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// CSV-Leser, der bei fehlenden oder ungültigen Feldern und beim Lesen hinter dem Dateiende
    /// eine <see cref="EvdaniaIoException"/> wirft.
    /// </summary>
    public class CSVReaderMitException : BaseCSVReader
    {
        public CSVReaderMitException(string path) : base(path, Encoding.UTF8, true) { }
    }
}
