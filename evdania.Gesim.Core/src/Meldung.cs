/*
 * Holds one recorded message: its numeric type code, type label and text.
 */
using Evdania.IO;

namespace evdania.Gesim.Core
{
    public class Meldung
    {
        public int TypId;
        public string Typ;
        public string Text;
    }
}
