using DotSpatial.Symbology;
using DotSpatial.Data;
using GeoAPI.Geometries;
using Evdania.Gis.UI.Properties;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gis.Base.UI;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Layer mit (externen) Notizen an Knoten/Haltungen im View.
    /// </summary>
    public class NotizLayer:EvdaniaFeatureLayer
    {
        private const string KOMMENTAR_1 = "Kommentar_1";
        private const string KOMMENTAR_2 = "Kommentar_2";

        /// <summary>
        /// Konstruktor für NotizLayer.
        /// </summary>
        public NotizLayer(EvdaniaLayerManager layerManager)
            :base(FeatureType.Point, Resources.Notiz, "NotizDO", System.Drawing.Color.Black, typeof(MapNotiz), layerManager)
        {
            // Columns are created before the symbol and visibility setup, matching the keys used
            // in FillProperties.
            this.AddColumn("Elementtyp", typeof(string));
            this.AddColumn("Element", typeof(string));
            this.AddColumn("Typ", typeof(int));
            this.AddColumn("Erledigt", typeof(bool));
            this.AddColumn(KOMMENTAR_1, typeof(string));
            this.AddColumn(KOMMENTAR_2, typeof(string));

            SymbolHelper.Notiz(this.layer);
            
            SetDynamicVisibility(0);                //immer selektierbar.
            SetLabelDynamicVisibility(3000);        //LabelsSichtbarkeit ab 3000m.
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

            if (feature != null && geoObjekt is MapElement)
            {
                // The guard tests for MapElement, but the fields read here belong to MapNotiz, so
                // this layer expects only MapNotiz objects.
                MapNotiz item = geoObjekt as MapNotiz;
                feature.DataRow["Elementtyp"] = item.Elementtyp;
                feature.DataRow["Element"] = item.Element;
                feature.DataRow["Typ"] = item.Typ;
                feature.DataRow["Erledigt"] = item.Erledigt;
                feature.DataRow[KOMMENTAR_1] = item.Kommentar_1;
                feature.DataRow[KOMMENTAR_2] = item.Kommentar_2;
            }
        }
    }
}
