/*
 * Wraps a GoDiagram node for the network view and controls its colour, size, border pen,
 * highlight, context menu and tooltip. Size depends on whether the node is coloured and on the
 * view's high-document-scale state, and every colour or state change ends in a size and pen
 * update. The Netzansicht is told before and after each colour change. A one-second timer ends a
 * highlight and later restores the earlier colouring. Static helpers find nodes by name and
 * collect every path between two nodes, and static tooltip tables are cached per current database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using Evdania.Basestructures;
using Evdania.Gis.UI;
using Evdania.Gui.Controls;
using Northwoods.Go;

namespace Evdania.Viewer.Core
{
    /// <summary>
    /// T must be both a GoNode and an IViewerNode, but the wrapped node is reached through the
    /// untyped Node property, so every member casts Node as needed.
    /// </summary>
    internal abstract class DiagramNode<T> : IEvdaniaNetzElementEinfaerbbar, IEvdaniaNetzElement, IEvdaniaNetzansichtLSNode, IDiagramVisibleElement, IDiagramNode where T : GoNode, IViewerNode
    {
        #region Felder

        #region Sonstige Felder
        /// <summary>
        /// Taken from the view in the constructor; supplies the default colour per element type and
        /// the plain and coloured node sizes.
        /// </summary>
        protected FesteProduktabhaengeEinstellung festeProdEinst;
        private DiagramMenuHandler menu; 
        protected string stdTooltipText;
        /// <summary>
        /// Colour remembered when colouring is switched off, so SwitchOn_Einfaerbung can put it
        /// back.
        /// </summary>
        private Color BrushColorOld;
        /// <summary>
        /// Set only by SetSize(bool); true means the node currently uses the coloured size rules in
        /// GetCurrentStandardSize.
        /// </summary>
        protected bool m_istEingefaerbt;
        protected readonly NetzansichtView m_view;

        /// <summary>
        /// Null until SetLocation is called; after that, SetSizeAkkurat moves the node back to this
        /// point whenever a resize has shifted it.
        /// </summary>
        protected double? originX = null;
        protected double? originY = null;
        /// <summary>
        /// Set only when SwitchOff_Einfaerbung really removed the colour, so SwitchOn_Einfaerbung
        /// restores colour only after such a switch-off.
        /// </summary>
        private bool m_isEinfaerbungTempOff = false;

        #endregion

        #region Felder, die zur Laufzeit gefüllt werden (Tooltip)
        /// <summary>
        /// Static, so one copy serves all nodes; the getters below reload these whenever the
        /// current database differs from the one they were built for.
        /// </summary>
        private static Dictionary<string, DataRow> _dictTooltipExtran = null;
        private static DataTable _dtTooltipExtran = null;
        private static DataTable _dtTooltipTypeElse = null;
        private static Dictionary<string, DataRow> _dictTooltipElse = null; 
        #endregion

        #region Felder die zum Highlighting benötigt werden
        /// <summary>
        /// Created on the first highlight and then reused; its ticks end the highlight and later
        /// restore colouring.
        /// </summary>
        private Timer m_Timer;
        private bool m_IsEingefaerbtVorHighlight = false;
        /// <summary>
        /// Counts timer ticks since the last highlight started; the third tick restores colouring
        /// and stops the timer.
        /// </summary>
        private int m_TimeCounter;
        /// <summary>
        /// Public, static and writable, so changing it affects fast drawing and LayoutChilds for
        /// every node at once.
        /// </summary>
        public static float DocScaleLimitForIgnoringDetails = 0.7f; 
        #endregion

        #region statische Felder
        /// <summary>
        /// Shared instance that marks an outline highlight; IsHighlighted_basedOnUmrandung
        /// recognises it by reference.
        /// </summary>
        private static readonly Pen emptyPen = new Pen(Color.Empty);
        /// <summary>
        /// Pens are shared by all nodes; the thinner one is used while the view is in its
        /// high-document-scale state.
        /// </summary>
        private static readonly Pen m_PenStandard = new Pen(Color.Black, 1.0f);
        private static readonly Pen m_PenHighDocScale = new Pen(Color.Black, 0.25f);
        
        #endregion

        #endregion

        #region Properties

        /// <summary>
        /// Not set by the constructor, so it must be assigned before Init or any member that reads
        /// it.
        /// </summary>
        public GoNode Node { get; set; }

        /// <summary>
        /// Null if the wrapped node does not implement IViewerNode; the Art, Name and
        /// ElementtypNummer getters then throw.
        /// </summary>
        public IViewerNode AViewerNode
        {
            get
            {
                return Node as IViewerNode;
            }
        }

        public String Art
        {
            get
            {
                return AViewerNode.Art;
            }
        }

        public string Name
        {
            get
            {
                return AViewerNode.Name;
            }
        }

        public int ElementtypNummer
        {
            get
            {
                return AViewerNode.ElementtypNummer;
            }
        }

        public bool Visible
        {
            get
            {
                return Node.Visible;
            }
            set
            {
                Node.Visible = value;
            }
        }

        /// <summary>
        /// Null until Init or ResetMenueHandler has run, so GetContextMenu needs one of them first.
        /// </summary>
        public DiagramMenuHandler MenueHandler
        {
            get
            {
                return menu;
            }
        }

        public string StandardTooltipText
        {
            get
            {
                return stdTooltipText;
            }
        }

        

        #endregion

        #region Methoden

        /// <summary>
        /// Records the coordinates as the origin that accurate resizing later snaps back to.
        /// </summary>
        public void SetLocation(double x, double y)
        {
            AViewerNode.SetLocation(x, y);
            originX = x;
            originY = y;
        }
        
        /// <summary>
        /// Creates a new object of class DiagramNode.
        /// </summary>
        public DiagramNode(NetzansichtView view, int elementtypNumber, string art, string name)
        {
            // elementtypNumber, art and name are not stored here; those values are read later from
            // the wrapped node.
            m_view = view;
            festeProdEinst = view.FesteEinstellungen;
        }

       

        /// <summary>
        /// Initializes the properties of the node.
        /// </summary>
        /// <param name="diagramme">The diagrams for the context menu.</param>
        /// <param name="infos">The menu infos for the context menu.</param>
        internal void Init(List<XmlNode> diagramme, List<MenuInfoNode> infos)
        {
            // Only basic nodes get size, port and colour setup; other node types just get a menu
            // and tooltip.
            if (Node is GoBasicNode)
            {
                GoBasicNode node = Node as GoBasicNode;
                node.AutoRescales = true;

                node.SetSizeKeepingLocation(new SizeF(festeProdEinst.KnotenSize, festeProdEinst.KnotenSize));

                node.Port.Style = GoPortStyle.None;
                // Makes the fore colour equal to the brush colour so the shape looks like one
                // solid colour.
                node.Shape.BrushForeColor = node.Shape.BrushColor;
                
                // Applies the settings colour and plain size before any per-database override.
                ResetColor();

                //Korrektur fuer aktuelle Datenbank
                if (ViewerManager.Manager.AktuelleDatenbank.DictKnotenFarbe.ContainsKey(Name))
                {
                    // Assigns the brush directly instead of calling SetColor, so the Netzansicht
                    // is not notified and BrushColorOld keeps the settings colour; SetSize(true)
                    // then switches to the coloured size.
                    node.Shape.BrushColor = ViewerManager.Manager.AktuelleDatenbank.DictKnotenFarbe[Name].GetColor();
                    SetSize(true);
                }
            }
            menu = new DiagramMenuHandler(ElementtypNummer, Name, diagramme, infos);
            UpdateTooltipText();
        }

        protected virtual void UpdateTooltipText()
        {
            // With Art "X" and Name "N1" the tooltip reads "X: N1".
            stdTooltipText = AViewerNode.Art + ": " + AViewerNode.Name;
            this.Node.ToolTipText = this.stdTooltipText;
        }

        #region Methoden zu Contextmenuhandling

        public void ResetMenueHandler(List<XmlNode> diagramme, List<MenuInfoNode> infos)
        {
            // Builds a new handler from the given diagrams and infos and drops the old one.
            menu = new DiagramMenuHandler(ElementtypNummer, Name, diagramme, infos);
        }

        public GoContextMenu GetContextMenu(GoView view)
        {
            // Throws a NullReferenceException if neither Init nor ResetMenueHandler has created
            // the handler.
            return menu.GetContextMenu(view);
        }

        #endregion

        #region Methoden für Farb- und Größeneinstellung

        internal void SetTextcolor()
        {
            // The label colour is reset to black after every colour change, whatever the fill.
            if (Node.Label != null)
                Node.Label.TextColor = Color.Black;
        }

        public void ResetColor()
        {
            // Order matters: the reset runs first, so the remembered colour is the settings colour
            // that was just applied.
            ResetColorInNetzansicht();
            BrushColorOld = AViewerNode.GetColor();
        }

        private void ResetColorInNetzansicht()
        {
            // Default colour for this element type from the fixed settings; subclasses may
            // override it.
            Color farbe = GetFarbeAusEinstellungen();

            // The Netzansicht is notified only when the colour really changes; an unchanged colour
            // skips both notifications.
            if (farbe != AViewerNode.GetColor())
            {
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    // Called before the colour changes so the Netzansicht can drop the node from
                    // its record of the old colour; InfoFarbeErhalten then registers the new one.
                    ViewerManager.Manager.Netzansicht.InfoFarbeAufgegeben(this);
                }

                AViewerNode.ResetColor(farbe);

                if (ViewerManager.Manager.Netzansicht != null)
                {
                    ViewerManager.Manager.Netzansicht.InfoFarbeErhalten(this);
                }
            }

            // Always runs, even when the colour did not change, so the node returns to the plain
            // size and m_istEingefaerbt becomes false.
            SetSize(false);

            SetTextcolor();
        }

        public void SetColor(Color farbe)
        {
            // Same notify-change-notify order as ResetColorInNetzansicht, but the node then gets
            // the coloured size.
            if (farbe != AViewerNode.GetColor())
            {
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    ViewerManager.Manager.Netzansicht.InfoFarbeAufgegeben(this);
                }

                AViewerNode.SetColor(farbe);

                if (ViewerManager.Manager.Netzansicht != null)
                {
                    ViewerManager.Manager.Netzansicht.InfoFarbeErhalten(this);
                }
            }

            SetSize(true);

            SetTextcolor();
        }

        public void SwitchOff_Einfaerbung(bool suppressChangeInNetzansicht)
        {
            // Does nothing for a node that is not coloured, so BrushColorOld and the temp-off flag
            // stay as they were.
            if (!m_istEingefaerbt)
            {
                return;
            }
            // Saves the colour even when the change is suppressed, though SwitchOn_Einfaerbung
            // restores it only if the flag below was set.
            BrushColorOld = AViewerNode.GetColor();
            if (!suppressChangeInNetzansicht)
            {
                // Set before the reset because the reset calls SetSize(false), which clears
                // m_istEingefaerbt.
                m_isEinfaerbungTempOff = true;
                ResetColorInNetzansicht();
            }
        }

        public void SwitchOn_Einfaerbung()
        {
            // Clearing the flag first means a second call does nothing until the next real
            // switch-off.
            if (m_isEinfaerbungTempOff)
            {
                m_isEinfaerbungTempOff = false;
                SetColor(BrushColorOld);
            }
        }


        public void SwitchOff_DisplayStateHighDocScale()
        {
            // Re-runs the size rules with the current colouring state, so the node picks up the
            // view's current IsStateHighDocScale.
            SetSize(m_istEingefaerbt);
        }

        public void SwitchOn_DisplayStateHighDocScale(bool suppressChangeInNetzansicht)
        {
            // When suppressed, the size is left as it is until a later update.
            if (suppressChangeInNetzansicht)
            {
                return;
            }
            SetSize(m_istEingefaerbt);
        }

        #endregion

        #region Methoden für die Suche

        /// <summary>
        /// Searches for a node in the given document.
        /// </summary>
        /// <param name="name">The name for our search.</param>
        /// <param name="document">The document we are looking for.</param>
        /// <returns>The found node or null.</returns>
        public static IViewerNode FindNode(String name, GoDocument document)
        {
            // Linear scan over the objects the document enumerates; the first name match wins, and
            // null means no match.
            foreach (GoObject o in document)
            {
                if (o is IViewerNode && (o as IViewerNode).Name == name)
                {
                    return o as IViewerNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Searches for a node in the given document.
        /// </summary>
        /// <param name="name">The name for our search.</param>
        /// <param name="document">The document we are looking for.</param>
        /// <returns>The found node or null.</returns>
        public static IDiagramNode FindDiagramNode(String name, GoDocument document)
        {
            foreach (GoObject o in document)
            {
                if (o is IViewerNode && (o as IViewerNode).Name == name)
                {
                    // Returns the diagram wrapper the viewer node points to, not the GoObject
                    // itself.
                    return (o as IViewerNode).NodeDaten;
                }
            }

            return null;
        }

        public static bool GetListPaths(IViewerNode start, IViewerNode ende, bool nurRohre,
                                        List<String> listeKnoten, List<String> listeKanten, DiagramLink prevKante,
                                        ref List<Netzpfad> gefundenePfade, ref bool grenzeErreicht)
        {
            // Depth-first search that adds every found start-to-end path to gefundenePfade;
            // listeKnoten and listeKanten act as the current path stack shared through the
            // recursion.
            if (start == null || ende == null)
            {
                return false;
            }

            bool f = false;

            //Wenn nicht initialisiert. Auf eigen machen
            if ((listeKanten == null))
            {
                // Top-level callers may pass null lists; nested calls always receive the caller's
                // lists.
                listeKanten = new List<string>();
            }

            if ((listeKnoten == null))
            {
                listeKnoten = new List<string>();
            }


            //Wenn Ende erreicht
            if (start == ende)
            {
                // Reached when a call arrives at the end node; returning false makes the caller
                // undo the last node and edge it pushed.
                return false;
            }

            //Wenn Knoten schon in Liste
            if (listeKnoten.Contains(start.Name))
            {
                // A node already on the current path is not visited again, which prevents cycles.
                return false;
            }

            // On entry the stack holds one more node than edges; the backtracking below relies on
            // this.
            listeKnoten.Add(start.Name);

            GoNode myNode = start as GoNode;
            foreach (GoLabeledLink link in myNode.Links)
            {
                if (link is DiagramLink)
                {
                    DiagramLink tmp = link as DiagramLink;

                    // Skips the link just used to reach this node, so the search does not step
                    // straight back.
                    if (prevKante != tmp)
                    {
                        IGoNode node = null;

                        if (tmp.FromNode == start)
                        {
                            node = tmp.ToNode;
                        }
                        else if (tmp.ToNode == start)
                        {
                            node = tmp.FromNode;
                        }

                        if (node != null)
                        {
                            if (!(node is IViewerNode))
                            {
                                f = false;
                            }

                            if (listeKnoten.Contains((node as IViewerNode).Name))
                            {
                                continue;
                            }

                            // With nurRohre set, only links with element type 0 are followed.
                            if (nurRohre && tmp.ElementtypNummer != 0)
                            {
                                continue;
                            }

                            // A repeated edge name ends the search from this node at once,
                            // skipping its remaining links.
                            if (listeKanten.Contains(tmp.Name))
                            {
                                return false;
                            }

                            listeKanten.Add(tmp.Name);

                            //Wenn Ende erreicht
                            if (node == ende)
                            {
                                listeKnoten.Add(ende.Name);
                                f = true;

                                if (gefundenePfade == null)
                                {
                                    gefundenePfade = new List<Netzpfad>();
                                }

                                // The lists are copied because backtracking keeps changing the
                                // shared stacks after the path is stored.
                                Netzpfad tmpPath = new Netzpfad(
                                        new List<string>(listeKnoten.ToArray()),
                                        new List<string>(listeKanten.ToArray()));
                                gefundenePfade.Add(tmpPath);
                            }

                            // Depth limit: a path may hold at most 49 edges; the 50th pushed edge
                            // triggers the branch below.
                            if (listeKanten.Count < 50)
                            {
                                f = GetListPaths(node as IViewerNode, ende, nurRohre,
                                                 listeKnoten, listeKanten, tmp, ref gefundenePfade, ref grenzeErreicht);

                                // The recursive result overwrites f, so the method's return value
                                // reflects only the last link examined; gefundenePfade holds the
                                // real result.
                                if (f == false) //Ergebnis nicht gefunden darf nicht bedeuten, dass gar nichts gefunden wurde. Siehe oben!!!
                                {
                                    if (listeKnoten.Count == (listeKanten.Count + 1))
                                    {
                                        listeKnoten.RemoveAt(listeKnoten.Count - 1);
                                    }
                                    if (listeKanten.Count > 0)
                                    {
                                        listeKanten.RemoveAt(listeKanten.Count - 1);
                                    }
                                }
                            }
                            else
                            {
                                // Undoes the edge just pushed, and also the end node if it was
                                // added, leaving one more node than edges for the caller to
                                // unwind.
                                if (listeKanten.Count > 0)
                                {
                                    listeKanten.RemoveAt(listeKanten.Count - 1);
                                }
                                if (listeKnoten.Count == (listeKanten.Count + 2))
                                {
                                    listeKnoten.RemoveAt(listeKnoten.Count - 1);
                                }
                                // Reports the cut-off to the caller and abandons this node's
                                // remaining links.
                                grenzeErreicht = true;
                                return false;
                            }
                        }
                    }
                }
            }

            // True only if the last link examined ended at the end node or its recursive call
            // returned true.
            return f;
        }
        #endregion

        internal static List<String> GetAlleAnderenKanten(GoNode knoten, DiagramLink kanteKnown)
        {
            List<String> erg = new List<String>();

            if (knoten != null)
            {
                foreach (GoLabeledLink link in knoten.Links)
                {
                    // With no known edge, all links are listed; each link is cast to DiagramLink
                    // to get its name.
                    if (kanteKnown == null || link != kanteKnown)
                    {
                        erg.Add((link as DiagramLink).Name);
                    }
                }
            }

            return erg;
        }

        #region IEvdaniaNetzElement Members

        /// <summary>
        /// Gets the tooltip text of the node.
        /// </summary>
        /// <param name="view">the view context.</param>
        /// <returns>The tooltip text.</returns>
        public string GetNetzElementToolTip(GoView view)
        {
            // Asks the node for its tooltip in the given view context, which may differ from the
            // stored standard text.
            return Node.GetToolTip(view);
        }

        public void SetNetzElementToolTip(string tooltipText)
        {
            // Only viewer nodes accept the text; for other nodes the call does nothing.
            if (Node is IViewerNode)
            {
                (Node as IViewerNode).ToolTipText = tooltipText;
            }
        }

        public void ResetTooptip()
        {
            UpdateTooltipText();
        }

        #endregion
        protected virtual void SetSize(bool einfaerben)
        {
            // Records the colouring state first, because GetCurrentStandardSize decides from it.
            m_istEingefaerbt = einfaerben;
            float stdSize = GetCurrentStandardSize();

            SetSize(stdSize);

        }

        /// <summary>
        /// Four cases: plain or coloured, each divided by 4 in the high-document-scale state; for
        /// example a KnotenSize of 8 gives 8 plain and 2 at high scale.
        /// </summary>
        private float GetCurrentStandardSize()
        {
            float return_stdSize;
            if (m_istEingefaerbt)
            {
                if (m_view.IsStateHighDocScale)
                {
                    return_stdSize = GetSizeEingefaerbt_HighDocScale();
                }
                else
                {
                    return_stdSize = GetSizeEingefaerbt_VonEvdaniaFeatureLayer();
                }
            }
            else
            {
                if (m_view.IsStateHighDocScale)
                {
                    return_stdSize = GetSizeStandard_HighDocScale();
                }
                else
                {
                    return_stdSize = GetSizeStandard_VonEinstellungen();
                }
            }
            return return_stdSize;
        }

        private bool GetDarfSchnellzeichnen()
        {
            // Fast drawing only when no redraw is running, the view reports a performance issue
            // and the zoom is below the limit, for example DocScale 0.5 against the limit 0.7.
            return !m_view.IsNeuzeichnenRunning && m_view.HavePerformanceIssue && m_view.DocScale < DocScaleLimitForIgnoringDetails;
        }

        private void SetSize(float size)
        {

            if (this.Node is GoBasicNode)
            {
                GoBasicNode myNode = this.Node as GoBasicNode;
                // Sizes within 0.01 of the current width are treated as equal, so the shape is not
                // resized.
                if (Math.Abs(myNode.Shape.Size.Width - size) > 0.01)
                {

                    // The fast path keeps the shape's location; the accurate path resizes and then
                    // snaps back to the recorded origin.
                    if (GetDarfSchnellzeichnen())
                    {

                        SetSizeSchnell(size);
                    }
                    else
                    {

                        SetSizeAkkurat(size);
                    }
                }
            }



            // Runs even when the size did not change; because it always sets a visible pen, it
            // also ends an outline highlight.
            UpdatePen();

        }

        private void SetSizeAkkurat(float size)
        {
            if (this.Node is GoBasicNode)
            {
                GoBasicNode myNode = this.Node as GoBasicNode;
                myNode.Shape.Size = new SizeF(size, size);
                // && binds tighter than ||, so each axis is checked on its own and either drifting
                // by more than 0.01 triggers the move.
                if (originX != null && Math.Abs(originX.Value - myNode.Location.X) > 0.01 ||
                    originY != null && Math.Abs(originY.Value - myNode.Location.Y) > 0.01)
                {
                    myNode.Location = new PointF((float)originX, (float)originY);
                }
            }
        }

        private void SetSizeSchnell(float size)
        {
            if (this.Node is GoBasicNode)
            {
                GoBasicNode myNode = this.Node as GoBasicNode;
                // Resizes only the shape around its current location, without checking the
                // recorded origin.
                myNode.Shape.SetSizeKeepingLocation(new SizeF(size, size));
            }
        }

        public bool LayoutChilds(GoObject childchanged)
        {
            bool didchange = false;


            // Reports no change when the view has a performance issue and the zoom is below the
            // shared limit; a null view always reports a change.
            if (m_view != null && m_view.HavePerformanceIssue && m_view.DocScale < DocScaleLimitForIgnoringDetails)
            {
                didchange = false;
            }
            else
            {
                didchange = true;
            }


            return didchange;
        }

        private void UpdatePen()
        {
            if (Node is GoBasicNode)
            {
                GoBasicNode node = Node as GoBasicNode;
                // 0.25-wide pen at high document scale, 1.0 otherwise.
                node.Pen = m_view.IsStateHighDocScale ? m_PenHighDocScale : m_PenStandard;
            }
        }

        private void UpdatePen(bool mitUmrandung)
        {
            if (Node is GoBasicNode)
            {
                GoBasicNode node = Node as GoBasicNode;

                // Removing the border is the highlight mark for nodes too small to enlarge.
                if (!mitUmrandung)
                {
                    node.Pen = emptyPen;
                    return;
                }

                node.Pen = m_view.IsStateHighDocScale ? m_PenHighDocScale : m_PenStandard;
            }
        }

        protected virtual Color GetFarbeAusEinstellungen()
        {
            return festeProdEinst.getKnotenFarbe(ElementtypNummer);
        }

        private float GetSizeStandard_VonEinstellungen()
        {
            return festeProdEinst.KnotenSize;

        }
        private float GetSizeStandard_HighDocScale()
        {
            // Quarter of the plain size, for example 8 becomes 2.
            return GetSizeStandard_VonEinstellungen() / 4;
        }

        
        /// <summary>
        /// Colouring settings from EvdaniaFeatureLayer take priority, and the fixed product
        /// setting is used when there are none.
        /// </summary>
        private float GetSizeEingefaerbt_VonEvdaniaFeatureLayer()
        {
            // Feature-layer colouring settings take priority; without them the fixed coloured size
            // applies.
            if (EvdaniaFeatureLayer.EinfaerbenEinstellungen != null)
            {
                return EvdaniaFeatureLayer.EinfaerbenEinstellungen.KnotenSize;
            }
            return festeProdEinst.KnotenSizeEingefaerbt;

        }

        private float GetSizeEingefaerbt_HighDocScale()
        {
            return GetSizeEingefaerbt_VonEvdaniaFeatureLayer() / 4;
        }


        protected Dictionary<string, DataRow> DictTooltipExtran
        {
            get
            {
                // Rebuilt for a new database; a duplicate NAME makes Dictionary.Add throw.
                if (_dictTooltipExtran == null || ViewerManager.Manager.AktuelleDatenbank != tooltipDB)
                {
                    _dictTooltipExtran = new Dictionary<string, DataRow>();

                    foreach (DataRow row in TooltipTypeExtran.Rows)
                    {
                        // Only after the loop is tooltipDB updated, so the table getter called in
                        // the loop still sees a stale database and reloads the table first.
                        _dictTooltipExtran.Add(row["NAME"].ToString(), row);
                    }

                    tooltipDB = ViewerManager.Manager.AktuelleDatenbank;
                }

                return _dictTooltipExtran;
            }
        }

        private DataTable TooltipTypeExtran
        {
            get
            {
                if (_dtTooltipExtran == null || ViewerManager.Manager.AktuelleDatenbank != tooltipDB)
                {
                    // Does not update tooltipDB itself; DictTooltipExtran does that after building
                    // its dictionary.
                    _dtTooltipExtran = ViewerManager.Manager.AktuelleDatenbank.DB.GetTableBySQL("SELECT NAME, WASSERSTAND, WASSERSTANDSOHLE FROM MAXWERTSCHACHT");
                }
                return _dtTooltipExtran;
            }
        }

        private DataTable TooltipTypeElseFilled
        {
            get
            {
                // Unlike the extran table, this getter records the database itself.
                if (_dtTooltipTypeElse == null || ViewerManager.Manager.AktuelleDatenbank != tooltipElseDB)
                {
                    _dtTooltipTypeElse = ViewerManager.Manager.AktuelleDatenbank.DB.GetTableBySQL("SELECT NAME, DECKELHOEHE, SOHLHOEHE FROM SCHACHT");
                    tooltipElseDB = ViewerManager.Manager.AktuelleDatenbank;
                }
                return _dtTooltipTypeElse;
            }
        }

        protected Dictionary<string, DataRow> DictTooltipElse
        {
            get
            {
                if (_dictTooltipElse == null || ViewerManager.Manager.AktuelleDatenbank != tooltipElseDB)
                {
                    _dictTooltipElse = new Dictionary<string, DataRow>();

                    foreach (DataRow row in TooltipTypeElseFilled.Rows)
                    {
                        var key = row["NAME"].ToString();
                        // Rows with empty names are skipped, but duplicate non-empty names still
                        // make Add throw.
                        if (string.IsNullOrEmpty(key))
                            continue;
                        _dictTooltipElse.Add(key, row);
                    }

                    tooltipElseDB = ViewerManager.Manager.AktuelleDatenbank;
                }

                return _dictTooltipElse;
            }
        }

        public List<IEvdaniaNetzansichtLSLink> ListIthwLinks
        {
            get
            {
                var result = new List<IEvdaniaNetzansichtLSLink>();
                // Builds a new list on every read, keeping only links that implement the link
                // interface.
                foreach (GoLabeledLink link in Node.Links)
                {
                    if (link is IEvdaniaNetzansichtLSLink)
                    {
                        result.Add(link as IEvdaniaNetzansichtLSLink);
                    }
                }
                return result;
            }
        }

        public bool IsNodeEqual(IEvdaniaNetzansichtLSNode otherNode)
        {
            // Reference equality: only the same wrapper counts as equal.
            return (this == otherNode);
        }

        private void SetHighlight_On()
        {
            if (Highlight)
                return;
            // The timer is created once and reused for later highlights.
            if (m_Timer == null)
            {
                m_Timer = new Timer { Interval = 1000 };
                m_Timer.Tick += new EventHandler(timer_Tick);

            }

            // A new highlight restarts the tick count, so its three-tick cycle starts over.
            m_TimeCounter = 0;
            m_Timer.Start();
            // Selection handles are removed so they do not hide the enlarged or unbordered node.
            m_view.Selection.RemoveAllSelectionHandles();
            Highlight = true;
        }

        private void SetHighlight_Off()
        {
            if (!Highlight)
                return;
            Highlight = false;
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // The first tick, after about one second, ends the highlight; later ticks only count.
            m_TimeCounter += 1;
            SetHighlight_Off();

            // On the third tick, about three seconds in, colouring is restored and the timer
            // stops.
            if (m_TimeCounter > 2)
            {
                // Colouring is not restored while the database has colouring switched off.
                if (m_IsEingefaerbtVorHighlight && !ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff)
                {
                    SwitchOn_Einfaerbung();
                }

                if (m_Timer != null)
                    m_Timer.Stop();
            }
        }

        public void HandleHighlightningInNetzansicht(bool doHighlight)
        {
            if (doHighlight)
            {
                // A coloured node loses its colour during the highlight, so the highlight size
                // follows the plain size rules.
                if (m_istEingefaerbt)
                {
                    // Only ever set to true here; the timer reads it to decide whether to restore
                    // colouring.
                    m_IsEingefaerbtVorHighlight = m_istEingefaerbt;
                    SwitchOff_Einfaerbung(false);
                }
                SetHighlight_On();
            }
            else
            {
                SetHighlight_Off();
            }
        }

        private bool Highlight
        {
            get
            {
                bool isHighligted;
                // Nodes whose standard size is above 1.0 are highlighted by doubling their size;
                // smaller ones by removing their border.
                float currentStdSize = GetCurrentStandardSize();
                if (currentStdSize > 1.0)
                {
                    isHighligted = this.IsHighlighted_basedOnSize();
                }
                else
                {
                    isHighligted = this.IsHighlighted_basedOnUmrandung();
                }
                return isHighligted;
            }
            set
            {
                float currentStdSize = GetCurrentStandardSize();
                if (currentStdSize > 1.0)
                {
                    this.SetHighligted_switchingSize(value, currentStdSize);
                }
                else
                {
                    this.SetHighligted_switchingUmrandung(value);
                }
            }
        }

        private void SetHighligted_switchingSize(bool value, float stdSize)
        {
            float size;
            if (value)
            {
                // For example, a standard size of 8 becomes 16 while highlighted.
                size = stdSize * 2;
            }
            else
            {
                size = stdSize;
            }
            this.SetSize(size);
        }

        private void SetHighligted_switchingUmrandung(bool setHighligtOn)
        {
            bool mitUmrandung;
            if (setHighligtOn)
            {
                // Highlight on means no border, so the flag is inverted before it goes to
                // UpdatePen.
                mitUmrandung = false;
            }
            else
            {
                mitUmrandung = true;
            }
            this.UpdatePen(mitUmrandung);
        }

        private bool IsHighlighted_basedOnSize()
        {
            bool isHighlighted = false;
            if (Node is GoBasicNode)
            {
                GoBasicNode myNode = Node as GoBasicNode;
                float highlightedSize = GetCurrentStandardSize() * 2;
                // Counts as highlighted when the width is within 0.01 of twice the current
                // standard size.
                isHighlighted = (Math.Abs(myNode.Shape.Size.Width - highlightedSize) < 0.01);
            }
            return isHighlighted;
        }

        private bool IsHighlighted_basedOnUmrandung()
        {
            bool isHighlighted = false;
            if (Node is GoBasicNode)
            {
                GoBasicNode myNode = Node as GoBasicNode;
                // Reference comparison with the shared empty pen assigned by UpdatePen(false).
                if (myNode.Pen == emptyPen)
                {
                    isHighlighted = true;
                }
            }
            return isHighlighted;
        }
        #endregion

        /// <summary>
        /// Database each static tooltip cache was built for; a different current database makes the
        /// getters reload.
        /// </summary>
        private static DatenbankManager tooltipDB = null;
        private static DatenbankManager tooltipElseDB = null;
    }


    /// <summary>
    /// Snapshot of one found path: node names from start to end and the names of the edges between
    /// them.
    /// </summary>
    public struct Netzpfad
    {
        public Netzpfad(List<string> listeKnoten, List<string> listeKanten)
        {
            this.listeKnoten = listeKnoten;
            this.listeKanten = listeKanten;
        }
        public List<String> listeKnoten;
        public List<String> listeKanten;
    }
}
