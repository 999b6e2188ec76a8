// Stand-in for DotSpatial.Controls' map layers (DotSpatial): groups, feature layers and image layers, each drawing itself with GDI+ into the map's view.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using DotSpatial.Data;
using DotSpatial.Symbology;
using NetTopologySuite.Geometries;
using Point = System.Drawing.Point;
using NtsPoint = NetTopologySuite.Geometries.Point;

namespace DotSpatial.Controls
{
    /// <summary>
    /// The view being drawn: world extent shown and the size of the control.
    /// </summary>
    public class MapArgs
    {
        public MapArgs(double centerX, double centerY, double unitsPerPixel, Size clientSize)
        {
            CenterX = centerX;
            CenterY = centerY;
            UnitsPerPixel = unitsPerPixel;
            ClientSize = clientSize;
        }

        public double CenterX { get; }

        public double CenterY { get; }

        public double UnitsPerPixel { get; }

        public Size ClientSize { get; }

        /// <summary>
        /// World width shown (metres in projected coordinates).
        /// </summary>
        public double ViewWidth => ClientSize.Width * UnitsPerPixel;

        public Envelope ViewExtent
        {
            get
            {
                double hw = ClientSize.Width * UnitsPerPixel / 2, hh = ClientSize.Height * UnitsPerPixel / 2;
                return new Envelope(CenterX - hw, CenterX + hw, CenterY - hh, CenterY + hh);
            }
        }

        public PointF ToScreen(double x, double y)
        {
            return new PointF((float)(ClientSize.Width / 2.0 + (x - CenterX) / UnitsPerPixel),
                              (float)(ClientSize.Height / 2.0 - (y - CenterY) / UnitsPerPixel));
        }

        public Coordinate ToWorld(Point p)
        {
            return new Coordinate(CenterX + (p.X - ClientSize.Width / 2.0) * UnitsPerPixel,
                                  CenterY - (p.Y - ClientSize.Height / 2.0) * UnitsPerPixel);
        }
    }

    /// <summary>
    /// A layer of the map or of a group.
    /// </summary>
    public abstract class MapLayer
    {
        public string LegendText { get; set; }

        public bool IsVisible { get; set; } = true;

        public bool LegendTextReadOnly { get; set; }

        public MapGroup Parent { get; internal set; }

        /// <summary>
        /// With UseDynamicVisibility the layer is drawn only while the view is at most DynamicVisibilityWidth wide.
        /// </summary>
        public bool UseDynamicVisibility { get; set; }

        public double DynamicVisibilityWidth { get; set; }

        public abstract Envelope Extent { get; }

        public bool IsDrawnAt(MapArgs args)
        {
            return IsVisible && (!UseDynamicVisibility || args.ViewWidth <= DynamicVisibilityWidth);
        }

        public abstract void Draw(Graphics g, MapArgs args);
    }

    /// <summary>
    /// Layers drawn together; the first layer lies at the bottom.
    /// </summary>
    public class MapGroup : MapLayer
    {
        private readonly List<MapLayer> layers = new List<MapLayer>();

        public MapGroup(string legendText)
        {
            LegendText = legendText;
        }

        public IList<MapLayer> Layers => layers.AsReadOnly();

        public void Add(MapLayer layer)
        {
            layer.Parent = this;
            layers.Add(layer);
        }

        public void Insert(int index, MapLayer layer)
        {
            layer.Parent = this;
            layers.Insert(Math.Max(0, Math.Min(index, layers.Count)), layer);
        }

        public bool Remove(MapLayer layer)
        {
            layer.Parent = null;
            return layers.Remove(layer);
        }

        public override Envelope Extent
        {
            get
            {
                var env = new Envelope();
                foreach (MapLayer l in layers)
                {
                    Envelope e = l.Extent;
                    if (!e.IsNull) env.ExpandToInclude(e);
                }
                return env;
            }
        }

        public override void Draw(Graphics g, MapArgs args)
        {
            if (!IsDrawnAt(args)) return;
            foreach (MapLayer l in layers)
                l.Draw(g, args);
        }
    }

    /// <summary>
    /// Features of one feature set drawn with a symbolizer, a colour scheme, labels and a selection.
    /// </summary>
    public class MapFeatureLayer : MapLayer
    {
        private readonly HashSet<IFeature> selection = new HashSet<IFeature>();
        private readonly HashSet<IFeature> hidden = new HashSet<IFeature>();

        public MapFeatureLayer(IFeatureSet featureSet)
        {
            FeatureSet = featureSet;
            LegendText = featureSet.Name;
        }

        public IFeatureSet FeatureSet { get; }

        public FeatureSymbolizer Symbolizer { get; set; } = new FeatureSymbolizer();

        public FeatureScheme Scheme { get; set; }

        public Color SelectionColor { get; set; } = Color.Cyan;

        /// <summary>
        /// Attribute shown as label; no labels when null.
        /// </summary>
        public string LabelField { get; set; }

        public bool ShowLabels { get; set; } = true;

        public bool UseLabelDynamicVisibility { get; set; }

        public double LabelDynamicVisibilityWidth { get; set; }

        public ICollection<IFeature> Selection => selection;

        public event EventHandler SelectionChanged;

        public override Envelope Extent => FeatureSet.Extent;

        public void Select(IFeature feature)
        {
            if (selection.Add(feature)) OnSelectionChanged();
        }

        public void UnSelect(IFeature feature)
        {
            if (selection.Remove(feature)) OnSelectionChanged();
        }

        public void ClearSelection()
        {
            if (selection.Count == 0) return;
            selection.Clear();
            OnSelectionChanged();
        }

        protected virtual void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hides or shows one feature (a filter); hidden features are neither drawn nor hit.
        /// </summary>
        public void SetVisible(IFeature feature, bool visible)
        {
            if (visible) hidden.Remove(feature);
            else hidden.Add(feature);
        }

        public bool IsFeatureVisible(IFeature feature)
        {
            return !hidden.Contains(feature);
        }

        /// <summary>
        /// The symbolizer of the feature's scheme category, else the layer's.
        /// </summary>
        public FeatureSymbolizer GetSymbolizer(IFeature feature)
        {
            if (Scheme != null && feature.DataRow != null && feature.DataRow.Table.Columns.Contains(Scheme.Field))
            {
                object value = feature.DataRow[Scheme.Field];
                if (value != null && value != DBNull.Value && Scheme.Categories.TryGetValue(value, out FeatureSymbolizer s))
                    return s;
            }
            return Symbolizer;
        }

        /// <summary>
        /// Visible features whose geometry lies within distance of the point.
        /// </summary>
        public List<IFeature> GetFeatures(Coordinate at, double distance)
        {
            var result = new List<IFeature>();
            var point = new NtsPoint(at);
            foreach (IFeature f in FeatureSet.Features)
            {
                if (f.Geometry == null || f.Geometry.IsEmpty || !IsFeatureVisible(f)) continue;
                if (f.Geometry.IsWithinDistance(point, distance)) result.Add(f);
            }
            return result;
        }

        public override void Draw(Graphics g, MapArgs args)
        {
            if (!IsDrawnAt(args)) return;
            Envelope view = args.ViewExtent;
            // Labels here are taken straight from LabelField and drawn in black with the system
            // default font, while DotSpatial draws them through a separate label layer that has
            // its own label symbolizer.
            bool labels = ShowLabels && LabelField != null && FeatureSet.DataTable.Columns.Contains(LabelField)
                          && (!UseLabelDynamicVisibility || args.ViewWidth <= LabelDynamicVisibilityWidth);
            foreach (IFeature f in FeatureSet.Features)
            {
                if (f.Geometry == null || f.Geometry.IsEmpty || !IsFeatureVisible(f)) continue;
                if (!view.Intersects(f.Geometry.EnvelopeInternal)) continue;
                FeatureSymbolizer s = GetSymbolizer(f);
                bool selected = selection.Contains(f);
                DrawGeometry(g, args, f.Geometry, s, selected);
                if (labels)
                {
                    object text = f.DataRow[LabelField];
                    if (text != null && text != DBNull.Value)
                    {
                        DrawLabel(g, args, f.Geometry, text.ToString(), s);
                    }
                }
            }
        }

        /// <summary>
        /// Points are labelled to their right, lines above their middle, areas at an inner point.
        /// </summary>
        private static void DrawLabel(Graphics g, MapArgs args, Geometry geometry, string text, FeatureSymbolizer s)
        {
            SizeF size = g.MeasureString(text, SystemFonts.DefaultFont);
            if (geometry is NtsPoint || geometry is MultiPoint)
            {
                PointF p = args.ToScreen(geometry.Coordinate.X, geometry.Coordinate.Y);
                g.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, p.X + (float)s.Size / 2 + 3, p.Y - size.Height / 2);
            }
            else if (geometry is ILineal)
            {
                Coordinate c = geometry.Centroid.Coordinate;
                PointF p = args.ToScreen(c.X, c.Y);
                g.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, p.X - size.Width / 2, p.Y - size.Height - 4);
            }
            else
            {
                Coordinate c = geometry.InteriorPoint.Coordinate;
                PointF p = args.ToScreen(c.X, c.Y);
                g.DrawString(text, SystemFonts.DefaultFont, Brushes.Black, p.X - size.Width / 2, p.Y - size.Height / 2);
            }
        }

        private void DrawGeometry(Graphics g, MapArgs args, Geometry geometry, FeatureSymbolizer s, bool selected)
        {
            switch (geometry)
            {
                case NtsPoint p:
                    DrawPoint(g, args.ToScreen(p.X, p.Y), s, selected);
                    break;
                case LineString line:
                    DrawLine(g, args, line, s, selected);
                    break;
                case Polygon poly:
                    DrawPolygon(g, args, poly, s, selected);
                    break;
                case GeometryCollection collection:
                    foreach (Geometry part in collection.Geometries)
                        DrawGeometry(g, args, part, s, selected);
                    break;
            }
        }

        private void DrawPoint(Graphics g, PointF p, FeatureSymbolizer s, bool selected)
        {
            float size = (float)s.Size;
            var r = new RectangleF(p.X - size / 2, p.Y - size / 2, size, size);
            using (var fill = new SolidBrush(selected ? SelectionColor : s.FillColor))
            using (var pen = new Pen(s.OutlineColor))
            {
                switch (s.Shape)
                {
                    case PointShape.Rectangle:
                        g.FillRectangle(fill, r);
                        g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                        break;
                    case PointShape.Triangle:
                    case PointShape.Diamond:
                        PointF[] pts = s.Shape == PointShape.Triangle
                            ? new[] { new PointF(p.X, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) }
                            : new[] { new PointF(p.X, r.Top), new PointF(r.Right, p.Y), new PointF(p.X, r.Bottom), new PointF(r.Left, p.Y) };
                        g.FillPolygon(fill, pts);
                        g.DrawPolygon(pen, pts);
                        break;
                    default:
                        g.FillEllipse(fill, r);
                        g.DrawEllipse(pen, r);
                        break;
                }
            }
        }

        private void DrawLine(Graphics g, MapArgs args, LineString line, FeatureSymbolizer s, bool selected)
        {
            if (line.NumPoints < 2) return;
            PointF[] pts = ToScreen(args, line.Coordinates);
            using (var pen = new Pen(selected ? SelectionColor : s.FillColor, Math.Max(1f, s.LineWidth)))
            {
                g.DrawLines(pen, pts);
            }
            if (!string.IsNullOrEmpty(s.Letter))
            {
                Coordinate mid = line.Centroid.Coordinate;
                PointF m = args.ToScreen(mid.X, mid.Y);
                SizeF size = g.MeasureString(s.Letter, SystemFonts.DefaultFont);
                g.FillEllipse(Brushes.White, m.X - size.Width / 2 - 1, m.Y - size.Height / 2, size.Width + 2, size.Height);
                g.DrawString(s.Letter, SystemFonts.DefaultFont, Brushes.Black, m.X - size.Width / 2, m.Y - size.Height / 2);
            }
        }

        private void DrawPolygon(Graphics g, MapArgs args, Polygon poly, FeatureSymbolizer s, bool selected)
        {
            using (var path = new GraphicsPath(FillMode.Alternate))
            {
                path.AddPolygon(ToScreen(args, poly.ExteriorRing.Coordinates));
                foreach (LineString hole in poly.InteriorRings)
                    path.AddPolygon(ToScreen(args, hole.Coordinates));
                using (var fill = new SolidBrush(selected ? Color.FromArgb(128, SelectionColor) : s.FillColor))
                using (var pen = new Pen(selected ? SelectionColor : s.OutlineColor, Math.Max(1f, s.LineWidth)))
                {
                    g.FillPath(fill, path);
                    g.DrawPath(pen, path);
                }
            }
        }

        private static PointF[] ToScreen(MapArgs args, Coordinate[] coords)
        {
            var pts = new PointF[coords.Length];
            for (int i = 0; i < coords.Length; i++)
                pts[i] = args.ToScreen(coords[i].X, coords[i].Y);
            return pts;
        }
    }

    /// <summary>
    /// An image placed on a world rectangle, drawn with the given opacity.
    /// </summary>
    public class MapImageLayer : MapLayer
    {
        public MapImageLayer(Image image, Envelope bounds)
        {
            Image = image;
            Bounds = bounds;
        }

        public Image Image { get; set; }

        public Envelope Bounds { get; set; }

        /// <summary>
        /// 0 (invisible) to 1 (opaque).
        /// </summary>
        public float Opacity { get; set; } = 1f;

        public override Envelope Extent => Bounds ?? new Envelope();

        public override void Draw(Graphics g, MapArgs args)
        {
            if (!IsDrawnAt(args) || Image == null || Bounds == null || Bounds.IsNull) return;
            PointF tl = args.ToScreen(Bounds.MinX, Bounds.MaxY);
            PointF br = args.ToScreen(Bounds.MaxX, Bounds.MinY);
            var dest = Rectangle.Round(RectangleF.FromLTRB(tl.X, tl.Y, br.X, br.Y));
            if (dest.Width <= 0 || dest.Height <= 0) return;
            using (var attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(new ColorMatrix { Matrix33 = Math.Max(0f, Math.Min(1f, Opacity)) });
                g.DrawImage(Image, dest, 0, 0, Image.Width, Image.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }
}
