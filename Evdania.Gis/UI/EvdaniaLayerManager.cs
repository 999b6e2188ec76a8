using System;
using System.Collections.Generic;
using System.Drawing;
using C1.Win.C1SuperTooltip;
using DotSpatial.Controls;
using DotSpatial.Data;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Builds the map's layers: groups of feature layers (one layer per kind of map object), images, rasters and
    /// shape files below them. Each added object is found by its id (idDict), can be selected, filtered and coloured.
    /// </summary>
    public class EvdaniaLayerManager
    {
        protected readonly EvdaniaMap map;
        protected readonly C1SuperTooltip tooltip;
        protected readonly EvdaniaView view;

        /// <summary>
        /// The map objects by id.
        /// </summary>
        protected readonly Dictionary<int, Info> idDict = new Dictionary<int, Info>();

        /// <summary>
        /// The feature layers, in the order they were added.
        /// </summary>
        protected readonly List<EvdaniaFeatureLayer> liste = new List<EvdaniaFeatureLayer>();

        protected EvdaniaSelectFunction selectFunction;

        protected MapGroup groupFlaechen;
        protected MapGroup groupSonstige;
        protected MapGroup groupTransportelemente;
        protected MapGroup groupSchachtelemente;

        private readonly List<MapGroup> groups = new List<MapGroup>();
        private readonly List<MapLayer> andereLayer = new List<MapLayer>();
        private Func<int, string> tooltipProvider;
        private bool adding;

        public EvdaniaLayerManager(EvdaniaMap map, C1SuperTooltip tooltip, EvdaniaView view)
        {
            this.map = map;
            this.tooltip = tooltip;
            this.view = view;
            if (map != null) map.LayerManager = this;
        }

        /// <summary>
        /// Text shown when the mouse rests on a map object (by its id).
        /// </summary>
        public Func<int, string> TooltipProvider
        {
            get { return tooltipProvider; }
            set
            {
                tooltipProvider = value;
                if (selectFunction != null) selectFunction.TooltipProvider = value;
            }
        }

        /// <summary>
        /// Hands the map's mouse to the select function: click selects, right click opens the objects' context
        /// menu, double click reports the objects, resting shows the tooltip.
        /// </summary>
        protected void SetSelectFunction()
        {
            if (selectFunction == null) selectFunction = new EvdaniaSelectFunction(map, tooltip, this);
            selectFunction.Activate();
        }

        /// <summary>
        /// Removes what the map shows; subclasses add their groups and layers after this.
        /// </summary>
        public virtual void CreateLayers()
        {
            ClearContent(false, false);
        }

        /// <summary>
        /// Adds a group of layers on top of the map.
        /// </summary>
        public MapGroup CreateMapGroup(string bezeichnung, string name)
        {
            var group = new MapGroup(bezeichnung);
            groups.Add(group);
            map.AddLayer(group);
            return group;
        }

        public void AddFeatureLayer(MapGroup group, EvdaniaFeatureLayer layer)
        {
            liste.Add(layer);
            group.Add(layer.Layer);
            if (!adding) RefreshMap();
        }

        /// <summary>
        /// Empties the layers. omitNonEvdaniaFeatureLayers keeps images, rasters and files; erhalteLayer keeps the
        /// groups and feature layers (only their features go).
        /// </summary>
        public virtual void ClearContent(bool omitNonEvdaniaFeatureLayers = false, bool erhalteLayer = false)
        {
            idDict.Clear();
            foreach (EvdaniaFeatureLayer l in liste)
            {
                l.Clear();
            }
            if (!erhalteLayer)
            {
                foreach (MapGroup g in groups)
                {
                    map.RemoveLayer(g);
                }
                groups.Clear();
                liste.Clear();
                groupFlaechen = groupSonstige = groupTransportelemente = groupSchachtelemente = null;
            }
            if (!omitNonEvdaniaFeatureLayers)
            {
                foreach (MapLayer l in andereLayer)
                {
                    map.RemoveLayer(l);
                }
                andereLayer.Clear();
            }
            RefreshMap();
        }

        /// <summary>
        /// Starts adding many objects: the map is redrawn once, at FinishedAdd.
        /// </summary>
        public void PrepareAdd()
        {
            adding = true;
        }

        public void FinishedAdd()
        {
            adding = false;
            RefreshMap();
        }

        /// <summary>
        /// Adds the object as a feature of the layer for its type (or the nearest base type). Objects without a
        /// layer or a geometry, and points at 0/0 while the view ignores zero coordinates, are not shown.
        /// </summary>
        public virtual void AddElement(IGeometrieObjekt element)
        {
            EvdaniaFeatureLayer layer = FindLayer(element.GetType());
            if (layer == null)
            {
                return;
            }
            if (view != null && view.Ignoriere0Koordinaten && element.GetGeometry() is NetTopologySuite.Geometries.Point p && p.X == 0 && p.Y == 0)
            {
                return;
            }
            IFeature feature = layer.AddFeature(element);
            if (feature == null)
            {
                return;
            }
            idDict[element.Id] = new Info(element, feature, layer);
            if (!adding) RefreshMap();
        }

        private EvdaniaFeatureLayer FindLayer(Type type)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                foreach (EvdaniaFeatureLayer l in liste)
                {
                    if (l.ElementType == t) return l;
                }
            }
            return null;
        }

        public bool TryGetInfo(int id, out Info info)
        {
            return idDict.TryGetValue(id, out info);
        }

        /// <summary>
        /// Adds the image as a layer of its own below the groups; null when it has no picture.
        /// </summary>
        public T AddElement<T>(IEvdaniaImage image) where T : EvdaniaImageLayer, new()
        {
            if (image.BildObjToShow == null || !image.XKoordinate.HasValue || !image.YKoordinate.HasValue || !image.AusdehnungX.HasValue || !image.AusdehnungY.HasValue)
            {
                return null;
            }
            var result = new T();
            result.SetImage(image);
            AddAndererLayer(result.Layer);
            return result;
        }

        /// <summary>
        /// Adds a georeferenced image file (position from its world file) below the groups, at position among the
        /// images if given.
        /// </summary>
        public EvdaniaGeoreferencedImageLayer AddElement(IGeoImage image, int? position = null)
        {
            var result = new EvdaniaGeoreferencedImageLayer(image);
            AddAndererLayer(result.Layer, position);
            return result;
        }

        public virtual EvdaniaGeoreferencedImageLayer AddGeoReferencedImageLayer(string fileName, int transparenz, int? position)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Adds the shapes of a shape file below the groups.
        /// </summary>
        public EvdaniaShapeLayer AddElement(IEvdaniaShapeFile shapeFile)
        {
            var result = new EvdaniaShapeLayer(shapeFile);
            AddAndererLayer(result.Layer);
            SetDatenuebernahmeDelegate(result);
            return result;
        }

        /// <summary>
        /// Online base maps need a connection to their map service, which this map does not open: the base map
        /// is not shown.
        /// </summary>
        public void AddElement(IEvdaniaBasemap basemap)
        {
            Evdania.IO.Logger.Log.Message("Basemap " + basemap.ServiceName + " (" + basemap.ProviderType + "): not loaded, no map service connection");
        }

        /// <summary>
        /// Adds a raster (e.g. rain totals) as a coloured grid below the groups.
        /// </summary>
        public EvdaniaRasterLayer AddRainRasterLayer(EvdaniaRaster raster, string name, float opacity)
        {
            var result = new EvdaniaRasterLayer(raster, name, opacity);
            AddAndererLayer(result.Layer);
            return result;
        }

        private void AddAndererLayer(MapLayer layer, int? position = null)
        {
            int index = position ?? andereLayer.Count;
            index = Math.Max(0, Math.Min(index, andereLayer.Count));
            andereLayer.Insert(index, layer);
            map.InsertLayer(index, layer);
            if (!adding) RefreshMap();
        }

        public virtual void SetDatenuebernahmeDelegate(EvdaniaShapeLayer evdaniaShapeLayer)
        {
        }

        public virtual PointF GetProjectUpperLeftCorner()
        {
            return new PointF(0, 0);
        }

        /// <summary>
        /// Filters by a group name; the base map knows no groups and shows everything.
        /// </summary>
        public virtual void FilterByGroup(string gruppe, bool invers)
        {
        }

        /// <summary>
        /// Whether the object with the id passes the filter.
        /// </summary>
        protected virtual bool GetVisible(int id)
        {
            return true;
        }

        /// <summary>
        /// Shows the objects that pass the filter (GetVisible) and hides the others.
        /// </summary>
        public void ApplyFilter()
        {
            foreach (var item in idDict)
            {
                item.Value.Layer.Layer.SetVisible(item.Value.Feature, GetVisible(item.Key));
            }
            RefreshMap();
        }

        /// <summary>
        /// Draws the features in their colours (Color attribute).
        /// </summary>
        public void Einfaerben()
        {
            foreach (EvdaniaFeatureLayer l in liste)
            {
                l.ApplyColorLayerScheme();
            }
            RefreshMap();
        }

        /// <summary>
        /// With alleSichtbar every feature layer and its labels are drawn at every scale; without, each layer's
        /// own scale limits apply.
        /// </summary>
        public void SetAllLayerVisbility(bool alleSichtbar)
        {
            foreach (EvdaniaFeatureLayer l in liste)
            {
                l.Layer.UseDynamicVisibility = !alleSichtbar && l.Layer.DynamicVisibilityWidth > 0;
                l.Layer.UseLabelDynamicVisibility = !alleSichtbar && l.Layer.LabelDynamicVisibilityWidth > 0;
            }
            RefreshMap();
        }

        /// <summary>
        /// Zooms to the objects of the groups (images and files left aside); to everything when there are none.
        /// </summary>
        public void ZoomFitMapGroups()
        {
            var env = new Envelope();
            foreach (MapGroup g in groups)
            {
                Envelope e = g.Extent;
                if (!e.IsNull) env.ExpandToInclude(e);
            }
            if (env.IsNull)
            {
                map.ZoomToMaxExtent();
                return;
            }
            if (env.Width == 0 && env.Height == 0) env.ExpandBy(50);
            else env.ExpandBy(env.Width * 0.05, env.Height * 0.05);
            map.ViewExtents = env;
        }

        /// <summary>
        /// The selected objects, layer by layer.
        /// </summary>
        public List<IGeometrieObjekt> GetListSelectedObjects()
        {
            var result = new List<IGeometrieObjekt>();
            foreach (EvdaniaFeatureLayer l in liste)
            {
                foreach (IFeature f in l.Layer.Selection)
                {
                    IGeometrieObjekt o = l.GetObjekt(f);
                    if (o != null) result.Add(o);
                }
            }
            return result;
        }

        public void ClearSelection()
        {
            map.ClearSelection();
            RefreshMap();
        }

        /// <summary>
        /// Ids of the objects drawn at the pixel (tolerance in pixels).
        /// </summary>
        public HashSet<int> GetIdsAt(System.Drawing.Point pixel, int tolerance)
        {
            var result = new HashSet<int>();
            foreach (var hit in map.GetFeaturesAt(pixel, tolerance))
            {
                foreach (EvdaniaFeatureLayer l in liste)
                {
                    if (l.Layer != hit.Key) continue;
                    IGeometrieObjekt o = l.GetObjekt(hit.Value);
                    if (o != null) result.Add(o.Id);
                }
            }
            return result;
        }

        /// <summary>
        /// Names of the network nodes on the map; the base map has none.
        /// </summary>
        public virtual HashSet<string> GetNetzansichtNodes()
        {
            return new HashSet<string>();
        }

        /// <summary>
        /// Centres the view on the object with the id, at least as close as the given width.
        /// </summary>
        public bool ZoomToElement(int id, double breite)
        {
            if (!idDict.TryGetValue(id, out Info info)) return false;
            var env = new Envelope(info.Feature.Geometry.EnvelopeInternal);
            double w = Math.Max(breite, Math.Max(env.Width, env.Height) * 1.2);
            env.ExpandBy((w - env.Width) / 2, (w - env.Height) / 2);
            map.ViewExtents = env;
            return true;
        }

        protected void RefreshMap()
        {
            map.Legend?.RefreshNodes();
            map.Invalidate();
        }
    }
}
