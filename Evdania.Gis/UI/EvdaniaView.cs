using C1.Win.C1SuperTooltip;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// A map with its layer manager and the settings it is drawn with (EvdaniaView.Einstellungen.cs).
    /// </summary>
    public partial class EvdaniaView
    {
        public EvdaniaView(EvdaniaMap map, C1SuperTooltip tooltip)
        {
            Map = map;
            Tooltip = tooltip;
        }

        public EvdaniaMap Map { get; }

        public C1SuperTooltip Tooltip { get; }

        public EvdaniaLayerManager LayerManager { get; protected set; }

        /// <summary>
        /// Points at 0/0 (objects without coordinates) are left off the map.
        /// </summary>
        public bool Ignoriere0Koordinaten { get; set; }

        /// <summary>
        /// Is any map object selected?
        /// </summary>
        public bool ExistsSelection
        {
            get { return LayerManager != null && LayerManager.GetListSelectedObjects().Count > 0; }
        }

        /// <summary>
        /// Clears the selection of the map.
        /// </summary>
        public void NetzansichtClearSelection()
        {
            LayerManager?.ClearSelection();
        }

        /// <summary>
        /// Redraws the map and its legend.
        /// </summary>
        public virtual void Refresh()
        {
            Map.Legend?.RefreshNodes();
            Map.Invalidate();
        }
    }
}
