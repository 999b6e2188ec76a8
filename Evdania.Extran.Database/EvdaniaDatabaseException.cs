using System;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Fehler beim Zugriff auf eine Datenbank; ErrorNumber 3: die Datenbank ist gesperrt, 4: keine Modelldatenbank.
    /// </summary>
    public class EvdaniaDatabaseException : Exception
    {
        public EvdaniaDatabaseException(string message)
            : this(message, 0)
        {
        }

        public EvdaniaDatabaseException(string message, int errorNumber)
            : base(message)
        {
            ErrorNumber = errorNumber;
        }

        public int ErrorNumber { get; }
    }
}
