namespace Evdania.Kosim.Data.Process.Sensitivitaet
{
    partial class FormSensitivitaet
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSensitivitaet));
            this.tSCont = new System.Windows.Forms.ToolStripContainer();
            this.pnl_Table = new System.Windows.Forms.Panel();
            this.dGV_2D = new System.Windows.Forms.DataGridView();
            this.lbl_RowHeader = new System.Windows.Forms.Label();
            this.lbl_ColumnHeader = new System.Windows.Forms.Label();
            this.lbl_TableHeader = new System.Windows.Forms.Label();
            this.dGV_3D = new System.Windows.Forms.DataGridView();
            this.chart2D = new C1.Win.C1Chart.C1Chart();
            this.chart3D = new C1.Win.C1Chart3D.C1Chart3D();
            this.tS_Main = new System.Windows.Forms.ToolStrip();
            this.tSBtn_Grafik = new System.Windows.Forms.ToolStripButton();
            this.tSBtn_Table = new System.Windows.Forms.ToolStripButton();
            this.tSBtn_Clipboard = new System.Windows.Forms.ToolStripButton();
            this.tV_Auswahl = new System.Windows.Forms.TreeView();
            this.splitCont_Main = new System.Windows.Forms.SplitContainer();
            this.tS_3D = new System.Windows.Forms.ToolStrip();
            this.tSBtn_Grid = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.tSSBtn_ZoneColor = new System.Windows.Forms.ToolStripSplitButton();
            this.tSMI_Rainbow = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_RevRainbow = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_BlackWhite = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_WhiteBlack = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_GreenBlue = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_RedWhite = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_BluePink = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_BlueWhiteRed = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_BlackRedYellow = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_GreenPurpleYellow = new System.Windows.Forms.ToolStripMenuItem();
            this.tSSBtn_ZoneNumber = new System.Windows.Forms.ToolStripSplitButton();
            this.tSMI_5 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_6 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_7 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_8 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_9 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_10 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_15 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMI_20 = new System.Windows.Forms.ToolStripMenuItem();
            this.tSBtnConour = new System.Windows.Forms.ToolStripButton();
            this.btn_Help = new System.Windows.Forms.Button();
            this.btn_Close = new System.Windows.Forms.Button();
            this.tSCont.ContentPanel.SuspendLayout();
            this.tSCont.TopToolStripPanel.SuspendLayout();
            this.tSCont.SuspendLayout();
            this.pnl_Table.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_2D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_3D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart2D)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart3D)).BeginInit();
            this.tS_Main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitCont_Main)).BeginInit();
            this.splitCont_Main.Panel1.SuspendLayout();
            this.splitCont_Main.Panel2.SuspendLayout();
            this.splitCont_Main.SuspendLayout();
            this.tS_3D.SuspendLayout();
            this.SuspendLayout();
            // 
            // tSCont
            // 
            resources.ApplyResources(this.tSCont, "tSCont");
            this.tSCont.BottomToolStripPanelVisible = false;
            // 
            // tSCont.ContentPanel
            // 
            this.tSCont.ContentPanel.Controls.Add(this.pnl_Table);
            this.tSCont.ContentPanel.Controls.Add(this.chart2D);
            this.tSCont.ContentPanel.Controls.Add(this.chart3D);
            resources.ApplyResources(this.tSCont.ContentPanel, "tSCont.ContentPanel");
            this.tSCont.LeftToolStripPanelVisible = false;
            this.tSCont.Name = "tSCont";
            this.tSCont.RightToolStripPanelVisible = false;
            // 
            // tSCont.TopToolStripPanel
            // 
            this.tSCont.TopToolStripPanel.Controls.Add(this.tS_Main);
            // 
            // pnl_Table
            // 
            resources.ApplyResources(this.pnl_Table, "pnl_Table");
            this.pnl_Table.Controls.Add(this.dGV_2D);
            this.pnl_Table.Controls.Add(this.lbl_RowHeader);
            this.pnl_Table.Controls.Add(this.lbl_ColumnHeader);
            this.pnl_Table.Controls.Add(this.lbl_TableHeader);
            this.pnl_Table.Controls.Add(this.dGV_3D);
            this.pnl_Table.Name = "pnl_Table";
            // 
            // dGV_2D
            // 
            resources.ApplyResources(this.dGV_2D, "dGV_2D");
            this.dGV_2D.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.dGV_2D.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dGV_2D.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_2D.Name = "dGV_2D";
            this.dGV_2D.RowHeadersVisible = false;
            this.dGV_2D.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            // 
            // lbl_RowHeader
            // 
            resources.ApplyResources(this.lbl_RowHeader, "lbl_RowHeader");
            this.lbl_RowHeader.Name = "lbl_RowHeader";
            // 
            // lbl_ColumnHeader
            // 
            resources.ApplyResources(this.lbl_ColumnHeader, "lbl_ColumnHeader");
            this.lbl_ColumnHeader.Name = "lbl_ColumnHeader";
            // 
            // lbl_TableHeader
            // 
            resources.ApplyResources(this.lbl_TableHeader, "lbl_TableHeader");
            this.lbl_TableHeader.Name = "lbl_TableHeader";
            // 
            // dGV_3D
            // 
            resources.ApplyResources(this.dGV_3D, "dGV_3D");
            this.dGV_3D.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            this.dGV_3D.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dGV_3D.Name = "dGV_3D";
            this.dGV_3D.RowHeadersVisible = false;
            this.dGV_3D.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToDisplayedHeaders;
            // 
            // chart2D
            // 
            resources.ApplyResources(this.chart2D, "chart2D");
            this.chart2D.Name = "chart2D";
            this.chart2D.PropBag = resources.GetString("chart2D.PropBag");
            // 
            // chart3D
            // 
            resources.ApplyResources(this.chart3D, "chart3D");
            this.chart3D.Name = "chart3D";
            this.chart3D.PropBag = resources.GetString("chart3D.PropBag");
            // 
            // tS_Main
            // 
            resources.ApplyResources(this.tS_Main, "tS_Main");
            this.tS_Main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSBtn_Grafik,
            this.tSBtn_Table,
            this.tSBtn_Clipboard});
            this.tS_Main.Name = "tS_Main";
            // 
            // tSBtn_Grafik
            // 
            this.tSBtn_Grafik.Checked = true;
            this.tSBtn_Grafik.CheckOnClick = true;
            this.tSBtn_Grafik.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tSBtn_Grafik.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSBtn_Grafik.Image = global::Evdania.Kosim.Data.Process.Sensitivitaet.Properties.Resources.iconGraph;
            resources.ApplyResources(this.tSBtn_Grafik, "tSBtn_Grafik");
            this.tSBtn_Grafik.Name = "tSBtn_Grafik";
            this.tSBtn_Grafik.Click += new System.EventHandler(this.tSBtn_Grafik_Click);
            // 
            // tSBtn_Table
            // 
            this.tSBtn_Table.CheckOnClick = true;
            this.tSBtn_Table.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSBtn_Table.Image = global::Evdania.Kosim.Data.Process.Sensitivitaet.Properties.Resources.iconTabelle;
            resources.ApplyResources(this.tSBtn_Table, "tSBtn_Table");
            this.tSBtn_Table.Name = "tSBtn_Table";
            this.tSBtn_Table.Click += new System.EventHandler(this.tSBtn_Table_Click);
            // 
            // tSBtn_Clipboard
            // 
            this.tSBtn_Clipboard.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSBtn_Clipboard.Image = global::Evdania.Kosim.Data.Process.Sensitivitaet.Properties.Resources.Copy;
            resources.ApplyResources(this.tSBtn_Clipboard, "tSBtn_Clipboard");
            this.tSBtn_Clipboard.Name = "tSBtn_Clipboard";
            this.tSBtn_Clipboard.Click += new System.EventHandler(this.tSBtn_Clipboard_Click);
            // 
            // tV_Auswahl
            // 
            resources.ApplyResources(this.tV_Auswahl, "tV_Auswahl");
            this.tV_Auswahl.Name = "tV_Auswahl";
            this.tV_Auswahl.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tV_Auswahl_AfterSelect);
            // 
            // splitCont_Main
            // 
            resources.ApplyResources(this.splitCont_Main, "splitCont_Main");
            this.splitCont_Main.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitCont_Main.Name = "splitCont_Main";
            // 
            // splitCont_Main.Panel1
            // 
            this.splitCont_Main.Panel1.Controls.Add(this.tV_Auswahl);
            // 
            // splitCont_Main.Panel2
            // 
            this.splitCont_Main.Panel2.Controls.Add(this.tS_3D);
            this.splitCont_Main.Panel2.Controls.Add(this.tSCont);
            // 
            // tS_3D
            // 
            resources.ApplyResources(this.tS_3D, "tS_3D");
            this.tS_3D.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSBtn_Grid,
            this.toolStripSeparator5,
            this.tSSBtn_ZoneColor,
            this.tSSBtn_ZoneNumber,
            this.tSBtnConour});
            this.tS_3D.Name = "tS_3D";
            this.tS_3D.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tS_3D_ItemClicked);
            // 
            // tSBtn_Grid
            // 
            this.tSBtn_Grid.CheckOnClick = true;
            this.tSBtn_Grid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSBtn_Grid.Image = global::Evdania.Kosim.Data.Process.Sensitivitaet.Properties.Resources.iconGrid;
            resources.ApplyResources(this.tSBtn_Grid, "tSBtn_Grid");
            this.tSBtn_Grid.Name = "tSBtn_Grid";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(this.toolStripSeparator5, "toolStripSeparator5");
            // 
            // tSSBtn_ZoneColor
            // 
            this.tSSBtn_ZoneColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSSBtn_ZoneColor.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_Rainbow,
            this.tSMI_RevRainbow,
            this.tSMI_BlackWhite,
            this.tSMI_WhiteBlack,
            this.tSMI_GreenBlue,
            this.tSMI_RedWhite,
            this.tSMI_BluePink,
            this.tSMI_BlueWhiteRed,
            this.tSMI_BlackRedYellow,
            this.tSMI_GreenPurpleYellow});
            this.tSSBtn_ZoneColor.Image = global::Evdania.Kosim.Data.Process.Sensitivitaet.Properties.Resources.iconZoneColor;
            resources.ApplyResources(this.tSSBtn_ZoneColor, "tSSBtn_ZoneColor");
            this.tSSBtn_ZoneColor.Name = "tSSBtn_ZoneColor";
            // 
            // tSMI_Rainbow
            // 
            this.tSMI_Rainbow.Checked = true;
            this.tSMI_Rainbow.CheckOnClick = true;
            this.tSMI_Rainbow.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tSMI_Rainbow.Name = "tSMI_Rainbow";
            resources.ApplyResources(this.tSMI_Rainbow, "tSMI_Rainbow");
            this.tSMI_Rainbow.Click += new System.EventHandler(this.tSMIZoneColor_Click);
            // 
            // tSMI_RevRainbow
            // 
            this.tSMI_RevRainbow.CheckOnClick = true;
            this.tSMI_RevRainbow.Name = "tSMI_RevRainbow";
            resources.ApplyResources(this.tSMI_RevRainbow, "tSMI_RevRainbow");
            this.tSMI_RevRainbow.Click += new System.EventHandler(this.tSMIZoneColor_Click);
            // 
            // tSMI_BlackWhite
            // 
            this.tSMI_BlackWhite.CheckOnClick = true;
            this.tSMI_BlackWhite.Name = "tSMI_BlackWhite";
            resources.ApplyResources(this.tSMI_BlackWhite, "tSMI_BlackWhite");
            this.tSMI_BlackWhite.Click += new System.EventHandler(this.tSMIZoneColor_Click);
            // 
            // tSMI_WhiteBlack
            // 
            this.tSMI_WhiteBlack.CheckOnClick = true;
            this.tSMI_WhiteBlack.Name = "tSMI_WhiteBlack";
            resources.ApplyResources(this.tSMI_WhiteBlack, "tSMI_WhiteBlack");
            this.tSMI_WhiteBlack.Click += new System.EventHandler(this.tSMIZoneColor_Click);
            // 
            // tSMI_GreenBlue
            // 
            this.tSMI_GreenBlue.CheckOnClick = true;
            this.tSMI_GreenBlue.Name = "tSMI_GreenBlue";
            resources.ApplyResources(this.tSMI_GreenBlue, "tSMI_GreenBlue");
            this.tSMI_GreenBlue.Click += new System.EventHandler(this.tSMIZoneColor_Click);
            // 
            // tSMI_RedWhite
            // 
            this.tSMI_RedWhite.CheckOnClick = true;
            this.tSMI_RedWhite.Name = "tSMI_RedWhite";
            resources.ApplyResources(this.tSMI_RedWhite, "tSMI_RedWhite");
            this.tSMI_RedWhite.Click += new System.EventHandler(this.tSMIZoneColor_Click);
            // 
            // tSMI_BluePink
            // 
            this.tSMI_BluePink.CheckOnClick = true;
            this.tSMI_BluePink.Name = "tSMI_BluePink";
            resources.ApplyResources(this.tSMI_BluePink, "tSMI_BluePink");
            this.tSMI_BluePink.Click += new System.EventHandler(this.tSMIZoneColor_Click);
            // 
            // tSMI_BlueWhiteRed
            // 
            this.tSMI_BlueWhiteRed.CheckOnClick = true;
            this.tSMI_BlueWhiteRed.Name = "tSMI_BlueWhiteRed";
            resources.ApplyResources(this.tSMI_BlueWhiteRed, "tSMI_BlueWhiteRed");
            this.tSMI_BlueWhiteRed.Click += new System.EventHandler(this.tSMIZoneColor_Click);
            // 
            // tSMI_BlackRedYellow
            // 
            this.tSMI_BlackRedYellow.CheckOnClick = true;
            this.tSMI_BlackRedYellow.Name = "tSMI_BlackRedYellow";
            resources.ApplyResources(this.tSMI_BlackRedYellow, "tSMI_BlackRedYellow");
            this.tSMI_BlackRedYellow.Click += new System.EventHandler(this.tSMIZoneColor_Click);
            // 
            // tSMI_GreenPurpleYellow
            // 
            this.tSMI_GreenPurpleYellow.CheckOnClick = true;
            this.tSMI_GreenPurpleYellow.Name = "tSMI_GreenPurpleYellow";
            resources.ApplyResources(this.tSMI_GreenPurpleYellow, "tSMI_GreenPurpleYellow");
            this.tSMI_GreenPurpleYellow.Click += new System.EventHandler(this.tSMIZoneColor_Click);
            // 
            // tSSBtn_ZoneNumber
            // 
            this.tSSBtn_ZoneNumber.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSSBtn_ZoneNumber.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMI_5,
            this.tSMI_6,
            this.tSMI_7,
            this.tSMI_8,
            this.tSMI_9,
            this.tSMI_10,
            this.tSMI_15,
            this.tSMI_20});
            this.tSSBtn_ZoneNumber.Image = global::Evdania.Kosim.Data.Process.Sensitivitaet.Properties.Resources.iconZoneNumber;
            resources.ApplyResources(this.tSSBtn_ZoneNumber, "tSSBtn_ZoneNumber");
            this.tSSBtn_ZoneNumber.Name = "tSSBtn_ZoneNumber";
            // 
            // tSMI_5
            // 
            this.tSMI_5.CheckOnClick = true;
            this.tSMI_5.Name = "tSMI_5";
            resources.ApplyResources(this.tSMI_5, "tSMI_5");
            this.tSMI_5.Click += new System.EventHandler(this.tSMIZoneNumber_Click);
            // 
            // tSMI_6
            // 
            this.tSMI_6.CheckOnClick = true;
            this.tSMI_6.Name = "tSMI_6";
            resources.ApplyResources(this.tSMI_6, "tSMI_6");
            this.tSMI_6.Click += new System.EventHandler(this.tSMIZoneNumber_Click);
            // 
            // tSMI_7
            // 
            this.tSMI_7.CheckOnClick = true;
            this.tSMI_7.Name = "tSMI_7";
            resources.ApplyResources(this.tSMI_7, "tSMI_7");
            this.tSMI_7.Click += new System.EventHandler(this.tSMIZoneNumber_Click);
            // 
            // tSMI_8
            // 
            this.tSMI_8.CheckOnClick = true;
            this.tSMI_8.Name = "tSMI_8";
            resources.ApplyResources(this.tSMI_8, "tSMI_8");
            this.tSMI_8.Click += new System.EventHandler(this.tSMIZoneNumber_Click);
            // 
            // tSMI_9
            // 
            this.tSMI_9.CheckOnClick = true;
            this.tSMI_9.Name = "tSMI_9";
            resources.ApplyResources(this.tSMI_9, "tSMI_9");
            this.tSMI_9.Click += new System.EventHandler(this.tSMIZoneNumber_Click);
            // 
            // tSMI_10
            // 
            this.tSMI_10.CheckOnClick = true;
            this.tSMI_10.Name = "tSMI_10";
            resources.ApplyResources(this.tSMI_10, "tSMI_10");
            this.tSMI_10.Click += new System.EventHandler(this.tSMIZoneNumber_Click);
            // 
            // tSMI_15
            // 
            this.tSMI_15.CheckOnClick = true;
            this.tSMI_15.Name = "tSMI_15";
            resources.ApplyResources(this.tSMI_15, "tSMI_15");
            this.tSMI_15.Click += new System.EventHandler(this.tSMIZoneNumber_Click);
            // 
            // tSMI_20
            // 
            this.tSMI_20.Checked = true;
            this.tSMI_20.CheckOnClick = true;
            this.tSMI_20.CheckState = System.Windows.Forms.CheckState.Checked;
            this.tSMI_20.Name = "tSMI_20";
            resources.ApplyResources(this.tSMI_20, "tSMI_20");
            this.tSMI_20.Click += new System.EventHandler(this.tSMIZoneNumber_Click);
            // 
            // tSBtnConour
            // 
            this.tSBtnConour.CheckOnClick = true;
            this.tSBtnConour.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tSBtnConour.Image = global::Evdania.Kosim.Data.Process.Sensitivitaet.Properties.Resources.iconContour;
            resources.ApplyResources(this.tSBtnConour, "tSBtnConour");
            this.tSBtnConour.Name = "tSBtnConour";
            // 
            // btn_Help
            // 
            resources.ApplyResources(this.btn_Help, "btn_Help");
            this.btn_Help.Name = "btn_Help";
            this.btn_Help.UseVisualStyleBackColor = true;
            this.btn_Help.Click += new System.EventHandler(this.btn_Help_Click);
            // 
            // btn_Close
            // 
            resources.ApplyResources(this.btn_Close, "btn_Close");
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.UseVisualStyleBackColor = true;
            this.btn_Close.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // FormSensitivitaet
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Help);
            this.Controls.Add(this.splitCont_Main);
            this.Name = "FormSensitivitaet";
            this.ShowIcon = false;
            this.tSCont.ContentPanel.ResumeLayout(false);
            this.tSCont.TopToolStripPanel.ResumeLayout(false);
            this.tSCont.TopToolStripPanel.PerformLayout();
            this.tSCont.ResumeLayout(false);
            this.tSCont.PerformLayout();
            this.pnl_Table.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dGV_2D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dGV_3D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart2D)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chart3D)).EndInit();
            this.tS_Main.ResumeLayout(false);
            this.tS_Main.PerformLayout();
            this.splitCont_Main.Panel1.ResumeLayout(false);
            this.splitCont_Main.Panel2.ResumeLayout(false);
            this.splitCont_Main.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitCont_Main)).EndInit();
            this.splitCont_Main.ResumeLayout(false);
            this.tS_3D.ResumeLayout(false);
            this.tS_3D.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TreeView tV_Auswahl;
        private C1.Win.C1Chart.C1Chart chart2D;
        private C1.Win.C1Chart3D.C1Chart3D chart3D;
        private System.Windows.Forms.SplitContainer splitCont_Main;
        private System.Windows.Forms.ToolStripContainer tSCont;
        private System.Windows.Forms.ToolStrip tS_Main;
        private System.Windows.Forms.ToolStripButton tSBtn_Grafik;
        private System.Windows.Forms.ToolStripButton tSBtn_Table;
        private System.Windows.Forms.ToolStripButton tSBtn_Clipboard;
        private System.Windows.Forms.ToolStrip tS_3D;
        private System.Windows.Forms.ToolStripButton tSBtn_Grid;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripSplitButton tSSBtn_ZoneColor;
        private System.Windows.Forms.ToolStripSplitButton tSSBtn_ZoneNumber;
        private System.Windows.Forms.ToolStripMenuItem tSMI_Rainbow;
        private System.Windows.Forms.ToolStripMenuItem tSMI_RevRainbow;
        private System.Windows.Forms.ToolStripMenuItem tSMI_BlackWhite;
        private System.Windows.Forms.ToolStripMenuItem tSMI_WhiteBlack;
        private System.Windows.Forms.ToolStripMenuItem tSMI_GreenBlue;
        private System.Windows.Forms.ToolStripMenuItem tSMI_RedWhite;
        private System.Windows.Forms.ToolStripMenuItem tSMI_BluePink;
        private System.Windows.Forms.ToolStripMenuItem tSMI_BlueWhiteRed;
        private System.Windows.Forms.ToolStripMenuItem tSMI_BlackRedYellow;
        private System.Windows.Forms.ToolStripMenuItem tSMI_GreenPurpleYellow;
        private System.Windows.Forms.ToolStripMenuItem tSMI_10;
        private System.Windows.Forms.ToolStripMenuItem tSMI_15;
        private System.Windows.Forms.ToolStripMenuItem tSMI_20;
        private System.Windows.Forms.ToolStripMenuItem tSMI_5;
        private System.Windows.Forms.ToolStripMenuItem tSMI_6;
        private System.Windows.Forms.ToolStripMenuItem tSMI_7;
        private System.Windows.Forms.ToolStripMenuItem tSMI_8;
        private System.Windows.Forms.ToolStripMenuItem tSMI_9;
        private System.Windows.Forms.ToolStripButton tSBtnConour;
        private System.Windows.Forms.DataGridView dGV_3D;
        private System.Windows.Forms.Panel pnl_Table;
        private System.Windows.Forms.Label lbl_RowHeader;
        private System.Windows.Forms.Label lbl_ColumnHeader;
        private System.Windows.Forms.Label lbl_TableHeader;
        private System.Windows.Forms.DataGridView dGV_2D;
        private System.Windows.Forms.Button btn_Help;
        private System.Windows.Forms.Button btn_Close;
    }
}
