namespace Evdania.Viewer.Core
{
    using System.Drawing;
    using Evdania.Extran.Database;

    /// <summary>
    /// Regenrasterbild im Diagramm.
    /// </summary>
    public class Regenrasterbild : DiagramBild
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Regenrasterbild"/> class.
        /// </summary>
        /// <param name="blob">BLOB-Objekt, welches das Regenrasterbild als Bitmap enthält.</param>
        /// <param name="xKoordLU">X-koordinate Unterkante angezeigtes Regenrasterbild</param>
        /// <param name="yKoordLU">Y-koordinate Unterkante angezeigtes Regenrasterbild</param>
        /// <param name="ausdehngX">X-Ausdehung angezeigtes Regenrasterbild</param>
        /// <param name="ausdehngY">Y-Ausdehung angezeigtes Regenrasterbild</param>
        /// <param name="transparenz">Darstellung der Transparenz des Bildes (0 - 100)</param>
        public Regenrasterbild(byte[] blob, double xKoordLU, double yKoordLU, double ausdehngX, double ausdehngY, int transparenz)
            : base(xKoordLU, yKoordLU, ausdehngY)
        {
            // BLOBConverter's result is cast with "as", so a result that is not a Bitmap becomes
            // null and the image is displayed empty.
            Bitmap bildObjToShow = this.CalcBildObjToShow(blob);
            this.PrepareBitmapForDisplay(ausdehngX, ausdehngY, transparenz, bildObjToShow);
        }

        /// <summary>
        /// Lets the image scale with the view zoom.
        /// </summary>
        internal void Init()
        {
            AutoRescales = true;
        }

        /// <summary>
        /// Berechnet das Bild im Zusammenhang mit der Bitmapumgebung (Bitmap-Objekt).
        /// </summary>
        /// <param name="blob">BLOB-Objekt mit den Bitmap-Informationen</param>
        /// <returns>Bitmap (x), or null.</returns>
        private Bitmap CalcBildObjToShow(byte[] blob)
        {
            return BLOBConverter.BLOB2Bitmap(blob) as Bitmap;
        }
    }
}
