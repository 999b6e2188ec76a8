using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using DotSpatial.Controls;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Gis.Interfaces;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.UI
{
    /// <summary>
    /// Sizes of coloured (eingefärbte) nodes and links.
    /// </summary>
    public class EvdaniaEinfaerbenEinstellungen
    {
        public EvdaniaEinfaerbenEinstellungen(float knotenSize, float kanteWidth)
        {
            KnotenSize = knotenSize;
            KanteWidth = kanteWidth;
        }

        public float KnotenSize { get; }

        public float KanteWidth { get; }
    }

    /// <summary>
    /// Base of the feature layers; holds the viewer's fixed settings (EvdaniaBaseFeatureLayer.Einstellungen.cs).
    /// </summary>
    public partial class EvdaniaBaseFeatureLayer
    {
    }

    /// <summary>
    /// A map layer of one kind of map object (ElementType): each object becomes a feature whose attribute row holds
    /// Id, Name, Objektart, Kommentar and Color (a colour set by colouring, else empty) and what FillProperties adds.
    /// </summary>
    public class EvdaniaFeatureLayer : EvdaniaBaseFeatureLayer
    {
        public const string ID = "Id";
        public const string NAME = "Name";
        public const string OBJEKTART = "Objektart";
        public const string KOMMENTAR = "Kommentar";
        public const string COLOR = "Color";

        /// <summary>
        /// Sizes used for coloured features; set by the viewer before layers are filled.
        /// </summary>
        public static EvdaniaEinfaerbenEinstellungen EinfaerbenEinstellungen { get; set; }

        /// <summary>
        /// The drawn layer.
        /// </summary>
        protected MapFeatureLayer layer;

        protected Color farbe;

        protected EvdaniaLayerManager layerManager;

        private readonly List<IGeometrieObjekt> objekte = new List<IGeometrieObjekt>();

        public EvdaniaFeatureLayer(FeatureType featureType, string bezeichnung, string internerKlassenName, Color farbe, Type elementType, EvdaniaLayerManager layerManager)
        {
            this.farbe = farbe;
            this.layerManager = layerManager;
            Bezeichnung = bezeichnung;
            InternerKlassenName = internerKlassenName;
            ElementType = elementType;

            var featureSet = new FeatureSet(featureType) { Name = internerKlassenName };
            featureSet.DataTable.Columns.Add(ID, typeof(int));
            featureSet.DataTable.Columns.Add(NAME, typeof(string));
            featureSet.DataTable.Columns.Add(OBJEKTART, typeof(string));
            featureSet.DataTable.Columns.Add(KOMMENTAR, typeof(string));
            featureSet.DataTable.Columns.Add(COLOR, typeof(int));

            layer = new MapFeatureLayer(featureSet) { LegendText = bezeichnung, LabelField = NAME };
            layer.Symbolizer.FillColor = farbe;
            layer.Symbolizer.OutlineColor = farbe;
        }

        public string Bezeichnung { get; }

        public string InternerKlassenName { get; }

        /// <summary>
        /// Type of the map objects this layer shows.
        /// </summary>
        public Type ElementType { get; }

        public MapFeatureLayer Layer => layer;

        public IFeatureSet FeatureSet => layer.FeatureSet;

        public bool ShowLabels
        {
            get { return layer.ShowLabels; }
            set { layer.ShowLabels = value; }
        }

        public void AddColumn(string name, Type type)
        {
            layer.FeatureSet.DataTable.Columns.Add(name, type);
        }

        /// <summary>
        /// The layer is drawn only while the view is at most maxBreite wide; 0 draws it at every scale.
        /// </summary>
        public void SetDynamicVisibility(int maxBreite)
        {
            layer.UseDynamicVisibility = maxBreite > 0;
            layer.DynamicVisibilityWidth = maxBreite;
        }

        /// <summary>
        /// Labels are drawn only while the view is at most maxBreite wide; 0 draws them at every scale.
        /// </summary>
        public void SetLabelDynamicVisibility(int maxBreite)
        {
            layer.UseLabelDynamicVisibility = maxBreite > 0;
            layer.LabelDynamicVisibilityWidth = maxBreite;
        }

        /// <summary>
        /// Adds the object as a feature; null when it has no geometry.
        /// </summary>
        public IFeature AddFeature(IGeometrieObjekt geoObjekt)
        {
            Geometry geometry = geoObjekt.GetGeometry();
            if (geometry == null)
            {
                return null;
            }
            IFeature feature = layer.FeatureSet.AddFeature(geometry);
            objekte.Add(geoObjekt);
            FillProperties(geoObjekt, feature);
            return feature;
        }

        /// <summary>
        /// Fills the attribute row of a new feature.
        /// </summary>
        protected virtual void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            if (feature == null) return;
            feature.DataRow[ID] = geoObjekt.Id;
            feature.DataRow[OBJEKTART] = geoObjekt.Objektart;
            if (geoObjekt is IMapObjekt mapObjekt)
            {
                feature.DataRow[NAME] = mapObjekt.Name;
                feature.DataRow[KOMMENTAR] = mapObjekt.Kommentar;
            }
            feature.DataRow[COLOR] = DBNull.Value;
        }

        /// <summary>
        /// The object shown by a feature of this layer.
        /// </summary>
        public IGeometrieObjekt GetObjekt(IFeature feature)
        {
            return feature.Fid < objekte.Count ? objekte[feature.Fid] : null;
        }

        /// <summary>
        /// Removes all features.
        /// </summary>
        public void Clear()
        {
            layer.ClearSelection();
            layer.FeatureSet.Clear();
            objekte.Clear();
            layer.Scheme = null;
        }

        /// <summary>
        /// Draws every feature whose Color is set (not empty or 0) in that colour, points at the coloured node size
        /// and lines at the coloured width; the others keep the layer's symbol.
        /// </summary>
        public void ApplyColorLayerScheme()
        {
            var scheme = new FeatureScheme(COLOR);
            foreach (DataRow row in layer.FeatureSet.DataTable.Rows)
            {
                object value = row[COLOR];
                // 0 is a colour's value when it has none (EvdaniaColor.GetFeatureColor)
                if (value == DBNull.Value || (int)value == 0 || scheme.Categories.ContainsKey(value)) continue;
                FeatureSymbolizer s = layer.Symbolizer.Copy();
                s.FillColor = Color.FromArgb((int)value);
                if (layer.FeatureSet.FeatureType == FeatureType.Point || layer.FeatureSet.FeatureType == FeatureType.MultiPoint)
                {
                    s.OutlineColor = s.FillColor;
                    if (EinfaerbenEinstellungen != null) s.Size = EinfaerbenEinstellungen.KnotenSize;
                }
                else if (layer.FeatureSet.FeatureType == FeatureType.Line)
                {
                    if (EinfaerbenEinstellungen != null) s.LineWidth = EinfaerbenEinstellungen.KanteWidth;
                }
                scheme.Categories.Add(value, s);
            }
            layer.Scheme = scheme.Categories.Count > 0 ? scheme : null;
        }

        /// <summary>
        /// Adds the features of the objects with these ids to the selection.
        /// </summary>
        public void Select(List<int> ids)
        {
            foreach (int id in ids)
            {
                if (layerManager.TryGetInfo(id, out Info info) && info.Layer == this)
                {
                    layer.Select(info.Feature);
                }
            }
        }

        public void DeSelectByFid(int fid)
        {
            if (fid >= 0 && fid < layer.FeatureSet.Features.Count)
            {
                layer.UnSelect(layer.FeatureSet.Features[fid]);
            }
        }
    }

    /// <summary>
    /// An object on the map with its feature and layer.
    /// </summary>
    public class Info
    {
        public Info(IGeometrieObjekt geoObject, IFeature feature, EvdaniaFeatureLayer layer)
        {
            GeoObject = geoObject;
            Feature = feature;
            Layer = layer;
        }

        public IGeometrieObjekt GeoObject { get; }

        public IFeature Feature { get; }

        public EvdaniaFeatureLayer Layer { get; }
    }
}
