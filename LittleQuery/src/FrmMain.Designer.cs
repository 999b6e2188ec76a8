namespace LittleQuery
{
    partial class FrmMain
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.panelTop = new System.Windows.Forms.Panel();
            this.txtCommit = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lblHistory = new System.Windows.Forms.Label();
            this.cbHistory = new System.Windows.Forms.ComboBox();
            this.btnExecute = new System.Windows.Forms.Button();
            this.btnCopy = new System.Windows.Forms.Button();
            this.mnuMain = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileOpenDatabase = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFileSaveResult = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFilePrinterSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuFilePrint = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileLast = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuEditToUpper = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditToLower = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditComment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEditUnComment = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCommand = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCommandExecute = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCommandClear = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCommandBatch = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuCommandNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCommandDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCommandRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistoryClear = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistoryCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHistorySave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabCommand = new System.Windows.Forms.TabControl();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtSQL1 = new System.Windows.Forms.TextBox();
            this.tabRegister = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.txtResult = new System.Windows.Forms.TextBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.printDialog1 = new System.Windows.Forms.PrintDialog();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.openDatabaseDialog = new System.Windows.Forms.OpenFileDialog();
            this.split1 = new System.Windows.Forms.SplitContainer();
            this.tree = new System.Windows.Forms.TreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkIncludeTableName = new System.Windows.Forms.CheckBox();
            this.btnShow = new System.Windows.Forms.Button();
            this.btnKopieren = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panelTop.SuspendLayout();
            this.mnuMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabCommand.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.tabRegister.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.split1)).BeginInit();
            this.split1.Panel1.SuspendLayout();
            this.split1.Panel2.SuspendLayout();
            this.split1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.txtCommit);
            this.panelTop.Controls.Add(this.label2);
            this.panelTop.Controls.Add(this.txtUser);
            this.panelTop.Controls.Add(this.label1);
            this.panelTop.Controls.Add(this.lblHistory);
            this.panelTop.Controls.Add(this.cbHistory);
            this.panelTop.Controls.Add(this.btnExecute);
            this.panelTop.Controls.Add(this.btnCopy);
            resources.ApplyResources(this.panelTop, "panelTop");
            this.panelTop.Name = "panelTop";
            // 
            // txtCommit
            // 
            resources.ApplyResources(this.txtCommit, "txtCommit");
            this.txtCommit.Name = "txtCommit";
            this.txtCommit.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txtUser
            // 
            resources.ApplyResources(this.txtUser, "txtUser");
            this.txtUser.Name = "txtUser";
            this.txtUser.ReadOnly = true;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lblHistory
            // 
            resources.ApplyResources(this.lblHistory, "lblHistory");
            this.lblHistory.Name = "lblHistory";
            // 
            // cbHistory
            // 
            this.cbHistory.FormattingEnabled = true;
            resources.ApplyResources(this.cbHistory, "cbHistory");
            this.cbHistory.Name = "cbHistory";
            // 
            // btnExecute
            // 
            resources.ApplyResources(this.btnExecute, "btnExecute");
            this.btnExecute.Name = "btnExecute";
            this.btnExecute.UseVisualStyleBackColor = true;
            this.btnExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // btnCopy
            // 
            resources.ApplyResources(this.btnCopy, "btnCopy");
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // mnuMain
            // 
            this.mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFile,
            this.mnuEdit,
            this.mnuCommand,
            this.mnuHistory,
            this.mnuHelp});
            resources.ApplyResources(this.mnuMain, "mnuMain");
            this.mnuMain.Name = "mnuMain";
            // 
            // mnuFile
            // 
            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuFileOpenDatabase,
            this.toolStripSeparator8,
            this.mnuFileOpen,
            this.mnuFileSaveCommand,
            this.mnuFileSaveResult,
            this.toolStripSeparator7,
            this.mnuFilePrinterSetup,
            this.mnuFilePrint,
            this.toolStripSeparator2,
            this.mnuFileSettings,
            this.toolStripSeparator5,
            this.mnuFileLast,
            this.toolStripSeparator3,
            this.mnuFileExit});
            this.mnuFile.Name = "mnuFile";
            resources.ApplyResources(this.mnuFile, "mnuFile");
            // 
            // mnuFileOpenDatabase
            // 
            this.mnuFileOpenDatabase.Name = "mnuFileOpenDatabase";
            resources.ApplyResources(this.mnuFileOpenDatabase, "mnuFileOpenDatabase");
            this.mnuFileOpenDatabase.Click += new System.EventHandler(this.mnuFileOpenDatabase_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(this.toolStripSeparator8, "toolStripSeparator8");
            // 
            // mnuFileOpen
            // 
            this.mnuFileOpen.Name = "mnuFileOpen";
            resources.ApplyResources(this.mnuFileOpen, "mnuFileOpen");
            this.mnuFileOpen.Click += new System.EventHandler(this.mnuFileOpen_Click);
            // 
            // mnuFileSaveCommand
            // 
            this.mnuFileSaveCommand.Name = "mnuFileSaveCommand";
            resources.ApplyResources(this.mnuFileSaveCommand, "mnuFileSaveCommand");
            this.mnuFileSaveCommand.Click += new System.EventHandler(this.mnuFileSaveCommand_Click);
            // 
            // mnuFileSaveResult
            // 
            this.mnuFileSaveResult.Name = "mnuFileSaveResult";
            resources.ApplyResources(this.mnuFileSaveResult, "mnuFileSaveResult");
            this.mnuFileSaveResult.Click += new System.EventHandler(this.mnuFileSaveResult_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(this.toolStripSeparator7, "toolStripSeparator7");
            // 
            // mnuFilePrinterSetup
            // 
            this.mnuFilePrinterSetup.Name = "mnuFilePrinterSetup";
            resources.ApplyResources(this.mnuFilePrinterSetup, "mnuFilePrinterSetup");
            this.mnuFilePrinterSetup.Click += new System.EventHandler(this.mnuFilePrinterSetup_Click);
            // 
            // mnuFilePrint
            // 
            this.mnuFilePrint.Name = "mnuFilePrint";
            resources.ApplyResources(this.mnuFilePrint, "mnuFilePrint");
            this.mnuFilePrint.Click += new System.EventHandler(this.mnuFilePrint_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // mnuFileSettings
            // 
            this.mnuFileSettings.Name = "mnuFileSettings";
            resources.ApplyResources(this.mnuFileSettings, "mnuFileSettings");
            this.mnuFileSettings.Click += new System.EventHandler(this.mnuFileSettings_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // mnuFileLast
            // 
            this.mnuFileLast.Name = "mnuFileLast";
            resources.ApplyResources(this.mnuFileLast, "mnuFileLast");
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            // 
            // mnuFileExit
            // 
            this.mnuFileExit.Name = "mnuFileExit";
            resources.ApplyResources(this.mnuFileExit, "mnuFileExit");
            this.mnuFileExit.Click += new System.EventHandler(this.mnuFileExit_Click);
            // 
            // mnuEdit
            // 
            this.mnuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuEditUndo,
            this.mnuEditCut,
            this.mnuEditCopy,
            this.mnuEditPaste,
            this.toolStripSeparator1,
            this.mnuEditSelect,
            this.toolStripSeparator6,
            this.mnuEditToUpper,
            this.mnuEditToLower,
            this.mnuEditComment,
            this.mnuEditUnComment});
            this.mnuEdit.Name = "mnuEdit";
            resources.ApplyResources(this.mnuEdit, "mnuEdit");
            // 
            // mnuEditUndo
            // 
            this.mnuEditUndo.Name = "mnuEditUndo";
            resources.ApplyResources(this.mnuEditUndo, "mnuEditUndo");
            this.mnuEditUndo.Click += new System.EventHandler(this.mnuEditUndo_Click);
            // 
            // mnuEditCut
            // 
            this.mnuEditCut.Name = "mnuEditCut";
            resources.ApplyResources(this.mnuEditCut, "mnuEditCut");
            this.mnuEditCut.Click += new System.EventHandler(this.mnuEditCut_Click);
            // 
            // mnuEditCopy
            // 
            this.mnuEditCopy.Name = "mnuEditCopy";
            resources.ApplyResources(this.mnuEditCopy, "mnuEditCopy");
            this.mnuEditCopy.Click += new System.EventHandler(this.mnuEditCopy_Click);
            // 
            // mnuEditPaste
            // 
            this.mnuEditPaste.Name = "mnuEditPaste";
            resources.ApplyResources(this.mnuEditPaste, "mnuEditPaste");
            this.mnuEditPaste.Click += new System.EventHandler(this.mnuEditPaste_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // mnuEditSelect
            // 
            this.mnuEditSelect.Name = "mnuEditSelect";
            resources.ApplyResources(this.mnuEditSelect, "mnuEditSelect");
            this.mnuEditSelect.Click += new System.EventHandler(this.mnuEditSelect_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(this.toolStripSeparator6, "toolStripSeparator6");
            // 
            // mnuEditToUpper
            // 
            this.mnuEditToUpper.Name = "mnuEditToUpper";
            resources.ApplyResources(this.mnuEditToUpper, "mnuEditToUpper");
            this.mnuEditToUpper.Click += new System.EventHandler(this.mnuEditToUpper_Click);
            // 
            // mnuEditToLower
            // 
            this.mnuEditToLower.Name = "mnuEditToLower";
            resources.ApplyResources(this.mnuEditToLower, "mnuEditToLower");
            this.mnuEditToLower.Click += new System.EventHandler(this.mnuEditToLower_Click);
            // 
            // mnuEditComment
            // 
            this.mnuEditComment.Name = "mnuEditComment";
            resources.ApplyResources(this.mnuEditComment, "mnuEditComment");
            // 
            // mnuEditUnComment
            // 
            this.mnuEditUnComment.Name = "mnuEditUnComment";
            resources.ApplyResources(this.mnuEditUnComment, "mnuEditUnComment");
            // 
            // mnuCommand
            // 
            this.mnuCommand.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCommandExecute,
            this.mnuCommandClear,
            this.mnuCommandBatch,
            this.toolStripSeparator4,
            this.mnuCommandNew,
            this.mnuCommandDelete,
            this.mnuCommandRename});
            this.mnuCommand.Name = "mnuCommand";
            resources.ApplyResources(this.mnuCommand, "mnuCommand");
            this.mnuCommand.DropDownOpening += new System.EventHandler(this.mnuCommand_DropDownOpening);
            // 
            // mnuCommandExecute
            // 
            this.mnuCommandExecute.Name = "mnuCommandExecute";
            resources.ApplyResources(this.mnuCommandExecute, "mnuCommandExecute");
            this.mnuCommandExecute.Click += new System.EventHandler(this.btnExecute_Click);
            // 
            // mnuCommandClear
            // 
            this.mnuCommandClear.Name = "mnuCommandClear";
            resources.ApplyResources(this.mnuCommandClear, "mnuCommandClear");
            this.mnuCommandClear.Click += new System.EventHandler(this.mnuCommandClear_Click);
            // 
            // mnuCommandBatch
            // 
            this.mnuCommandBatch.Name = "mnuCommandBatch";
            resources.ApplyResources(this.mnuCommandBatch, "mnuCommandBatch");
            this.mnuCommandBatch.Click += new System.EventHandler(this.mnuCommandBatch_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(this.toolStripSeparator4, "toolStripSeparator4");
            // 
            // mnuCommandNew
            // 
            this.mnuCommandNew.Name = "mnuCommandNew";
            resources.ApplyResources(this.mnuCommandNew, "mnuCommandNew");
            this.mnuCommandNew.Click += new System.EventHandler(this.mnuCommandNew_Click);
            // 
            // mnuCommandDelete
            // 
            resources.ApplyResources(this.mnuCommandDelete, "mnuCommandDelete");
            this.mnuCommandDelete.Name = "mnuCommandDelete";
            this.mnuCommandDelete.Click += new System.EventHandler(this.mnuCommandDelete_Click);
            // 
            // mnuCommandRename
            // 
            this.mnuCommandRename.Name = "mnuCommandRename";
            resources.ApplyResources(this.mnuCommandRename, "mnuCommandRename");
            this.mnuCommandRename.Click += new System.EventHandler(this.mnuCommandRename_Click);
            // 
            // mnuHistory
            // 
            this.mnuHistory.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHistoryClear,
            this.mnuHistoryCopy,
            this.mnuHistorySave});
            this.mnuHistory.Name = "mnuHistory";
            resources.ApplyResources(this.mnuHistory, "mnuHistory");
            // 
            // mnuHistoryClear
            // 
            this.mnuHistoryClear.Name = "mnuHistoryClear";
            resources.ApplyResources(this.mnuHistoryClear, "mnuHistoryClear");
            this.mnuHistoryClear.Click += new System.EventHandler(this.mnuHistoryClear_Click);
            // 
            // mnuHistoryCopy
            // 
            this.mnuHistoryCopy.Name = "mnuHistoryCopy";
            resources.ApplyResources(this.mnuHistoryCopy, "mnuHistoryCopy");
            this.mnuHistoryCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // mnuHistorySave
            // 
            this.mnuHistorySave.Name = "mnuHistorySave";
            resources.ApplyResources(this.mnuHistorySave, "mnuHistorySave");
            this.mnuHistorySave.Click += new System.EventHandler(this.mnuHistorySave_Click);
            // 
            // mnuHelp
            // 
            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuHelpAbout});
            this.mnuHelp.Name = "mnuHelp";
            resources.ApplyResources(this.mnuHelp, "mnuHelp");
            // 
            // mnuHelpAbout
            // 
            this.mnuHelpAbout.Name = "mnuHelpAbout";
            resources.ApplyResources(this.mnuHelpAbout, "mnuHelpAbout");
            this.mnuHelpAbout.Click += new System.EventHandler(this.mnuHelpAbout_Click);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tabCommand);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabRegister);
            // 
            // tabCommand
            // 
            this.tabCommand.Controls.Add(this.tabPage2);
            resources.ApplyResources(this.tabCommand, "tabCommand");
            this.tabCommand.Name = "tabCommand";
            this.tabCommand.SelectedIndex = 0;
            this.tabCommand.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabCommand_Selecting);
            this.tabCommand.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabCommand_Selected);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtSQL1);
            resources.ApplyResources(this.tabPage2, "tabPage2");
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtSQL1
            // 
            this.txtSQL1.AcceptsReturn = true;
            this.txtSQL1.AcceptsTab = true;
            this.txtSQL1.AllowDrop = true;
            resources.ApplyResources(this.txtSQL1, "txtSQL1");
            this.txtSQL1.Name = "txtSQL1";
            this.txtSQL1.DragDrop += new System.Windows.Forms.DragEventHandler(this.txtSQL_DragDrop);
            this.txtSQL1.DragEnter += new System.Windows.Forms.DragEventHandler(this.txtSQL_DragEnter);
            // 
            // tabRegister
            // 
            this.tabRegister.Controls.Add(this.tabPage1);
            resources.ApplyResources(this.tabRegister, "tabRegister");
            this.tabRegister.Name = "tabRegister";
            this.tabRegister.SelectedIndex = 0;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.txtResult);
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // txtResult
            // 
            resources.ApplyResources(this.txtResult, "txtResult");
            this.txtResult.Name = "txtResult";
            this.txtResult.ReadOnly = true;
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // printDialog1
            // 
            this.printDialog1.Document = this.printDocument1;
            this.printDialog1.UseEXDialog = true;
            // 
            // printDocument1
            // 
            this.printDocument1.DocumentName = "LittleQuery";
            this.printDocument1.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument1_PrintPage);
            // 
            // printPreviewDialog1
            // 
            resources.ApplyResources(this.printPreviewDialog1, "printPreviewDialog1");
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            // 
            // openDatabaseDialog
            // 
            resources.ApplyResources(this.openDatabaseDialog, "openDatabaseDialog");
            // 
            // split1
            // 
            resources.ApplyResources(this.split1, "split1");
            this.split1.Name = "split1";
            // 
            // split1.Panel1
            // 
            this.split1.Panel1.Controls.Add(this.tree);
            this.split1.Panel1.Controls.Add(this.panel1);
            // 
            // split1.Panel2
            // 
            this.split1.Panel2.Controls.Add(this.splitContainer1);
            this.split1.Panel2.Controls.Add(this.panelTop);
            // 
            // tree
            // 
            this.tree.AllowDrop = true;
            resources.ApplyResources(this.tree, "tree");
            this.tree.Name = "tree";
            this.tree.DragDrop += new System.Windows.Forms.DragEventHandler(this.tree_DragDrop);
            this.tree.DragEnter += new System.Windows.Forms.DragEventHandler(this.tree_DragEnter);
            this.tree.DoubleClick += new System.EventHandler(this.btnShow_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.chkIncludeTableName);
            this.panel1.Controls.Add(this.btnShow);
            this.panel1.Controls.Add(this.btnKopieren);
            this.panel1.Controls.Add(this.btnRefresh);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // chkIncludeTableName
            // 
            resources.ApplyResources(this.chkIncludeTableName, "chkIncludeTableName");
            this.chkIncludeTableName.Name = "chkIncludeTableName";
            this.chkIncludeTableName.UseVisualStyleBackColor = true;
            // 
            // btnShow
            // 
            resources.ApplyResources(this.btnShow, "btnShow");
            this.btnShow.Name = "btnShow";
            this.btnShow.UseVisualStyleBackColor = true;
            this.btnShow.Click += new System.EventHandler(this.btnShow_Click);
            // 
            // btnKopieren
            // 
            resources.ApplyResources(this.btnKopieren, "btnKopieren");
            this.btnKopieren.Name = "btnKopieren";
            this.btnKopieren.UseVisualStyleBackColor = true;
            this.btnKopieren.Click += new System.EventHandler(this.btnKopieren_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // FrmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.split1);
            this.Controls.Add(this.mnuMain);
            this.MainMenuStrip = this.mnuMain;
            this.Name = "FrmMain";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            this.mnuMain.ResumeLayout(false);
            this.mnuMain.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tabCommand.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.tabRegister.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.split1.Panel1.ResumeLayout(false);
            this.split1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.split1)).EndInit();
            this.split1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelTop;
        private System.Windows.Forms.MenuStrip mnuMain;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox txtSQL1;
        private System.Windows.Forms.Label lblHistory;
        private System.Windows.Forms.ComboBox cbHistory;
        private System.Windows.Forms.Button btnExecute;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSettings;
        private System.Windows.Forms.ToolStripMenuItem mnuFileExit;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem mnuEdit;
        private System.Windows.Forms.ToolStripMenuItem mnuCommand;
        private System.Windows.Forms.ToolStripMenuItem mnuCommandClear;
        private System.Windows.Forms.ToolStripMenuItem mnuCommandExecute;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuEditUndo;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCut;
        private System.Windows.Forms.ToolStripMenuItem mnuEditCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuEditPaste;
        private System.Windows.Forms.ToolStripMenuItem mnuEditSelect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSaveCommand;
        private System.Windows.Forms.ToolStripMenuItem mnuHelpAbout;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolStripMenuItem mnuHistory;
        private System.Windows.Forms.ToolStripMenuItem mnuHistoryClear;
        private System.Windows.Forms.ToolStripMenuItem mnuHistoryCopy;
        private System.Windows.Forms.ToolStripMenuItem mnuHistorySave;
        private System.Windows.Forms.ToolStripMenuItem mnuFileSaveResult;
        private System.Windows.Forms.TabControl tabRegister;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TextBox txtResult;
        private System.Windows.Forms.ToolStripMenuItem mnuCommandBatch;
        private System.Windows.Forms.TabControl tabCommand;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem mnuCommandNew;
        private System.Windows.Forms.ToolStripMenuItem mnuCommandDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mnuEditToUpper;
        private System.Windows.Forms.ToolStripMenuItem mnuEditToLower;
        private System.Windows.Forms.ToolStripMenuItem mnuEditComment;
        private System.Windows.Forms.ToolStripMenuItem mnuEditUnComment;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtCommit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.ToolStripMenuItem mnuCommandRename;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem mnuFilePrint;
        private System.Windows.Forms.PrintDialog printDialog1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ToolStripMenuItem mnuFilePrinterSetup;
        private System.Windows.Forms.ToolStripMenuItem mnuFileOpenDatabase;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.OpenFileDialog openDatabaseDialog;
        private System.Windows.Forms.SplitContainer split1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnShow;
        private System.Windows.Forms.Button btnKopieren;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.TreeView tree;
        private System.Windows.Forms.CheckBox chkIncludeTableName;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mnuFileLast;
    }
}
