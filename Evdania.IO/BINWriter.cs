using System.IO;
using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// Schreibt die binären Projekt- und Ergebnisdateien; gelesen werden sie mit <see cref="BinaryReader"/>
    /// (Texte mit vorangestellter Länge).
    /// </summary>
    public class BINWriter : BinaryWriter
    {
        public BINWriter(Stream output, Encoding encoding) : base(output, encoding) { }
    }
}
