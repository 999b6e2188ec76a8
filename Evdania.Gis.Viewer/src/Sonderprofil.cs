using Evdania.Extran.Simulation;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Daten eines benutzerdefinierten Profils.
    /// </summary>
    public class Sonderprofil
    {
        /// <summary>
        /// Name des Profils.
        /// </summary>
        public string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Angabe, ob die angegebenen Maße normiert sind
        /// </summary>
        public bool Normiert
        {
            get;
            set;
        }

        /// <summary>
        /// Profilbreite.
        /// </summary>
        public double Profilbreite
        {
            // A ratio to Geometrie1 when Normiert is set, otherwise a width in metres (see
            // GetProfilBreiteMM).
            get;
            set;
        }
    }
}
