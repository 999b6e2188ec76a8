// Stand-in for DotSpatial.Controls.Map (DotSpatial): a control that draws its layers with GDI+; the mouse wheel zooms, dragging pans (with the left button in Pan, Select or None mode, always with the middle button), a click in Select mode selects the features under it, in ZoomIn/ZoomOut mode zooms there.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DotSpatial.Data;
using NetTopologySuite.Geometries;
using Point = System.Drawing.Point;

namespace DotSpatial.Controls
{
    public enum FunctionMode
    {
        None,
        Pan,
        Select,
        ZoomIn,
        ZoomOut,
        Info
    }

    public enum ActionMode
    {
        Always,
        Never,
        Prompt,
        PromptOnce
    }

    public class Map : UserControl
    {
        private readonly List<MapLayer> layers = new List<MapLayer>();
        private double centerX, centerY, unitsPerPixel = 1;
        private Point? dragStart;
        private bool dragged;
        private Legend legend;

        public Map()
        {
            DoubleBuffered = true;
            ResizeRedraw = true;
            BackColor = Color.White;
        }

        /// <summary>
        /// Layers of the map; the first lies at the bottom.
        /// </summary>
        public IList<MapLayer> Layers => layers.AsReadOnly();

        public event EventHandler LayersChanged;

        public event EventHandler ViewExtentsChanged;

        public event EventHandler SelectionChanged;

        public bool CollisionDetection { get; set; }

        public bool ExtendBuffer { get; set; }

        public FunctionMode FunctionMode { get; set; }

        public bool IsBusy { get; set; }

        public bool IsZoomedToMaxExtent { get; set; }

        public IProgressHandler ProgressHandler { get; set; }

        public ActionMode ProjectionModeDefine { get; set; }

        public ActionMode ProjectionModeReproject { get; set; }

        public bool RedrawLayersWhileResizing { get; set; }

        public bool SelectionEnabled { get; set; } = true;

        public bool ZoomOutFartherThanMaxExtent { get; set; }

        /// <summary>
        /// The legend that lists this map's layers.
        /// </summary>
        public Legend Legend
        {
            get { return legend; }
            set
            {
                legend?.Attach(null);
                legend = value;
                legend?.Attach(this);
            }
        }

        /// <summary>
        /// Layers can only change through these methods, because Layers is a read-only view whose
        /// Add throws NotSupportedException. DotSpatial's Map.Layers is a collection that layers
        /// are added to directly.
        /// </summary>
        public void AddLayer(MapLayer layer)
        {
            layers.Add(layer);
            OnLayersChanged();
        }

        public void InsertLayer(int index, MapLayer layer)
        {
            layers.Insert(Math.Max(0, Math.Min(index, layers.Count)), layer);
            OnLayersChanged();
        }

        public bool RemoveLayer(MapLayer layer)
        {
            bool removed = layers.Remove(layer);
            if (removed) OnLayersChanged();
            return removed;
        }

        public void ClearLayers()
        {
            layers.Clear();
            OnLayersChanged();
        }

        protected virtual void OnLayersChanged()
        {
            LayersChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>
        /// Bounds of every layer.
        /// </summary>
        public Envelope Extent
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

        public MapArgs MapArgs => new MapArgs(centerX, centerY, unitsPerPixel, ClientSize);

        /// <summary>
        /// World rectangle shown; setting it fits the rectangle into the control.
        /// </summary>
        public Envelope ViewExtents
        {
            get { return MapArgs.ViewExtent; }
            set
            {
                if (value == null || value.IsNull) return;
                centerX = value.Centre.X;
                centerY = value.Centre.Y;
                double w = Math.Max(1, ClientSize.Width), h = Math.Max(1, ClientSize.Height);
                unitsPerPixel = Math.Max(value.Width / w, value.Height / h);
                if (unitsPerPixel <= 0) unitsPerPixel = 1;
                OnViewExtentsChanged();
            }
        }

        protected virtual void OnViewExtentsChanged()
        {
            ViewExtentsChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>
        /// Shows all layers, with a small margin; a single point is shown 100 units wide.
        /// </summary>
        public void ZoomToMaxExtent()
        {
            Envelope env = Extent;
            if (env.IsNull) return;
            env = new Envelope(env);
            if (env.Width == 0 && env.Height == 0) env.ExpandBy(50);
            else env.ExpandBy(env.Width * 0.05, env.Height * 0.05);
            ViewExtents = env;
            IsZoomedToMaxExtent = true;
        }

        public void ZoomIn()
        {
            Zoom(1 / 1.5, new Point(ClientSize.Width / 2, ClientSize.Height / 2));
        }

        public void ZoomOut()
        {
            Zoom(1.5, new Point(ClientSize.Width / 2, ClientSize.Height / 2));
        }

        /// <summary>
        /// Scales the view by factor, keeping the world point under the pixel in place.
        /// </summary>
        public void Zoom(double factor, Point around)
        {
            Coordinate c = PixelToProj(around);
            unitsPerPixel *= factor;
            centerX = c.X - (around.X - ClientSize.Width / 2.0) * unitsPerPixel;
            centerY = c.Y + (around.Y - ClientSize.Height / 2.0) * unitsPerPixel;
            IsZoomedToMaxExtent = false;
            OnViewExtentsChanged();
        }

        public Coordinate PixelToProj(Point p)
        {
            return MapArgs.ToWorld(p);
        }

        public Point ProjToPixel(Coordinate c)
        {
            return Point.Round(MapArgs.ToScreen(c.X, c.Y));
        }

        /// <summary>
        /// Feature layers of the map and its groups, bottom first.
        /// </summary>
        public List<MapFeatureLayer> GetFeatureLayers()
        {
            var result = new List<MapFeatureLayer>();
            Collect(layers, result);
            return result;
        }

        private static void Collect(IEnumerable<MapLayer> list, List<MapFeatureLayer> result)
        {
            foreach (MapLayer l in list)
            {
                if (l is MapGroup g) Collect(g.Layers, result);
                else if (l is MapFeatureLayer f) result.Add(f);
            }
        }

        /// <summary>
        /// Features drawn within tolerance pixels of the pixel, per layer.
        /// </summary>
        public List<KeyValuePair<MapFeatureLayer, IFeature>> GetFeaturesAt(Point pixel, int tolerance)
        {
            var result = new List<KeyValuePair<MapFeatureLayer, IFeature>>();
            MapArgs args = MapArgs;
            Coordinate at = PixelToProj(pixel);
            foreach (MapFeatureLayer l in GetFeatureLayers())
            {
                if (!IsDrawn(l, args)) continue;
                foreach (IFeature f in l.GetFeatures(at, tolerance * unitsPerPixel))
                    result.Add(new KeyValuePair<MapFeatureLayer, IFeature>(l, f));
            }
            return result;
        }

        private static bool IsDrawn(MapLayer layer, MapArgs args)
        {
            for (MapLayer l = layer; l != null; l = l.Parent)
                if (!l.IsDrawnAt(args)) return false;
            return true;
        }

        public void ClearSelection()
        {
            foreach (MapFeatureLayer l in GetFeatureLayers())
                l.ClearSelection();
        }

        protected virtual void OnSelectionChanged()
        {
            SelectionChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            MapArgs args = MapArgs;
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            foreach (MapLayer l in layers)
                l.Draw(e.Graphics, args);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            Zoom(e.Delta > 0 ? 1 / 1.25 : 1.25, e.Location);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            // In Select mode a left drag pans here. DotSpatial's Select mode drags out a box that
            // selects the features inside it. In ZoomIn and ZoomOut modes DotSpatial drags out a
            // rectangle to zoom to, while here those modes react only to a click.
            if (e.Button == MouseButtons.Middle ||
                (e.Button == MouseButtons.Left && FunctionMode != FunctionMode.ZoomIn && FunctionMode != FunctionMode.ZoomOut))
            {
                dragStart = e.Location;
                dragged = false;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragStart == null) return;
            int dx = e.X - dragStart.Value.X, dy = e.Y - dragStart.Value.Y;
            // a click may move the mouse a little; panning starts beyond 3 pixels
            if (dx == 0 && dy == 0 || !dragged && Math.Abs(dx) <= 3 && Math.Abs(dy) <= 3) return;
            centerX -= dx * unitsPerPixel;
            centerY += dy * unitsPerPixel;
            dragStart = e.Location;
            dragged = true;
            IsZoomedToMaxExtent = false;
            OnViewExtentsChanged();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            bool wasDrag = dragged;
            dragStart = null;
            dragged = false;
            if (wasDrag || e.Button != MouseButtons.Left) return;
            // A click does nothing in the Pan, None and Info modes. DotSpatial's Info mode shows
            // the attributes of the features under the click.
            switch (FunctionMode)
            {
                case FunctionMode.ZoomIn:
                    Zoom(1 / 1.5, e.Location);
                    break;
                case FunctionMode.ZoomOut:
                    Zoom(1.5, e.Location);
                    break;
                case FunctionMode.Select:
                    if (!SelectionEnabled) break;
                    if ((ModifierKeys & Keys.Control) == 0) ClearSelection();
                    foreach (var hit in GetFeaturesAt(e.Location, 4))
                        hit.Key.Select(hit.Value);
                    OnSelectionChanged();
                    break;
            }
        }
    }
}
