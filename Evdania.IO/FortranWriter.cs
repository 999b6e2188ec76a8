using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Evdania.IO
{
    /// <summary>
    /// Schreibt eine Textdatei in festen Spalten wie ein Fortran-WRITE: Zahlen rechtsbündig in ihrer Breite
    /// (passt eine Zahl nicht, stehen dort Sterne), Texte linksbündig, mit Dezimalpunkt.
    /// </summary>
    public class FortranWriter : IDisposable
    {
        private StreamWriter writer;

        public FortranWriter(string path) : this(path, false) { }

        public FortranWriter(string path, bool append)
        {
            writer = new StreamWriter(path, append, Encoding.Default);
        }

        private static string Field(string text, int width)
        {
            return text.Length > width ? new string('*', width) : text.PadLeft(width);
        }

        public void I(int width, int value)
        {
            writer.Write(Field(value.ToString(CultureInfo.InvariantCulture), width));
        }

        public void F(int width, int decimals, double value)
        {
            writer.Write(Field(value.ToString("F" + decimals, CultureInfo.InvariantCulture), width));
        }

        /// <summary>
        /// Schreibt den Text linksbündig in width Spalten, abgeschnitten oder mit Leerzeichen aufgefüllt.
        /// </summary>
        public void A(int width, string value)
        {
            string text = value ?? string.Empty;
            writer.Write(text.Length > width ? text.Substring(0, width) : text.PadRight(width));
        }

        public void X(int n)
        {
            writer.Write(new string(' ', n));
        }

        /// <summary>
        /// Schreibt den Text in die aktuelle Zeile.
        /// </summary>
        public void Write(string text)
        {
            writer.Write(text);
        }

        /// <summary>
        /// Schreibt den Text und beendet die Zeile.
        /// </summary>
        public void WriteLine(string text)
        {
            writer.WriteLine(text);
        }

        /// <summary>
        /// Beendet die aktuelle Zeile.
        /// </summary>
        public void NextLine()
        {
            writer.WriteLine();
        }

        public void Close()
        {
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
