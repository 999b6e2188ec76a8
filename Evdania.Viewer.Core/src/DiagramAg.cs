namespace Evdania.Viewer.Core
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using Evdania.Basestructures;
    using Evdania.Viewer.Core.Properties;
    using Northwoods.Go;

    /// <summary>
    /// Außengebiet innerhalb eines AG-Netzes
    /// </summary>
    public class DiagramAg : GoIconicNode, IEvdaniaNetzElement, IDiagramVisibleElement
    {
        /// <summary>Außengebietsnname</summary>
        private string m_Name;
        /// <summary>Element Art</summary>
        private readonly string m_Art;
        /// <summary>MenueHandler für diese Außengebietsnode</summary>
        private DiagramMenuHandler menu;
        /// <summary>Tooltip wenn maus auf Element</summary>
        private string stdTooltipText;

        /// <summary>
        /// Gets or sets register(query only)
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }

            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// Gets register(query only)
        /// </summary>
        public string Art
        {
            get
            {
                return m_Art;
            }
        }

        /// <summary>
        /// Gets register(query only)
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

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="DiagramAg"/> Klasse.
        /// </summary>
        /// <param name="was">
        /// Die Art des Elementes
        /// </param>
        /// <param name="name">
        /// Der Name des Elementes
        /// </param>
        public DiagramAg(string was, string name)
        {
            this.m_Name = name;
            this.m_Art = was;
        }

        /// <summary>
        /// Called after construction because the menu, icon size and tooltip depend on the view and
        /// the loaded diagram and info lists, which the constructor does not receive.
        /// </summary>
        internal void Init(NetzansichtView view, List<XmlNode> diagramme, List<MenuInfoNode> infos, ImageList imageListIcons)
        {
            Initialize(imageListIcons, (int)Evdania.Gis.UI.TreeViewViewerView.ImageIndex.Aussengebiet, this.m_Name);
            // Element number -1 is passed, so the handler keeps only info entries whose
            // ElementtypNummer is -1.
            this.menu = new DiagramMenuHandler(-1, this.m_Name, diagramme, infos);

            // Icon scalieren
            float size = (view.FesteEinstellungen.KnotenSize * 3);
            Icon.Size = new SizeF(size, size);

            // Label ausblenden
            this.Label.Visible = false;

            // Tooltiptext
            UpdateTooltipText();
        }

        /// <summary>Gibt das Popup menu in diagram</summary>
        /// <param name="view">Überzeichnungsansicht</param>
        /// <returns> Popupmenü für angezeigte Diagramm</returns>
        public override GoContextMenu GetContextMenu(GoView view)
        {
            return this.menu.GetContextMenu(view);
        }

        /// <summary>
        /// Replaces the menu handler so new diagram and info lists take effect without rebuilding
        /// the node.
        /// </summary>
        public void ResetMenueHandler(
            List<XmlNode> diagramme,
            List<MenuInfoNode> infos)
        {
            this.menu = new DiagramMenuHandler(-1, this.m_Name, diagramme, infos);
        }

        /// <summary>
        /// Builds the tooltip from the resource label and name, then appends the mode-specific text
        /// when there is any.
        /// </summary>
        private void UpdateTooltipText()
        {
            this.stdTooltipText = Evdania.Viewer.Core.Properties.Resources.Aussengebiet + ": " + this.m_Name;

            // Any failure while fetching the extra text is swallowed, so the element still gets at
            // least the plain "label: name" tooltip.
            try
            {
                Tooltip tootip = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.GetTooltip(
                    TooltipElementArt.Aussengebiet, 0);
                if (tootip != null)
                {
                    string add = tootip.String(this.m_Name, false);
                    if (!string.IsNullOrEmpty(add))
                    {
                        this.stdTooltipText += "\n" + add;
                    }
                }
            }
            catch (System.Exception)
            {
            }
            finally
            {
                // Runs in finally so ToolTipText is always set, even when the lookup threw
                // partway.
                this.ToolTipText = this.stdTooltipText;
            }
        }

        public void ResetTooptip()
        {
            UpdateTooltipText();
        }

        public string GetNetzElementToolTip(GoView view)
        {
            return GetToolTip(view);
        }

        public void SetNetzElementToolTip(string tooltipText)
        {
            ToolTipText = tooltipText;
        }
    }
}
