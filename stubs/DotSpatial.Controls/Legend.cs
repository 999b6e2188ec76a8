// Stand-in for DotSpatial.Controls.Legend (DotSpatial): lists the map's groups and layers (top layer first) with check boxes that show or hide them.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DotSpatial.Data;
using DotSpatial.Data.Forms;

namespace DotSpatial.Controls
{
    public class Legend : ScrollingControl
    {
        private const int RowHeight = 18;
        private readonly List<KeyValuePair<MapLayer, int>> rows = new List<KeyValuePair<MapLayer, int>>();
        private Map map;

        public Legend()
        {
            BackColor = Color.White;
        }

        /// <summary>
        /// Indentation of a group's members in pixels.
        /// </summary>
        public int Indentation { get; set; } = 30;

        public IProgressHandler ProgressHandler { get; set; }

        public Color SelectionFontColor { get; set; } = Color.Black;

        public Color SelectionHighlight { get; set; } = Color.FromArgb(215, 238, 252);

        public bool UseLegendForSelection { get; set; }

        internal void Attach(Map newMap)
        {
            if (map != null) map.LayersChanged -= MapLayersChanged;
            map = newMap;
            if (map != null) map.LayersChanged += MapLayersChanged;
            RefreshNodes();
        }

        private void MapLayersChanged(object sender, System.EventArgs e)
        {
            RefreshNodes();
        }

        /// <summary>
        /// Rebuilds the rows from the map's layers.
        /// </summary>
        public void RefreshNodes()
        {
            rows.Clear();
            if (map != null) AddRows(map.Layers, 0);
            DocumentRectangle = new Rectangle(0, 0, Width, rows.Count * RowHeight);
            Invalidate();
        }

        private void AddRows(IList<MapLayer> layers, int level)
        {
            // Every group is listed expanded with all its members. DotSpatial's legend lets each
            // group be collapsed.
            for (int i = layers.Count - 1; i >= 0; i--)
            {
                rows.Add(new KeyValuePair<MapLayer, int>(layers[i], level));
                if (layers[i] is MapGroup g) AddRows(g.Layers, level + 1);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.TranslateTransform(AutoScrollPosition.X, AutoScrollPosition.Y);
            for (int i = 0; i < rows.Count; i++)
            {
                MapLayer layer = rows[i].Key;
                int x = 4 + rows[i].Value * Indentation, y = i * RowHeight;
                ControlPaint.DrawCheckBox(g, x, y + 2, 13, 13, layer.IsVisible ? ButtonState.Checked : ButtonState.Normal);
                x += 17;
                if (layer is MapFeatureLayer f)
                {
                    using (var brush = new SolidBrush(f.Symbolizer.FillColor))
                        g.FillRectangle(brush, x, y + 4, 10, 10);
                    g.DrawRectangle(Pens.Gray, x, y + 4, 10, 10);
                    x += 14;
                }
                using (var font = new Font(Font, layer is MapGroup ? FontStyle.Bold : FontStyle.Regular))
                    g.DrawString(layer.LegendText ?? string.Empty, font, Brushes.Black, x, y + 2);
            }
        }

        /// <summary>
        /// Only a click on a row's check box does anything here. In DotSpatial's legend, a click on
        /// a layer's name selects that item and draws it in SelectionHighlight and
        /// SelectionFontColor. This stub keeps those properties and UseLegendForSelection but never
        /// reads them.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            int row = (e.Y - AutoScrollPosition.Y) / RowHeight;
            if (row < 0 || row >= rows.Count) return;
            int x = 4 + rows[row].Value * Indentation;
            if (e.X - AutoScrollPosition.X < x || e.X - AutoScrollPosition.X > x + 13) return;
            rows[row].Key.IsVisible = !rows[row].Key.IsVisible;
            Invalidate();
            map?.Invalidate();
        }
    }
}
