using System;
using System.Drawing;
using DotSpatial.Data;
using Evdania.Gis.UI;

namespace Evdania.Gis.Base.UI
{
    /// <summary>
    /// Layer of the model's own elements (nodes, links, areas …).
    /// </summary>
    public class BasisLayer : EvdaniaFeatureLayer
    {
        public BasisLayer(FeatureType featureType, string bezeichnung, string internerKlassenName, Color farbe, Type elementType, EvdaniaLayerManager layerManager)
            : base(featureType, bezeichnung, internerKlassenName, farbe, elementType, layerManager)
        {
        }
    }
}
