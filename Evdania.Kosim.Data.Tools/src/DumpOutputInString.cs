using System;
using System.Collections.Generic;
using System.Text;

namespace Evdania.Kosim.Data.Tools
{
    /// <summary>
    /// Keeps diagnostic text in memory. Errors are always kept, while plain messages are kept only
    /// when SaveOnlyErrors is false.
    /// </summary>
    public class DumpOutputInString : DumpOutput
    {
        /// <summary>
        /// Initialisiert <see cref="DumpOutputInString"/>
        /// </summary>
        public DumpOutputInString() : this(true, false)
        {

        }

        private StringBuilder sb = new StringBuilder();

        /// <summary>
        /// Initialisiert <see cref="DumpOutputInString"/>
        /// </summary>
        /// <param name="saveOnlyErrors">Nur Fehlermeldungen oder auch Textmeldungen ausgeben / in String schreiben?</param>
        /// <param name="addMethode">Name der Methode, die einen Fehler geworfen hat, der Fehlermeldung voranstellen?</param>
        public DumpOutputInString(bool saveOnlyErrors, bool addMethode)
        {
            SaveOnlyErrors = saveOnlyErrors;
            AddMethode = addMethode;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override bool Open(string output)
        {
            // There is no target to open, so this always succeeds and output is ignored.
            return true;
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override void WriteMessage(bool isContent, string content)
        {
            // The flag is read at write time, so changing it later affects only subsequent
            // messages. isContent plays no part here.
            if(SaveOnlyErrors == false)
            {
                sb.Append(content);
                sb.Append(Environment.NewLine);
            }            
        }

        /// <summary>
        /// Schreibt Fehlermeldung in String
        /// </summary>
        /// <param name="methode">Name der aufrufenden Methode</param>
        /// <param name="message">Fehlermeldung der Systems</param>
        public override void WriteError(string methode, string message)
        {
            if(AddMethode)
            {
                // For example, methode "Load" and message "x" give "Fehler in Methode Load: x". A
                // null methode concatenates as empty.
                sb.Append("Fehler in Methode " + methode + ": " + message);
            }
            else
            {
                sb.Append(message);
            }
            // Every entry ends with a newline, so ToString yields one line per entry.
            sb.Append(Environment.NewLine);
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override void WriteHeader(List<string> lstContent)
        {
            
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override void WriteRow(List<string> lstContent)
        {
            
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override void WriteEnd()
        {
            
        }

        /// <summary>
        /// <inheritdoc />
        /// </summary>
        public override void Close()
        {
            
        }

        public override string ToString()
        {
            // Returns everything appended since construction. Close does not clear the buffer.
            return sb.ToString();
        }

        /// <summary>
        /// Nur Fehlermeldungen oder auch Textmeldungen in String schreiben?
        /// </summary>
        public bool SaveOnlyErrors { get; set; }

        /// <summary>
        /// Name der aufrufenden Methode der Fehlermeldung voranstellen?
        /// </summary>
        public bool AddMethode { get; set; }
    }
}
