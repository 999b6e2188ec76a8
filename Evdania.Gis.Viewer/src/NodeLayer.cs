/*
 * Builds the map layer for point nodes (manholes, storage manholes, outlets, infiltration
 * elements) and fills each feature's attribute row from the matching MapNode. The constructor
 * chooses the attribute columns and the symbol from the element type it is given. FillProperties
 * writes values into exactly those columns, so a layer must be created with the same type as the
 * objects it later receives. Otherwise a write would target a column that was never added.
 */
using System;
using Evdania.Gis.UI.Properties;
using DotSpatial.Data;
using GeoAPI.Geometries;
using Evdania.Gis.UI;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using DotSpatial.Symbology;
using Evdania.Gis.Base.UI;
using Evdania.Gui.Controls;
using Evdania.Basestructures;


namespace Evdania.Gis.Viewer
{
    public class NodeLayer : BasisLayer
    {
        /// <summary>
        /// Column names shared by the constructor and FillProperties, so both always use the same
        /// keys.
        /// </summary>
        private const string PLSTATUS = "PlStatus";
        private const string ZUSATZ1 = "Zusatz1";
        private const string ZUSATZ2 = "Zusatz2";

        #region Konstruktor

        /// <summary>
        /// Konstruktor für NodeLayer.
        /// </summary>
        /// <param name="bezeichnung">Bezeichnung des Layers und des Typs.</param>
        /// <param name="internerKlassenName">Interner Name des Layers und des Typs.</param>
        /// <param name="farbe">Farbe.</param>
        /// <param name="elementType">Typ der in der Karte geladenen Objekte.</param>
        /// <param name="layerManager">Layer-Manager.</param>
        public NodeLayer(string bezeichnung, string internerKlassenName, System.Drawing.Color farbe, Type elementType, EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, bezeichnung, internerKlassenName, farbe, elementType, layerManager)
        {
            base.AddColumn(ZUSATZ1, typeof(string));
            base.AddColumn(ZUSATZ2, typeof(string));
            base.AddColumn(PLSTATUS, typeof(int));

            // This compares types exactly. A subclass of MapSchacht would not get these columns,
            // even though FillProperties matches it with "is".
            if (elementType == typeof(MapSchacht))
            {
                base.AddColumn("Kanalart", typeof(int));
                base.AddColumn("Druckdicht", typeof(bool));
            }

            // Three node kinds share one "Typ" column. Each writes its own Typ value into it in
            // FillProperties.
            if (elementType == typeof(MapSpeicherschacht) || elementType == typeof(MapAuslass) || elementType == typeof(MapVersickerungselement))
            {
                base.AddColumn("Typ", typeof(int));
            }

            // Manholes get their own symbol. Every other node type is drawn as an ellipse of the
            // configured node size.
            if (elementType == typeof(MapSchacht))
            {
                SymbolHelper.Schacht(this.layer, farbe, Einstellungen.KnotenSize);
            }
            else
            {
                SymbolHelper.Node(this.layer, farbe, Einstellungen.KnotenSize, PointShape.Ellipse);
            }

            // Labels get a lower visibility threshold than the points themselves.
            base.SetDynamicVisibility(6000);
            base.SetLabelDynamicVisibility(3000);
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
            // The base fills the common attributes first. Objects that are not MapNode keep only
            // those.
            base.FillProperties(geoObjekt, feature);
            if (feature == null || !(geoObjekt is MapNode))
                return;

            MapNode mapObj = (MapNode)geoObjekt;
            feature.DataRow[ZUSATZ1] = mapObj.Zusatztext1;
            feature.DataRow[ZUSATZ2] = mapObj.Zusatztext2;
            feature.DataRow[PLSTATUS] = mapObj.Planungsstatus;

            // These are separate ifs rather than else-ifs. The four node classes are siblings, so
            // at most one branch matches.
            if (mapObj is MapSchacht)
            {
                feature.DataRow["Kanalart"] = (mapObj as MapSchacht).Kanalart;
                feature.DataRow["Druckdicht"] = (mapObj as MapSchacht).DruckdichterDeckel;
            }

            if (mapObj is MapSpeicherschacht)
            {
                feature.DataRow["Typ"] = (mapObj as MapSpeicherschacht).Typ;
            }

            if (mapObj is MapAuslass)
            {
                feature.DataRow["Typ"] = (mapObj as MapAuslass).Typ;
            }

            if (mapObj is MapVersickerungselement)
            {
                feature.DataRow["Typ"] = (mapObj as MapVersickerungselement).Typ;
            }
        }
        #endregion Methoden
    }
}
