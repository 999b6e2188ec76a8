/*
 * Draws an image onto a new 32-bit ARGB bitmap through a colour matrix that scales only the alpha
 * channel, so the caller gets a faded copy while the source image stays as it was.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace Evdania.Viewer.Core
{
    /// <summary>Hilfsfunktionen der Hintergrundbilder der Netzansicht.</summary>
    internal static class HelperClassHintergrundbild
    {
        /// <summary>Kopie des Bildes mit der Deckkraft transparenz (0 = unsichtbar, 100 = opak).</summary>
        public static Image GetImageWithOpacity(Image bild, int transparenz)
        {
            Bitmap ergebnis = new Bitmap(bild.Width, bild.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(ergebnis))
            using (ImageAttributes attribute = new ImageAttributes())
            {
                // A new ColorMatrix is the identity, so only alpha changes: transparenz 40
                // multiplies every pixel's alpha by 0.4, and a pixel with alpha 255 ends at 102.
                ColorMatrix matrix = new ColorMatrix { Matrix33 = transparenz / 100f };
                attribute.SetColorMatrix(matrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                g.DrawImage(bild, new Rectangle(0, 0, bild.Width, bild.Height), 0, 0, bild.Width, bild.Height, GraphicsUnit.Pixel, attribute);
            }
            return ergebnis;
        }
    }
}
