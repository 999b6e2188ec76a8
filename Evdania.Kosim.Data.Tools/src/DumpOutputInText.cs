using System.Collections.Generic;

namespace Evdania.Kosim.Data.Tools
{
    /// <summary>
    /// Ausgabe als Textzeilen: jede Meldung und jeder Fehler eine Zeile, Tabellenzeilen mit Tabulator getrennt.
    /// </summary>
    public abstract class DumpOutputInText : DumpOutput
    {
        /// <summary>
        /// Schreibt eine Zeile in das Ziel
        /// </summary>
        protected abstract void WriteLine(string line);

        public override void WriteMessage(bool isContent, string content)
        {
            WriteLine(content);
        }

        public override void WriteError(string methode, string message)
        {
            WriteLine("Fehler in Methode " + methode + ": " + message);
        }

        public override void WriteHeader(List<string> lstContent)
        {
            WriteLine(string.Join("\t", lstContent));
        }

        public override void WriteRow(List<string> lstContent)
        {
            WriteLine(string.Join("\t", lstContent));
        }

        public override void WriteEnd()
        {
        }
    }
}
