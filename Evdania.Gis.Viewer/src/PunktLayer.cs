/*
 * Defines two point layers on BasisLayer, one for single dischargers and one for rural areas. Each
 * constructor adds any extra columns, sets the point symbol and sets the view widths up to which
 * symbols and labels are drawn. For dischargers, FillProperties copies three integer values into
 * the extra columns after the base layer has filled the common ones.
 */
using System.Drawing;
using DotSpatial.Data;
using DotSpatial.Symbology;
using Evdania.Gis.Base.UI;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gis.UI.Properties;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Layer of the single dischargers: brown triangles.
    /// </summary>
    public class EinzeleinleiterLayer : BasisLayer
    {
        /// <summary>
        /// One constant for both AddColumn and FillProperties, so both refer to the same column.
        /// </summary>
        private const string PLSTATUS = "PlStatus";

        public EinzeleinleiterLayer(EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, Resources.Einzeleinleiter, "EinzeleinleiterDO", Color.SaddleBrown, typeof(MapEinzeleinleiter), layerManager)
        {
            // These columns must exist before the first AddFeature, because FillProperties writes
            // them for every new feature.
            AddColumn("Abwasserart", typeof(int));
            AddColumn("Herkunft", typeof(int));
            AddColumn(PLSTATUS, typeof(int));

            SymbolHelper.Node(this.layer, Color.SaddleBrown, 8, PointShape.Triangle);
            // Symbols are drawn up to a view width of 6000 and labels only up to 3000, so labels
            // vanish first when zooming out.
            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000);
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            // The base call fills Id, Objektart, Name and Kommentar and empties Color before the
            // discharger values are added.
            base.FillProperties(geoObjekt, feature);
            if (feature != null && geoObjekt is MapEinzeleinleiter item)
            {
                feature.DataRow["Abwasserart"] = item.Abwasserart;
                feature.DataRow["Herkunft"] = item.Herkunft;
                feature.DataRow[PLSTATUS] = item.Planungsstatus;
            }
        }
    }

    /// <summary>
    /// Layer of the rural areas: squares.
    /// </summary>
    public class AussengebietLayer : BasisLayer
    {
        /// <summary>
        /// Here the caller supplies the caption and colour, and no columns are added beyond the
        /// base ones.
        /// </summary>
        public AussengebietLayer(string bezeichnung, Color farbe, EvdaniaLayerManager layerManager)
            : base(FeatureType.Point, bezeichnung, "AussengebietDO", farbe, typeof(MapAussengebiet), layerManager)
        {
            SymbolHelper.Node(this.layer, farbe, 8, PointShape.Rectangle);
            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000);
        }
    }
}
