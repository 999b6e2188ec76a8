using System;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Viewer.ManagerInterface;
using HEManagerInterface;

namespace Evdania.HE_Viewer.Controls
{
    /// <summary>
    /// Baumansicht der geöffneten Datenbanken: je Datenbank ein Knoten (NodeTag mit ihrem Manager), darunter die
    /// Tabellen, Ansichten, Master-Detail-Einträge, Erweiterungen und Diagramme, die der TreeNodeGenerator aus der
    /// Viewdefinition einträgt. Die aktive Datenbank trägt das Präfix PrefixActiveDbNode.
    /// </summary>
    public partial class UcTreeView : UserControl, IUcTreeView
    {
        /// <summary>
        /// Interne Darstellung: auch Tabellen und Ansichten ohne Eintrag in der Viewdefinition werden gezeigt.
        /// </summary>
        internal bool interneDarstellung;
        private string prefixActiveDbNode = string.Empty;
        private bool isContextMenuItemInfo;
        private bool isContextMenuItemCloseDb;
        private bool isChangeActiveDbAllowed;
        private IViewer2Fog viewerManager;

        public UcTreeView()
        {
            InitializeComponent();
        }

        public TreeView TreeViewControl
        {
            get { return treeViewControl; }
        }

        public bool IsInterneDarstellung
        {
            set { interneDarstellung = value; }
        }

        /// <summary>
        /// Steht vor dem Namen der aktiven Datenbank.
        /// </summary>
        public string PrefixActiveDbNode
        {
            set { prefixActiveDbNode = value ?? string.Empty; }
        }

        /// <summary>
        /// Das Kontextmenü einer Datenbank bietet "Info".
        /// </summary>
        public bool IsContextMenuItemInfo
        {
            set { isContextMenuItemInfo = value; }
        }

        /// <summary>
        /// Das Kontextmenü einer Datenbank bietet "Datenbank schließen".
        /// </summary>
        public bool IsContextMenuItemCloseDb
        {
            set { isContextMenuItemCloseDb = value; }
        }

        /// <summary>
        /// Die Auswahl eines Knotens macht seine Datenbank zur aktiven.
        /// </summary>
        public bool IsChangeActiveDbAllowed
        {
            set { isChangeActiveDbAllowed = value; }
        }

        public IViewer2Fog ViewerManager
        {
            set { viewerManager = value; }
        }

        /// <summary>
        /// Liefert das Fenster für Tabellen, Diagramme usw., die aus dem Baum geöffnet werden.
        /// </summary>
        public GetUcManager UcManagerDelegate { get; set; }

        /// <summary>
        /// Schließt die aktive Datenbank ("Datenbank schließen" im Kontextmenü).
        /// </summary>
        public EventHandler FileClose_Click { get; set; }

        /// <summary>
        /// Wird nach der Auswahl eines Knotens aufgerufen.
        /// </summary>
        public TreeViewEventHandler TreeViewControl_AfterSelect { get; set; }

        /// <summary>
        /// Setzt das Präfix vor den Knoten der aktiven Datenbank und nimmt es von den anderen.
        /// </summary>
        public void MarkActiveDatabase()
        {
            string activeDatabase = viewerManager?.ActiveDatabase;
            foreach (TreeNode node in treeViewControl.Nodes)
            {
                IDatenbankManager dbManager = NodeTag.GetTag(node)?.DbManager;
                if (dbManager == null)
                {
                    continue;
                }
                string text = node.Text;
                if (prefixActiveDbNode.Length > 0 && text.StartsWith(prefixActiveDbNode))
                {
                    text = text.Substring(prefixActiveDbNode.Length);
                }
                node.Text = dbManager.Dateiname == activeDatabase ? prefixActiveDbNode + text : text;
            }
        }

        /// <summary>
        /// Der Datenbankmanager am Wurzelknoten über dem Knoten
        /// </summary>
        private static IDatenbankManager GetDatenbankManager(TreeNode node)
        {
            while (node?.Parent != null)
            {
                node = node.Parent;
            }
            return NodeTag.GetTag(node)?.DbManager;
        }

        private void treeViewControl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            IDatenbankManager dbManager = GetDatenbankManager(e.Node);
            if (isChangeActiveDbAllowed && dbManager != null && viewerManager != null && dbManager.Dateiname != viewerManager.ActiveDatabase)
            {
                viewerManager.SetActiveDatabase(dbManager.Dateiname);
            }
            TreeViewControl_AfterSelect?.Invoke(sender, e);
        }

        private void treeViewControl_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // the context menu belongs to the node under the mouse
            if (e.Button == MouseButtons.Right)
            {
                treeViewControl.SelectedNode = e.Node;
            }
        }

        /// <summary>
        /// Öffnet die Tabelle oder Ansicht des Knotens.
        /// </summary>
        private void treeViewControl_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            NodeTag tag = NodeTag.GetTag(e.Node);
            IDatenbankManager dbManager = GetDatenbankManager(e.Node);
            if (tag != null && tag.CanShowTable() && dbManager != null && viewerManager != null
                && (tag.Art == NodeTag.ENodeArt.Table || tag.Art == NodeTag.ENodeArt.View))
            {
                viewerManager.ShowTable(e.Node.Name, dbManager.Dateiname, e.Node.Text, tag.Art == NodeTag.ENodeArt.Table, null);
            }
        }

        private void treeViewControl_NodeMouseHover(object sender, TreeNodeMouseHoverEventArgs e)
        {
            e.Node.ToolTipText = NodeTag.GetTag(e.Node)?.Tooltip;
        }

        private void contextMenuDatenbank_Opening(object sender, CancelEventArgs e)
        {
            NodeTag tag = NodeTag.GetTag(treeViewControl.SelectedNode);
            bool isDatabase = tag != null && tag.Art == NodeTag.ENodeArt.Database;
            mnuInfo.Available = isDatabase && isContextMenuItemInfo;
            mnuCloseDb.Available = isDatabase && isContextMenuItemCloseDb;
            e.Cancel = !mnuInfo.Available && !mnuCloseDb.Available;
        }

        private void mnuInfo_Click(object sender, EventArgs e)
        {
            viewerManager?.ShowIDBFInfoDialog();
        }

        /// <summary>
        /// Schließt die Datenbank des ausgewählten Knotens: sie wird die aktive, dann schließt FileClose_Click sie.
        /// </summary>
        private void mnuCloseDb_Click(object sender, EventArgs e)
        {
            IDatenbankManager dbManager = GetDatenbankManager(treeViewControl.SelectedNode);
            if (dbManager != null && viewerManager != null && dbManager.Dateiname != viewerManager.ActiveDatabase)
            {
                viewerManager.SetActiveDatabase(dbManager.Dateiname);
            }
            FileClose_Click?.Invoke(sender, e);
        }
    }
}
