/*
 * Discards all dump output: Open always reports success, and every write and Close do nothing.
 * Callers can therefore run the same open, write and close sequence with output switched off,
 * without checking for it.
 */
using System.Collections.Generic;

namespace Evdania.Kosim.Data.Tools
{
    /// <summary>
    /// Ausgabe abgeschaltet: alles Geschriebene wird verworfen.
    /// </summary>
    public class DumpOutputOff : DumpOutput
    {
        public override bool Open(string output)
        {
            return true;
        }

        public override void WriteMessage(bool isContent, string content)
        {
        }

        public override void WriteError(string methode, string message)
        {
        }

        public override void WriteHeader(List<string> lstContent)
        {
        }

        public override void WriteRow(List<string> lstContent)
        {
        }

        public override void WriteEnd()
        {
        }

        public override void Close()
        {
        }
    }
}
