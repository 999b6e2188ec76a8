using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1SuperTooltip;
using DotSpatial.Controls;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// The map's mouse for map objects: a click selects (the map's Select mode), a right click collects the objects
    /// under the mouse into a context menu, a double click reports them, resting on an object shows its tooltip.
    /// </summary>
    public class EvdaniaSelectFunction
    {
        private const int Toleranz = 4;
        private readonly EvdaniaMap map;
        private readonly C1SuperTooltip tooltip;
        private readonly EvdaniaLayerManager layerManager;
        private bool active;
        private int tooltipId = -1;

        public EvdaniaSelectFunction(EvdaniaMap map, C1SuperTooltip tooltip, EvdaniaLayerManager layerManager)
        {
            this.map = map;
            this.tooltip = tooltip;
            this.layerManager = layerManager;
        }

        public Func<int, string> TooltipProvider { get; set; }

        /// <summary>
        /// Right click: the clicked point, the ids under it and the menu to fill; the menu shows when it has items.
        /// </summary>
        public event Action<Coordinate, HashSet<int>, ContextMenu> EvdaniaMapContextEvent;

        /// <summary>
        /// Double click: the ids under the mouse.
        /// </summary>
        public event Action<HashSet<int>> EvdaniaMapDoubleClickEvent;

        public void Activate()
        {
            map.FunctionMode = FunctionMode.Select;
            if (active) return;
            active = true;
            map.MouseUp += MapMouseUp;
            map.MouseDoubleClick += MapMouseDoubleClick;
            map.MouseMove += MapMouseMove;
        }

        private void MapMouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right) return;
            HashSet<int> ids = layerManager.GetIdsAt(e.Location, Toleranz);
            var cm = new ContextMenu();
            EvdaniaMapContextEvent?.Invoke(map.PixelToProj(e.Location), ids, cm);
            if (cm.MenuItems.Count > 0) cm.Show(map, e.Location);
        }

        private void MapMouseDoubleClick(object sender, MouseEventArgs e)
        {
            EvdaniaMapDoubleClickEvent?.Invoke(layerManager.GetIdsAt(e.Location, Toleranz));
        }

        private void MapMouseMove(object sender, MouseEventArgs e)
        {
            if (tooltip == null || TooltipProvider == null || e.Button != MouseButtons.None) return;
            int id = -1;
            foreach (int i in layerManager.GetIdsAt(e.Location, Toleranz))
            {
                id = i;
                break;
            }
            if (id == tooltipId) return;
            tooltipId = id;
            tooltip.SetToolTip(map, id < 0 ? null : TooltipProvider(id));
        }
    }
}
