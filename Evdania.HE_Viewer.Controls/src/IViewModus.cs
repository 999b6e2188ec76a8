using System.Xml;

namespace Evdania.HE_Viewer.Controls
{
    /// <summary>
    /// Die Sicht eines Programms auf eine Datenbank: seine Viewdefinition und seine Version
    /// </summary>
    public interface IViewModus
    {
        /// <summary>
        /// Die Viewdefinition (Wurzel "Viewdefinition"); null ohne Viewdefinition
        /// </summary>
        XmlDocument Config { get; }

        /// <summary>
        /// Die Klasse ist in dieser Sicht ausgeblendet (Attribut InvisibleKlasse der Viewdefinition).
        /// </summary>
        bool IsInVisible(string klasse);

        /// <summary>
        /// Version des Programms, das die Datenbank geschrieben hat (verglichen mit dem Attribut AbVersion)
        /// </summary>
        string Programmversion { get; }
    }
}
