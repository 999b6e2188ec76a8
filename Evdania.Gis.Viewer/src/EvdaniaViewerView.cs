/*
 * The viewer's map view. It builds on EvdaniaView, takes fixed settings from the viewer manager
 * and replaces the layer manager with a ViewerLayerManager. It serves the long-section interface
 * in two ways: map questions (nodes, links, selection, group filter) go to the ViewerLayerManager,
 * and database work goes to the long-section helper. Without a helper, the database members return
 * null or false, or do nothing. The public helpers also select elements by name, zoom to them and
 * restore saved viewpoints.
 */
using System.Collections.Generic;
using System.Linq;
using C1.Win.C1SuperTooltip;
using Evdania.Gis.UI;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// The viewer's map view: the map with the viewer's layer manager and the product's fixed settings.
    /// </summary>
    public class EvdaniaViewerView : EvdaniaView, Evdania.Gui.Controls.IEvdaniaLaengsschnittNetzansicht
    {
        /// <summary>
        /// Width (m) shown at least when zooming to an element.
        /// </summary>
        private const double ZoomBreite = 200;

        /// <summary>
        /// May be null; every member using it checks for null first.
        /// </summary>
        private readonly ILaengsschnitthelper laengsschnitthelper;
        private readonly IViewerManager viewerManager;

        public EvdaniaViewerView(EvdaniaMap map, C1SuperTooltip tooltip, ILaengsschnitthelper laengsschnitthelper, IViewerManager viewerManager)
            : base(map, tooltip)
        {
            this.laengsschnitthelper = laengsschnitthelper;
            this.viewerManager = viewerManager;
            // Null when no viewer manager was given.
            FesteEinstellungen = viewerManager?.CreateFesteEinstellung();
            // Must stay a ViewerLayerManager: the ViewerLayerManager property casts LayerManager
            // to it.
            LayerManager = new ViewerLayerManager(map, tooltip, this);
        }

        /// <summary>
        /// Throws InvalidCastException if LayerManager is later set to another type.
        /// </summary>
        private ViewerLayerManager ViewerLayerManager => (ViewerLayerManager)LayerManager;

        #region IEvdaniaLaengsschnittNetzansicht: the long section through the map (the database part through the helper)

        public HashSet<string> NetzansichtNodes
        {
            get { return ViewerLayerManager.GetNetzansichtNodes(); }
        }

        public System.Windows.Forms.Form Hauptformular
        {
            // Null while the map isn't placed on a form.
            get { return Map.FindForm(); }
        }

        public string DatenbankName
        {
            get { return laengsschnitthelper?.DatenbankName; }
        }

        public void ShowLaengsschnitt(int id, Evdania.Gui.Controls.TypLaengsschnitt laengsschnittDefintion)
        {
            laengsschnitthelper?.ShowLaengsschnitt(id, laengsschnittDefintion);
        }

        public void ShowGruppe(Evdania.Extran.Database.GruppenzuordnungsListe zuordnung, bool invers)
        {
            // With invers set, the group filter is passed on inverted to the layer manager.
            ViewerLayerManager.FilterByGroup(zuordnung, invers);
        }

        public void GroupLaengsschnitt(string bezeichnung, string kommentar, Evdania.Gui.Controls.TypLaengsschnitt laengsschnittDefinition)
        {
            laengsschnitthelper?.GroupLaengsschnitt(bezeichnung, kommentar, laengsschnittDefinition);
        }

        public bool CheckIsDbAvailable()
        {
            return laengsschnitthelper != null && laengsschnitthelper.CheckIsDbAvailable();
        }

        public string GetSelectedNetzansichtNodeName()
        {
            // First selected node's name, or null when none is selected.
            return GetListSelected<MapNode>().FirstOrDefault();
        }

        public string GetSelectedNetzansichtLinkName()
        {
            return GetListSelected<MapLink>().FirstOrDefault();
        }

        public Evdania.Gui.Controls.IEvdaniaNetzansichtLSLink GetNetzansichtLink(string linkName)
        {
            // null when no element has the name or it isn't a MapLink.
            return ViewerLayerManager.GetElementByName(linkName, EObjekttyp.Kante) as MapLink;
        }

        public Evdania.Gui.Controls.IEvdaniaNetzansichtLSNode GetNetzansichtNode(string nodeName)
        {
            return ViewerLayerManager.GetElementByName(nodeName, EObjekttyp.Knoten) as MapNode;
        }

        public List<string> GetAllOtherLinksOfNode(Evdania.Gui.Controls.IEvdaniaNetzansichtLSNode node, Evdania.Gui.Controls.IEvdaniaNetzansichtLSLink linkKnown)
        {
            // Names of all links at the node except linkKnown, compared with IsLinkEqual.
            return node.ListIthwLinks.Where(l => !l.IsLinkEqual(linkKnown)).Select(l => l.Name).ToList();
        }

        public bool SaveProjEinstPathInDB(string fileName, Evdania.Gui.Controls.Projekteinstellung projEinstellgLaengsschnitt)
        {
            return laengsschnitthelper != null && laengsschnitthelper.SaveProjEinstPathInDB(fileName, projEinstellgLaengsschnitt);
        }

        public void DeleteProjEinstPathInDB(string relDateipfad)
        {
            laengsschnitthelper?.DeleteProjEinstPathInDB(relDateipfad);
        }

        public string GetIsRelDateipfadLaengsschnittdateiValid()
        {
            return laengsschnitthelper?.GetIsRelDateipfadLaengsschnittdateiValid();
        }

        #endregion

        /// <summary>
        /// Names of the selected elements of type T.
        /// </summary>
        public List<string> GetListSelected<T>() where T : MapElement
        {
            return ViewerLayerManager.GetListeSelektiert<T>().Select(e => e.Name).ToList();
        }

        /// <summary>
        /// Selects the element of the kind by name and shows it; false when there is none.
        /// </summary>
        public bool ZoomToObj(string name, EObjekttyp objekttyp)
        {
            // A null name gives false without a lookup.
            MapElement element = name == null ? null : ViewerLayerManager.GetElementByName(name, objekttyp);
            if (element == null)
            {
                return false;
            }
            // Clearing first leaves only this element selected.
            LayerManager.ClearSelection();
            ViewerLayerManager.SelectElements(new List<MapElement> { element });
            // Zooms to show at least ZoomBreite (200 m) and returns whether ZoomToElement
            // succeeded.
            return LayerManager.ZoomToElement(element.Id, ZoomBreite);
        }

        /// <summary>
        /// Draws the elements in their colours.
        /// </summary>
        public void Einfaerben()
        {
            LayerManager.Einfaerben();
        }

        public void SelectNodes(List<string> namen)
        {
            ViewerLayerManager.SelectNodesInNetzansicht(namen);
            // Redraws so the new selection shows at once.
            Refresh();
        }

        public void SelectLinks(List<string> namen)
        {
            ViewerLayerManager.SelectLinksInNetzansicht(namen);
            // Same as SelectNodes, for links.
            Refresh();
        }

        public void GetArtById(int id, out int art, out int typ)
        {
            ViewerLayerManager.GetArtById(id, out art, out typ);
        }

        public MapElement GetElementById(int id)
        {
            return ViewerLayerManager.GetElementById(id);
        }

        /// <summary>
        /// Restores a saved view: the centre, the scale (pixels per metre) and the height of the shown area.
        /// </summary>
        public void SetViewpoint(double docPosX, double docPosY, double docScale, double docHeight)
        {
            // Height comes from docHeight, or else from the client height divided by the scale. A
            // 600 px high map at 2 px/m shows 300 m.
            double hoehe = docHeight > 0 ? docHeight : (docScale > 0 ? Map.ClientSize.Height / docScale : 0);
            if (hoehe <= 0)
            {
                // With neither height nor scale usable, zooms to fit all map groups instead.
                LayerManager.ZoomFitMapGroups();
                return;
            }
            // Without a scale the width equals the height. Centre (1000, 500), width 400 and
            // height 300 give x 800–1200 and y 350–650.
            double breite = docScale > 0 ? Map.ClientSize.Width / docScale : hoehe;
            Map.ViewExtents = new Envelope(docPosX - breite / 2, docPosX + breite / 2, docPosY - hoehe / 2, docPosY + hoehe / 2);
        }
    }
}
