using System;
using DotSpatial.Data;
using Evdania.Gis.Base.UI;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Layer of one kind of link (pipe, weir, pump …), drawn as lines of the configured link width with the kind's
    /// letter at their middle.
    /// </summary>
    public class LinkLayer : BasisLayer
    {
        private const string PLSTATUS = "PlStatus";
        private const string ZUSATZ1 = "Zusatz1";
        private const string ZUSATZ2 = "Zusatz2";

        /// <param name="bezeichnung">Bezeichnung des Layers und des Typs.</param>
        /// <param name="internerKlassenName">Interner Name des Layers und des Typs.</param>
        /// <param name="farbe">Farbe.</param>
        /// <param name="buchstabe">Letter drawn on the links; none when null.</param>
        /// <param name="elementType">Typ der in der Karte geladenen Objekte.</param>
        /// <param name="layerManager">Layer-Manager.</param>
        public LinkLayer(string bezeichnung, string internerKlassenName, System.Drawing.Color farbe, string buchstabe, Type elementType, EvdaniaLayerManager layerManager)
            : base(FeatureType.Line, bezeichnung, internerKlassenName, farbe, elementType, layerManager)
        {
            AddColumn(ZUSATZ1, typeof(string));
            AddColumn(ZUSATZ2, typeof(string));
            AddColumn(PLSTATUS, typeof(int));
            if (typeof(MapHaltung).IsAssignableFrom(elementType))
            {
                AddColumn("Kanalart", typeof(int));
                AddColumn("Profil", typeof(string));
                AddColumn("Nennweite", typeof(string));
            }
            else
            {
                AddColumn("Typ", typeof(int));
            }

            SymbolHelper.Link(this.layer, farbe, Einstellungen.KanteWidth, buchstabe);

            SetDynamicVisibility(6000);
            SetLabelDynamicVisibility(3000);
        }

        protected override void FillProperties(IGeometrieObjekt geoObjekt, IFeature feature)
        {
            base.FillProperties(geoObjekt, feature);
            if (feature == null || !(geoObjekt is MapLink))
                return;

            MapLink link = (MapLink)geoObjekt;
            feature.DataRow[ZUSATZ1] = link.Zusatztext1;
            feature.DataRow[ZUSATZ2] = link.Zusatztext2;
            feature.DataRow[PLSTATUS] = link.Planungsstatus;

            switch (link)
            {
                case MapHaltung h:
                    feature.DataRow["Kanalart"] = h.Kanalart;
                    feature.DataRow["Profil"] = h.Profil;
                    feature.DataRow["Nennweite"] = h.Nennweite;
                    break;
                case MapWehr w:
                    feature.DataRow["Typ"] = w.Typ;
                    break;
                case MapPumpe p:
                    feature.DataRow["Typ"] = p.Typ;
                    break;
                case MapGSAuslass g:
                    feature.DataRow["Typ"] = g.Typ;
                    break;
                case MapDrossel d:
                    feature.DataRow["Typ"] = d.Typ;
                    break;
                case MapSchieber s:
                    feature.DataRow["Typ"] = s.Profiltyp;
                    break;
            }
        }
    }
}
