using Evdania.Gis.Interfaces;
using System.Drawing.Drawing2D;
using Winforms = System.Windows.Forms;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Aktion des linken Mausbuttons im Rahmen von Netzverfolgungen etc.
    /// </summary>
    internal enum ENetzansichtTool 
    { 
        /// <summary>
        /// Standardaktion
        /// </summary>
        Default, 
        /// <summary>
        /// Rubberband-Zoom (Rahmen ziehen)
        /// </summary>
        RubberbandZoom,
        /// <summary>
        /// Bild verschieben
        /// </summary>
        Pan 
    }

    /// <summary>
    /// Saved view state; isViewSaved tells whether the scale, height and position values are set.
    /// </summary>
    public struct DarstellungEinstellungen
    {
        public bool isViewSaved;
        public double docScale;
        public double docHeight;
        public double docPosX;
        public double docPosY;
    }

    public enum EReportDiffAnzeigeModus
    {
        Alles,
        NurAbweichungenLang,
        NurAbweichungenKurz
    }
}
