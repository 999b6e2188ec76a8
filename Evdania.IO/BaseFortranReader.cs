using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// Liest eine Textdatei in festen Spalten wie ein Fortran-READ: Nach dem Öffnen ist die erste Zeile
    /// die aktuelle, die Felder werden von links nach rechts über ihre Breite gelesen. Fehlende Spalten
    /// am Zeilenende gelten als Leerzeichen, leere Zahlenfelder als 0; F-Felder ohne Dezimalpunkt
    /// haben die angegebene Zahl von Nachkommastellen.
    /// </summary>
    public abstract class BaseFortranReader : IDisposable
    {
        private string[] lines;
        private int row;
        private int column;
        private readonly bool throwErrors;

        protected BaseFortranReader(string path, Encoding encoding, bool throwErrors)
        {
            this.throwErrors = throwErrors;
            lines = File.ReadAllLines(path, encoding);
        }

        /// <summary>
        /// Text der aktuellen Zeile; null hinter dem Dateiende.
        /// </summary>
        public string CurrentLine
        {
            get { return row < lines.Length ? lines[row] : null; }
        }

        /// <summary>
        /// Nummer der aktuellen Zeile (ab 1).
        /// </summary>
        public long CurrentRow
        {
            get { return row + 1; }
        }

        /// <summary>
        /// Anzahl der Zeilen der Datei.
        /// </summary>
        public long MaxRow
        {
            get { return lines.Length; }
        }

        public bool EOF
        {
            get { return row >= lines.Length; }
        }

        /// <summary>
        /// Geht zur nächsten Zeile; false, wenn keine Zeile mehr folgt.
        /// </summary>
        public bool NextLine()
        {
            if (EOF)
            {
                Error("Lesen hinter dem Dateiende");
                return false;
            }
            row++;
            column = 0;
            return !EOF;
        }

        /// <summary>
        /// Liest die aktuelle Zeile noch einmal von der ersten Spalte an.
        /// </summary>
        public void ReReadLine()
        {
            column = 0;
        }

        /// <summary>
        /// Überspringt n Spalten.
        /// </summary>
        public void X(int n)
        {
            Take(n);
        }

        /// <summary>
        /// Die nächsten width Spalten der aktuellen Zeile.
        /// </summary>
        protected string Take(int width)
        {
            if (EOF)
            {
                Error("Lesen hinter dem Dateiende");
                return string.Empty;
            }
            string line = lines[row];
            string text = column < line.Length ? line.Substring(column, Math.Min(width, line.Length - column)) : string.Empty;
            column += width;
            return text;
        }

        /// <summary>
        /// Der Rest der aktuellen Zeile ab der aktuellen Spalte.
        /// </summary>
        protected string TakeRest()
        {
            if (EOF)
            {
                Error("Lesen hinter dem Dateiende");
                return string.Empty;
            }
            string line = lines[row];
            string text = column < line.Length ? line.Substring(column) : string.Empty;
            column = Math.Max(column, line.Length);
            return text;
        }

        protected long ParseInteger(string field)
        {
            string text = field.Trim();
            if (text.Length == 0)
                return 0;
            long value;
            if (long.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out value))
                return value;
            Error("Keine ganze Zahl: '" + text + "'");
            return 0;
        }

        protected double ParseReal(string field, int decimals)
        {
            string text = field.Trim().Replace('D', 'E').Replace('d', 'E');
            if (text.Length == 0)
                return 0.0;
            double value;
            if (!double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                Error("Keine Zahl: '" + text + "'");
                return 0.0;
            }
            // ohne Dezimalpunkt und Exponent zählen die letzten Stellen als Nachkommastellen
            if (text.IndexOf('.') < 0 && text.IndexOf('E') < 0)
                value /= Math.Pow(10, decimals);
            return value;
        }

        protected void Error(string message)
        {
            if (throwErrors)
                throw new EvdaniaIoException(message + " (Zeile " + CurrentRow + ")");
        }

        public void Close()
        {
            lines = new string[0];
            row = 0;
        }

        public void Dispose()
        {
            Close();
        }
    }
}
