using System;
using System.Globalization;
using System.IO;
using System.Text;

namespace Evdania.IO.Logger
{
    /// <summary>
    /// Protokoll des Programms: jede Meldung eine Zeile mit Zeitstempel in der Protokolldatei
    /// (<see cref="Evdania.Logger.AddFile"/>); ohne Datei geht sie an die Trace-Ausgabe.
    /// </summary>
    public static class Log
    {
        private static readonly object sync = new object();

        /// <summary>
        /// Die Protokolldatei; leer, solange keine angegeben ist.
        /// </summary>
        public static string Filename { get; internal set; }

        public static void Message(string message)
        {
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + " " + message;
            lock (sync)
            {
                if (string.IsNullOrEmpty(Filename))
                    System.Diagnostics.Trace.WriteLine(line);
                else
                    File.AppendAllText(Filename, line + Environment.NewLine, Encoding.UTF8);
            }
        }

        public static void Message(Exception exception)
        {
            Message(exception == null ? string.Empty : exception.ToString());
        }

        public static void Message(object value)
        {
            Message(value == null ? string.Empty : value.ToString());
        }
    }
}
