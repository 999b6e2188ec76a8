/*
 * Sends each text line of a dump to System.Diagnostics.Trace, where the configured trace listeners
 * receive it. Open needs no target, and Close flushes the listeners.
 */
using System.Diagnostics;

namespace Evdania.Kosim.Data.Tools
{
    /// <summary>
    /// Ausgabe in die Trace-Ausgabe
    /// </summary>
    public class DumpOutputInTrace : DumpOutputInText
    {
        public override bool Open(string output)
        {
            return true;
        }

        protected override void WriteLine(string line)
        {
            Trace.WriteLine(line);
        }

        public override void Close()
        {
            Trace.Flush();
        }
    }
}
