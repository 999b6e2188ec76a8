namespace Evdania.HE_Viewer.Controls
{
    partial class UcTreeView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.treeViewControl = new System.Windows.Forms.TreeView();
            this.contextMenuDatenbank = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCloseDb = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuDatenbank.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeViewControl
            // 
            this.treeViewControl.ContextMenuStrip = this.contextMenuDatenbank;
            this.treeViewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewControl.HideSelection = false;
            this.treeViewControl.Name = "treeViewControl";
            this.treeViewControl.ShowNodeToolTips = true;
            this.treeViewControl.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewControl_AfterSelect);
            this.treeViewControl.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewControl_NodeMouseClick);
            this.treeViewControl.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.treeViewControl_NodeMouseDoubleClick);
            this.treeViewControl.NodeMouseHover += new System.Windows.Forms.TreeNodeMouseHoverEventHandler(this.treeViewControl_NodeMouseHover);
            // 
            // contextMenuDatenbank
            // 
            this.contextMenuDatenbank.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInfo,
            this.mnuCloseDb});
            this.contextMenuDatenbank.Name = "contextMenuDatenbank";
            this.contextMenuDatenbank.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuDatenbank_Opening);
            // 
            // mnuInfo
            // 
            this.mnuInfo.Name = "mnuInfo";
            this.mnuInfo.Text = "Info";
            this.mnuInfo.Click += new System.EventHandler(this.mnuInfo_Click);
            // 
            // mnuCloseDb
            // 
            this.mnuCloseDb.Name = "mnuCloseDb";
            this.mnuCloseDb.Text = "Datenbank schließen";
            this.mnuCloseDb.Click += new System.EventHandler(this.mnuCloseDb_Click);
            // 
            // UcTreeView
            // 
            this.Controls.Add(this.treeViewControl);
            this.Name = "UcTreeView";
            this.Size = new System.Drawing.Size(250, 400);
            this.contextMenuDatenbank.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Der Baum; der Viewer wählt darin den Knoten der aktiven Datenbank aus.
        /// </summary>
        public System.Windows.Forms.TreeView treeViewControl;
        private System.Windows.Forms.ContextMenuStrip contextMenuDatenbank;
        private System.Windows.Forms.ToolStripMenuItem mnuInfo;
        private System.Windows.Forms.ToolStripMenuItem mnuCloseDb;
    }
}
