/*
 * Binds the result-coloring actions to one database manager. Removing a group coloring resets only
 * that group's elements. Removing any other subcategory, or everything, clears both the network
 * diagram and the GIS layers. Applying a coloring passes the element-to-colour maps to
 * NetzEinfaerben.
 */
using Evdania.Basestructures;
using Evdania.Coloring;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using System.Collections.Generic;

namespace Evdania.Viewer.Core.Coloring
{
    internal class EinfaerbungenSetzen : EinfaerbungenSetzenErgebnis
    {
        /// <summary>
        /// Der Datenbank manager.
        /// </summary>
        private DatenbankManager _dbManager;

        public EinfaerbungenSetzen(DatenbankManager dbManager)
            : base(dbManager.DB)
        {
            _dbManager = dbManager;
        }

        public override void Aufheben(IEinfaerbung einfaerbung)
        {
            // Group colorings only touch the elements found for the group, so other subcategories
            // keep their colours; every other subcategory is cleared in the diagram first and then
            // in the layer view.
            if (einfaerbung.SubKategorie == ESubKategorie.Gruppe)
            {
                // Einfärbungen von den gefundenen Elementen aufheben. Der restliche Netz bleibt unverändert.
                ResetGruppe(einfaerbung);
            }
            else
            {
                // Alle bisherigen Färbungen löschen
                NetzEinfaerben.Reset(_dbManager, einfaerbung.SubKategorie);
                (ViewerManager.Manager.ViewManager.LayerManager as Gis.Viewer.ViewerLayerManager).ResetColor(einfaerbung.SubKategorie);
            }
        }

        /// <summary>
        /// Reset without a subcategory empties only the stored node and link colours; the layer
        /// manager is reset separately right after.
        /// </summary>
        public override void Aufheben()
        {
            // Alle bisherigen Färbungen löschen
            NetzEinfaerben.Reset(_dbManager);
            (ViewerManager.Manager.ViewManager.LayerManager as Gis.Viewer.ViewerLayerManager).ResetColor();
        }

        protected override void EinfaerbenAusfuehren(
            Dictionary<string, EvdaniaColor> zuordnungKnoten, 
            Dictionary<string, EvdaniaColor> zuordnungKanten, 
            Dictionary<string, EvdaniaColor> zuordnungEinzelflaechen, 
            Dictionary<string, EvdaniaColor> zuordnungEinzugsflaechen, 
            Dictionary<string, EvdaniaColor> zuordnungStrassenablaeufe)
        {
            // With reset false, diagram elements that are in none of the maps keep their current
            // colour.
            NetzEinfaerben.EinfaerbenAusfuehren(_dbManager, zuordnungKnoten, zuordnungKanten, zuordnungEinzelflaechen, zuordnungEinzugsflaechen, zuordnungStrassenablaeufe, reset: false);
        }
    }
}
