/*
 * Shows a network edge as a labeled GoDiagram link that carries an element kind, a name, a type
 * number and a context menu handler. Init runs the virtual InitPens and InitBasics hooks, applies
 * the default color, builds the menu, applies any edge color stored in the current database and
 * sets the tooltip. Coloring moves through SetColor, ResetColor and the SwitchOff/SwitchOn pair,
 * which keep PenColorOld and the colored flag in step and tell the Netzansicht before and after
 * each pen color change. Pen width depends on that flag and on the view's high-doc-scale state.
 * Highlighting starts a one-second timer that clears the highlight and later restores a coloring
 * that was switched off for it.
 */
namespace Evdania.Viewer.Core
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Xml;
    using Evdania.Basestructures;
    using Evdania.Extran.Database;
    using Evdania.Gui.Controls;
    using Evdania.Viewer.Core.Properties;
    using Northwoods.Go;

    /// <summary>
    /// Link im Diagram
    /// </summary>
    public class DiagramLink : GoLabeledLink, IEvdaniaNetzElementEinfaerbbar, IEvdaniaNetzElement,
        IEvdaniaNetzansichtLSLink, IDiagramVisibleElement
    {
        #region attribute

        /// <summary>Feste produktabhängige Einstellung Knoten Größe</summary>
        protected readonly FesteProduktabhaengeEinstellung festeProdEinst;

        /// <summary>Element Art</summary>
        protected readonly string m_Art;

        /// <summary>Elementname</summary>
        protected readonly string m_Name;
        /// <summary>
        /// Type number passed to DiagramMenuHandler, which keeps only the info entries with this
        /// number; IstRohr also compares against it.
        /// </summary>
        protected readonly int m_ElementtypNummer;

        /// <summary>MenueHandler für dieses Element</summary>
        private DiagramMenuHandler menu;

        /// <summary>Standard-Tooltiptext wenn maus auf Element ist.</summary>
        protected string stdTooltipText;

        /// <summary>alte PenColor</summary>
        private Color PenColorOld;

        /// <summary>
        /// Color that SetHighlightCm_On assigns; SetHighlightCm_Off only clears a highlight whose
        /// pen has exactly this color.
        /// </summary>
        protected readonly Color m_HightlightPenColor_Cm = Color.LightBlue;

        /// <summary>
        /// Only SetPenWidthAndStyle writes this flag, so it records whether the last width came
        /// from the colored settings; SwitchOff_Einfaerbung does nothing while it is false.
        /// </summary>
        private bool m_istEingefaerbt;

        /// <summary>Netzansicht, in der die Kante dargestellt wird</summary>
        protected readonly NetzansichtView m_view;

        /// <summary>Darstellung der Pfeillänge</summary>
        protected Pfeildarstellung _pfeildarstellung;

        /// <summary>Einfärbung vorübergehend ausgeschaltet</summary>
        private bool m_isEinfaerbungTempOff;
        /// <summary>
        /// Created on the first highlight and reused afterwards, so the Tick handler is attached
        /// only once.
        /// </summary>
        private Timer m_Timer;
        /// <summary>
        /// Set to true only when a highlight starts on a colored link; on the third tick the timer
        /// uses it to restore that coloring.
        /// </summary>
        private bool m_IsEingefaerbtVorHighlight;
        /// <summary>
        /// Counts timer ticks since the last highlight start and is reset to 0 there.
        /// </summary>
        private int m_TimeCounter;

        /// <summary>
        /// Gets or sets register(query only)
        /// </summary>
        public string Art
        {
            get { return this.m_Art; }
        }

        /// <summary>
        /// Gets or sets register(query only)
        /// </summary>
        public string Name
        {
            get { return this.m_Name; }
        }

        public int ElementtypNummer
        {
            get { return this.m_ElementtypNummer; }
        }

        /// <summary>
        /// Gets or sets register(query only)
        /// </summary>
        public DiagramMenuHandler MenueHandler
        {
            get
            {
                return this.menu;
            }
        }

        /// <summary>Standard Tooltiptext wenn maus auf Element ist.</summary>
        public string StandardTooltipText
        {
            get { return stdTooltipText; }
        }

        #endregion attribute

        /// <summary>
        /// Initialisiert eine neue Instanz des <see cref="DiagramLink"/> Klasse.
        /// </summary>
        /// <param name="view">
        /// Referenz auf Diagramm Ansicht.
        /// </param>
        /// <param name="elementtypNummer">der Nummernsystem Viewer (siehe HelperClass.ELEM_..)</param>
        /// <param name="art">
        /// Element der Art.
        /// </param>
        /// <param name="name">
        /// Elementname.
        /// </param>
        public DiagramLink(
         NetzansichtView view,
         int elementtypNummer,
         string art,
         string name)
        {
            this.m_Art = art;
            this.m_Name = name;
            this.m_view = view;
            this.festeProdEinst = view.FesteEinstellungen;
            this.m_ElementtypNummer = elementtypNummer;
        }

        /// <summary>
        /// InitPens and InitBasics run before ResetColor, so the default color and width are
        /// applied on top of what the hooks set; the menu is built after the pens.
        /// </summary>
        internal void Init(List<XmlNode> diagramme, List<MenuInfoNode> infos)
        {
            // Farbstifte, Schrift etc. initialisieren
            InitPens();
            InitBasics();
            // Besides setting the default color and standard width, ResetColor stores the
            // resulting color in PenColorOld.
            ResetColor();

            // Kontextmenü für die Kante definieren
            this.menu = new DiagramMenuHandler(this.m_ElementtypNummer, this.m_Name, diagramme, infos);

            // A stored color for this edge name overrides the default and switches to colored
            // widths. PenColor is assigned directly here, not through SetColor, so the Netzansicht
            // is not told about this change.
            if (ViewerManager.Manager.AktuelleDatenbank.DictKantenFarbe.ContainsKey(this.m_Name))
            {
                PenColor = ViewerManager.Manager.AktuelleDatenbank.DictKantenFarbe[this.m_Name].GetColor();
                SetPenWidthAndStyle(true);
            }

            // Tooltiptext
            UpdateTooltipText();
        }

        /// <summary>Basics initialisation</summary>
        protected virtual void InitBasics()
        {
        }

        /// <summary>Initialize pens</summary>
        protected virtual void InitPens()
        {
        }

        /// <summary>
        /// Aktualisiert den Tooltiptext.
        /// </summary>
        protected virtual void UpdateTooltipText()
        {
            // With kind "X" and name "N1" the tooltip reads "X: N1"; subclasses can override this
            // method to build a richer text.
            this.stdTooltipText = this.m_Art + ": " + this.m_Name;
            ToolTipText = this.stdTooltipText;
        }

        public void ResetMenueHandler(
            List<XmlNode> diagramme,
            List<MenuInfoNode> infos)
        {
            // The type number stays the same, so the new handler filters the new info list the
            // same way as the old one.
            this.menu = new DiagramMenuHandler(this.m_ElementtypNummer, this.m_Name, diagramme, infos);
        }

        /// <summary>Set label text</summary>
        /// <param name="fontKante">Stil der Kantenbeschriftung</param>
        internal void SetLabeltext(Font fontKante)
        {
            // Each call replaces the label with a new GoText showing the element name in the given
            // font.
            this.MidLabel = new GoText
            {
                Text = this.m_Name,
                Font = fontKante,
                TextColor = Color.DimGray
            };

            SetTextcolor();
        }

        /// <summary>Do things that come from user settings for new view</summary>
        public virtual void UpdateKantenDisplayOptions()
        {
        }

        /// <summary>Setze Textcolor</summary>
        private void SetTextcolor()
        {
            // Links that have no middle label are skipped.
            if (this.MidLabel != null)
            {
                (this.MidLabel as GoText).TextColor = Color.DimGray;
            }
        }

        /// <summary>Set a link to default color and tooltiptext</summary>
        public void ResetColor()
        {
            // altes anzeigen halten
            ResetColorInNetzansicht();
            // After a reset PenColorOld holds the default color, not a previous coloring.
            this.PenColorOld = this.PenColor;
        }

        /// <summary>
        /// Restores the color from GetFarbeVonEinstellungen. Only when the color actually changes
        /// is the Netzansicht told that the old color is given up (before the change) and the new
        /// one received (after it). Width and text color are reset in both cases.
        /// </summary>
        private void ResetColorInNetzansicht()
        {
            Color reset = GetFarbeVonEinstellungen();
            if (this.PenColor != reset)
            {
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    // filter anziegen bleibt
                    ViewerManager.Manager.Netzansicht.InfoFarbeAufgegeben(this);
                }

                this.PenColor = reset;
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    ViewerManager.Manager.Netzansicht.InfoFarbeErhalten(this);
                }
            }

            // Passing false selects the standard width and clears m_istEingefaerbt.
            SetPenWidthAndStyle(false);
            SetTextcolor();
        }

        /// <summary>Setzt Farbe von eingefärbten Element</summary>
        /// <param name="farbe">Die Farbe</param>
        public void SetColor(Color farbe)
        {
            // Same notification order as the reset: give up the old color, change PenColor, then
            // report the new color. Nothing is reported when the color is unchanged.
            if (PenColor != farbe)
            {
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    // Filterbereich
                    ViewerManager.Manager.Netzansicht.InfoFarbeAufgegeben(this);
                }

                PenColor = farbe;
                if (ViewerManager.Manager.Netzansicht != null)
                {
                    // Übernehme Tooltip für die Strangart
                    ViewerManager.Manager.Netzansicht.InfoFarbeErhalten(this);
                }
            }

            // Passing true selects the colored width and marks the link as colored, even when the
            // color was unchanged.
            SetPenWidthAndStyle(true);
            SetTextcolor();
        }

        /// <summary>
        /// With suppressChangeInNetzansicht only the current color is saved; the link keeps its
        /// color and the temp-off flag stays false, so SwitchOn_Einfaerbung will not restore
        /// anything for this call.
        /// </summary>
        public void SwitchOff_Einfaerbung(bool suppressChangeInNetzansicht)
        {
            if (!m_istEingefaerbt)
            {
                return;
            }

            this.PenColorOld = this.PenColor;
            if (!suppressChangeInNetzansicht)
            {
                // The flag is set before the reset. The reset clears m_istEingefaerbt, so a second
                // SwitchOff returns early and cannot overwrite PenColorOld with the default color.
                this.m_isEinfaerbungTempOff = true;
                ResetColorInNetzansicht();
            }
        }

        public void SwitchOn_Einfaerbung()
        {
            if (m_isEinfaerbungTempOff)
            {
                this.m_isEinfaerbungTempOff = false;
                // Restoring through SetColor notifies the Netzansicht again and brings back the
                // colored width.
                SetColor(this.PenColorOld);
            }
        }

        /// <summary>
        /// Setze die Einstellungen entsprechen der Displayoptionen
        /// </summary>
        public void SwitchOff_DisplayStateHighDocScale()
        {
            // The width is recomputed from the current colored flag and the view's current
            // IsStateHighDocScale value.
            SetPenWidthAndStyle(m_istEingefaerbt);

            if (_pfeildarstellung != null)
            {
                // Arrow sizes return to the standard values from the Pfeildarstellung; links
                // without one keep their arrows as they are.
                ToArrowLength = _pfeildarstellung.ArrowLengthStandard;
                ToArrowShaftLength = _pfeildarstellung.ArrowShaftLengthStandard;
                ToArrowWidth = _pfeildarstellung.ArrowWidthStandard;
            }
        }

        /// <summary>
        /// Setze Einstellungen entsprechend der Displayoptionen
        /// </summary>
        /// <param name="suppressChangeInNetzansicht">Aktualisierung der Anzeige verhindern.</param>
        public void SwitchOn_DisplayStateHighDocScale(bool suppressChangeInNetzansicht)
        {
            // With suppression nothing changes, not even the width.
            if (suppressChangeInNetzansicht)
            {
                return;
            }

            SetPenWidthAndStyle(m_istEingefaerbt);

            if (_pfeildarstellung != null)
            {
                ToArrow = false;
                ToArrowLength = _pfeildarstellung.ArrowLengthHighDocScale;
                ToArrowShaftLength = _pfeildarstellung.ArrowShaftLengthHighDocScale;
                ToArrowWidth = _pfeildarstellung.ArrowWidthHighDocScale;
                // The arrow ends up shown even if it was hidden before this call.
                ToArrow = true;
            }
        }

        /// <summary>Gibt das Popup menu in diagram</summary>
        /// <param name="view">Überzeichnungsansicht</param>
        /// <returns>Kantenpopupmenü</returns>
        public override GoContextMenu GetContextMenu(GoView view)
        {
            return this.menu.GetContextMenu(view);
        }

        /// <summary>
        /// Suchen nach ein diagramm Link mit gleichen name
        /// </summary>
        /// <param name="name">Suchen name.</param>
        /// <param name="document">Goview.Document</param>
        /// <returns>Gefundene link</returns>
        public static DiagramLink FindLink(string name, GoDocument document)
        {
            // Linear scan of the document that returns the first DiagramLink with a matching name,
            // or null when there is none.
            foreach (GoObject diagObj in document)
            {
                if (diagObj is DiagramLink && (diagObj as DiagramLink).Name == name)
                {
                    return diagObj as DiagramLink;
                }
            }

            return null;
        }

        /// <summary>Suche in Documente eine GoObjekt mit gegeben name</summary>
        /// <param name="name">Der Suchen name</param>
        /// <param name="document"> Die defaultDiagramme </param>
        /// <returns>Gefundene Objekt</returns>
        public static GoObject FindGoObject(string name, GoDocument document)
        {
            // Only links are searched, so any other object with this name is not found.
            return FindLink(name, document);
        }

        public string GetNetzElementToolTip(GoView view)
        {
            return GetToolTip(view);
        }

        public void SetNetzElementToolTip(string tooltipText)
        {
            ToolTipText = tooltipText;
        }

        public void ResetTooptip()
        {
            UpdateTooltipText();
        }

        /// <summary>
        /// Hidlft um Koordinaten für seitliche Pfeillegende zu bestimmen
        /// </summary>
        /// <param name="dDistanz">Vom Mittelpunkt aus die L&#228;nge des senkr. Strechenzug zum
        /// Zielpunkt</param>
        /// <param name="bRight">Soll die Linie auf der rechten seite der Haltung enden?
        /// True (cw) or false (ccw)</param>
        /// <returns>
        /// The <see cref="PointF"/>.
        /// </returns>
        protected PointF GetKoordinateSenkrechtAufMittelpunkt(double dDistanz, bool bRight)
        {
            // Stays at (0,0) when either end has no port or no port object.
            PointF ptSeitlich = new PointF();

            if (this.FromPort != null && this.FromPort.GoObject != null
                && this.ToPort != null && this.ToPort.GoObject != null)
            {
                double dAx = this.FromPort.GoObject.Location.X;
                double dAy = this.FromPort.GoObject.Location.Y;
                double dEx = this.ToPort.GoObject.Location.X;
                double dEy = this.ToPort.GoObject.Location.Y;

                // Uses the Location of the two port objects as the start point (A) and end point
                // (E) of the edge.
                ptSeitlich = HelperClass.CalcKoordinateSenkrechtAufHaltungsMittelpunkt(dDistanz, bRight, dAx, dEx, dAy, dEy);
            }

            return ptSeitlich;
        }

        /// <summary>Einstellungen setzen: Darstellung Kanten (Linie)</summary>
        /// <param name="einfaerben">Kantenvorgabe von manueller Einfärbung aus
        ///                          Viewer (true) oder Evdania.FeatureLayer(false)</param>
        private void SetPenWidthAndStyle(bool einfaerben)
        {
            this.m_istEingefaerbt = einfaerben;

            float width;

            // There are four cases: colored or standard width, each divided by 3 in high doc
            // scale. For example, a KanteWidth of 3 gives 3 normally and 1 in high doc scale.
            if (einfaerben)
            {
                if (m_view.IsStateHighDocScale)
                {
                    width = GetPenWidthEingefaerbt_HighDocScale();
                }
                else
                {
                    width = GetPenWidthEingefaerbt_VonEvdaniaFeatureLayer();
                }
            }
            else if (m_view.IsStateHighDocScale)
            {
                width = GetPenWidthStandard_HighDocScale();
            }
            else
            {
                width = GetPenWidthStandard_VonEinstellungen();
            }

            // Setze Penwidth
            if (Math.Abs(width - this.PenWidth) > 0.01)
            {
                this.PenWidth = width;
            }
        }

        /// <summary>
        /// Default color used by ResetColorInNetzansicht; subclasses override it.
        /// </summary>
        protected virtual Color GetFarbeVonEinstellungen()
        {
            return Color.Black;
        }

        /// <summary>
        /// Die Kantenbreite soll festgelegt werden
        /// </summary>
        private float GetPenWidthStandard_VonEinstellungen()
        {
            return festeProdEinst.KanteWidth;
        }

        /// <summary>
        /// Die Kantenbreite soll festgelegt werden
        /// </summary>
        private float GetPenWidthEingefaerbt_VonEvdaniaFeatureLayer()
        {
            return Evdania.Gis.UI.EvdaniaFeatureLayer.EinfaerbenEinstellungen.KanteWidth;
        }

        private float GetPenWidthStandard_HighDocScale()
        {
            return GetPenWidthStandard_VonEinstellungen() / 3.0f;
        }

        private float GetPenWidthEingefaerbt_HighDocScale()
        {
            return GetPenWidthEingefaerbt_VonEvdaniaFeatureLayer() / 3.0f;
        }

        public IEvdaniaNetzansichtLSNode FromEvdaniaNode
        {
            get
            {
                // Null when the source node is not an IViewerNode or its NodeDaten does not
                // implement the interface.
                IViewerNode from = this.FromNode as IViewerNode;
                return from?.NodeDaten as IEvdaniaNetzansichtLSNode;
            }
        }

        public IEvdaniaNetzansichtLSNode ToEvdaniaNode
        {
            get
            {
                IViewerNode to = this.ToNode as IViewerNode;
                return to?.NodeDaten as IEvdaniaNetzansichtLSNode;
            }
        }

        public bool IstRohr
        {
            get
            {
                // True only for the ELEM_ROHR type number.
                if (this.ElementtypNummer == ElementtypNummer_ViewerExtensions.ELEM_ROHR)
                {
                    return true;
                }

                return false;
            }
        }

        public bool IsLinkEqual(IEvdaniaNetzansichtLSLink otherLink)
        {
            // Reference comparison: a different link object with the same name counts as unequal.
            return this == otherLink;
        }

        private void SetHighlightCm_On()
        {
            // A link that is already highlighted returns here without restarting the timer or
            // resetting the counter.
            if (Highlight)
            {
                return;
            }

            if (m_Timer == null)
            {
                m_Timer = new Timer();
                m_Timer.Interval = 1000; // 1s
                m_Timer.Tick += timer_Tick;
            }

            m_TimeCounter = 0;
            m_Timer.Start();

            HighlightPenColor = m_HightlightPenColor_Cm;
            Highlight = true;
        }

        private void SetHighlightCm_Off()
        {
            // Leaves highlights with any other pen color in place, and does nothing when there is
            // no highlight.
            if (HighlightPenColor != m_HightlightPenColor_Cm || !Highlight)
            {
                return;
            }

            Highlight = false;
        }

        private void timer_Tick(Object sender, EventArgs e)
        {
            m_TimeCounter++;

            // The first tick, about 1 s after the start, already clears the highlight; later calls
            // return early.
            SetHighlightCm_Off();
            // On the third tick (counter 3) the coloring is restored, but only if the link was
            // colored before the highlight and the database has not switched coloring off
            // temporarily; then the timer stops.
            if (m_TimeCounter > 2)
            {
                if (m_IsEingefaerbtVorHighlight && !ViewerManager.Manager.AktuelleDatenbank.IsEinfaerbungTempOff)
                {
                    SwitchOn_Einfaerbung();
                }

                if (m_Timer != null)
                {
                    m_Timer.Stop();
                }
            }
        }

        public void HandleHighlightningInNetzansicht(bool doHighlight)
        {
            if (doHighlight)
            {
                // The coloring is switched off, with a Netzansicht update, before the highlight is
                // set, and the saved color comes back through the timer.
                if (m_istEingefaerbt)
                {
                    m_IsEingefaerbtVorHighlight = m_istEingefaerbt;
                    SwitchOff_Einfaerbung(false);
                }
                SetHighlightCm_On();
            }
            else
            {
                // Only the highlight is cleared here; a switched-off coloring returns only through
                // the timer.
                SetHighlightCm_Off();
            }
        }
    }
}
