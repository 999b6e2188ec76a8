namespace Evdania.Viewer.Core
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Evdania.Basestructures;
    using Evdania.Extran.Database;
    using Northwoods.Go;

    /// <summary>
    /// Popupmen&#252;
    /// </summary>
    public class DiagramMenuHandler : ContextMenuHandler
    {
        private GoView m_View;
        private List<MenuInfoNode> m_InfoNodes;

        /// <summary>
        /// Initializes a new instance of the <see cref="DiagramMenuHandler"/> class.
        /// </summary>
        /// <param name="number">Element Nummer</param>
        /// <param name="name">Elementname</param>
        /// <param name="diagramme">Liste von DiagrammXmlNodes</param>
        /// <param name="infos">Liste von MenuInfos</param>
        public DiagramMenuHandler(int number, string name, List<System.Xml.XmlNode> diagramme, List<MenuInfoNode> infos)
        {
            // The fields set here are inherited from ContextMenuHandler.
            this.m_Name = name;
            this.m_DiagrammListe = diagramme;
            this.m_ElementtypNummer = number;
            this.m_Datenbank = ViewerManager.Manager.AktuelleDatenbank;
            if (infos != null)
            {
                // Keeps only the info entries for this element number. If infos is null,
                // m_InfoNodes stays null and no info items are added.
                this.m_InfoNodes = infos.FindAll(delegate(MenuInfoNode ent)
                {
                    return ent.ElementtypNummer == number;
                });
            }
        }

        /// <summary>Gibt das Kontextmenü zurück</summary>
        /// <param name="view">Die Diagramm-Ansicht</param>
        /// <returns>
        /// cm, if the view is not a Goooverview
        /// </returns>
        public GoContextMenu GetContextMenu(GoView view)
        {
            // No context menu in the overview window.
            if (view is GoOverview)
            {
                return null;
            }

            this.m_View = view;
            // A new menu is built on every call, so changes to the info list show up the next time
            // the menu opens.
            this.cm = new GoContextMenu(view);
            int j = 0;

            this.addInfoMenuItems();

            this.addCommonMenuItems(j);

            return (GoContextMenu)this.cm;
        }

        /// <summary>Get Info menu item</summary>
        protected void addInfoMenuItems()
        {
            if (this.cm == null)
            {
                return;
            }

            int i = 0;
            if (this.m_InfoNodes != null)
            {
                foreach (MenuInfoNode node in this.m_InfoNodes)
                {
                    MenuItem item2 = new MenuItem(node.GetDisplayName())
                    {
                        Tag = 1000 + i++
                    };
                    item2.Click += new EventHandler(this.contextMenuItem_Click);
                    this.cm.MenuItems.Add(item2);
                }
            }
        }

        /// <summary>Get Diagramm menu item</summary>
        /// <param name="view">Gibt das Goview</param>
        /// <returns>Im Diagramm angezeigte items in Liste</returns>
        internal List<MenuItem> GetContextMenuItems(GoView view)
        {
            List<MenuItem> list = new List<MenuItem>();
            GoContextMenu cm1 = this.GetContextMenu(view);
            if (cm1 != null)
            {
                foreach (MenuItem stritem in cm1.MenuItems)
                {
                    list.Add(stritem);
                }
            }

            return list;
        }

        /// <summary>Context menu element zur Anzeige anwählen</summary>
        /// <param name="item">Die ausgewählten item im contextmenu</param>
        /// <param name="tag">Element eindeutiger Name</param>
        protected override void ShowItem(System.Windows.Forms.MenuItem item, int tag)
        {
            // Tags of 1000 or more are info items; subtracting 1000 gives the index into
            // m_InfoNodes.
            if (tag >= 1000)
            {
                this.ShowInfofenster(tag - 1000);
                return;
            }

            base.ShowItem(item, tag);
        }

        /// <summary>Infofenster anzeigenn</summary>
        /// <param name="idx">Der Index des Menüelements</param>
        internal void ShowInfofenster(int idx)
        {
            if (this.m_InfoNodes == null)
            {
                return;
            }

            // An index outside the list is ignored.
            if (this.m_InfoNodes.Count > idx)
            {
                ViewerManager.Manager.AktuelleDatenbank.ShowInfoDialog(this.m_Name, this.m_InfoNodes[idx].Node);
            }
        }

        /// <summary>
        /// Zeige Info Fenster
        /// </summary>
        internal void ShowInfofenster()
        {
            this.ShowInfofenster(0);
        }

        /// <summary>Handles click events für contextmenu items</summary>
        /// <param name="sender">Gibt das sender objekt weiter</param>
        /// <param name="e">Handles click events für contextmenu items</param>
        public override void contextMenuItem_Click(object sender, EventArgs e)
        {
            base.contextMenuItem_Click(sender, e);

            NetzansichtView netzansichtView = m_View as NetzansichtView;
            // After a right-click that happened during panning, the pan tool is restored after the
            // menu action.
            if (netzansichtView != null && netzansichtView.MouseRightClickWhilePanning)
            {
                netzansichtView.SetToolPan();
            }
        }
    }
}
