using System;

namespace Evdania
{
    /// <summary>
    /// Zugang zum Protokoll <see cref="Evdania.IO.Logger.Log"/> für die Aufrufer, die es als Logger.Log ansprechen.
    /// </summary>
    public static class Logger
    {
        /// <summary>
        /// Legt die Protokolldatei fest.
        /// </summary>
        public static void AddFile(string filename)
        {
            global::Evdania.IO.Logger.Log.Filename = filename;
        }

        public static class Log
        {
            public static string Filename
            {
                get { return global::Evdania.IO.Logger.Log.Filename; }
            }

            public static void Message(string message)
            {
                global::Evdania.IO.Logger.Log.Message(message);
            }

            public static void Message(Exception exception)
            {
                global::Evdania.IO.Logger.Log.Message(exception);
            }

            public static void Message(object value)
            {
                global::Evdania.IO.Logger.Log.Message(value);
            }
        }
    }
}
