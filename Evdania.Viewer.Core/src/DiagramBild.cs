namespace Evdania.Viewer.Core
{
    using System;
    using System.Drawing;
    using Evdania.Gui.Controls;
    using Evdania.IO;
    using Northwoods.Go;

    /// <summary>Diagrammbild (Hintergrundbild, Regenrasterbild)</summary>
    public abstract class DiagramBild : GoImage
    {
        /// <summary>
        /// x-Koordinate linke untere Ecke (Anzeigbild muss sich nicht an diese Koordinate anpassen)
        /// </summary>
        private readonly double xKoordLU;

        /// <summary>
        /// y-Koordinate linke untere Ecke (Anzeigbild muss sich nicht an diese Koordinate anpassen)
        /// </summary>
        private readonly double yKoordLU;

        /// <summary>Y-Ausdehung</summary>
        private readonly double ausdehngY;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramBild"/> class.
        /// </summary>
        /// <param name="xKoordLu">X koordinate</param>
        /// <param name="yKoordLu">Y-koordinate des linken unteren Bildrands.</param>
        /// <param name="ausdehngY">Ausdehung des Bildes konst. in Y-Richtung.</param>
        protected DiagramBild(double xKoordLu, double yKoordLu, double ausdehngY)
        {
            // Only the Y extent is stored; the X extent is passed on to PrepareBitmapForDisplay
            // separately.
            this.xKoordLU = xKoordLu;
            this.yKoordLU = yKoordLu;
            this.ausdehngY = ausdehngY;
        }

        /// <summary>
        /// Gets linke obere Ecke der Bildanzeige
        /// </summary>
        public PointF ImageLocationLO
        {
            get
            {
                // The top-left corner is the lower-left Y plus the height; for example, yKoordLU
                // 100 and ausdehngY 50 give Y 150.
                return new PointF((float)this.xKoordLU, (float)(this.yKoordLU + this.ausdehngY));
            }
        }

        /// <summary>
        /// Bereite das Bild für die Anzeige mit den gegebenen Ausdehnungen
        /// </summary>
        /// <param name="ausdehnungX">Ausdehnung in Weltkoordinaten</param>
        /// <param name="ausdehnungY">Ausdehnung in Weltkoordinaten</param>
        /// <param name="transparenz">0-100 (0 = unsichtbar, 100 = opak)</param>
        /// <param name="bildObj">Bild</param>
        protected void PrepareBitmapForDisplay(
            double ausdehnungX,
            double ausdehnungY,
            int transparenz,
            Bitmap bildObj)
        {
            if (bildObj != null)
            {
                Image imgNew;
                // If the opacity conversion fails with OutOfMemoryException or ArgumentException,
                // the original bitmap is shown opaque instead. Any other exception is rethrown.
                try
                {
                    imgNew = HelperClassHintergrundbild.GetImageWithOpacity(bildObj, transparenz);
                }
                catch (Exception ex)
                {
                    if (ex is OutOfMemoryException || ex is ArgumentException)
                    {
                        imgNew = bildObj;
                        Logger.Log.Message(ex);
                    }
                    else
                    {
                        throw;
                    }
                }

                this.Image = imgNew;
            }
            else
            {
                // A null bitmap still gets a location and size and stays visible, so the element
                // exists even without a picture.
                this.Image = null;
            }

            // Location and size are set after Image, so the image is stretched to the given world
            // extents.
            this.Location = this.ImageLocationLO;
            this.Size = new SizeF((float)ausdehnungX, (float)ausdehnungY);
            this.Visible = true;
        }
    }
}
