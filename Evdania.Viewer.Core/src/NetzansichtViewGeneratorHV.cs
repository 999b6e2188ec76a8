/*
 * Builds and refreshes the network view's Go diagram from database queries. On a forced redraw,
 * loadViewerElements clears the document and creates five stacked layers. It then reads nodes, EEL
 * and Aussengebiet objects through SQL taken from the passed XML node while collecting their
 * extent. From that extent it derives a scale factor, and moves every element into a shifted,
 * Y-flipped, scaled coordinate space as it adds it to its layer. Edges, background and rain raster
 * images and a Längsschnitt settings file follow. Without a redraw it rebinds _LayerDict to the
 * existing layers and only refreshes menus and tooltips, and both paths end by restoring zoom and
 * reapplying label and element visibility.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

using Evdania.Extran.Database;
using Northwoods.Go;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Properties;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// Sämtliche Methoden, welche für das Neuzeichnen der Netzanusicht notwendig sind
    /// </summary>
    public class NetzansichtViewGeneratorHV : NetzansichtViewGenerator
    {
        /// <summary>
        /// The layer identifiers serve both as keys in _LayerDict and as GoLayer.Identifier values.
        /// The non-redraw path of loadViewerElements finds existing layers by comparing against
        /// these strings, so changing one breaks lookup of layers created by an earlier load.
        /// </summary>
        private const string STR_LayerIdentKnoten = "Knotenlayer";
        private const string STR_LayerIdentKanten = "Kantenlayer";
        private const string STR_LayerIdentEEL = "EELlayer";
        private const string STR_LayerIdentAg = "Aussengebietlayer";
        private const string STR_LayerHintergrundbild = "HintergrundLayer";

        /// <summary>
        /// Divisor applied to every coordinate when it is mapped into view space. It is computed
        /// during a forced redraw in loadViewerElements, after all element extents are known, and
        /// is reused by SpiegelnDerDarstellung and KorrigiereBildKoordinate; it is clamped to at
        /// least 1.
        /// </summary>
        private float korrekturSkalierung;

        /// <summary>
        /// Current label states. The public properties only push a change to the layers when the
        /// new value differs from the stored one.
        /// </summary>
        protected bool knotenlabelsVisible = false;
        protected bool kantenlabelsVisible;
        

        public NetzansichtViewGeneratorHV(NetzansichtView netzansichtView) : base(netzansichtView)
        {
        }

        
        /// <summary>
        /// Replaces the layer dictionary and chains the layers after the default layer in a fixed
        /// order: background, Kanten, Knoten, EEL, then Aussengebiet. Each layer is inserted after
        /// the previous one, which fixes their stacking. A new dictionary is created so Add in
        /// CreateNewLayerAfter does not collide with identifiers from a previous load.
        /// </summary>
        protected override void CreateLayer()
        {
            _LayerDict = new Dictionary<string, GoLayer>();
            GoLayer hintergrundLayer = (GoLayer)CreateNewLayerAfter(STR_LayerHintergrundbild, _View.Document.DefaultLayer);
            GoLayer layerKanten = (GoLayer)CreateNewLayerAfter(STR_LayerIdentKanten, hintergrundLayer);
            GoLayer layerKnoten = (GoLayer)CreateNewLayerAfter(STR_LayerIdentKnoten, layerKanten);
            GoLayer layerEEL = (GoLayer)CreateNewLayerAfter(STR_LayerIdentEEL, layerKnoten);
            CreateNewLayerAfter(STR_LayerIdentAg, layerEEL);
        }

        /// <summary>
        /// Inserts a layer directly after the given one, tags it with the identifier and registers
        /// it. Dictionary.Add throws ArgumentException if the identifier is already registered in
        /// the current dictionary.
        /// </summary>
        private GoLayer CreateNewLayerAfter(string neuerLayer, GoLayer after)
        {
            GoLayer layer = _View.Document.Layers.CreateNewLayerAfter(after);
            layer.Identifier = neuerLayer;
            _LayerDict.Add(neuerLayer, layer);
            return layer;
        }

        /// <summary>
        /// erzwingeNeuzeichnen selects a full reload from the database; otherwise, when
        /// isNetzGelesen is true, only menu handlers and tooltips of existing objects are
        /// refreshed. The SQL for each element type comes from child elements of node. Errors
        /// during the full reload are logged and end it early, but the zoom and visibility steps
        /// after it still run.
        /// </summary>
        public override bool loadViewerElements(bool erzwingeNeuzeichnen, bool isNetzGelesen, XmlNode node, bool keepEELState, bool returnToLastZoomScaleState, DarstellungEinstellungen darstellungEinstellungen)
        {
            if (erzwingeNeuzeichnen)
            {
                // Clearing removes the objects of a previous load so nothing is drawn twice. The
                // view settings are re-read right after, so the redraw uses the current ones.
                _View.Document.Clear();
                _View.ReadNetzansichtsEinstellungen();
            }
            {
                // Colouring counts as available when the current mode's configuration has an
                // Einfaerben element under either Kanten or Knoten. This flag is evaluated on
                // every call, not only on a forced redraw.
                if ((ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes(
                        "/Viewdefinition/Netzansicht/Kanten/Einfaerben").Count
                     > 0)
                    || (ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config.SelectNodes(
                            "/Viewdefinition/Netzansicht/Knoten/Einfaerben").Count
                        > 0))
                {
                    _View.HatEinfaerben = true;
                } else {
                    _View.HatEinfaerben = false;
                }
            }

            // Empty defaults; each path fills only the lists it needs.
            List<XmlNode> listKnotenDiagrammNode = new List<XmlNode>();
            List<XmlNode> listKantenDiagrammNode = new List<XmlNode>();
            List<InfoNode> listKnotenDiagrammInfo = new List<InfoNode>();
            List<InfoNode> listKantenDiagrammInfo = new List<InfoNode>();
            List<InfoNode> listKnotenEELDiagrammInfo = new List<InfoNode>();
            List<InfoNode> listKnotenAggDiagrammInfo = new List<InfoNode>();

            if (erzwingeNeuzeichnen)
            {
                // Marks the redraw as running; it is cleared only at the very end of the method,
                // after the zoom and visibility steps.
                _View.IsNeuzeichnenRunning = true;
                try
                {
                    String kurzbezeichnung;
                    // Maps each node's Bezeichnung (column 2), not its Kurzbezeichnung, to the
                    // created node. Edges are later connected by looking up their end names here,
                    // and only nodes in this map are added to the node layer.
                    Dictionary<string, IViewerNode> HashtableDiagrammKnoten = new Dictionary<string, IViewerNode>();
                    isNetzGelesen = true;
                    listKnotenDiagrammNode = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKnotenDiagramme();
                    listKnotenDiagrammInfo = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKnotenInfos();
                    listKantenDiagrammNode = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKantenDiagramme();
                    listKantenDiagrammInfo = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKantenInfos();
                    listKnotenEELDiagrammInfo = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerEELInfos();
                    listKnotenAggDiagrammInfo = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerAGebietInfos();

                    // Layers must exist before any element is placed, since _LayerDict is looked
                    // up by identifier further down.
                    CreateLayer();

                    // Node query columns by position: 0 DBID, 1 Kurzbezeichnung, 2 Bezeichnung, 3
                    // X, 4 Y.
                    XmlNode xmlNodeKnoten = node.SelectSingleNode("Knoten/SQL");
                    DbDataReader rd = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(xmlNodeKnoten.InnerText);

                    // Both fonts use the configured text height; node labels are regular and edge
                    // labels italic.
                    float textheight = _View.Einstellungen.TextHeight;
                    System.Drawing.Font font = new Font("Arial", textheight);
                    System.Drawing.Font fontKantenLabel = new Font("Arial", textheight, FontStyle.Italic);

                    while (rd.Read())
                    {
                        int dbid = rd.GetInt32(0); // DBID

                        kurzbezeichnung = rd.GetString(1).Trim(); // Kurzbezeichnung

                        string bezeichnung = rd.GetString(2); // Bezeichnung

                        try
                        {
                            DiagramNodeHV<ViewerNode> node_ = new DiagramNodeHV<ViewerNode>(_View, dbid, kurzbezeichnung, bezeichnung);
                            node_.Init(listKnotenDiagrammNode, listKnotenDiagrammInfo);
                            try
                            {
                                double xKoordinate = 0;
                                double yKoordinate = 0;
                                // A database NULL coordinate is treated as 0, which the zero check
                                // below can then reject.
                                if (!rd.IsDBNull(3))
                                {
                                    xKoordinate = rd.GetDouble(3);
                                }
                                if (!rd.IsDBNull(4))
                                {
                                    yKoordinate = rd.GetDouble(4);
                                }
                                node_.SetLocation(xKoordinate, yKoordinate);

                                // With Koordinaten0Ignoriert set, a node with either coordinate
                                // exactly 0 is hidden instead of placed, and the throw skips the
                                // extent update so it cannot stretch the bounding box. Example:
                                // (0, 5300) is hidden, while (4200, 5300) is kept and widens
                                // Ausdehnung if it lies outside it.
                                if (xKoordinate == 0 || yKoordinate == 0)
                                {
                                    if (_View.Koordinaten0Ignoriert)
                                    {
                                        throw new ArgumentOutOfRangeException();
                                    }
                                }
                                _View.Ausdehnung.Add(xKoordinate, yKoordinate);
                            }
                            catch (Exception)
                            {
                                // Any failure while positioning, including the deliberate throw
                                // above, only hides the node. It is still labeled and put into the
                                // map, so edges can still attach to it.
                                node_.Visible = false;
                            }

                            GoText text = new GoText();
                            // A null Bezeichnung is replaced by an empty string so it can serve as
                            // a map key. Several unnamed nodes therefore collide on the same empty
                            // key.
                            if (bezeichnung != null)
                            {
                                text.Text = bezeichnung;
                            }
                            else
                            {
                                bezeichnung = "";
                                text.Text = "";
                            }

                            text.Font = font;
                            // The label and text colour are applied only when node_.Node exists;
                            // the map entry below is written either way.
                            if (node_.Node != null)
                            {
                                node_.Node.Label = text;
                                node_.SetTextcolor();
                            }

                            // Dictionary.Add throws ArgumentException for a Bezeichnung already
                            // present. The second node then never reaches the map, so it is
                            // neither drawn nor connected, and edges naming it attach to the first
                            // one.
                            HashtableDiagrammKnoten.Add(bezeichnung, node_.Node);
                        }
                        catch (ArgumentException e)
                        {
                            // Catches ArgumentException from the duplicate key as well as from
                            // node construction and Init. The user is warned once per offending
                            // row, and reading continues with the next row.
                            Logger.Log.Message(e);
                            MessageBox.Show(string.Format(Resources.KnotenDoppeltInNetzansicht,bezeichnung),
                                Resources.Warnung,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                        }
                    }
                    rd.Close();

                    // Each forced redraw starts a fresh EEL list on the database object, so other
                    // code reaches the loaded EEL objects through it.
                    ViewerManager.Manager.AktuelleDatenbank.ListeEinzeleinleiter = new List<DiagramEel>();
                    // Width and height of the node extent are captured once, before EEL and
                    // Aussengebiet points are added. They serve as a fixed tolerance margin in the
                    // range checks below.
                    double breite = _View.Ausdehnung.Breite;
                    double hoehe = _View.Ausdehnung.Hoehe;

                    // EEL query columns: 0 Kurzbezeichnung, 1 Bezeichnung, 2 X, 3 Y, 4 DBID.
                    // Without an Einzeleinleiter/SQL element this block is skipped and the list
                    // stays empty.
                    XmlNode xmlNodeEEL = node.SelectSingleNode("Einzeleinleiter/SQL");
                    if (xmlNodeEEL != null)
                    {
                        rd = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(xmlNodeEEL.InnerText);
                        while (rd.Read())
                        {
                            kurzbezeichnung = rd.GetString(0).Trim(); // Bezeichnung
                            string bezeichnung = rd.GetString(1); // Bezeichnung
                            int dbId = rd.GetInt32(4); // DBID

                            DiagramEel iNode = new DiagramEel(kurzbezeichnung, bezeichnung);

                            iNode.Init(_View, dbId, null, listKnotenEELDiagrammInfo, _View.ImageListEinzeleinleiterIcons);

                            try
                            {
                                double xKoordinate = 0;
                                double yKoordinate = 0;
                                if (!rd.IsDBNull(2))
                                {
                                    xKoordinate = rd.GetDouble(2);
                                }
                                if (!rd.IsDBNull(3))
                                {
                                    yKoordinate = rd.GetDouble(3);
                                }
                                // Location holds real coordinates here; SpiegelnDerDarstellung
                                // converts it later, once the scale factor is known.
                                iNode.Location = new PointF((float)xKoordinate, (float)yKoordinate);

                                // Besides zero coordinates, points more than one node-extent width
                                // left of MinX or one height below MinY are rejected. Example:
                                // MinX 1000 and breite 500 reject any x below 500. MinX and MinY
                                // are read live, so accepted EEL points can shift the limit for
                                // later rows.
                                if (_View.Koordinaten0Ignoriert)
                                {
                                    if (xKoordinate == 0 || yKoordinate == 0)
                                    {
                                        throw new ArgumentOutOfRangeException();
                                    } else if (xKoordinate < _View.Ausdehnung.MinX - breite || yKoordinate < _View.Ausdehnung.MinY - hoehe)
                                    {
                                        throw new ArgumentOutOfRangeException();
                                    }
                                }
                                _View.Ausdehnung.Add(xKoordinate, yKoordinate);
                            }
                            catch (Exception )
                            {
                                // Ignore marks the EEL as permanently hidden.
                                // SetEinzeleinleiterVisible leaves objects with Ignore set
                                // untouched, so they stay invisible when EEL display is switched
                                // on.
                                iNode.Visible = false;
                                iNode.Ignore = true;
                            }

                            GoText text = new GoText();
                            if (bezeichnung != null)
                            {
                                text.Text = bezeichnung;
                            }
                            else
                            {
                                text.Text = "";
                            }

                            text.Font = font;
                            iNode.Label = text;
                            // EEL labels are created but start hidden, and
                            // SetEinzeleinleiterVisible keeps them hidden.
                            iNode.Label.Visible = false;
                            ViewerManager.Manager.AktuelleDatenbank.ListeEinzeleinleiter.Add(iNode);
                        }
                        rd.Close();
                    }

                    // Aussengebiet rows use the EEL column layout without the DBID: 0
                    // Kurzbezeichnung, 1 Bezeichnung, 2 X, 3 Y. They pass the same range checks
                    // with the same breite and hoehe margin.
                    ViewerManager.Manager.AktuelleDatenbank.ListeAussengebiete = new List<DiagramAg>();
                    XmlNode xmlNodeFlss = node.SelectSingleNode("Aussengebiet/SQL");
                    if (xmlNodeFlss != null)
                    {
                        rd = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(xmlNodeFlss.InnerText);
                        while (rd.Read())
                        {
                            kurzbezeichnung = rd.GetString(0).Trim(); // Bezeichnung
                            string bezeichnung = rd.GetString(1); // Bezeichnung

                            DiagramAg ag = new DiagramAg(kurzbezeichnung, bezeichnung);

                            // Aussengebiet objects are initialised with the EEL icon list and no
                            // DBID.
                            ag.Init(_View, null, listKnotenAggDiagrammInfo, _View.ImageListEinzeleinleiterIcons);

                            try
                            {
                                double xKoordinate = 0;
                                double yKoordinate = 0;
                                if (!rd.IsDBNull(2))
                                {
                                    xKoordinate = rd.GetDouble(2);
                                }
                                if (!rd.IsDBNull(3))
                                {
                                    yKoordinate = rd.GetDouble(3);
                                }
                                ag.Location = new PointF((float)xKoordinate, (float)yKoordinate);

                                if (_View.Koordinaten0Ignoriert)
                                {
                                    if (xKoordinate == 0 || yKoordinate == 0)
                                    {
                                        throw new ArgumentOutOfRangeException();
                                    } else if (xKoordinate < _View.Ausdehnung.MinX - breite || yKoordinate < _View.Ausdehnung.MinY - hoehe)
                                    {
                                        throw new ArgumentOutOfRangeException();
                                    }
                                }
                                _View.Ausdehnung.Add(xKoordinate, yKoordinate);

                            }
                            catch (Exception )
                            {
                                // Unlike EEL objects, a rejected Aussengebiet is only hidden,
                                // without an Ignore flag.
                                ag.Visible = false;
                            }

                            GoText text = new GoText();
                            if (bezeichnung != null)
                            {
                                text.Text = bezeichnung;
                            }
                            else
                            {
                                text.Text = "";
                            }

                            text.Font = font;
                            ag.Label = text;
                            ag.Label.Visible = false;
                            ViewerManager.Manager.AktuelleDatenbank.ListeAussengebiete.Add(ag);
                        }
                        rd.Close();
                    }

                    // Auflösung des Netzes ist zu groß (Grafikkarte rechnet im 16bit Wertebereich
                    // deshalb werden die Koordinaten des Netzes in einen Bereich umgerechnet welcher 'genehm' ist.
                    // Dies passiert nun zu beginn anstatt es in die XY Koordinate der Knoten zu verpacken

                    _View.Ausdehnung.IgnoreSmallValues(0.01);
                    // Each axis span is divided into steps of 32000 and rounded up, and the larger
                    // count becomes the common divisor so both axes keep their aspect. Example: a
                    // span of 100000 by 40000 gives ceil(3.125)=4 and ceil(1.25)=2, so coordinates
                    // are divided by 4 and the view spans at most 25000 by 10000.
                    double skalierungX = Math.Ceiling((_View.Ausdehnung.MaxX - _View.Ausdehnung.MinX) / 32000.0);
                    double skalierungY = Math.Ceiling((_View.Ausdehnung.MaxY - _View.Ausdehnung.MinY) / 32000.0);
                    this.korrekturSkalierung = (float)Math.Max(skalierungX, skalierungY);
                    // A span of up to 32000 gives 1 and a zero span gives 0. For these cases the
                    // clamp keeps the divisor at 1, so coordinates are never enlarged and never
                    // divided by zero.
                    if (this.korrekturSkalierung <= 1f)
                    {
                        this.korrekturSkalierung = 1f;
                    }

                    // Spiegeln sämtlicher Knoten
                    GoLayer igoKnotenLayer = _LayerDict[STR_LayerIdentKnoten];
                    // Nodes are added to the node layer only here, through the IViewerNode
                    // overload that moves them via NodeDaten. This must run after the scale factor
                    // is set, because the conversion divides by it.
                    foreach (KeyValuePair<string, IViewerNode> pair in HashtableDiagrammKnoten)
                    {
                        SpiegelnDerDarstellung(pair.Value, igoKnotenLayer);
                    }

                    GoLayer igoEELLayer = _LayerDict[STR_LayerIdentEEL];
                    foreach (DiagramEel item in ViewerManager.Manager.AktuelleDatenbank.ListeEinzeleinleiter)
                    {
                        // The cast to GoNode selects the overload that sets Location directly.
                        SpiegelnDerDarstellung((GoNode)item, igoEELLayer);
                    }

                    GoLayer igoEAgLayer = _LayerDict[STR_LayerIdentAg];
                    foreach (DiagramAg item in ViewerManager.Manager.AktuelleDatenbank.ListeAussengebiete)
                    {
                        SpiegelnDerDarstellung((GoNode)item, igoEAgLayer);
                    }

                    // On a fresh load, EEL objects are shown exactly when any were read. With
                    // keepEELState, the state stored on the database object by an earlier
                    // SetEinzeleinleiterVisible call is reapplied.
                    if (!keepEELState)
                    {
                        this.SetEinzeleinleiterVisible(ViewerManager.Manager.AktuelleDatenbank.ListeEinzeleinleiter.Count > 0);
                    }
                    else
                    {
                        this.SetEinzeleinleiterVisible(ViewerManager.Manager.AktuelleDatenbank.EinzeleinleiterVisible);
                    }

                    // Edge query columns: 0 DBID, 1 Kurzbezeichnung, 2 Bezeichnung, 3 start name,
                    // 4 end name. The end names are matched against the Bezeichnung keys of the
                    // node map.
                    xmlNodeKnoten = node.SelectSingleNode("Kanten/SQL");

                    GoLayer igoLayer = _LayerDict[STR_LayerIdentKanten];

                    rd = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(xmlNodeKnoten.InnerText);
                    while (rd.Read())
                    {
                        int dbid = rd.GetInt32(0); // DBID

                        kurzbezeichnung = rd.GetString(1).Trim(); // Kurzbezeichnung

                        string bezeichnung = rd.GetString(2); // Bezeichnung

                        string fromNode = rd.GetString(3);// von kurzbezeichnung

                        string toNode = rd.GetString(4);// bis kurzbezeichnung

                        DiagramLinkHV kante = new DiagramLinkHV(_View, dbid, kurzbezeichnung, bezeichnung);

                        kante.Init(listKantenDiagrammNode, listKantenDiagrammInfo);

                        ViewerNode fromViewerNode = null;
                        ViewerNode toViewerNode = null;

                        // abbruch starts true and is set false as soon as an end cannot be
                        // resolved or both ends are the same node. The edge is added to the layer
                        // only while it is still true.
                        bool abbruch = true;

                        // Resolving the start node sets the port, copies its visibility and
                        // creates the italic label. The label is created only when the start node
                        // exists.
                        if (HashtableDiagrammKnoten.TryGetValue(fromNode, out IViewerNode outNode))
                        {
                            fromViewerNode = outNode as ViewerNode;

                            kante.FromPort = fromViewerNode.Port;
                            kante.Visible = fromViewerNode.Visible;
                            kante.SetLabeltext(fontKantenLabel);
                        } else
                        {
                            abbruch = false;
                        }


                        // The end is looked up only if the start resolved. Visibility is ANDed, so
                        // an edge is shown only when both end nodes are visible.
                        if (abbruch && HashtableDiagrammKnoten.TryGetValue(toNode, out IViewerNode outNode2))
                        {
                            toViewerNode = outNode2 as ViewerNode;

                            kante.ToPort = toViewerNode.Port;
                            kante.Visible &= toViewerNode.Visible;
                        } else
                        {
                            abbruch = false;
                        }

                        // Netze mit Eingabefehlern 
                        if (abbruch && fromViewerNode == toViewerNode)
                        {
                            // Self-loops, where both names resolve to the same node object, are
                            // dropped.
                            abbruch = false;
                        }

                        // Skipped edges are not reported, so rows with unknown end names silently
                        // produce no edge.
                        if (abbruch)
                        {
                            igoLayer.Add(kante);
                        }
                    }
                    rd.Close();


                    //Hintergrundbild darstellen
                    GoLayer igoHintergrundLayer = _LayerDict[STR_LayerHintergrundbild];
                    
                    // Background images are queried only while the database object has no list
                    // yet. Later forced redraws re-add the cached objects to the freshly created
                    // layer instead of reading them again.
                    if (ViewerManager.Manager.AktuelleDatenbank.ListeHintergrundbild == null)
                    {
                        ViewerManager.Manager.AktuelleDatenbank.ListeHintergrundbild = new List<DiagramBild>();
                        XmlNode xmlNodeInfo = node.SelectSingleNode("Hintergrundbild/SQL");
                        if (xmlNodeInfo != null)
                        {
                            rd = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(xmlNodeInfo.InnerText);
                            while (rd.Read())
                            {
                                // Columns 2 to 7 are name, X, Y, extent X, extent Y and
                                // transparency; columns 0 and 1 are not read. Unlike the element
                                // queries, NULL values are not checked here.
                                string name = rd.GetString(2); // Bezeichnung
                                double xKoordinate = rd.GetDouble(3); // XKoordinate
                                double yKoordinate = rd.GetDouble(4); // YKoordinate
                                double ausdehnungX = rd.GetDouble(5); // Ausdehnung X-Richtung
                                double ausdehnungY = rd.GetDouble(6); // Ausdehnung Y-Richtung
                                int transparenz = rd.GetInt32(7); // Transparenz


                                // Construction or Init failures are logged per image, and images
                                // whose Image stays null are dropped. One bad entry therefore does
                                // not stop the remaining images.
                                try
                                {
                                    Hintergrundbild image = new Hintergrundbild(name, xKoordinate, yKoordinate, ausdehnungX, ausdehnungY, transparenz);
                                    image.Init();

                                    if (image.Image != null)
                                    {
                                        ViewerManager.Manager.AktuelleDatenbank.ListeHintergrundbild.Add(image);
                                        igoHintergrundLayer.Add(image);
                                    }
                                }
                                catch (Exception exc)
                                {
                                    Logger.Log.Message(exc);
                                }
                            }
                            rd.Close();
                        }
                    }
                    else
                    {
                        foreach (DiagramBild image in ViewerManager.Manager.AktuelleDatenbank.ListeHintergrundbild)
                        {
                            igoHintergrundLayer.Add(image);
                        }
                    }

                    // Applied to both fresh and cached images, so their positions follow the
                    // current extent and scale factor. It reads ImageLocationLO and writes
                    // Location.
                    this.KorrigiereBildKoordinate(ViewerManager.Manager.AktuelleDatenbank.ListeHintergrundbild);

                    // The background images are shown whenever at least one image was loaded or
                    // cached.
                    _View.SetHintergrundbildVisible(ViewerManager.Manager.AktuelleDatenbank.ListeHintergrundbild.Count > 0);


                    //Regenrasterbild darstellen
                    if (ViewerManager.Manager.AktuelleDatenbank.ListeRegenrasterbild == null)
                    {
                        ViewerManager.Manager.AktuelleDatenbank.ListeRegenrasterbild = new List<DiagramBild>();
                        // The rain raster query is fixed rather than taken from the XML node. The
                        // bitmap bytes come from column 2 and transparency is always passed as 0;
                        // name, comment and the stored Transparenz are not read.
                        rd = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(
                                "SELECT Name, Kommentar, Bitmapobj, XKoordinate, YKoordinate, AusdehnungX, AusdehnungY, Transparenz FROM Regenrasterbild");
                        // When ReadSelect yields no reader, the list stays empty but non-null, so
                        // later redraws do not query again.
                        if (rd != null)
                        {
                            while (rd.Read())
                            {
                                byte[] bitmap = (byte[])rd.GetValue(2);
                                double xKoordinate = rd.GetDouble(3); // XKoordinate
                                double yKoordinate = rd.GetDouble(4); // YKoordinate
                                double ausdehnungX = rd.GetDouble(5); // Ausdehnung X-Richtung
                                double ausdehnungY = rd.GetDouble(6); // Ausdehnung Y-Richtung

                                try
                                {
                                    Regenrasterbild image = new Regenrasterbild(bitmap, xKoordinate, yKoordinate, ausdehnungX, ausdehnungY, 0);
                                    image.Init();

                                    if (image.Image != null)
                                    {
                                        ViewerManager.Manager.AktuelleDatenbank.ListeRegenrasterbild.Add(image);
                                        igoHintergrundLayer.Add(image);
                                    }
                                }
                                catch (Exception exc)
                                {
                                    Logger.Log.Message(exc);
                                }
                            }
                            rd.Close();

                            // Only freshly read rain raster images are converted here; the cached
                            // branch below re-adds them with the Location set when they were first
                            // loaded.
                            this.KorrigiereBildKoordinate(ViewerManager.Manager.AktuelleDatenbank.ListeRegenrasterbild);
                        }
                    }
                    else
                    {
                        foreach (DiagramBild image in ViewerManager.Manager.AktuelleDatenbank.ListeRegenrasterbild)
                        {
                            igoHintergrundLayer.Add(image);
                        }
                    }

                    // Unlike background images, rain raster visibility comes from the stored
                    // state, not from whether any images exist.
                    _View.SetRegenrasterbildVisible(ViewerManager.Manager.AktuelleDatenbank.RegenrasterbildVisible);

                    // Images on the background layer cannot be selected in the view.
                    igoHintergrundLayer.AllowSelect = false;
                    
                    //Längsschnittdatei

                    XmlNode xmlNodeLaengsschnitt = node.SelectSingleNode("ProjektEinstellungsDatei/SQL");
                    // Each row carries a file name in column 2, resolved against the database
                    // directory. The relative name is stored for every row, even when loading
                    // fails, while the settings object is set only by rows that load successfully,
                    // so with several rows the last one wins for each.
                    if (xmlNodeLaengsschnitt != null)
                    {
                        rd = ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(xmlNodeLaengsschnitt.InnerText);
                        while (rd.Read())
                        {
                           string dateiname = rd.GetString(2);
                           
                           string pfadLaengsschnitt = HelperClass.GetAbsolutenDateipfad(ViewerManager.Manager.AktuelleDatenbank.DB.DatabaseDirectory, dateiname);
                           ViewerManager.Manager.AktuelleDatenbank.RelPathLaengsschnittdatei = dateiname;

                           Projekteinstellung proj = null;
                           Exception exc = null;
                           if (Projekteinstellung.LoadFromFile(pfadLaengsschnitt, out proj, out exc))
                           {
                               ViewerManager.Manager.AktuelleDatenbank.ProjEinstLaengsschnitt = proj;
                           }
                           // An exception may come back whether or not loading succeeded, and it
                           // is logged whenever present.
                           if (exc != null)
                           {
                               Logger.Log.Message(exc);
                           }
                        }
                    }
                    rd.Close();
                }
                catch (Exception exc)
                {
                    // Any unexpected error ends the reload at that point. Elements added so far
                    // stay in the document, and the zoom and visibility steps below still run.
                    Logger.Log.Message(exc);
                }
                finally
                {
                    {
                        // Bounds are recomputed even after a failure, so scrolling and zoom-to-fit
                        // cover exactly the objects that were added.
                        _View.Document.Bounds = _View.Document.ComputeBounds();
                    }
                }
            } else
            {
                // Without a redraw, the existing layers and objects are reused. Only fresh info
                // lists are fetched and pushed into each object's menu handler and tooltip.
                if (isNetzGelesen)
                {
                    listKnotenDiagrammNode = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKnotenDiagramme();
                    listKnotenDiagrammInfo = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKnotenInfos();
                    listKantenDiagrammNode = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKantenDiagramme();
                    listKantenDiagrammInfo = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerKantenInfos();
                    listKnotenEELDiagrammInfo = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerEELInfos();
                    listKnotenAggDiagrammInfo = ViewerManager.Manager.AktuelleDatenbank.GetListeAllerAGebietInfos();
                    // The dictionary is rebuilt from the view's current layers by identifier. The
                    // indexer overwrites rather than throws, so if identifiers repeat the last
                    // layer wins.
                    _LayerDict = new Dictionary<string, GoLayer>();
                    foreach (GoLayer vorhandenerLayer in _View.Layers)
                    {
                        _LayerDict[vorhandenerLayer.Identifier.ToString()] = vorhandenerLayer;
                    }
                    foreach (GoLayer layer in _View.Layers)
                    {
                        if (layer.Identifier.ToString().Equals(STR_LayerIdentKanten))
                        {
                            // Backwards walks the layer's objects in reverse order; each object
                            // that passes the type test is refreshed once.
                            foreach (GoObject goObject in layer.Backwards)
                            {
                                if (goObject is DiagramLink)
                                {
                                    (goObject as DiagramLink).ResetMenueHandler(listKantenDiagrammNode, listKantenDiagrammInfo);
                                    (goObject as DiagramLink).ResetTooptip();
                                }
                            }
                        } else if (layer.Identifier.ToString().Equals(STR_LayerIdentKnoten))
                        {
                            foreach (GoObject goObject in layer.Backwards)
                            {
                                if (goObject is IViewerNode)
                                {
                                    // Node objects delegate menu and tooltip data to NodeDaten,
                                    // whereas edges are refreshed directly.
                                    IDiagramNode nodeDaten = (goObject as IViewerNode).NodeDaten;
                                    nodeDaten.ResetMenueHandler(listKnotenDiagrammNode, listKnotenDiagrammInfo);
                                    nodeDaten.ResetTooptip();
                                }
                            }
                        } else if (layer.Identifier.ToString().Equals(STR_LayerIdentEEL))
                        {
                            foreach (GoObject goObject in layer.Backwards)
                            {
                                // EEL and Aussengebiet objects get no diagram list, only their
                                // info list.
                                if (goObject is DiagramEel)
                                {
                                    (goObject as DiagramEel).ResetMenueHandler(null, listKnotenEELDiagrammInfo);
                                }
                            }
                        } else if (layer.Identifier.ToString().Equals(STR_LayerIdentAg))
                        {
                            foreach (GoObject goObject in layer.Backwards)
                            {
                                if (goObject is DiagramAg)
                                {
                                    (goObject as DiagramAg).ResetMenueHandler(null, listKnotenAggDiagrammInfo);
                                }
                            }
                        }
                    }
                }
            }
            // Zoom and position changes are grouped between BeginUpdate and EndUpdate.
            _View.BeginUpdate();
            // There are three outcomes. The remembered zoom is kept through
            // InitNetzansichtView(false); after a forced redraw with no saved view, the view zooms
            // to fit; otherwise the saved scale and position are restored.
            // darstellungEinstellungen is read only when returnToLastZoomScaleState is false.
            if (returnToLastZoomScaleState)
            {
                _View.InitNetzansichtView(false);
            }
            else
            {
                _View.InitNetzansichtView(true);
                if (!darstellungEinstellungen.isViewSaved & erzwingeNeuzeichnen)
                {
                    _View.ExecuteZoomToFit();
                }
                else
                {
                    _View.DocScale = darstellungEinstellungen.docScale;
                    _View.DocPosition = darstellungEinstellungen.docPosition;
                }
            }

            _View.EndUpdate();
            // The zoom is remembered once it is settled. Label states, edge display options and
            // display adaptions are then reapplied to the objects now in the layers.
            _View.RememberZoomScaleStatus(true);
            SetKnotenLabelVisibility();
            this.SetKantenLabelVisibility();

            this._View.UpdateKantenDisplayOptions();

            this._View.SetHavePerformanceIssue();

            this._View.DoDisplayAdaptionsNachNeuzeichnen();

            // Cleared on every path, including the non-redraw path that never set it.
            _View.IsNeuzeichnenRunning = false;
            return true;
        }
        /// <summary>
        /// Maps each image's ImageLocationLO into view space with the same shift, flip and divisor
        /// as the network elements, and stores the result as Location. Null or empty lists are
        /// ignored.
        /// </summary>
        private void KorrigiereBildKoordinate(List<DiagramBild> listBilder)
        {
            if (listBilder != null && listBilder.Any())
            {
                foreach (DiagramBild bild in listBilder)
                {
                    PointF neueKoordinate = NetzansichtViewGeneratorHV.ConvertRealCoord2FakeCoord(bild.ImageLocationLO, _View.Ausdehnung.MinX, _View.Ausdehnung.MaxY, this.korrekturSkalierung);
                    bild.Location = neueKoordinate;
                }
            }
        }

        /// <summary>
        /// Shifts so that MinX becomes 0, flips Y so that MaxY becomes the top edge, then divides
        /// by the scale factor. Example: MinX 1000, MaxY 5000, factor 2 and point (1500, 4000) give
        /// (250, 500). A point at MaxY lands on y 0, and larger real Y values move up the screen.
        /// </summary>
        private static PointF ConvertRealCoord2FakeCoord(PointF realCoord, double xMin, double yMax, float korrekturSkalierung)
        {
            return new PointF((float)(realCoord.X - xMin) / korrekturSkalierung,
                              (float)(yMax - realCoord.Y) / korrekturSkalierung);
        }

        /// <summary>
        /// Setting the property reapplies node label visibility only on an actual change; otherwise
        /// the flag is applied during loadViewerElements.
        /// </summary>
        public override bool KnotenLabelsVisible
        {
            get
            {
                return knotenlabelsVisible;
            }
            set
            {
                if (knotenlabelsVisible != value)
                {
                    knotenlabelsVisible = value;
                    SetKnotenLabelVisibility();
                }
            }
        }

        /// <summary>
        /// Applies the stored node label flag to every GoNode with a label on the node layer. The
        /// dictionary indexer throws KeyNotFoundException if the layer is not registered, so the
        /// null check only covers a null entry.
        /// </summary>
        public override void SetKnotenLabelVisibility()
        {
            GoLayer igoLayer = _LayerDict[STR_LayerIdentKnoten];
            if (igoLayer != null)
            {
                foreach (GoObject goObject in igoLayer)
                {
                    if ((goObject is GoNode) && ((goObject as GoNode).Label != null))
                    {
                        (goObject as GoNode).Label.Visible = knotenlabelsVisible;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the stored edge label flag to the mid label of every labeled link on the edge
        /// layer. kantenlabelsVisible starts false, so edge labels stay hidden until the property
        /// is set.
        /// </summary>
        public override void SetKantenLabelVisibility()
        {
            GoLayer igoLayer = _LayerDict[STR_LayerIdentKanten];
            if (igoLayer != null)
            {
                foreach (GoObject goObject in igoLayer)
                {
                    if ((goObject is GoLabeledLink) && ((goObject as GoLabeledLink).MidLabel != null))
                    {
                        (goObject as GoLabeledLink).MidLabel.Visible = kantenlabelsVisible;
                    }
                }
            }
        }

        public override bool KantenLabelsVisible
        {
            get
            {
                return kantenlabelsVisible;
            }
            set
            {
                if (kantenlabelsVisible != value)
                {
                    kantenlabelsVisible = value;
                    SetKantenLabelVisibility();
                }
            }
        }



        /// <summary>
        /// Stores the requested state on the database object first; the keepEELState path reads it
        /// on the next forced redraw. EEL objects flagged Ignore are left invisible, and all EEL
        /// labels are forced hidden.
        /// </summary>
        public override void SetEinzeleinleiterVisible(bool visible)
        {
            ViewerManager.Manager.AktuelleDatenbank.EinzeleinleiterVisible = visible;
            GoLayer igoLayer = _LayerDict[STR_LayerIdentEEL];
            if (igoLayer != null)
            {
                foreach (GoObject goObject in igoLayer)
                {
                    if (goObject is DiagramEel)
                    {
                        if (!(goObject as DiagramEel).Ignore)
                        {
                            goObject.Visible = visible;
                        }
                        (goObject as DiagramEel).Label.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// Overload for map entries; objects that are not GoObjects are skipped. Hidden objects are
        /// first moved to the extent's minimum point, so they land at a defined spot instead of at
        /// their rejected coordinates. The converted position is written through
        /// NodeDaten.SetLocation, and then the object joins the layer.
        /// </summary>
        private void SpiegelnDerDarstellung(IViewerNode iViewerNode, GoLayer layer)
        {
            GoObject goObject = iViewerNode as GoObject;
            if (goObject != null)
            {
                // Knoten außerhalb des vorhandenen Ausdehnung werden auf den NullPunkt zwingend platziert!
                if (!goObject.Visible)
                {
                    goObject.Location = _View.Ausdehnung.MinPointF;
                }

                PointF newLocation = NetzansichtViewGeneratorHV.ConvertRealCoord2FakeCoord(goObject.Location, this._View.Ausdehnung.MinX, this._View.Ausdehnung.MaxY, this.korrekturSkalierung);

                iViewerNode.NodeDaten.SetLocation(newLocation.X, newLocation.Y);
                layer.Add(goObject);
            }
        }

        /// <summary>
        /// Overload for EEL and Aussengebiet objects, with the same hiding and conversion, but
        /// Location is set directly on the GoNode.
        /// </summary>
        private void SpiegelnDerDarstellung(GoNode goObject, GoLayer layer)
        {
            // Knoten außerhalb des vorhandenen Ausdehnung werden auf den NullPunkt zwingend platziert!
            if (!((GoNode)goObject).Visible)
            {
                ((GoNode)goObject).Location = this._View.Ausdehnung.MinPointF;
            }

            PointF newKoord = NetzansichtViewGeneratorHV.ConvertRealCoord2FakeCoord(((GoNode)goObject).Location, this._View.Ausdehnung.MinX, this._View.Ausdehnung.MaxY, this.korrekturSkalierung);
            ((GoNode)goObject).Location = new PointF(newKoord.X, newKoord.Y);
            layer.Add(goObject);
        }
    }
}
