using System.Collections.Generic;
using System.Drawing;

namespace Evdania.Extran.Database
{
    /// <summary>
    /// Farbe, mit der ein Netzobjekt eingefärbt wird; ohne Farbe bleibt es in seiner Grundfarbe.
    /// </summary>
    public class EvdaniaColor
    {
        public EvdaniaColor(Color color)
        {
            Color = color;
        }

        public Color? Color { get; set; }

        public Color? GetColor()
        {
            return Color;
        }

        /// <summary>
        /// Farbe als ARGB-Wert, wie sie in der Spalte "Color" eines Kartenobjekts steht (0 ohne Farbe).
        /// </summary>
        public int GetFeatureColor()
        {
            return Color.HasValue ? Color.Value.ToArgb() : 0;
        }

        /// <summary>
        /// Farben, die sich in Diagrammen gut voneinander unterscheiden lassen.
        /// </summary>
        public static List<EvdaniaColor> GetDistinguishableColors()
        {
            Color[] colors =
            {
                System.Drawing.Color.Blue, System.Drawing.Color.Red, System.Drawing.Color.Green, System.Drawing.Color.Orange,
                System.Drawing.Color.Purple, System.Drawing.Color.Brown, System.Drawing.Color.DeepPink, System.Drawing.Color.Gray,
                System.Drawing.Color.Olive, System.Drawing.Color.Cyan, System.Drawing.Color.Navy, System.Drawing.Color.Maroon,
                System.Drawing.Color.Teal, System.Drawing.Color.Gold, System.Drawing.Color.Lime, System.Drawing.Color.Black,
            };
            List<EvdaniaColor> result = new List<EvdaniaColor>();
            foreach (Color color in colors)
            {
                result.Add(new EvdaniaColor(color));
            }
            return result;
        }
    }
}
