/*
 * Draws an edge of the Hochkantansicht and derives its tooltip, colour, dash style and optional
 * icon from database lookups. The constructor creates three helpers. Their static caches are
 * rebuilt whenever the current database changes, and they map element names to rows.
 * UpdateTooltipText, GetFarbeVonEinstellungen and GetLinientyp_VonEinstellungen look up m_Name in
 * those caches to add flow or profile sizes, a colour for the sewer type and a dash style for the
 * planning status. UpdateKantenDisplayOptions places a symbol on every Art other than "Haltung".
 * The static SelectList, DeSelect and DeSelectList methods find edges by name in a GoView document
 * and turn the black longitudinal-section highlight on or off.
 */
namespace Evdania.Viewer.Core
{
    using Evdania.Gui.Controls;
    using Northwoods.Go;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using ViewerInterface;

    /// <summary>
    ///     Stellt eine Kante in der Hochkantansicht dar.
    /// </summary>
    public class DiagramLinkHV : DiagramLink
    {
        #region Fields

        /// <summary>
        /// Highlight colour used only while the edge is marked for a longitudinal section;
        /// SetHighlightForLaengsschnitt_Off switches back to m_HightlightPenColor_Cm.
        /// </summary>
        private readonly Color m_HightlightPenColor_Ls = Color.Black;

        /// <summary>
        ///     Der Helper-Dienst für die benötigten Kanalart-Informationen des <see cref="DiagramLink" />.
        /// </summary>
        private readonly DiagramLinkHelperKanalart m_dataHelperKanalart;

        /// <summary>
        ///     Der Helper-Dienst für die benötigten Planungsstatus-Informationen des <see cref="DiagramLink" />.
        /// </summary>
        private readonly DiagramLinkHelperPlanungsstatus m_dataHelperPlanungsstatus;

        /// <summary>
        ///     Der Helper-Dienst für die benötigten ToolTip-Informationen des <see cref="DiagramLink" />.
        /// </summary>
        private readonly DiagramLinkHelperTooltip m_dataHelperTooltip;

        /// <summary>
        ///     Icon für Anzeige von speziellen Transportelementen (Pumpe/WehrFeld/Schieber/Grundseitenauslass/Q-Regler/H-Regler)
        /// </summary>
        private GoIconicNode m_spezTransportelementIcon;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        ///     Erstellt eine neue Instanz der <see cref="DiagramLinkHV" />-Klasse.
        /// </summary>
        /// <param name="view">
        ///     Der <see cref="NetzansichtView" />, in dem das <see cref="DiagramLinkHV" /> dargestellt werden
        ///     soll.
        /// </param>
        /// <param name="elementtypNummer">
        ///     Die Element-Typ-Nummer des Elements, das in <see cref="DiagramLinkHV" /> dargestellt werden
        ///     soll.
        /// </param>
        /// <param name="art">
        ///     Die <see cref="Art" />, die in <see cref="DiagramLink" /> dargestellt werden soll.
        /// </param>
        /// <param name="name">
        ///     Der <see cref="Name" />, der in <see cref="DiagramLink" /> dargestellt werden soll.
        /// </param>
        public DiagramLinkHV(NetzansichtView view, int elementtypNummer, string art, string name) : base(view, elementtypNummer, art, name)
        {
            // The helpers share static caches, so every edge reuses one query result per current
            // database; no query runs until a dictionary is first read.
            this.m_dataHelperKanalart = new DiagramLinkHelperKanalart();
            this.m_dataHelperTooltip = new DiagramLinkHelperTooltip();
            this.m_dataHelperPlanungsstatus = new DiagramLinkHelperPlanungsstatus();

            // Supplies the arrow length, shaft length and width that InitBasics applies (2.5, 2.5
            // and 1.5 as standard values).
            _pfeildarstellung = new PfeildarstellungHV();
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Aktualisiert den ToolTip-Text vollständig.<br />
        /// </summary>
        protected override void UpdateTooltipText()
        {
            // The tooltip always starts with Art and Name, e.g. "Haltung: H1"; the later steps
            // only append lines to it.
            this.stdTooltipText = this.m_Art + ": " + this.m_Name;

            // Any exception in the lookups below is swallowed, including a name missing from the
            // EXTRAN dictionary; the tooltip then keeps the text built so far.
            try
            {
                // A tooltip configured in the current mode for this edge type takes precedence;
                // the database fallbacks run only when there is none.
                Tooltip tip = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.GetTooltip(TooltipElementArt.Kante, this.m_ElementtypNummer);

                if (tip != null)
                {
                    var s2 = tip.String(this.m_Name);
                    if (!string.IsNullOrEmpty(s2))
                    {
                        this.stdTooltipText = this.stdTooltipText + "\n" + s2;
                    }
                }
                else if (!this.IsSpeziellesTransportelement)
                {
                    // In EXTRAN mode DURCHFLUSS comes from MAXWERTHALTUNGEN and is shown with
                    // three decimals, e.g. 0.12345 becomes "0.123 cbm/s" in an English culture.
                    if (ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname.Equals("EXTRAN"))
                    {
                        double d;
                        if (double.TryParse(this.m_dataHelperTooltip.DictTooltipExtran[this.m_Name]["DURCHFLUSS"].ToString(), out d))
                        {
                            this.stdTooltipText += "\n  " + d.ToString("N03") + " cbm/s";
                        }
                    }
                    else
                    {
                        // Other modes read pipe geometry from ROHR, where GEOM1 and GEOM2 are
                        // GEOMETRIE1 and GEOMETRIE2 multiplied by 1000.
                        if (this.m_dataHelperTooltip.DictTooltipElse.ContainsKey(this.m_Name))
                        {
                            var row = this.m_dataHelperTooltip.DictTooltipElse[this.m_Name];
                            var profiltyp = 0;
                            int.TryParse(row["PROFILTYP"].ToString(), out profiltyp);
                            // Profile type 1 shows only GEOM1 after the Durchmesser_AbkFuerTooltip
                            // text; an unparsable PROFILTYP stays 0 and takes the two-value
                            // branch.
                            if (profiltyp == 1)
                            {
                                double d;
                                if (double.TryParse(row["GEOM1"].ToString(), out d))
                                {
                                    this.stdTooltipText += "\n  " + Evdania.Viewer.Core.Properties.Resources.Durchmesser_AbkFuerTooltip + "\t" + d.ToString("N00");
                                }
                            }
                            else
                            {
                                // Both values are needed, e.g. GEOM1 1200 and GEOM2 800 give
                                // "1,200 / 800" in an English culture; if either fails to parse,
                                // nothing is appended.
                                double d1;
                                double d2;
                                if (double.TryParse(row["GEOM1"].ToString(), out d1) && double.TryParse(row["GEOM2"].ToString(), out d2))
                                {
                                    this.stdTooltipText += "\n  " + d1.ToString("N00") + " / " + d2.ToString("N00");
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // This runs even after an exception, so ToolTipText always gets at least the Art
                // and Name line.
                this.ToolTipText = this.stdTooltipText;
            }
        }

        /// <summary>
        ///     Gibt an, ob es sich bei der Kante um ein spezielles Transportelement handelt.
        /// </summary>
        private bool IsSpeziellesTransportelement
        {
            get
            {
                // Any Art other than exactly "Haltung" (case-sensitive) counts as special,
                // including values that GetImageIndexForSpeziellesTransportArt does not map.
                return !this.m_Art.Equals("Haltung");
            }
        }

        /// <summary>
        ///     Gibt den Index des zur Art passenden Symbols zurück.<br />
        /// </summary>
        /// <returns>-1, wenn das Element keine passende Art hat. Andernfalls einen Wert, der dem Index im imageList-Collection entspricht.</returns>
        private int GetImageIndexForSpeziellesTransportArt()
        {
            // The index selects an image in the view's imageListTransportelement, so this order
            // must match that list; e.g. "Schieber" gives 2, and an unknown Art stays -1 and gets
            // no icon.
            var index = -1;
            if (this.m_Art.Equals("Pumpe"))
            {
                index = 0;
            }
            else if (this.m_Art.Equals("Wehr"))
            {
                index = 1;
            }
            else if (this.m_Art.Equals("Schieber"))
            {
                index = 2;
            }
            else if (this.m_Art.Equals("GS-Auslass"))
            {
                index = 3;
            }
            else if (this.m_Art.Equals("Q-Regler"))
            {
                index = 4;
            }
            else if (this.m_Art.Equals("H-Regler"))
            {
                index = 5;
            }
            else if (this.m_Art.Equals("Drossel"))
            {
                index = 6;
            }

            return index;
        }

        /// <summary>
        ///     Aktualisiert die NetzDisplayOptions für die Kante.
        /// </summary>
        public override void UpdateKantenDisplayOptions()
        {
            // Only special elements are affected; "Haltung" edges are left unchanged.
            if (this.IsSpeziellesTransportelement)
            {
                // Removing the previous icon first lets repeated calls avoid stacking icons, and
                // it also clears the icon when ShowSymbolSpezTransportElem has been switched off.
                if (this.Contains(this.m_spezTransportelementIcon))
                {
                    this.Remove(this.m_spezTransportelementIcon);
                }

                if (this.prodEinst.ShowSymbolSpezTransportElem)
                {
                    var imageIndex = this.GetImageIndexForSpeziellesTransportArt();
                    if (imageIndex > -1)
                    {
                        // Symbol-Node
                        this.m_spezTransportelementIcon = new GoIconicNode();
                        // The icon becomes a child of the edge. It is sized to the view's
                        // KnotenSize, has its label hidden and cannot be selected on its own.
                        this.m_spezTransportelementIcon.Initialize(this.m_view.imageListTransportelement, imageIndex, this.Name);

                        var iconSize = this.m_view.Einstellungen.KnotenSize;
                        this.m_spezTransportelementIcon.Size = new SizeF(iconSize, iconSize);
                        this.m_spezTransportelementIcon.Label.Visible = false;
                        this.m_spezTransportelementIcon.Selectable = false;
                        this.Add(this.m_spezTransportelementIcon);

                        // The position is set after Add, using the base helper with offset 0.0
                        // relative to the edge midpoint.
                        var loc = this.GetKoordinateSenkrechtAufMittelpunkt(0.0, true);
                        this.m_spezTransportelementIcon.Location = loc;
                    }
                }
            }
        }

        protected override Color GetFarbeVonEinstellungen()
        {
            // Non-pipe edges keep the colour for an empty Kanalart key.
            var new_color = this.prodEinst.getKantenFarbe(this.IstRohr, "");

            if (this.IstRohr)
            {
                var kanalart_string = "";
                // KANALART codes 0, 1 and 2 map to Mischwasser, Regenwasser and Schmutzwasser, so
                // code "1" requests the Regenwasser colour; any other code, or a name missing from
                // ROHR, keeps the empty key.
                if (this.m_dataHelperKanalart.DictKanalart.ContainsKey(this.m_Name))
                {
                    switch (this.m_dataHelperKanalart.DictKanalart[this.m_Name]["KANALART"].ToString().ToString())
                    {
                        case "0":
                            kanalart_string = "Mischwasser";
                            break;
                        case "1":
                            kanalart_string = "Regenwasser";
                            break;
                        case "2":
                            kanalart_string = "Schmutzwasser";
                            break;
                    }
                }

                new_color = this.prodEinst.getKantenFarbe(this.IstRohr, kanalart_string);
            }

            return new_color;
        }

        #endregion

        #region Methods

        /// <summary>
        ///     Selektiert alle Elemente der Liste.
        /// </summary>
        /// <param name="liste">Die Liste.</param>
        /// <param name="view">Die View.</param>
        public static void SelectList(List<string> liste, GoView view)
        {
            // Names with no matching edge, or whose link is not a DiagramLinkHV, are skipped.
            foreach (var name in liste)
            {
                var link = DiagramLink.FindLink(name, view.Document) as DiagramLinkHV;
                if (link != null)
                {
                    link.SetHighlightForLaengsschnitt_On();
                }
            }
        }

        /// <summary>
        ///     Hebt die Selektion des Elements mit dem angegebenen Namen auf.
        /// </summary>
        /// <param name="name">Der Name.</param>
        /// <param name="view">Die View.</param>
        public static void DeSelect(string name, GoView view)
        {
            var link = DiagramLink.FindLink(name, view.Document) as DiagramLinkHV;
            if (link != null)
            {
                link.SetHighlightForLaengsschnitt_Off();
            }
        }

        /// <summary>
        ///     Hebt die Selektion aller Elemente der Liste auf.
        /// </summary>
        /// <param name="liste">Die Liste.</param>
        /// <param name="view">Die View.</param>
        public static void DeSelectList(List<string> liste, GoView view)
        {
            // Each name is unhighlighted separately, and each edge returns to the standard
            // highlight colour.
            foreach (var name in liste)
            {
                DeSelect(name, view);
            }
        }

        protected override void SetLineStyle()
        {
            var new_pen_dash_style = this.GetLinientyp_VonEinstellungen();

            try
            { 
                // The pen is assigned only when the style actually changes.
                if (new_pen_dash_style != this.Pen.DashStyle)
                {
                    this.Pen.DashStyle = new_pen_dash_style;
                }
            }
            catch (ArgumentException)
            {
                // System.Drawing system pens, such as those from Pens, reject changes with
                // ArgumentException; cloning gives the edge a modifiable copy that then receives
                // the style.
                this.Pen = this.Pen.Clone() as Pen;
                if (this.Pen != null)
                {
                    this.Pen.DashStyle = new_pen_dash_style;
                }
            }
        }

        private DashStyle GetLinientyp_VonEinstellungen()
        {
            // Elements without a planning-status row are drawn solid.
            DashStyle new_pen_dash_style = DashStyle.Solid;

            // The row comes from pipes and all special element tables; for duplicate names the
            // first row read wins.
            if (this.m_dataHelperPlanungsstatus.DictPlanungsstatus.ContainsKey(this.m_Name))
            {
                Object element_planungsstatus
                    = this.m_dataHelperPlanungsstatus.DictPlanungsstatus[this.m_Name]["PLANUNGSSTATUS"].ToString();
                
                // The settings map the status text to a stroke type: Punktlinie becomes Dot,
                // Strichlinie becomes Dash, and any other type becomes Solid.
                EStrichtyp strichtyp = this.prodEinst.GetStrichtypFuerPlanungsstatus(element_planungsstatus.ToString());

                if (strichtyp.Equals(EStrichtyp.Punktlinie))
                {
                    new_pen_dash_style = DashStyle.Dot;
                }
                else if (strichtyp.Equals(EStrichtyp.Strichlinie))
                {
                    new_pen_dash_style = DashStyle.Dash;
                }
                else
                {
                    new_pen_dash_style = DashStyle.Solid;
                }
            }

            return new_pen_dash_style;
        }

        protected override void InitPens()
        {
            // All edges share the static black pen of width 2; the colour starts as
            // m_HightlightPenColor_Cm.
            this.HighlightPen = m_HighlightPen;
            this.HighlightPenColor = this.m_HightlightPenColor_Cm;
        }

        protected override void InitBasics()
        {
            base.InitBasics();
            // The arrowhead is drawn only at the To end and is sized by the PfeildarstellungHV
            // standard values.
            this.ToArrow = true;
               this.ToArrowLength = this._pfeildarstellung.ArrowLengthStandard;
            this.ToArrowShaftLength = this._pfeildarstellung.ArrowShaftLengthStandard;
            this.ToArrowWidth   = this._pfeildarstellung.ArrowWidthStandard;
        }

        /// <summary>
        ///     Hebt das Element eines Längsschnitts hervor.
        /// </summary>
        private void SetHighlightForLaengsschnitt_On()
        {
            // The colour is set before Highlight is turned on, so the highlight appears black from
            // the start.
            this.HighlightPenColor = this.m_HightlightPenColor_Ls;
            this.Highlight = true;
        }

        /// <summary>
        ///     Hebt die Selektion des Elements, das zuvor im Längsschnitt hervorgehoben wurde, auf.
        /// </summary>
        private void SetHighlightForLaengsschnitt_Off()
        {
            // Highlight is turned off before the colour reverts, so the edge never shows a
            // highlight in the intermediate state.
            this.Highlight = false;
            this.HighlightPenColor = this.m_HightlightPenColor_Cm;
        }

        internal string GetSchachtOben()
        {
            // Returns the name of the node at FromPort, or an empty string when that node does not
            // implement IViewerNode; GetSchachtUnten does the same for ToPort.
            var node = this.FromPort.Node as IViewerNode;
            if (node != null) return node.Name;
            return "";
        }

        internal string GetSchachtUnten()
        {
            var node = this.ToPort.Node as IViewerNode;
            if (node != null) return node.Name;
            return "";
        }

        #endregion

        private static readonly Pen m_HighlightPen = new Pen(Brushes.Black, 2f);
    }
}
