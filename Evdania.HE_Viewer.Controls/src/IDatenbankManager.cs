using Evdania.Extran.Database;

namespace Evdania.HE_Viewer.Controls
{
    /// <summary>
    /// Eine geöffnete Datenbank, deren Tabellen und Ansichten der Baum zeigt
    /// </summary>
    public interface IDatenbankManager
    {
        DirectDatabase DB { get; }

        /// <summary>
        /// Vollständiger Dateiname der Datenbank
        /// </summary>
        string Dateiname { get; }

        /// <summary>
        /// Der Baum zeigt die Tabellen der Datenbank schon; sie werden dann nicht neu eingelesen.
        /// </summary>
        bool TablesAlreadyOpen { get; }
    }
}
