namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Details für Darstellungsprofile.
    /// </summary>
    public class DarstellungsprofilKennung
    {
        /// <summary>
        /// Name für den Dateinamen (ohne Endung) des Darstellungsprofiles.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Angabe, ob die Darstellungsdatei als Standard markiert ist.
        /// </summary>
        public bool IsStandardDarstellungsprofil { get; set; }
    }
}
