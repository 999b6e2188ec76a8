// Stand-in for DotSpatial.Symbology (DotSpatial): how a feature layer draws its features (shape, colours, size, line width, a letter on lines) and colour schemes by an attribute.
using System.Collections.Generic;
using System.Drawing;

namespace DotSpatial.Symbology
{
    /// <summary>
    /// Shape of a point symbol.
    /// </summary>
    public enum PointShape
    {
        Undefined,
        Rectangle,
        Ellipse,
        Triangle,
        Diamond
    }

    /// <summary>
    /// Drawing of one feature: points as shapes of Size pixels, lines of LineWidth pixels, polygons filled and outlined.
    /// </summary>
    public class FeatureSymbolizer
    {
        public Color FillColor { get; set; } = Color.Black;

        public Color OutlineColor { get; set; } = Color.Black;

        public double Size { get; set; } = 6;

        public PointShape Shape { get; set; } = PointShape.Ellipse;

        public float LineWidth { get; set; } = 1;

        /// <summary>
        /// Text drawn at the middle of a line (e.g. "W" for a weir); none when null.
        /// </summary>
        public string Letter { get; set; }

        public FeatureSymbolizer Copy()
        {
            return (FeatureSymbolizer)MemberwiseClone();
        }
    }

    /// <summary>
    /// Symbolizers chosen by the value of one attribute; features whose value has no category keep the layer's symbolizer.
    /// </summary>
    public class FeatureScheme
    {
        public FeatureScheme(string field)
        {
            Field = field;
        }

        public string Field { get; }

        public Dictionary<object, FeatureSymbolizer> Categories { get; } = new Dictionary<object, FeatureSymbolizer>();
    }
}
