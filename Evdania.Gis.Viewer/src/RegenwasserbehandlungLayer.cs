using DotSpatial.Data;
using GeoAPI.Geometries;
using Evdania.Gis.UI.Properties;
using DotSpatial.Symbology;
using Evdania.Gis.UI;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using Evdania.Gis.Base.UI;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Der Layer für die Regenwasserbehandlungsanlagen
    /// </summary>
    class RegenwasserbehandlungLayer : BasisLayer
    {
        /// <summary>
        /// Konstruktor für RegenwasserbehandlungLayer.
        /// </summary>
        public RegenwasserbehandlungLayer(EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, Resources.Regenwasserbehandlung, "RegenwasserbehandlungDO", System.Drawing.Color.Black, typeof(MapRegenwasserbehandlung), layerManager)
        {
            // FillProperties fills this column from MapRegenwasserbehandlung.Typ.
            this.AddColumn("Typ", typeof(int));

            SymbolHelper.Regenwasserbehandlung(this.layer);
            SetDynamicVisibility(6000);             //gleiches Verhalten wie andere Layer
            ShowLabels = false;                     //Keine Labels am View, aber in den Sachdaten.
        }
       
        /// <summary>
        /// Füllt die Sachdaten eines neuen Features.
        /// </summary>
        /// <param name="geoObjekt">Das Datenobjekt, welches visualisiert wird.</param>
        /// <param name="feature">Ein neues Feature.</param>
        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);

            // Only the feature is null-checked; item is null whenever geoObjekt is not a
            // MapRegenwasserbehandlung.
            if (feature != null)
            {
                // The layer is created only for MapRegenwasserbehandlung objects, which this cast
                // relies on.
                MapRegenwasserbehandlung item = geoObjekt as MapRegenwasserbehandlung;
                feature.DataRow["Typ"] = item.Typ;
            }
        }
    }
}
