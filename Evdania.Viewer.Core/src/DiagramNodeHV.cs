/*
 * Wraps a node of type T for the Hochkantansicht: the constructor creates T by reflection and
 * stores it in Node. UpdateTooltipText builds the text from Art and Name. It appends a tooltip
 * configured for the element type in the current mode when one exists. Otherwise, for Art
 * "Schacht" only, it adds two height lines from DictTooltipExtran (EXTRAN) or from
 * DictTooltipElse.
 */
namespace Evdania.Viewer.Core
{
    using Northwoods.Go;
    using System;
    using ViewerInterface;

    /// <summary>
    ///     Knoten für die Hochkantansicht.
    /// </summary>
    internal class DiagramNodeHV<T> : DiagramNode<T>
        where T : GoNode, IViewerNode
    {
        #region Constructors and Destructors

        /// <summary>
        ///     Erstellt eine neue Instanz der <see cref="DiagramNodeHV{T}" />-Klasse.
        /// </summary>
        /// <param name="view">Der <see cref="NetzansichtView" /> in dem das <see cref="DiagramNodeHV{T}" /> dargestellt wird.</param>
        /// <param name="elementtypNumber">Die Element-Typ-Nummer des im <see cref="DiagramNodeHV{T}" /> dargestellten Elements.</param>
        /// <param name="art">Die im <see cref="DiagramNode{T}" /> dargestellte <see cref="Art" />.</param>
        /// <param name="name">Der im <see cref="DiagramNode{T}" /> dargestellte <see cref="Name" />.</param>
        public DiagramNodeHV(NetzansichtView view, int elementtypNumber, string art, string name) : base(view, elementtypNumber, art, name)
        {
            // T needs a public constructor taking an int, two strings and this wrapper, in that
            // order; otherwise Activator.CreateInstance throws MissingMethodException.
            object[] args = { elementtypNumber, art, name, this };
            this.Node = (GoNode) Activator.CreateInstance(typeof(T), args);
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Aktualisiert den ToolTip-Text vollständig.<br />
        /// </summary>
        protected override void UpdateTooltipText()
        {
            // Inhalte laden
            this.stdTooltipText = this.Art + ": " + this.Name;

            // Exceptions, including a name missing from DictTooltipExtran, are swallowed, and the
            // finally block still sets the text built so far.
            try
            {
                Tooltip tip = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.GetTooltip(TooltipElementArt.Knoten, this.ElementtypNummer);

                if (tip != null)
                {
                    var s2 = tip.String(this.Name);
                    if (!string.IsNullOrEmpty(s2))
                    {
                        this.stdTooltipText = this.stdTooltipText + "\n" + s2;
                    }
                }
                else if (this.Art.Equals("Schacht"))
                {
                    if (ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Programmname.Equals("EXTRAN"))
                    {
                        var row = this.DictTooltipExtran[this.Name];
                        double d1;
                        double d2;
                        if (double.TryParse(row["WASSERSTAND"].ToString(), out d1)
                            && double.TryParse(row["WASSERSTANDSOHLE"].ToString(), out d2))
                        {
                            // Both values use two decimals, e.g. 101.456 and 2.1 give "101.46 m
                            // NN" and "2.10 m".
                            this.stdTooltipText += "\n  " + d1.ToString("N02") + " m NN\n  " + d2.ToString("N02") + " m";
                        }
                    }

                    else if (this.DictTooltipElse.ContainsKey(this.Name))
                    {
                        var row = this.DictTooltipElse[this.Name];
                        double d1;
                        double d2;
                        // If either height fails to parse, nothing is appended.
                        if (double.TryParse(row["DECKELHOEHE"].ToString(), out d1) && double.TryParse(row["SOHLHOEHE"].ToString(), out d2))
                        {
                            this.stdTooltipText += "\n  " + Evdania.Viewer.Core.Properties.Resources.Deckelhoehe_AbkFuerTooltip + "  " + d1.ToString("N02") +
                                                   "\n  " + Evdania.Viewer.Core.Properties.Resources.Sohlhoehe_AbkFuerTooltip + "  " + d2.ToString("N02");
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                (this.Node as GoBasicNode).ToolTipText = this.stdTooltipText;
            }
        }

        #endregion
    }
}
