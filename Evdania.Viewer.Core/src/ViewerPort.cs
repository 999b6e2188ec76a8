using System.Drawing;
using Northwoods.Go;

namespace Evdania.Viewer.Core
{
    public class ViewerPort : GoPort
    {
        /// <summary>
        /// Konstruktor für den Port mit Angabe der Richtung
        /// </summary>
        /// <param name="style"></param>
        public ViewerPort(GoPortStyle style)
        {
            this.Init();
            this.Style = style;
        }

        /// <summary>
        /// Konstruktor für den Port mit Angabe der Richtung und Setzung der Farbe
        /// </summary>
        /// <param name="style"></param>
        /// <param name="angeschlossen"></param>
        public ViewerPort(GoPortStyle style, bool angeschlossen)
        {
            this.Init();
            this.Style = style;
            this.Angeschlossen = angeschlossen;
        }

        private void Init()
        {
            // Fixed 8x8 size that does not scale with the node.
            this.AutoRescales = false;
            this.Brush = Brushes.LightGreen;
            this.Size = new SizeF(8f, 8f);
            this.FromSpot = 0;
            this.ToSpot = 0;
        }

        /// <summary>
        /// Port wird grün eingefärbt wenn er keine Verbindung hat und rot, wenn der den Knoten anbindet.
        /// </summary>
        public bool Angeschlossen
        {
            // Connection state is derived from the brush colour, so setting BrushColor elsewhere
            // changes what this reports.
            get => this.BrushColor == Color.Red;

            set
            {
                if (value)
                    this.BrushColor = Color.Red;
                else
                    this.BrushColor = Color.LightGreen;
            }
        }
    }
}
