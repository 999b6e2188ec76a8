using System;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Gis.UI.Properties;
using GeoAPI.Geometries;
using Evdania.Gis.UI;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using Evdania.Gis.Base.UI;
using Evdania.Gui.Controls;
using Evdania.Basestructures;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Klasse für Layer mit einem Punkt-basierten Shape.
    /// </summary>
    public class PointLayer : BasisLayer
    {
        /// <summary>
        /// Konstruktor für PointLayer.
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Layers.</param>
        /// <param name="internerKlassenName">Interner Name des Layers.</param>
        /// <param name="color">Farbe.</param>
        /// <param name="type">Typ.</param>
        /// <param name="layerManager">Layer-Manager.</param>
        public PointLayer(string bezeichnung,string internerKlassenName, System.Drawing.Color color, Type type, EvdaniaLayerManager layerManager)
            :base(FeatureType.Point, bezeichnung, internerKlassenName, color, type, layerManager)
        {
            // Every PointLayer uses the same ellipse symbol at the configured node size,
            // regardless of the element type it shows.
            SymbolHelper.Node(this.layer, farbe, Einstellungen.KnotenSize, PointShape.Ellipse);

            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000); 
        }
    }
}
