namespace Evdania.Viewer.Core
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml;
    using Evdania.Basestructures;
    using Evdania.Extran.Database;
    using Evdania.Gis.UI;
    using Evdania.Viewer.Core.Properties;
    using Northwoods.Go;

    /// <summary>
    /// Einzeleinleiter innerhalb eines Netzes
    /// </summary>
    public class DiagramEel : GoIconicNode, IEvdaniaNetzElement, IDiagramVisibleElement
    {
        /// <summary>
        /// Element Art
        /// </summary>
        private readonly string m_Art;

        /// <summary>
        /// Einzeleinleitername
        /// </summary>
        private string m_Name;

        /// <summary>
        /// MenueHandler für diese EEL-node
        /// </summary>
        private DiagramMenuHandler menu;

        /// <summary>
        /// Standard-Tooltiptext wenn maus auf Element ist.
        /// </summary>
        private string stdTooltipText;

        /// <summary> beim refresh ignorieren ? </summary>
        public bool Ignore { get; set; }

        /// <summary>
        /// Gets or sets register(query only)
        /// </summary>
        public string Art
        {
            get
            {
                return this.m_Art;
            }
        }

        /// <summary>
        /// Gets or sets register(query only)
        /// </summary>
        public string Name
        {
            get
            {
                return this.m_Name;
            }

            set
            {
                this.m_Name = value;
            }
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

        /// <summary>
        /// Initialisiert ein neues instance von the <see cref="DiagramEel"/> Klasse.
        /// </summary>
        /// <param name="art">
        /// Der Art des Elementes.
        /// </param>
        /// <param name="name">
        /// Der Name des Elementes.
        /// </param>
        public DiagramEel(string art, string name)
        {
            this.m_Art = art;
            this.m_Name = name;
        }

        /// <summary>
        /// The icon index comes from the Abwasserart, so the icon depends on the kind of
        /// wastewater.
        /// </summary>
        internal void Init(
            NetzansichtView view,
            int abwasserart,
            List<XmlNode> diagramme,
            List<MenuInfoNode> infos,
            ImageList imageListIcons)
        {
            int index = GetImageIndexForAbwasserart(abwasserart);
            Initialize(imageListIcons, index, this.m_Name);

            // Icon scalieren
            float size = view.FesteEinstellungen.KnotenSize * 2;
            this.Icon.Size = new SizeF(size, size);

            // Uses element number -1 like drainage areas, so both share the info entries
            // registered under -1.
            this.menu = new DiagramMenuHandler(-1, this.m_Name, diagramme, infos);

            // Label ausblenden
            this.Label.Visible = false;

            // Cleared on every Init so a re-initialised element takes part in refreshes again.
            this.Ignore = false;

            // Tooltiptext  konfigurieren
            UpdateTooltipText();
        }

        /// <summary> Gibt das Popup menu in diagram</summary>
        /// <param name="view">Überzeichnungsansicht</param>
        /// <returns> Popupmenü für angezeigte Diagramm</returns>
        public override GoContextMenu GetContextMenu(GoView view)
        {
            return this.menu.GetContextMenu(view);
        }

        public void ResetMenueHandler(
            List<XmlNode> diagramme,
            List<MenuInfoNode> infos)
        {
            this.menu = new DiagramMenuHandler(-1, this.m_Name, diagramme, infos);
        }

        private void UpdateTooltipText()
        {
            this.stdTooltipText = Evdania.Viewer.Core.Properties.Resources.Einzeleinleiter + ": " + this.m_Name;

            // Failures while fetching the mode-specific tooltip text are ignored; finally still
            // applies the base text.
            try
            {
                Tooltip tootip = ViewerManager.Manager.AktuelleDatenbank.CurrentMode.GetTooltip(
                    TooltipElementArt.Einzeleinleiter, 0);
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
                this.ToolTipText = this.stdTooltipText;
            }
        }

        public void ResetTooptip()
        {
            UpdateTooltipText();
        }

        /// <summary>
        /// Konvertiert die Abwasserart einer Einzeleinleiter in den Index des Symbols für die Einzeleinleiter.
        /// </summary>
        /// <param name="abwasserart">Abwasserart der Einzeleinleiter</param>
        /// <returns>Symbol-Index</returns>
        private static int GetImageIndexForAbwasserart(int abwasserart)
        {
            // An Abwasserart that matches none of RW, SW, MW or SS falls back to image index 0.
            int index = 0;
            if (abwasserart == EinzeleinleiterAbwasserart.RW)
            {
                index = (int)Evdania.Gis.UI.TreeViewViewerView.ImageIndex.EEL_RW;
            }
            else if (abwasserart == EinzeleinleiterAbwasserart.SW)
            {
                index = (int)Evdania.Gis.UI.TreeViewViewerView.ImageIndex.EEL_SW;
            }
            else if (abwasserart == EinzeleinleiterAbwasserart.MW)
            {
                index = (int)Evdania.Gis.UI.TreeViewViewerView.ImageIndex.EEL_MW;
            }
            else if (abwasserart == EinzeleinleiterAbwasserart.SS)
            {
                index = (int)Evdania.Gis.UI.TreeViewViewerView.ImageIndex.EEL_SS;
            }

            return index;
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
