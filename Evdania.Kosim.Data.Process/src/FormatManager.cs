using System;
using System.Text;
using System.IO;
using System.Xml.Xsl;

namespace Evdania.Kosim.Data.Process
{
    /// <summary>
    /// Basisklasse für die Speicherung von Ergebnisdateien.
    /// </summary>
    public abstract class FormatManager
    {
        /// <summary>
        /// Referenz auf die ProcessManager-Instanz. Definiert die Quelle der Informationen.
        /// </summary>
        protected ProcessManager manager;

        /// <summary>
        /// Referenz auf die Datei-Informationen.
        /// </summary>
        protected FileInfo fiFile;

        /// <summary>
        /// Setzt die Extension (z.B. .klsf) am Ende des Dateinamens.
        /// </summary>
        protected void Extension()
        {
            // Rebuilt from the manager's file name each call, so the result depends only on that
            // name and the subclass's extension field.
            fiFile = new FileInfo(manager.Filename);
            //index of '.'
            string defExt = fiFile.Extension;
            // IndexOf finds the first occurrence of the extension text, which need not be the
            // trailing one; a name with no extension gives an empty defExt, pos 0 and nothing
            // removed.
            int pos = fiFile.FullName.IndexOf(defExt, 0);
            StringBuilder sb = new StringBuilder(fiFile.FullName.Remove(pos, defExt.Length));
            //add standard extension
            sb.Append('.');
            // The extension field must be set before this runs; with the empty default the file
            // name just ends in a dot.
            sb.Append(extension);
            fiFile = new FileInfo(sb.ToString());
        }

        /// <summary>
        /// Instanz der Extension.
        /// </summary>
        protected string extension = "";

    }

    /// <summary>
    /// Die Schreibklasse die für die Speicherung von FTN-Berichten zuständig ist.
    /// </summary>
    internal class FTNManager : FormatManager
    {
        /// <summary>
        /// Zeilenlänge des Berichts.
        /// </summary>
        public const int Zeilenlaenge = 90;

        /// <summary>
        /// Konstructor.
        /// </summary>
        /// <param name="manager">Referenz auf die ProcessManager-Instanz</param>
        internal FTNManager(ref ProcessManager manager)
        {
            // Set before Extension() is called, since Extension() reads this field to build the
            // target file name.
            extension = "klsf";
            this.manager = manager;
            Extension();
        }


        /// <summary>
        /// Schreibt die Ergebnisse in einen Bericht, der im FTN-Format gespeichert wid.
        /// </summary>
        /// <param name="manager">Referenz auf die ProcessManager-Instanz</param>
        internal void Write(ref ProcessManager manager)
        {
            // Code page 1252 is fixed, so the report bytes do not depend on the machine's default
            // encoding.
            Encoding enc = Encoding.GetEncoding(1252);
            // The second argument false overwrites any existing report instead of appending.
            StreamWriter sw = new StreamWriter(fiFile.FullName, false, enc);
            WriteBar(ref sw, "=", Zeilenlaenge);
            // The version text is padded to 68 characters so that date and time start in a fixed
            // column; a longer version text pushes them right and the line exceeds the bar width.
            sw.WriteLine(string.Format(
                    "KOSIM {0,-68}{1} {2}",
                    manager.VersionText,
                    DateTime.Now.ToShortDateString(),
                    DateTime.Now.ToShortTimeString()
                    ) );
            WriteBar(ref sw, "=", Zeilenlaenge);

            WriteBlankLines(ref sw, 1);

            // The writer is closed only on this path; an exception between open and close leaves
            // the file handle open until collection.
            sw.Close();
        }

        /// <summary>
        /// Speichert <paramref name="count"/> Leerzeilen.
        /// </summary>
        /// <param name="sw">Der Bericht in den die Leeerzeilen geschrieben werden.</param>
        /// <param name="count">Anzahl der Leerzeilen.</param>
        internal static void WriteBlankLines(ref StreamWriter sw, int count)
        {
            // A count of zero or less writes nothing.
            for (int i = 0; i < count; i++)
            {
                sw.WriteLine();
            }
        }

        /// <summary>
        /// Schreibt einen Blockanfang bzw. eine Überschrift für einen Block in den FTN-Bericht.
        /// </summary>
        /// <param name="sw">Der Bericht in den die Leeerzeilen geschrieben werden.</param>
        /// <param name="text">Blockbezeichnung (z.B. Fliesszeiten)</param>
        internal static void WriteBlockHeader(ref StreamWriter sw, string text)
        {
            WriteBlankLines(ref sw, 1);
            WriteBar(ref sw, "=", Zeilenlaenge);
            sw.WriteLine(text);
            WriteBar(ref sw, "=", Zeilenlaenge);
            WriteBlankLines(ref sw, 1);
        }

        /// <summary>
        /// Fügt eine Trennlinie in den FTN-Bericht ein.
        /// </summary>
        /// <param name="sw">Der Bericht in den die Leeerzeilen geschrieben werden.</param>
        /// <param name="c">Das zu benutzende Strichzeichen.</param>
        /// <param name="count">Länge der Trennlinie.</param>
        internal static void WriteBar(ref StreamWriter sw, string c, int count)
        {
            // The capacity and the maximum capacity both equal count, so the bar can never grow
            // past count characters.
            StringBuilder sb = new StringBuilder(count, count);
            // Inserting a multi-character string would need more than count characters and
            // overflow the fixed maximum capacity, so c is expected to be a single character.
            sb.Insert(0, c, count);
            sw.WriteLine(sb.ToString());
        }

    }
}
