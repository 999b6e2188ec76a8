/*
 * Zooms the network view to an element given by its name and its table object type. Outside the
 * Kosim viewer, it zooms directly and maps the table type to the GIS object type with
 * GetObjekttyp. In the Kosim viewer, it first runs a search on the owner and then reads the
 * owner's list of found objects. For nodes and edges, it picks the first entry whose element type
 * appears in the type lists at the end of the class. The search has to run before the list is
 * read, because the list is taken from the owner afterwards.
 */
using System.Collections.Generic;
using Viewer = Evdania.Viewer.Core.Viewer;
using ENetzobjType = Evdania.Gis.Viewer.EObjekttyp;
using Evdania.Gui.Controls;
using Evdania.Gis.UI;
using Evdania.Gis.UI.Properties;
using Evdania.Gis.Viewer;

namespace Evdania.Viewer.Core
{
    public class ZoomToName
    {
        public static void Zoom(IEvdaniaSucheInNetzansicht netzansichtOwner, Viewer.TypTabelleObjekttyp? objekttyp, string elementName)
        {
            // Nothing happens without an owner, or when the type is missing or Undefiniert.
            if (netzansichtOwner == null || objekttyp == null || objekttyp == Viewer.TypTabelleObjekttyp.Undefiniert)
                return;

            if (!ViewerManager.Manager.IsKosimViewer)
            {
                ViewerManager.Manager.ViewManager.ZoomToObj(elementName, GetObjekttyp(objekttyp));
                return;
            }

            // Fills ListeGefundenerNetzobjekte2 on the owner, which is why the list is read only
            // after this call.
            netzansichtOwner.DoSearchAndSelectInNetzansicht(elementName);
            List<GefundenesNetzobjekt> list = netzansichtOwner.ListeGefundenerNetzobjekte2;
            if (list.Count <= 0)
                return;

            foreach (var netzobj in list)
            {
                // Entries that have neither a name nor an element type are skipped.
                if (string.IsNullOrWhiteSpace(netzobj.name) && string.IsNullOrWhiteSpace(netzobj.elementtyp))
                    continue;

                if (objekttyp == Viewer.TypTabelleObjekttyp.Knoten || objekttyp == Viewer.TypTabelleObjekttyp.Kante)
                {
                    // For Knoten only node element types match (for example an entry typed
                    // Resources.Schacht), and for Kante only edge types match. The first match
                    // zooms by its Id and ends the method; if no entry matches, nothing is zoomed.
                    if (!(objekttyp == Viewer.TypTabelleObjekttyp.Knoten && knotentypen.Contains(netzobj.elementtyp)) 
                        && !(objekttyp == Viewer.TypTabelleObjekttyp.Kante && kantentypen.Contains(netzobj.elementtyp)))
                        continue;
                    netzansichtOwner.DoZoomToObj(elementName, netzobj.elementtyp, netzobj.Id);
                    return;
                }

                // For any other table type, a zoom by name is issued once for each entry that was
                // not skipped.
                ViewerManager.Manager.ViewManager.ZoomToObj(elementName, GetObjekttyp(objekttyp));
            }
            
        }

        /// <summary>
        /// The second HasValue test always holds once the first passed. Any value without a case
        /// falls through to Undefiniert.
        /// </summary>
        private static EObjekttyp GetObjekttyp(Viewer.TypTabelleObjekttyp? typTabelleObjekttyp)
        {
            if (!typTabelleObjekttyp.HasValue)
                return ENetzobjType.Undefiniert;
            
            if (typTabelleObjekttyp.HasValue)
            {
                switch (typTabelleObjekttyp.Value)
                {
                    case Viewer.TypTabelleObjekttyp.Undefiniert: return ENetzobjType.Undefiniert;
                    case Viewer.TypTabelleObjekttyp.Kante: return ENetzobjType.Kante;
                    case Viewer.TypTabelleObjekttyp.Knoten: return ENetzobjType.Knoten;
                    case Viewer.TypTabelleObjekttyp.Einzeleinleiter: return ENetzobjType.Einzeleinleiter;
                    case Viewer.TypTabelleObjekttyp.Aussengebiet: return ENetzobjType.Aussengebiet;
                    case Viewer.TypTabelleObjekttyp.Bauwerk: return ENetzobjType.Bauwerk;
                    case Viewer.TypTabelleObjekttyp.Regenschreiber: return ENetzobjType.Regenschreiber;
                    case Viewer.TypTabelleObjekttyp.Einzelflaeche: return ENetzobjType.Einzelflaeche;
                    case Viewer.TypTabelleObjekttyp.Einzugsflaeche: return ENetzobjType.Einzugsflaeche;
                    case Viewer.TypTabelleObjekttyp.Regenwasserbehandlung: return ENetzobjType.Regenwasserbehandlung;
                    case Viewer.TypTabelleObjekttyp.Strassenablauf: return ENetzobjType.Strassenablauf;
                    case Viewer.TypTabelleObjekttyp.Flurstueck: return ENetzobjType.Flurstueck;
                }
            }
            return ENetzobjType.Undefiniert;
        }


        /// <summary>
        /// Element type names from the resources; an entry counts as a node only if its elementtyp
        /// equals one of these strings exactly.
        /// </summary>
        static List<string> knotentypen = new List<string>() { Resources.Schacht, Resources.Speicherschacht, Resources.Auslassschacht, Resources.Versickerungselement };
        /// <summary>
        /// Edge element types, checked the same way when the table type is Kante.
        /// </summary>
        static List<string> kantentypen = new List<string>() { Resources.Haltung, Resources.Wehr, Resources.Pumpe, Resources.GSAuslass, Resources.Schieber, Resources.Drossel, Resources.QRegler, Resources.HRegler };
    }
}
