using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// Liest Felder fester Breite; ungültige Felder und Lesen hinter dem Dateiende ergeben 0 bzw. leeren Text.
    /// </summary>
    public class FortranReader : BaseFortranReader
    {
        public FortranReader(string path) : base(path, Encoding.Default, false) { }

        public void I(out int value, int width)
        {
            value = (int)ParseInteger(Take(width));
        }

        public void I(out short value, int width)
        {
            value = (short)ParseInteger(Take(width));
        }

        public void I(out sbyte value, int width)
        {
            value = (sbyte)ParseInteger(Take(width));
        }

        public void F(out double value, int width, int decimals)
        {
            value = ParseReal(Take(width), decimals);
        }

        public void A(out string value, int width)
        {
            value = Take(width);
        }

        /// <summary>
        /// Liest ein Zeichen; am Zeilenende ein Leerzeichen.
        /// </summary>
        public void A(out char value)
        {
            string text = Take(1);
            value = text.Length > 0 ? text[0] : ' ';
        }
    }
}
