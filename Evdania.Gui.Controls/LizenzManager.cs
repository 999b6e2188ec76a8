namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Die Programme, als die der Viewer laufen kann
    /// </summary>
    public enum EvdaniaProgram
    {
        /// <summary>
        /// Zero is the enum default, so an unset program is the viewer of this program's own results.
        /// </summary>
        KOSIM = 0,
        HE_DATENANFORDERUNG_UND_MANAGER,
        ViewerMitAbfrageAururale,
    }

    /// <summary>
    /// Welches Programm läuft: gesetzt vom startenden Programm, danach von der Oberfläche nur gelesen
    /// </summary>
    public class LizenzManager
    {
        public static EvdaniaProgram ITWHPROGRAMM;
    }

    /// <summary>
    /// Das Programm, aus dem ein gemeinsamer Dialog aufgerufen wird
    /// </summary>
    public enum EExecutingProgram
    {
        Viewer,
        Manager,
    }

    /// <summary>
    /// Dateifilter der Datenbanken
    /// </summary>
    public static class EvdaniaInfo
    {
        public static string ModelDatabaseFilterStrict = "Modelldatenbank (*.idbm)|*.idbm";

        public static string ResultDatabaseFilter = "Ergebnisdatenbank (*.idbr)|*.idbr|Alle Dateien (*.*)|*.*";
    }
}
