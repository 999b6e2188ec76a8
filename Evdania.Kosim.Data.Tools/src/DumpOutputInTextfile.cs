using System;
using System.IO;

namespace Evdania.Kosim.Data.Tools
{
    /// <summary>
    /// Ausgabe in eine Textdatei; Open legt die Datei neu an.
    /// </summary>
    public class DumpOutputInTextfile : DumpOutputInText
    {
        private StreamWriter writer;

        /// <summary>
        /// Öffnet die Datei <paramref name="output"/>, eine vorhandene Datei wird überschrieben.
        /// </summary>
        /// <returns>false, wenn die Datei nicht angelegt werden kann</returns>
        public override bool Open(string output)
        {
            Close();
            try
            {
                writer = new StreamWriter(output, false);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        protected override void WriteLine(string line)
        {
            if (writer != null)
                writer.WriteLine(line);
        }

        public override void Close()
        {
            if (writer != null)
            {
                writer.Close();
                writer = null;
            }
        }
    }
}
