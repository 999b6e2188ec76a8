using System.Drawing;
using DotSpatial.Controls;
using DotSpatial.Symbology;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Symbols of the feature layers.
    /// </summary>
    public static class SymbolHelper
    {
        /// <summary>
        /// Manholes: filled circles with a black outline.
        /// </summary>
        public static void Schacht(MapFeatureLayer layer, Color farbe, double size)
        {
            Node(layer, farbe, size, PointShape.Ellipse);
            layer.Symbolizer.OutlineColor = Color.Black;
        }

        /// <summary>
        /// Point objects: the shape in the colour, size in pixels.
        /// </summary>
        public static void Node(MapFeatureLayer layer, Color farbe, double size, PointShape shape)
        {
            layer.Symbolizer.FillColor = farbe;
            layer.Symbolizer.OutlineColor = farbe;
            layer.Symbolizer.Size = size;
            layer.Symbolizer.Shape = shape;
        }

        /// <summary>
        /// Notes: yellow diamonds with a black outline.
        /// </summary>
        public static void Notiz(MapFeatureLayer layer)
        {
            Node(layer, Color.Gold, 10, PointShape.Diamond);
            layer.Symbolizer.OutlineColor = Color.Black;
        }

        /// <summary>
        /// Stormwater treatment: blue triangles with a black outline.
        /// </summary>
        public static void Regenwasserbehandlung(MapFeatureLayer layer)
        {
            Node(layer, Color.RoyalBlue, 10, PointShape.Triangle);
            layer.Symbolizer.OutlineColor = Color.Black;
        }

        /// <summary>
        /// Links: lines of the width in the colour, the letter (if any) at their middle.
        /// </summary>
        public static void Link(MapFeatureLayer layer, Color farbe, float width, string buchstabe)
        {
            layer.Symbolizer.FillColor = farbe;
            layer.Symbolizer.OutlineColor = farbe;
            layer.Symbolizer.LineWidth = width;
            layer.Symbolizer.Letter = buchstabe;
        }

        /// <summary>
        /// Areas: filled with the colour, outlined in the outline colour.
        /// </summary>
        public static void Flaeche(MapFeatureLayer layer, Color farbe, Color umriss)
        {
            layer.Symbolizer.FillColor = farbe;
            layer.Symbolizer.OutlineColor = umriss;
            layer.Symbolizer.LineWidth = 1;
        }
    }
}
