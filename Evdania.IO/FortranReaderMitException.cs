using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// Liest Felder fester Breite und gibt die Werte zurück; ungültige Felder und Lesen hinter dem
    /// Dateiende werfen eine <see cref="EvdaniaIoException"/>.
    /// </summary>
    public class FortranReaderMitException : BaseFortranReader
    {
        public FortranReaderMitException(string path) : this(path, Encoding.Default) { }

        public FortranReaderMitException(string path, Encoding encoding) : base(path, encoding, true) { }

        public int I(int width)
        {
            return (int)ParseInteger(Take(width));
        }

        public double F(int width, int decimals)
        {
            return ParseReal(Take(width), decimals);
        }

        public string A(int width)
        {
            return Take(width);
        }

        /// <summary>
        /// Liest den Rest der aktuellen Zeile ohne folgende Leerzeichen und geht zur nächsten Zeile.
        /// </summary>
        public string ReadLine()
        {
            string text = TakeRest().TrimEnd();
            NextLine();
            return text;
        }

        /// <summary>
        /// Geht n Zeilen weiter.
        /// </summary>
        public void MoveLines(int n)
        {
            for (int i = 0; i < n; i++)
                NextLine();
        }
    }
}
