namespace Evdania.Kosim.View
{
    /// <summary>
    /// Wrapper-Datentyp zur Datenübergabe an unmanaged Anwendungen
    /// </summary>
    public struct StrStructAnsi
    {
        /// <summary>
        /// Datenpuffer
        /// </summary>
        public string buffer;
        /// <summary>
        /// Größe des Datenpuffers
        /// </summary>
        public int size;
    };

}
