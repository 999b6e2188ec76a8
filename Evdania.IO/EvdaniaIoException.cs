using System;

namespace Evdania.IO
{
    /// <summary>
    /// Fehler beim Lesen oder Schreiben einer Datei; die "MitException"-Leser werfen ihn
    /// bei Formatfehlern und beim Lesen hinter dem Dateiende.
    /// </summary>
    public class EvdaniaIoException : Exception
    {
        public EvdaniaIoException(string message) : base(message) { }
    }
}
