/*
 * Builds the point layer for street inlets and copies each inlet's surface, intake capacity and
 * connected manhole into the feature's attribute row. The constructor adds the three columns under
 * shared constant names, and FillProperties writes to the same names. The layer is registered for
 * MapStrassenablauf, and FillProperties relies on receiving only that type.
 */
using DotSpatial.Data;
using GeoAPI.Geometries;
using DotSpatial.Symbology;
using Evdania.Gis.UI;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using Evdania.Gis.Base.UI;
using Evdania.Extran.Simulation;
using System.Drawing;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Layer mit optionale Informationen für Straßeneinläufe.
    /// </summary>
    public class StrassenablaufLayer : BasisLayer
    {
        /// <summary>
        /// Column keys used both when the columns are added and when they are filled.
        /// </summary>
        private const string OBERFL = "Oberfl";
        private const string SCHLUCKV = "Schluckvrm";
        private const string SCHACHT = "Schacht";
        
        #region Konstruktor

        /// <summary>
        /// Konstruktor für StrassenablaufLayer.
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Layers und des Typs.</param>
        /// <param name="farbe">Farbe.</param>
        /// <param name="layerManager">Layer-Manager.</param>
        public StrassenablaufLayer(string bezeichnung, System.Drawing.Color farbe, EvdaniaLayerManager layerManager)
            : base(FeatureType.Point,bezeichnung , "StrassenablaufDO", farbe, typeof(MapStrassenablauf), layerManager)
        {
            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000); 

            this.AddColumn(OBERFL, typeof(double));
            this.AddColumn(SCHLUCKV, typeof(double));
            this.AddColumn(SCHACHT, typeof(string));
            // Uses a fixed size of 5 and a rectangle shape, unlike node layers, which size their
            // symbols from the settings.
            SymbolHelper.Node(this.layer, farbe, 5, PointShape.Rectangle);

            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000);
        }
        #endregion Konstruktor

        #region Methoden

        /// <summary>
        /// Füllt die Sachdaten eines neuen Features.
        /// </summary>
        /// <param name="geoObjekt">Das Datenobjekt, welches visualisiert wird.</param>
        /// <param name="feature">Ein neues Feature.</param>
        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            // After the base has filled the common data, the inlet columns are filled only for an
            // existing feature and a map element.
            if (feature == null || !(geoObjekt is MapElement))
                return;

            // The "as" cast assumes the element really is a MapStrassenablauf, the type this layer
            // was created for.
            MapStrassenablauf mapObj = geoObjekt as MapStrassenablauf;
            feature.DataRow[OBERFL] = mapObj.Oberflaeche;
            feature.DataRow[SCHLUCKV] = mapObj.Schluckvermoegen;
            // Anschlussschacht may be null when no manhole is connected, and it is written into
            // the column as it stands.
            feature.DataRow[SCHACHT] = mapObj.Anschlussschacht;
        }
        #endregion Methoden
    }
}
