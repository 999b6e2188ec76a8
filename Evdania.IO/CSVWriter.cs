/*
 * Writes delimited text rows one field at a time: each Write method formats a single value and
 * passes it to WriteField, which puts the CSVBase separator before every field except the first of
 * a line. NextLine and WriteLine end the row and reset that per-line state. Texts are quoted,
 * numbers use a private copy of the invariant number format with no group separator, and dates use
 * the first entry of DateTimeFormats. Close releases the TextWriter.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// Schreibt eine CSV-Datei: Felder durch das Trennzeichen getrennt, Texte in Anführungszeichen,
    /// Zahlen kulturunabhängig (Dezimalpunkt, ohne Tausendertrennung), was <see cref="CSVReader"/> zurückliest.
    /// </summary>
    public class CSVWriter : CSVBase, IDisposable
    {
        /// <summary>
        /// Format, in dem Zeitpunkte geschrieben werden; die weiteren liest der Leser auch.
        /// </summary>
        internal static readonly string[] DateTimeFormats = { "dd.MM.yyyy HH:mm:ss", "dd.MM.yyyy HH:mm", "dd.MM.yyyy" };

        private TextWriter writer;
        /// <summary>
        /// True once a field has been written to the current line; it decides whether WriteField
        /// puts a separator first.
        /// </summary>
        private bool lineStarted;
        private readonly NumberFormatInfo numberFormat;
        /// <summary>
        /// Null selects the round-trip "R" format; a set value selects "N" followed by the digit
        /// count.
        /// </summary>
        private int? numberDecimalDigits;

        public CSVWriter(string path) : this(path, false, new UTF8Encoding(false)) { }

        public CSVWriter(string path, Encoding encoding) : this(path, false, encoding) { }

        public CSVWriter(string path, bool append, Encoding encoding)
            : this(new StreamWriter(path, append, encoding)) { }

        /// <summary>
        /// Schreibt in einen Stream, der beim Schließen offen bleibt.
        /// </summary>
        public CSVWriter(Stream stream)
            : this(new StreamWriter(stream, new UTF8Encoding(false), 1024, true)) { }

        /// <summary>
        /// Every public constructor chains into this one, so the number format is always prepared
        /// here.
        /// </summary>
        private CSVWriter(TextWriter writer)
        {
            this.writer = writer;
            // InvariantInfo is read-only, so the clone is what allows the separator setters below
            // to change it.
            numberFormat = (NumberFormatInfo)NumberFormatInfo.InvariantInfo.Clone();
            numberFormat.NumberGroupSeparator = string.Empty;
        }

        public string NumberDecimalSeparator
        {
            get { return numberFormat.NumberDecimalSeparator; }
            set { numberFormat.NumberDecimalSeparator = value; }
        }

        public string NumberGroupSeparator
        {
            get { return numberFormat.NumberGroupSeparator; }
            set { numberFormat.NumberGroupSeparator = value; }
        }

        /// <summary>
        /// Nachkommastellen der geschriebenen Zahlen; ohne Angabe wird jede Zahl so genau geschrieben,
        /// dass sie unverändert zurückgelesen wird.
        /// </summary>
        public int NumberDecimalDigits
        {
            get { return numberDecimalDigits ?? -1; }
            set { numberDecimalDigits = value; }
        }

        /// <summary>
        /// Field contents arrive already formatted; only the separator is added here.
        /// </summary>
        private void WriteField(string text)
        {
            if (lineStarted)
                writer.Write(SeparatorChar);
            writer.Write(text);
            lineStarted = true;
        }

        private static string Quote(string text)
        {
            // Quotes inside the text are doubled, so a"b becomes "a""b". Null becomes "".
            return "\"" + (text ?? string.Empty).Replace("\"", "\"\"") + "\"";
        }

        private string Format(double value)
        {
            // With NumberDecimalDigits set to 2, the value 1234.5 becomes "1234.50", with no
            // thousands separator because the group separator is empty. Without a setting it
            // becomes "1234.5".
            return value.ToString(numberDecimalDigits.HasValue ? "N" + numberDecimalDigits.Value : "R", numberFormat);
        }

        private string Format(float value)
        {
            return value.ToString(numberDecimalDigits.HasValue ? "N" + numberDecimalDigits.Value : "R", numberFormat);
        }

        public void Write(string value)
        {
            WriteField(Quote(value));
        }

        public void WriteString(string value)
        {
            WriteField(Quote(value));
        }

        public void Write(int? value)
        {
            // A null value writes an empty field, but the separator is still emitted, so the
            // column positions stay in place.
            WriteField(value.HasValue ? value.Value.ToString(CultureInfo.InvariantCulture) : string.Empty);
        }

        public void Write(double? value)
        {
            WriteField(value.HasValue ? Format(value.Value) : string.Empty);
        }

        public void Write(DateTime? value)
        {
            WriteField(value.HasValue ? value.Value.ToString(DateTimeFormats[0], CultureInfo.InvariantCulture) : string.Empty);
        }

        /// <summary>
        /// Schreibt einen Wert nach seinem Typ; null und DBNull ergeben ein leeres Feld.
        /// </summary>
        public void Write(object value)
        {
            // DateTime, double and float also implement IFormattable, so they must be tested
            // before the IFormattable branch. Otherwise they would skip the date format and the
            // digit setting. An int reaches that branch and is written as plain digits.
            if (value == null || value is DBNull)
                WriteField(string.Empty);
            else if (value is string)
                Write((string)value);
            else if (value is bool)
                WriteBoolean((bool)value);
            else if (value is DateTime)
                Write((DateTime?)value);
            else if (value is double)
                WriteDouble((double)value);
            else if (value is float)
                WriteSingle((float)value);
            else if (value is IFormattable)
                WriteField(((IFormattable)value).ToString(null, numberFormat));
            else
                Write(value.ToString());
        }

        public void WriteInt32(int value)
        {
            WriteField(value.ToString(CultureInfo.InvariantCulture));
        }

        public void WriteInt16(short value)
        {
            WriteField(value.ToString(CultureInfo.InvariantCulture));
        }

        public void WriteDouble(double value)
        {
            WriteField(Format(value));
        }

        public void WriteSingle(float value)
        {
            WriteField(Format(value));
        }

        public void WriteBoolean(bool value)
        {
            // Written unquoted, in the same spelling that bool.ToString produces.
            WriteField(value ? "True" : "False");
        }

        /// <summary>
        /// Schreibt den Text unverändert und beendet die Zeile.
        /// </summary>
        public void WriteLine(string line)
        {
            // The text is written as is, with no quoting or separator. After earlier fields it
            // follows the last field directly.
            writer.WriteLine(line);
            lineStarted = false;
        }

        /// <summary>
        /// Beendet die aktuelle Zeile.
        /// </summary>
        public void NextLine()
        {
            writer.WriteLine();
            lineStarted = false;
        }

        public void Flush()
        {
            writer.Flush();
        }

        public void Close()
        {
            // Because the writer is set to null here, a second Close or Dispose does nothing.
            if (writer != null)
            {
                writer.Close();
                writer = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
