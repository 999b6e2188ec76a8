/*
 * Reads a delimited text file one line at a time, with one field read from left to right per Read
 * call. NextField moves a position through the current line and strips quotes. The typed readers
 * turn the field into a value using the invariant culture. An empty field becomes that type's
 * default value. Problems go through Error, which throws only when throwErrors is set; otherwise
 * the readers quietly return defaults. NextLine moves to the next line and resets the position.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// Liest eine CSV-Datei zeilenweise; die Felder der aktuellen Zeile werden von links nach rechts
    /// gelesen. Zahlen werden kulturunabhängig gelesen, Texte dürfen in Anführungszeichen stehen.
    /// Nach dem Öffnen ist die erste Zeile die aktuelle.
    /// </summary>
    public abstract class BaseCSVReader : CSVBase, IDisposable
    {
        private StreamReader reader;
        private string currentLine;
        /// <summary>
        /// Index in currentLine where the next field starts. After the last field it stands one
        /// past the line's end.
        /// </summary>
        private int position;
        /// <summary>
        /// Line number starting at 1; it is only used in error messages.
        /// </summary>
        private long currentRow;
        private readonly bool throwErrors;

        protected BaseCSVReader(string path, Encoding encoding, bool throwErrors)
        {
            this.throwErrors = throwErrors;
            // When the file has a byte order mark, the mark decides the encoding instead of the
            // given one.
            reader = new StreamReader(path, encoding, true);
            // Reading the first line here makes it current right after construction; an empty file
            // is EOF at once.
            currentLine = reader.ReadLine();
            currentRow = 1;
        }

        /// <summary>
        /// Text der aktuellen Zeile; null hinter dem Dateiende.
        /// </summary>
        public string CurrentLine
        {
            get { return currentLine; }
        }

        /// <summary>
        /// true, wenn keine Zeile mehr aktuell ist.
        /// </summary>
        public bool EOF
        {
            get { return currentLine == null; }
        }

        /// <summary>
        /// true, wenn keine Zeile mehr aktuell ist (wie EOF).
        /// </summary>
        public bool EndOfStream
        {
            get { return currentLine == null; }
        }

        /// <summary>
        /// Geht zur nächsten Zeile; false, wenn das Dateiende erreicht ist.
        /// </summary>
        public bool NextLine()
        {
            if (currentLine == null)
            {
                Error("Lesen hinter dem Dateiende");
                return false;
            }
            currentLine = reader.ReadLine();
            // Resetting the position makes the first Read on the new line start at its first
            // field.
            position = 0;
            currentRow++;
            return currentLine != null;
        }

        public string ReadString()
        {
            string field = NextField();
            // A missing field reads as "" rather than null.
            return field ?? string.Empty;
        }

        public int ReadInt32()
        {
            string field = NextField();
            if (string.IsNullOrEmpty(field))
                return 0;
            int value;
            // "2.6" fails the integer parse and is rounded to 3. Math.Round rounds a half to the
            // even number, so "2.5" gives 2.
            if (int.TryParse(field, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                return value;
            // Werte mit Nachkommastellen werden gerundet übernommen.
            double d;
            if (double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return (int)Math.Round(d);
            Error("Keine ganze Zahl: '" + field + "'");
            return 0;
        }

        public double ReadDouble()
        {
            string field = NextField();
            if (string.IsNullOrEmpty(field))
                return 0.0;
            double value;
            if (double.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            Error("Keine Zahl: '" + field + "'");
            return 0.0;
        }

        public float ReadSingle()
        {
            string field = NextField();
            if (string.IsNullOrEmpty(field))
                return 0f;
            float value;
            if (float.TryParse(field, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            Error("Keine Zahl: '" + field + "'");
            return 0f;
        }

        public bool ReadBoolean()
        {
            string field = NextField();
            if (string.IsNullOrEmpty(field))
                return false;
            // Accepts true/false in any letter case and 1/0; anything else is an error and reads
            // as false.
            if (string.Equals(field, "true", StringComparison.OrdinalIgnoreCase) || field == "1")
                return true;
            if (string.Equals(field, "false", StringComparison.OrdinalIgnoreCase) || field == "0")
                return false;
            Error("Kein Wahrheitswert: '" + field + "'");
            return false;
        }

        public DateTime ReadDateTime()
        {
            string field = NextField();
            DateTime value;
            // The exact CSVWriter formats are tried first, then any invariant-culture date. An
            // empty field fails both and gives DateTime.MinValue.
            if (!string.IsNullOrEmpty(field) &&
                DateTime.TryParseExact(field, CSVWriter.DateTimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                return value;
            if (!string.IsNullOrEmpty(field) &&
                DateTime.TryParse(field, CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                return value;
            Error("Kein Datum: '" + field + "'");
            return DateTime.MinValue;
        }

        /// <summary>
        /// Das nächste Feld der aktuellen Zeile ohne Anführungszeichen; null, wenn die Zeile keines mehr hat.
        /// </summary>
        private string NextField()
        {
            if (currentLine == null)
            {
                Error("Lesen hinter dem Dateiende");
                return null;
            }
            string line = currentLine;
            char separator = SeparatorChar;
            // Occurs only after the last field was already taken. For "a;b", the reads give "a"
            // and "b", and a third read reports too few fields.
            if (position > line.Length)
            {
                Error("Zeile " + currentRow + " hat zu wenige Felder");
                return null;
            }
            int i = position;
            // Leading whitespace is skipped but never the separator itself, so a tab separator
            // still marks an empty field.
            while (i < line.Length && line[i] != separator && char.IsWhiteSpace(line[i]))
                i++;
            string field;
            if (i < line.Length && line[i] == '"')
            {
                StringBuilder sb = new StringBuilder();
                i++;
                while (i < line.Length)
                {
                    if (line[i] == '"')
                    {
                        // A doubled quote inside quotes stands for one literal quote, so "a""b"
                        // reads as a"b.
                        if (i + 1 < line.Length && line[i + 1] == '"')
                        {
                            sb.Append('"');
                            i += 2;
                            continue;
                        }
                        i++;
                        break;
                    }
                    sb.Append(line[i]);
                    i++;
                }
                // Any text between the closing quote and the separator is dropped.
                while (i < line.Length && line[i] != separator)
                    i++;
                field = sb.ToString();
            }
            else
            {
                int start = i;
                while (i < line.Length && line[i] != separator)
                    i++;
                // Unquoted fields are trimmed, while quoted fields keep their inner spaces.
                field = line.Substring(start, i - start).Trim();
            }
            // hinter das Trennzeichen; am Zeilenende steht die Position danach hinter der Zeile
            position = i + 1;
            return field;
        }

        private void Error(string message)
        {
            // Without throwErrors the message is discarded and the caller continues with the
            // default value.
            if (throwErrors)
                throw new EvdaniaIoException(message + " (Zeile " + currentRow + ")");
        }

        public void Close()
        {
            if (reader != null)
            {
                reader.Close();
                reader = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
