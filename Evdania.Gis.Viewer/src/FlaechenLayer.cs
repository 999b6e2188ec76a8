/*
 * Map layers of areas. FlaechenLayer sets up every polygon layer: a half-transparent fill with an
 * opaque outline in the layer colour, and fixed visibility thresholds. Each subclass passes its
 * internal class name and element type to the base, adds attribute columns in its constructor, and
 * writes them per feature in FillProperties after the base columns. The column names in AddColumn
 * and in FillProperties must match.
 */
using System.Drawing;
using DotSpatial.Data;
using Evdania.Gis.Base.UI;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Layer of areas: filled half transparent in the colour, outlined in it; at every scale.
    /// </summary>
    public abstract class FlaechenLayer : BasisLayer
    {
        protected FlaechenLayer(string bezeichnung, string internerKlassenName, Color farbe, System.Type elementType, EvdaniaLayerManager layerManager)
            : base(FeatureType.Polygon, bezeichnung, internerKlassenName, farbe, elementType, layerManager)
        {
            // An opaque colour (alpha 255) gets fill alpha 100, about 39 % opacity: Color.Red
            // fills as (100, 255, 0, 0). A colour with its own alpha is used as given. The outline
            // is always fully opaque.
            SymbolHelper.Flaeche(this.layer, farbe.A == 255 ? Color.FromArgb(100, farbe) : farbe, Color.FromArgb(255, farbe));
            // Passes 0, unlike the 6000 of the link layers. Labels use the same 3000 as links.
            SetDynamicVisibility(0);
            SetLabelDynamicVisibility(3000);
        }
    }

    public class FlurstueckLayer : FlaechenLayer
    {
        public FlurstueckLayer(string bezeichnung, Color farbe, EvdaniaLayerManager layerManager)
            : base(bezeichnung, "FlurstueckDO", farbe, typeof(MapFlurstueck), layerManager)
        {
            // Column filled in FillProperties below.
            AddColumn("Typ", typeof(int));
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            // The extra column is written only for a MapFlurstueck; for other objects it keeps its
            // default.
            if (feature != null && geoObjekt is MapFlurstueck item)
            {
                feature.DataRow["Typ"] = item.Typ;
            }
        }
    }

    public class EinzugsflaecheLayer : FlaechenLayer
    {
        public EinzugsflaecheLayer(string bezeichnung, Color farbe, EvdaniaLayerManager layerManager)
            : base(bezeichnung, "EinzugsflaecheDO", farbe, typeof(MapEinzugsflaeche), layerManager)
        {
            // Four columns, all written by FillProperties below.
            AddColumn("IsEinzugsflaeche", typeof(bool));
            AddColumn("IsHaltungsflaeche", typeof(bool));
            AddColumn("IsTWEinzugsflaeche", typeof(bool));
            AddColumn("Layername", typeof(string));
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            if (feature != null && geoObjekt is MapEinzugsflaeche item)
            {
                // Written only when the object is a MapEinzugsflaeche.
                feature.DataRow["IsEinzugsflaeche"] = item.IsEinzugsflaeche;
                feature.DataRow["IsHaltungsflaeche"] = item.IsHaltungsflaeche;
                feature.DataRow["IsTWEinzugsflaeche"] = item.IsTWEinzugsflaeche;
                feature.DataRow["Layername"] = item.Layername;
            }
        }
    }

    public class EinzelflaecheLayer : FlaechenLayer
    {
        public EinzelflaecheLayer(string bezeichnung, Color farbe, EvdaniaLayerManager layerManager)
            : base(bezeichnung, "EinzelflaecheDO", farbe, typeof(MapEinzelflaeche), layerManager)
        {
            // The five columns FillProperties fills from a MapEinzelflaeche.
            AddColumn("Typ", typeof(int));
            AddColumn("Flaechentyp", typeof(int));
            AddColumn("Regenschreiber", typeof(string));
            AddColumn("HaltungZugeordnet", typeof(bool));
            AddColumn("RWBZugeordnet", typeof(bool));
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            if (feature != null && geoObjekt is MapEinzelflaeche item)
            {
                // Skipped for objects that aren't a MapEinzelflaeche.
                feature.DataRow["Typ"] = item.Typ;
                feature.DataRow["Flaechentyp"] = item.Flaechentyp;
                feature.DataRow["Regenschreiber"] = item.Regenschreiber;
                feature.DataRow["HaltungZugeordnet"] = item.HaltungZugeordnet;
                feature.DataRow["RWBZugeordnet"] = item.RWBZugeordnet;
            }
        }
    }

    /// <summary>
    /// Layer of structures: their outlines (or points) filled in the colour.
    /// </summary>
    public class BauwerkLayer : FlaechenLayer
    {
        /// <summary>
        /// The element type is chosen by the caller, unlike the other area layers.
        /// </summary>
        public BauwerkLayer(string bezeichnung, Color farbe, System.Type elementType, EvdaniaLayerManager layerManager)
            : base(bezeichnung, "BauwerkDO", farbe, elementType, layerManager)
        {
            // Sets size 8 and a rectangle shape on the symbolizer after the base constructor has
            // applied the area fill.
            layer.Symbolizer.Size = 8;
            layer.Symbolizer.Shape = DotSpatial.Symbology.PointShape.Rectangle;
        }
    }
}
