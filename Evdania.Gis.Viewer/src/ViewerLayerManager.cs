/*
 * Extends the base layer manager for the viewer. It builds the map's grouped feature layers, keeps
 * a name lookup per element kind, and drives selection, visibility filtering, colouring and
 * context menus over the loaded elements. AddElement registers each element with the base manager
 * and in one name dictionary for its kind, and ClearContent empties those dictionaries again, so
 * name lookups only hold for the content loaded since the last clear. Name-based operations turn a
 * name into an element through these dictionaries, then use the element's Id in the inherited
 * idDict to reach its feature and layer. Colour is written both on the element and in its
 * feature's DataRow, and visibility is kept as a flag on each element.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using C1.Win.C1SuperTooltip;
using DotSpatial.Controls;
using DotSpatial.Data;
using Evdania.Basestructures;
using Evdania.Extran.Database;
using Evdania.Extran.Database.Coloring;
using Evdania.Gis.Base;
using Evdania.Gis.Interfaces;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using SubKategorie = Evdania.Extran.Database.Coloring.ESubKategorie;
using GeoAPI.Geometries;

namespace Evdania.Gis.Viewer
{
    /// <summary>
    /// Every id-based step here goes through the inherited idDict, whose Info entries carry the
    /// element (GeoObject), its map feature (Feature) and the layer holding it (Layer); the name
    /// dictionaries below only add a path from a name to an element.
    /// </summary>
    public class ViewerLayerManager : EvdaniaLayerManager
    {
        /// <summary>
        /// Name dictionaries, one per element kind, keyed by each element's Name. AddElement fills
        /// them, ClearContent empties them, and the lookups, Einfaerben and the selection-by-name
        /// methods read them. Names must be unique within a dictionary: a second element with an
        /// existing name is not entered.
        /// </summary>
        private readonly Dictionary<string, MapNode> dictNodeNames = new Dictionary<string, MapNode>();
        private readonly Dictionary<string, MapLink> dictLinkNames = new Dictionary<string, MapLink>();
        private readonly Dictionary<string, MapEinzelflaeche> dictEinzelflaecheNames = new Dictionary<string, MapEinzelflaeche>();
        private readonly Dictionary<string, MapEinzugsflaeche> dictEinzugsflaecheNames = new Dictionary<string, MapEinzugsflaeche>();
        private readonly Dictionary<string, MapFlurstueck> dictFlurstueckNames = new Dictionary<string, MapFlurstueck>();
        private readonly Dictionary<string, MapStrassenablauf> dictStrassenablaufNames = new Dictionary<string, MapStrassenablauf>();
        private readonly Dictionary<string, MapNotiz> dictNotizNames = new Dictionary<string, MapNotiz>();
        private readonly Dictionary<string, EvdaniaFeatureLayer> flaechenLayer = new Dictionary<string, EvdaniaFeatureLayer>();

        /// <summary>
        /// These five follow the same rule as the dictionaries above, despite lacking the Names
        /// suffix, and GetElementByName reads them for their object types.
        /// </summary>
        private readonly Dictionary<string, MapAussengebiet> dictAussengebiet = new Dictionary<string, MapAussengebiet>();
        private readonly Dictionary<string, MapBauwerk> dictBauwerk = new Dictionary<string, MapBauwerk>();
        private readonly Dictionary<string, MapEinzeleinleiter> dictEinzeleinleiter = new Dictionary<string, MapEinzeleinleiter>();
        private readonly Dictionary<string, MapRegenschreiber> dictRegenschreiber = new Dictionary<string, MapRegenschreiber>();
        private readonly Dictionary<string, MapRegenwasserbehandlung> dictRegenwasserbehandlung = new Dictionary<string, MapRegenwasserbehandlung>();

        public ViewerLayerManager(EvdaniaMap map, C1SuperTooltip tooltip, EvdaniaViewerView view) : base(map, tooltip, view)
        {            
            // Builds the selection handler over the same map and tooltip, with this manager as its
            // owner. It shares the inherited TooltipProvider with the handler and routes the
            // handler's context-menu and double-click events to the handlers further down.
            selectFunction = new EvdaniaSelectFunction(map, tooltip, this);
            SetSelectFunction();
            selectFunction.TooltipProvider = TooltipProvider;
            selectFunction.EvdaniaMapContextEvent += SelectFunctionOnEvdaniaMapContextEvent;
            selectFunction.EvdaniaMapDoubleClickEvent += SelectFunctionOnEvdaniaMapDoubleClickEvent;
        }

        public override void CreateLayers()
        {
            // Read once, so every link and node layer below takes its colour from the same fixed
            // product settings.
            FesteProduktabhaengeEinstellung f = view.FesteEinstellungen;

            // The base layers are created first, and the four groups built here come after them.
            base.CreateLayers();

            // Each group gets a resource caption plus a fixed internal key, and its legend caption
            // is locked against editing.
            groupFlaechen = CreateMapGroup(Evdania.Gis.UI.Properties.Resources.Flächen, "GruppeFlaechen");
            groupFlaechen.LegendTextReadOnly = true;

            AddFeatureLayer(groupFlaechen, new FlurstueckLayer(Evdania.Gis.UI.Properties.Resources.Flurstueck, Color.Orange, this));
            AddFeatureLayer(groupFlaechen, new EinzugsflaecheLayer(Evdania.Gis.UI.Properties.Resources.Einzugsflaeche, Color.DarkSeaGreen, this));
            AddFeatureLayer(groupFlaechen, new EinzelflaecheLayer(Evdania.Gis.UI.Properties.Resources.Einzelflaeche, Color.AntiqueWhite, this));

            groupSonstige = CreateMapGroup(Evdania.Gis.UI.Properties.Resources.SonstigeElemente, "GruppeSonstige");
            groupSonstige.LegendTextReadOnly = true;

            AddFeatureLayer(groupSonstige, new NotizLayer(this));
            // The Bauwerk fill uses alpha 40 of 255, so structures are drawn largely see-through
            // over what lies beneath.
            AddFeatureLayer(groupSonstige, new BauwerkLayer(Evdania.Gis.UI.Properties.Resources.Bauwerk, Color.FromArgb(40, 0, 128, 192), typeof(MapBauwerk), this));
            AddFeatureLayer(groupSonstige, new EinzeleinleiterLayer(this));
            AddFeatureLayer(groupSonstige, new RegenwasserbehandlungLayer(this));
            AddFeatureLayer(groupSonstige, new PointLayer(Evdania.Gis.UI.Properties.Resources.Regenschreiber, "RegenschreiberDO", Color.Black, typeof(MapRegenschreiber), this));

            
            AddFeatureLayer(groupSonstige, new AussengebietLayer(Evdania.Gis.UI.Properties.Resources.Aussengebiet, Color.Black, this));
            AddFeatureLayer(groupSonstige, new StrassenablaufLayer(Evdania.Gis.UI.Properties.Resources.Strassenablauf, Color.Transparent, this));

            // Layer für Kanten erzeugen
            groupTransportelemente = CreateMapGroup(Evdania.Gis.UI.Properties.Resources.Transportelemente, "GruppeTransportelemente");
            groupTransportelemente.LegendTextReadOnly = true;

            // All regulator-type link layers share KanteFarbeRest and are told apart by a letter
            // resource. The Haltung layer at the end uses KanteFarbe0 and passes null for the
            // letter. Each string such as "HReglerDO" is passed alongside the caption and the
            // element type.
            AddFeatureLayer(groupTransportelemente, new LinkLayer(Evdania.Gis.UI.Properties.Resources.HRegler, "HReglerDO", f.KanteFarbeRest, Evdania.Gis.UI.Properties.Resources.Buchstabe_H, typeof(MapHRegler), this));
            AddFeatureLayer(groupTransportelemente, new LinkLayer(Evdania.Gis.UI.Properties.Resources.QRegler, "QReglerDO", f.KanteFarbeRest, Evdania.Gis.UI.Properties.Resources.Buchstabe_Q, typeof(MapQRegler), this));
            AddFeatureLayer(groupTransportelemente, new LinkLayer(Evdania.Gis.UI.Properties.Resources.Drossel, "DrosselDO", f.KanteFarbeRest, Evdania.Gis.UI.Properties.Resources.Buchstabe_D, typeof(MapDrossel), this));
            AddFeatureLayer(groupTransportelemente, new LinkLayer(Evdania.Gis.UI.Properties.Resources.Schieber, "SchieberDO", f.KanteFarbeRest, Evdania.Gis.UI.Properties.Resources.Buchstabe_S, typeof(MapSchieber), this));
            AddFeatureLayer(groupTransportelemente, new LinkLayer(Evdania.Gis.UI.Properties.Resources.GSAuslass, "GrundSeitenauslassDO", f.KanteFarbeRest, Evdania.Gis.UI.Properties.Resources.Buchstabe_G, typeof(MapGSAuslass), this));
            AddFeatureLayer(groupTransportelemente, new LinkLayer(Evdania.Gis.UI.Properties.Resources.Wehr, "WehrDO", f.KanteFarbeRest, Evdania.Gis.UI.Properties.Resources.Buchstabe_W, typeof(MapWehr), this));
            AddFeatureLayer(groupTransportelemente, new LinkLayer(Evdania.Gis.UI.Properties.Resources.Pumpe, "PumpeDO", f.KanteFarbeRest, Evdania.Gis.UI.Properties.Resources.Buchstabe_P, typeof(MapPumpe), this));
            AddFeatureLayer(groupTransportelemente, new LinkLayer(Evdania.Gis.UI.Properties.Resources.Haltung, "RohrDO", f.KanteFarbe0, null, typeof(MapHaltung), this));

            // Layer für Knoten erzeugen
            groupSchachtelemente = CreateMapGroup(Evdania.Gis.UI.Properties.Resources.Schachtelemente, "GruppeSchachtelemente");
            groupSchachtelemente.LegendTextReadOnly = true;

            // Each node layer takes its own colour from the fixed settings, and plain Schacht
            // falls back to KnotenFarbeRest.
            AddFeatureLayer(groupSchachtelemente, new NodeLayer(Evdania.Gis.UI.Properties.Resources.Auslassschacht, "AuslassDO", f.KnotenFarbeAuslass, typeof(MapAuslass), this));
            AddFeatureLayer(groupSchachtelemente, new NodeLayer(Evdania.Gis.UI.Properties.Resources.Versickerungselement, "VersickerungselementDO", f.KnotenFarbeVersickerungselement, typeof(MapVersickerungselement), this));
            AddFeatureLayer(groupSchachtelemente, new NodeLayer(Evdania.Gis.UI.Properties.Resources.Speicherschacht, "SpeicherschachtDO", f.KnotenFarbeSpeicherschacht, typeof(MapSpeicherschacht), this));
            AddFeatureLayer(groupSchachtelemente, new NodeLayer(Evdania.Gis.UI.Properties.Resources.Schacht, "SchachtDO", f.KnotenFarbeRest, typeof(MapSchacht), this));

        }

        public override void ClearContent(bool omitNonEvdaniaFeatureLayers = false, bool erhalteLayer = false)
        {
            // The base content is cleared first, then every name dictionary, so no name lookup can
            // return an element from the previous content.
            base.ClearContent(omitNonEvdaniaFeatureLayers, erhalteLayer);
            dictNodeNames.Clear();
            dictLinkNames.Clear();
            dictEinzelflaecheNames.Clear();
            dictEinzugsflaecheNames.Clear();
            dictFlurstueckNames.Clear();
            dictStrassenablaufNames.Clear();

            dictNotizNames.Clear();
            dictAussengebiet.Clear();
            dictBauwerk.Clear();
            dictEinzeleinleiter.Clear();
            dictRegenschreiber.Clear();
            dictRegenwasserbehandlung.Clear();

            // With erhalteLayer set, flaechenLayer keeps its entries, while everything above is
            // still emptied.
            if (erhalteLayer) return;

            flaechenLayer.Clear();
        }

        public override void AddElement(IGeometrieObjekt element)
        {
            // Base registration runs before the name dictionaries, so an element whose name entry
            // fails below has still been passed to the base manager.
            base.AddElement(element);
            // The type tests run in order and return at the first match, so an element goes into
            // at most one dictionary. Elements of no listed type pass only through
            // base.AddElement.
            try
            {
                // Map Knoten
                if (element is MapNode)
                {
                    MapNode m = (MapNode)element;
                    // Dictionary.Add throws when the name is already present, and the catch below
                    // turns that into a log line, so the first element with a given name keeps the
                    // entry. Example: two nodes both named "S1" leave the first in dictNodeNames
                    // and log a message for the second.
                    dictNodeNames.Add(m.Name, m);
                    return;
                }

                // Map Kanten
                if (element is MapLink)
                {
                    MapLink m = (MapLink)element;
                    dictLinkNames.Add(m.Name, m);
                    return;
                }

                // Map Einzelflaeche
                if (element is MapEinzelflaeche)
                {
                    MapEinzelflaeche m = (MapEinzelflaeche)element;
                    dictEinzelflaecheNames.Add(m.Name, m);
                    return;
                }

                //  Map Einzugsflaeche
                if (element is MapEinzugsflaeche)
                {
                    MapEinzugsflaeche m = (MapEinzugsflaeche)element;
                    dictEinzugsflaecheNames.Add(m.Name, m);
                    return;
                }

                // Map Flurstueck
                if (element is MapFlurstueck)
                {
                    MapFlurstueck m = (MapFlurstueck)element;
                    dictFlurstueckNames.Add(m.Name, m);
                    return;
                }

                // Map Strassenablauf
                if (element is MapStrassenablauf)
                {
                    MapStrassenablauf m = (MapStrassenablauf)element;
                    dictStrassenablaufNames.Add(m.Name, m);
                    return;
                }

                // Map Aussengebiet
                if (element is MapAussengebiet)
                {
                    MapAussengebiet m = (MapAussengebiet)element;
                    dictAussengebiet.Add(m.Name, m);
                    return;
                }

                // Map Bauwerk
                if (element is MapBauwerk)
                {
                    MapBauwerk m = (MapBauwerk)element;
                    dictBauwerk.Add(m.Name, m);
                    return;
                }

                // Map Einzeleinleiter
                if (element is MapEinzeleinleiter)
                {
                    MapEinzeleinleiter m = (MapEinzeleinleiter)element;
                    dictEinzeleinleiter.Add(m.Name, m);
                    return;
                }

                // Map Regenschreiber
                if (element is MapRegenschreiber)
                {
                    MapRegenschreiber m = (MapRegenschreiber)element;
                    dictRegenschreiber.Add(m.Name, m);
                    return;
                }

                // Map Regenwasserbehandlung
                if (element is MapRegenwasserbehandlung)
                {
                    MapRegenwasserbehandlung m = (MapRegenwasserbehandlung)element;
                    dictRegenwasserbehandlung.Add(m.Name, m);
                    return;
                }

                // Map Notiz
                if (element is MapNotiz)
                {
                    MapNotiz m = (MapNotiz)element;
                    dictNotizNames.Add(m.Name, m);
                    return;
                }
            }
            catch (Exception ex)
            {
                // Registration errors are logged with the element's kind and name instead of being
                // rethrown, so the caller carries on without noticing the failure.
                Logger.Log.Message(element.Objektart + " " + ((IMapObjekt)element).Name + ": " + ex.Message);
            }
        }

        public override EvdaniaGeoreferencedImageLayer AddGeoReferencedImageLayer(string fileName, int transparenz, int? position)
        {
            // Erstelle das MapGeoImage-Objekt
            IGeoImage mapGeoImage = new MapGeoImage
            {
                Speicherort = fileName,
                Transparenz = transparenz,
                Visible = true
            };
            // Füge das MapGeoImage-Objekt zur Kartenschicht hinzu und erhalte die entsprechende EvdaniaGeoreferencedImageLayer.
            return AddElement(mapGeoImage, position);            
        }     

        /// <summary>
        /// Builds a link only when both end nodes are already registered by name; if either name is
        /// unknown, nothing is created and null is returned. oben and unten must not be null,
        /// because Dictionary lookups throw on a null key. Example: oben "S1" present and unten
        /// "S9" absent gives null.
        /// </summary>
        public MapLink CreateLinkFromNodes(int elementtyp, string oben, string unten, IGeometry geometry)
        {
            MapNode von, nach;
            if (dictNodeNames.TryGetValue(oben, out von) &&
                dictNodeNames.TryGetValue(unten, out nach))
            {
                return MapLink.Create(elementtyp, von, nach, geometry);
            }
            return null;
        }

        /// <summary>
        /// Reports a numeric kind code and the element's type number for an id. Both outputs start
        /// at -1 and stay there for unknown ids or for objects that are not a MapElement.
        /// </summary>
        public void GetArtById(int id, out int art, out int typ)
        {
            art = -1;
            typ = -1;
            if (idDict.TryGetValue(id, out var info) && info.GeoObject is MapElement)
            {
                MapElement e = (MapElement)info.GeoObject;
                // The tests are independent ifs, not else-ifs, so an object matching several of
                // them would end with the code of the last match. An element matching none keeps
                // art at -1, while typ is still filled from ElementTypNummer.
                if (e is MapNode) art = 0;
                if (e is MapLink) art = 1;
                if (e is MapEinzeleinleiter) art = 2;
                if (e is MapAussengebiet) art = 3;
                if (e is MapRegenschreiber) art = 4;
                if (e is MapEinzelflaeche) art = 5;
                if (e is MapEinzugsflaeche) art = 6;
                if (e is MapRegenwasserbehandlung) art = 7;
                if (e is MapFlurstueck) art = 8;

                typ = e.ElementTypNummer;
            }
        }

        /// <summary>
        /// Returns null both for unknown ids and for ids whose object is not a MapElement, so
        /// callers cannot tell these two cases apart.
        /// </summary>
        public MapElement GetElementById(int id)
        {
            if (idDict.TryGetValue(id, out var info) && info.GeoObject is MapElement)
            {
                return (MapElement)info.GeoObject;
            }
            return null;
        }

        /// <summary>
        /// Picks the dictionary by objekttyp and looks the name up there; any objekttyp without a
        /// case, and any unknown name, yields null. name must not be null, because the dictionary
        /// lookup would throw.
        /// </summary>
        public MapElement GetElementByName(string name, EObjekttyp objekttyp)
        {
            switch (objekttyp)
            {
                case EObjekttyp.Knoten:
                    MapNode n;
                    return dictNodeNames.TryGetValue(name, out n) ? n : null;
                case EObjekttyp.Kante:
                    MapLink l;
                    return dictLinkNames.TryGetValue(name, out l) ? l : null;
                case EObjekttyp.Aussengebiet:
                    MapAussengebiet a;
                    return dictAussengebiet.TryGetValue(name, out a) ? a : null;
                case EObjekttyp.Bauwerk:
                    MapBauwerk b;
                    return dictBauwerk.TryGetValue(name, out b) ? b : null;
                case EObjekttyp.Einzeleinleiter:
                    MapEinzeleinleiter ee;
                    return dictEinzeleinleiter.TryGetValue(name, out ee) ? ee : null;
                case EObjekttyp.Einzugsflaeche:
                    MapEinzugsflaeche ez;
                    return dictEinzugsflaecheNames.TryGetValue(name, out ez) ? ez : null;
                case EObjekttyp.Flurstueck:
                    MapFlurstueck f;
                    return dictFlurstueckNames.TryGetValue(name, out f) ? f : null;
                case EObjekttyp.Einzelflaeche:
                    MapEinzelflaeche ef;
                    return dictEinzelflaecheNames.TryGetValue(name, out ef) ? ef : null;
                case EObjekttyp.Regenschreiber:
                    MapRegenschreiber r;
                    return dictRegenschreiber.TryGetValue(name, out r) ? r : null;
                case EObjekttyp.Regenwasserbehandlung:
                    MapRegenwasserbehandlung rw;
                    return dictRegenwasserbehandlung.TryGetValue(name, out rw) ? rw : null;
                case EObjekttyp.Strassenablauf:
                    MapStrassenablauf s;
                    return dictStrassenablaufNames.TryGetValue(name, out s) ? s : null;
                case EObjekttyp.Notiz:
                    MapNotiz no;
                    return dictNotizNames.TryGetValue(name, out no) ? no : null;
            }
            return null;
        }

        private void SelectFunctionOnEvdaniaMapDoubleClickEvent(HashSet<int> hashSet)
        {
        }

        /// <summary>
        /// Fills the supplied context menu for the elements under the click; coordinateClicked is
        /// not used here. With exactly one element, its items go straight into cm; otherwise each
        /// element gets its own submenu.
        /// </summary>
        private void SelectFunctionOnEvdaniaMapContextEvent(Coordinate coordinateClicked, HashSet<int> listeElemente, ContextMenu cm)
        {
            if (cm == null) return;
            if (listeElemente.Count == 1)
            {
                int id = listeElemente.FirstOrDefault();
                MapElement element = GetElementById(id);
                if (element != null)
                {
                    List<MenuItem> liste = element.GetContextMenuItems();
                    if (liste != null)
                    {
                        foreach (MenuItem m in liste)
                        {
                            cm.MenuItems.Add(m);
                        }
                    }
                }
            }
            else
            {
                // This branch also runs for an empty set, where the loop adds nothing. Each
                // submenu is titled "Objektart: Name" and tagged with its element. Ids without an
                // element, or elements returning no item list, are skipped, so the empty default
                // name is never shown. Example: ids of one node and one link give two top-level
                // entries, each holding that element's own items.
                foreach (int id in listeElemente)
                {
                    string name = "";
                    List<MenuItem> liste = null;
                    MapElement element = GetElementById(id);
                    if (element != null)
                    {
                        name = element.Objektart + ": " + element.Name;
                        liste = element.GetContextMenuItems();    
                    }

                    if (liste != null)
                    {
                        MenuItem m = new MenuItem(name);
                        m.Tag = element;
                        cm.MenuItems.Add(m);
                        foreach (MenuItem mi in liste)
                        {
                            m.MenuItems.Add(mi);
                        }

                    }
                }
            }

        }

        /// <summary>
        /// Sets the Visible flag of every MapElement in two passes, then calls ApplyFilter. The
        /// first pass shows all elements when liste is null or empty and hides them otherwise, with
        /// invers flipping that choice; the second pass gives group members the opposite value.
        /// Example: three members with invers false hides everything, then shows those three; with
        /// invers true it shows everything, then hides those three. A null liste with invers true
        /// hides everything.
        /// </summary>
        public void FilterByGroup(GruppenzuordnungsListe liste, bool invers)
        {
            bool visible = liste == null || liste.Count == 0;
            if (invers) visible = !visible;
            foreach (var item in idDict.Values)
            {
                if (item.GeoObject is MapElement)
                {
                    ((MapElement)item.GeoObject).Visible = visible;
                }
            }
            if (liste != null)
            {
                // The flip also happens for an empty liste, but then no member receives it, so the
                // first pass alone decides.
                visible = !visible;

                foreach (Gruppenzuordnung z in liste)
                {
                    MapElement me = GetElementById(z.ElementID);
                    if (me != null)
                    {
                        me.Visible = visible;
                    }
                }
            }

            ApplyFilter();
        }

        public override void FilterByGroup(string gruppe, bool invers)
        {
        }

        /// <summary>
        /// Reads the flags set by FilterByGroup; ids without a MapElement count as hidden.
        /// </summary>
        protected override bool GetVisible(int id)
        {
            bool visible = false;
            MapElement me = GetElementById(id);
            if (me != null)
            {
                visible = me.Visible;
            }
            return visible;
        }

        public override void SetDatenuebernahmeDelegate(EvdaniaShapeLayer evdaniaShapeLayer)
        {
        }

        /// <summary>
        /// Always the origin, whatever content is loaded.
        /// </summary>
        public override PointF GetProjectUpperLeftCorner()
        {
            return new PointF(0,0);
        }

        /// <summary>
        /// Clears the colour on the element and on its feature row for every MapElement, without
        /// reapplying any layer scheme. Einfaerben with reset true does that reapplication
        /// afterwards, for all layers.
        /// </summary>
        public void ResetColor()
        {
            foreach (var item in idDict.Values)
            {
                if (item.GeoObject is MapElement)
                {
                    ((MapElement) item.GeoObject).EvdaniaColor = null;
                    item.Feature.DataRow["Color"] = DBNull.Value;
                }
            }
        }

        /// <summary>
        /// Only Knoten and Kante select elements to reset; any other subKategorie clears nothing,
        /// but the parameterless Einfaerben is still called at the end.
        /// </summary>
        public void ResetColor(SubKategorie subKategorie)
        {
            foreach (var item in idDict.Values)
            {
                bool reset = false;
                switch (subKategorie)
                {
                    case SubKategorie.Knoten:
                        reset = (item.GeoObject is MapNode);
                        break;
                    case SubKategorie.Kante:
                        reset = (item.GeoObject is MapLink);
                        break;
                    default:
                        break;
                }

                if (reset)
                {
                    ((MapElement)item.GeoObject).EvdaniaColor = null;
                    item.Feature.DataRow["Color"] = DBNull.Value;
                }
            }

            Einfaerben();
        }

        /// <summary>
        /// Colours elements given as name-to-colour maps, one map per kind. Null maps are skipped,
        /// and names without a registered element or without an idDict entry are silently ignored.
        /// Each hit sets the element colour and the feature row, and records that feature's feature
        /// set.
        /// </summary>
        public void Einfaerben(Dictionary<string, EvdaniaColor> zuordnungKnoten, 
            Dictionary<string, EvdaniaColor> zuordnungKanten,
            Dictionary<string, EvdaniaColor> zuordnungEinzelflaechen,
            Dictionary<string, EvdaniaColor> zuordnungEinzugsflaechen,
            Dictionary<string, EvdaniaColor> zuordnungStrassenablaeufe,
            bool reset)
        {
            // Clearing first means elements not named in the maps lose any earlier colour; without
            // reset they keep it.
            if (reset)
            {
                ResetColor();
            }

            // Holds the touched feature sets, so each layer is reapplied at most once however many
            // of its features changed. Example: colouring five nodes in one node layer adds a
            // single entry.
            HashSet<IFeatureSet> featureSets = new HashSet<IFeatureSet>();

            if (zuordnungKnoten != null)
            {
                foreach (var item in zuordnungKnoten)
                {

                    MapNode n;
                    Info info;
                    if (dictNodeNames.TryGetValue(item.Key, out n) &&
                        idDict.TryGetValue(n.Id, out info))
                    {
                        ((MapElement)info.GeoObject).EvdaniaColor = item.Value;
                        // The DataRow column is what the layer scheme draws with; setting only
                        // EvdaniaColor would not change the map.
                        info.Feature.DataRow["Color"] = item.Value.GetFeatureColor();
                        featureSets.Add(info.Feature.ParentFeatureSet);
                    }
                }
            }

            if (zuordnungKanten != null)
            {
                foreach (var item in zuordnungKanten)
                {

                    MapLink n;
                    Info info;
                    if (dictLinkNames.TryGetValue(item.Key, out n) &&
                        idDict.TryGetValue(n.Id, out info))
                    {
                        ((MapElement)info.GeoObject).EvdaniaColor = item.Value;
                        info.Feature.DataRow["Color"] = item.Value.GetFeatureColor();
                        featureSets.Add(info.Feature.ParentFeatureSet);
                    }
                }
            }

            if (zuordnungEinzelflaechen != null)
            {
                foreach (var item in zuordnungEinzelflaechen)
                {

                    MapEinzelflaeche n;
                    Info info;
                    if (dictEinzelflaecheNames.TryGetValue(item.Key, out n) &&
                        idDict.TryGetValue(n.Id, out info))
                    {
                        ((MapElement)info.GeoObject).EvdaniaColor = item.Value;
                        info.Feature.DataRow["Color"] = item.Value.GetFeatureColor();
                        featureSets.Add(info.Feature.ParentFeatureSet);
                    }
                }
            }

            if (zuordnungEinzugsflaechen != null)
            {
                foreach (var item in zuordnungEinzugsflaechen)
                {

                    MapEinzugsflaeche n;
                    Info info;
                    if (dictEinzugsflaecheNames.TryGetValue(item.Key, out n) &&
                        idDict.TryGetValue(n.Id, out info))
                    {
                        ((MapElement)info.GeoObject).EvdaniaColor = item.Value;
                        info.Feature.DataRow["Color"] = item.Value.GetFeatureColor();
                        featureSets.Add(info.Feature.ParentFeatureSet);
                    }
                }
            }

            if (zuordnungStrassenablaeufe != null)
            {
                foreach (var item in zuordnungStrassenablaeufe)
                {

                    MapStrassenablauf n;
                    Info info;
                    if (dictStrassenablaufNames.TryGetValue(item.Key, out n) &&
                        idDict.TryGetValue(n.Id, out info))
                    {
                        ((MapElement)info.GeoObject).EvdaniaColor = item.Value;
                        info.Feature.DataRow["Color"] = item.Value.GetFeatureColor();
                        featureSets.Add(info.Feature.ParentFeatureSet);
                    }
                }
            }

            // Layers whose feature set was untouched are skipped, unless all colours were reset.
            foreach (var layer in liste)
            {
                // reset forces reapplication of every layer, because ResetColor changed rows in
                // all layers, not only in those recorded in featureSets.
                if (reset || featureSets.Contains(layer.FeatureSet))
                {
                    layer.ApplyColorLayerScheme();
                }
            }
        }

        /// <summary>
        /// Filters the inherited selection list down to objects of type T, keeping its order;
        /// objects of other types are dropped, so asking for MapLink ignores selected nodes.
        /// </summary>
        public List<T> GetListeSelektiert<T>() where T : MapElement
        {
            List<T> liste = new List<T>();

            List<IGeometrieObjekt> ausgewaehlte = GetListSelectedObjects();
            foreach (var iGeometrieObjekt in ausgewaehlte)
            {
                if (iGeometrieObjekt is T)
                {
                    liste.Add((T)iGeometrieObjekt);
                }
            }

            return liste;
        }

        /// <summary>
        /// Deselects each currently selected link in its own layer, by the feature's Fid; selected
        /// links without an idDict entry are left as they are.
        /// </summary>
        internal void DeSelectAllLinksInNetzansicht()
        {
            var items = GetListeSelektiert<MapLink>();
            foreach (var link in items)
            {
                Info info;
                if (idDict.TryGetValue(link.Id, out info))
                {
                    info.Layer.DeSelectByFid(info.Feature.Fid);
                }
            }
        }

        internal void DeSelectLinksInNetzansicht(List<string> listeLinks)
        {
            var items = GetListeSelektiert<MapLink>();
            // The HashSet gives a constant-time name check, and repeated names in listeLinks do no
            // harm. Only links that are both selected and named in the list are deselected.
            HashSet<string> linksDict = new HashSet<string>(listeLinks);
            foreach (var link in items)
            {
                Info info;
                if (idDict.TryGetValue(link.Id, out info) && linksDict.Contains(link.Name))
                {
                    info.Layer.DeSelectByFid(info.Feature.Fid);
                }
            }
        }

        /// <summary>
        /// Names without a registered link are skipped, and the rest are selected in one call
        /// through SelectElements.
        /// </summary>
        internal void SelectLinksInNetzansicht(List<string> listeLinks)
        {
            List<MapElement> liste = new List<MapElement>(listeLinks.Count);
            foreach (string s in listeLinks)
            {
                MapLink link;
                if (dictLinkNames.TryGetValue(s, out link))
                {
                    liste.Add(link);
                }
            }
            SelectElements(liste);
        }

        /// <summary>
        /// Here listeLinks holds node names, which are resolved through dictNodeNames; unknown
        /// names are skipped.
        /// </summary>
        internal void SelectNodesInNetzansicht(List<string> listeLinks)
        {
            List<MapElement> liste = new List<MapElement>(listeLinks.Count);
            foreach (string s in listeLinks)
            {
                MapNode node;
                if (dictNodeNames.TryGetValue(s, out node))
                {
                    liste.Add(node);
                }
            }
            SelectElements(liste);
        }

        /// <summary>
        /// Groups the elements by the layer holding them, so each layer's Select is called once
        /// with all of its element Ids. Null entries and elements missing from idDict are skipped,
        /// and layers with no match are not called. Example: two links in one layer and a node in
        /// another give two Select calls, one with two ids and one with a single id.
        /// </summary>
        public void SelectElements(List<MapElement> listObj)
        {
            Dictionary<EvdaniaFeatureLayer, List<int>> selektierte = new Dictionary<EvdaniaFeatureLayer, List<int>>();
            foreach (MapElement item in listObj)
            {
                Info entry;
                if (item == null || !idDict.TryGetValue(item.Id, out entry)) continue;
                List<int> value;
                if (!selektierte.TryGetValue(entry.Layer, out value))
                {
                    value = new List<int>();
                    selektierte.Add(entry.Layer, value);
                }
                value.Add(item.Id);
            }
            foreach (var item in selektierte)
            {
                item.Key.Select(item.Value);
            }
        }

        /// <summary>
        /// Collects the names of all nodes held in idDict; nodes sharing a name appear once.
        /// </summary>
        public override HashSet<string> GetNetzansichtNodes()
        {
            HashSet<string> retVal = new HashSet<string>();
            foreach (var item in idDict.Values)
            {
                if (item.GeoObject is MapNode)
                {
                    retVal.Add(((MapNode) item.GeoObject).Name);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Same scan as GetNetzansichtNodes, but for links.
        /// </summary>
        public HashSet<string> GetNetzansichtEdges()
        {
            HashSet<string> retVal = new HashSet<string>();
            foreach (var item in idDict.Values)
            {
                if (item.GeoObject is MapLink)
                {
                    retVal.Add(((MapLink)item.GeoObject).Name);
                }
            }

            return retVal;
        }

        /// <summary>
        /// Builds a fresh dictionary from idDict instead of handing out dictNodeNames. The indexer
        /// overwrites, so with duplicate names the last node scanned wins without an error, unlike
        /// AddElement, where the first one stays.
        /// </summary>
        public Dictionary<string, MapNode> GetNodeDictionary()
        {
            Dictionary<string, MapNode> retVal = new Dictionary<string, MapNode>();
            foreach (var item in idDict.Values)
            {
                MapNode n = item.GeoObject as MapNode;
                if (n != null)
                {
                    retVal[n.Name] = n;
                }
            }

            return retVal;
        }
    }
}
