using System.Collections.Generic;

namespace Evdania.Kosim.Data.Tools
{
    /// <summary>
    /// Ausgabe von Meldungen, Fehlern und Tabellen in das Ziel, das ein <see cref="Output"/>-Wert nennt.
    /// </summary>
    public abstract class DumpOutput
    {
        /// <summary>
        /// Erzeugt die Ausgabe für das angegebene Ziel.
        /// </summary>
        /// <param name="output">Ziel der Ausgabe</param>
        /// <returns>Die Ausgabe, null für ein unbekanntes Ziel</returns>
        public static DumpOutput CreateDumpOutput(Output output)
        {
            switch (output)
            {
                case Output.Off:
                    return new DumpOutputOff();
                case Output.InTrace:
                    return new DumpOutputInTrace();
                case Output.InTextfile:
                case Output.Message:
                    return new DumpOutputInTextfile();
                case Output.InString:
                    return new DumpOutputInString();
                case Output.InLogfile:
                    return new DumpOutputInLogfile();
                case Output.InClipboard:
                    return new DumpOutputInClipboard();
            }
            return null;
        }

        /// <summary>
        /// Öffnet die Ausgabe
        /// </summary>
        /// <param name="output">Ziel der Ausgabe, bei Dateien der Dateiname</param>
        /// <returns>true bei Erfolg</returns>
        public abstract bool Open(string output);

        /// <summary>
        /// Schreibt eine Meldung
        /// </summary>
        /// <param name="isContent">Meldung gehört zum Inhalt der Ausgabe</param>
        /// <param name="content">Meldung</param>
        public abstract void WriteMessage(bool isContent, string content);

        /// <summary>
        /// Schreibt eine Fehlermeldung
        /// </summary>
        /// <param name="methode">Name der aufrufenden Methode</param>
        /// <param name="message">Fehlermeldung</param>
        public abstract void WriteError(string methode, string message);

        /// <summary>
        /// Schreibt die Spaltenköpfe einer Tabelle
        /// </summary>
        public abstract void WriteHeader(List<string> lstContent);

        /// <summary>
        /// Schreibt eine Zeile einer Tabelle
        /// </summary>
        public abstract void WriteRow(List<string> lstContent);

        /// <summary>
        /// Schließt eine Tabelle ab
        /// </summary>
        public abstract void WriteEnd();

        /// <summary>
        /// Schließt die Ausgabe
        /// </summary>
        public abstract void Close();
    }
}
