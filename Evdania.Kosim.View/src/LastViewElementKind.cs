using System.Windows.Forms;

namespace Evdania.Kosim.View
{
    /// <summary>
    /// Das zuletzt aktuelle Formular
    /// </summary>
    public enum LastViewElementKind
    {
        /// <summary>
        /// nicht Gesetzt
        /// </summary>
        NichtGesetzt = 0,

        /// <summary>
        /// PropertyGrid
        /// </summary>
        PropertyGrid = 1                              
        ,

        /// <summary>
        /// Tabelle
        /// </summary>
        Tabelle = 2,
    }
}
