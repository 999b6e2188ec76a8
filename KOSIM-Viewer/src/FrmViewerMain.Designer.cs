namespace Evdania.Viewer
{
    partial class FrmViewerMain
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmViewerMain));
            toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            statusStrip1 = new System.Windows.Forms.StatusStrip();
            lblDateityp = new System.Windows.Forms.ToolStripStatusLabel();
            lblDateidatum = new System.Windows.Forms.ToolStripStatusLabel();
            lblAnzahl = new System.Windows.Forms.ToolStripStatusLabel();
            lblDocScale = new System.Windows.Forms.ToolStripStatusLabel();
            txtboxDocScale = new System.Windows.Forms.ToolStripStatusLabel();
            btnPickKBS = new System.Windows.Forms.ToolStripDropDownButton();
            toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
            tabAnsicht = new System.Windows.Forms.Panel();
            evdaniaMap1 = new Evdania.Gis.UI.EvdaniaMap();
            dockBottom = new C1.Win.C1Command.C1CommandDock();
            lbFehlerStatus = new System.Windows.Forms.Label();
            dockTabDiagramm = new C1.Win.C1Command.C1DockingTab();
            dockSide = new C1.Win.C1Command.C1CommandDock();
            dockTabTree = new C1.Win.C1Command.C1DockingTab();
            pageTree = new C1.Win.C1Command.C1DockingTabPage();
            splitContainer2 = new System.Windows.Forms.SplitContainer();
            tabBaum = new System.Windows.Forms.TabControl();
            pageBaumansicht = new System.Windows.Forms.TabPage();
            ucTreeView1 = new Evdania.HE_Viewer.Controls.UcTreeView();
            pageKartenansicht = new System.Windows.Forms.TabPage();
            mapLegend = new DotSpatial.Controls.Legend();
            tabControl1 = new System.Windows.Forms.TabControl();
            tabOverview = new System.Windows.Forms.TabPage();
            netzansichtÜbersicht = new Northwoods.Go.GoOverview();
            tabInfo = new System.Windows.Forms.TabPage();
            pgridInfo = new System.Windows.Forms.PropertyGrid();
            txtInfo = new System.Windows.Forms.TextBox();
            mnuMainv2 = new System.Windows.Forms.MenuStrip();
            mnuFilev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileOpenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileClosev2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileExportv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileArchivev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileArchivInputv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileArchivOutputv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileArchivAllesv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            mnuProjFileOpenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuProjFileSavev2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileLastv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileExitv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuImportv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsichtOnlinekartenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinekartenTopPlusOpenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinekartenWMSv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinekartenWFSv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinekartenOpenStreetMapv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinekartenBingv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            mnuImportev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnalysev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuGangliniev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuGLmitKonstantenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            mnuToolsv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            mnuMassenauswertgv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuMaximalauswrtgv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuErgebnisvergleichv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuModellvergleichv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            mnuSQLv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            mnuLaengsschnittv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnimationv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuBerichtev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsichtv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuElementSuchenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            mnuAnsichtEinfaerbenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsichtElementauswahlNachFarbev2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            mnuAnsichtKoordinatenIgnorierenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            mnuAnsichtSpeichernv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsichtKopierenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsichtDruckenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasEinstellungenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasAlleFensterSchließenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            mnuExtrasProblemberichtv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasLizenzassistentv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeInhaltv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeIndexv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeSuchenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator32 = new System.Windows.Forms.ToolStripSeparator();
            mnuHilfeDokuv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator34 = new System.Windows.Forms.ToolStripSeparator();
            mnuHilfeAufzaehlungenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator33 = new System.Windows.Forms.ToolStripSeparator();
            mnuHilfeitwhHomepagev2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeitwhProduktFAQv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeitwhRegendatenv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuHilfeitwhYoutubeKanalv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator36 = new System.Windows.Forms.ToolStripSeparator();
            mnuHilfeFehlerMeldenv2 = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator35 = new System.Windows.Forms.ToolStripSeparator();
            mnuHilfeInfoÜberHEv2 = new System.Windows.Forms.ToolStripMenuItem();
            mnuTextBoxSucheV2 = new Evdania.Gui.Controls.AutocompleteTextbox();
            mnuMain = new System.Windows.Forms.MenuStrip();
            mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileClose = new System.Windows.Forms.ToolStripMenuItem();
            sepDatei1 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileImport = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileExport = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileArchiv = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileArchivInput = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileArchivOutput = new System.Windows.Forms.ToolStripMenuItem();
            mnuFileArchivAlles = new System.Windows.Forms.ToolStripMenuItem();
            sepDatei2 = new System.Windows.Forms.ToolStripSeparator();
            mnuProjFileOpen = new System.Windows.Forms.ToolStripMenuItem();
            mnuProjFileSave = new System.Windows.Forms.ToolStripMenuItem();
            sepDatei3 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileLast = new System.Windows.Forms.ToolStripMenuItem();
            sepDatei4 = new System.Windows.Forms.ToolStripSeparator();
            mnuFileExit = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsicht = new System.Windows.Forms.ToolStripMenuItem();
            mnuGanglinie = new System.Windows.Forms.ToolStripMenuItem();
            sepAnsicht1 = new System.Windows.Forms.ToolStripSeparator();
            mnuGLmitKonstanten = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnsichtExtern = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansicht = new System.Windows.Forms.ToolStripMenuItem();
            mnu0KoordsIgnore = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzShowEinfaerbungen = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansichtOnlinekarten = new System.Windows.Forms.ToolStripMenuItem();
            topPlusWebOpenHinzufügenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuWebMapServic = new System.Windows.Forms.ToolStripMenuItem();
            mnuWFSFeatureabruf = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlinekartenOpenStreetMapKarte = new System.Windows.Forms.ToolStripMenuItem();
            mnuOnlineKartenBing = new System.Windows.Forms.ToolStripMenuItem();
            mnuBingLuftbild = new System.Windows.Forms.ToolStripMenuItem();
            mnuBingHybrid = new System.Windows.Forms.ToolStripMenuItem();
            mnuBingStrassen = new System.Windows.Forms.ToolStripMenuItem();
            sepNetzansicht1 = new System.Windows.Forms.ToolStripSeparator();
            mnuNetzansichtZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansichtZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansichtAlles = new System.Windows.Forms.ToolStripMenuItem();
            sepNetzansicht2 = new System.Windows.Forms.ToolStripSeparator();
            mnuNetzansichtSearch = new System.Windows.Forms.ToolStripMenuItem();
            sepNetzansicht3 = new System.Windows.Forms.ToolStripSeparator();
            mnuNetzansichtColor = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansichtAuswahlNachFarbe = new System.Windows.Forms.ToolStripMenuItem();
            sepNetzansicht4 = new System.Windows.Forms.ToolStripSeparator();
            mnuNetzansichtSpeichern = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansichtKopieren = new System.Windows.Forms.ToolStripMenuItem();
            mnuNetzansichtDrucken = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            mnuLaengsschnitt = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtras = new System.Windows.Forms.ToolStripMenuItem();
            mnuExtrasEinstellungen = new System.Windows.Forms.ToolStripMenuItem();
            sepExtras1 = new System.Windows.Forms.ToolStripSeparator();
            mnuExtrasTools = new System.Windows.Forms.ToolStripMenuItem();
            mnuMassenauswertg = new System.Windows.Forms.ToolStripMenuItem();
            mnuMaximalauswrtg = new System.Windows.Forms.ToolStripMenuItem();
            mnuErgebnisvergleich = new System.Windows.Forms.ToolStripMenuItem();
            mnuModelvergleich = new System.Windows.Forms.ToolStripMenuItem();
            sepSQL = new System.Windows.Forms.ToolStripSeparator();
            mnuSQL = new System.Windows.Forms.ToolStripMenuItem();
            mnuAnimation = new System.Windows.Forms.ToolStripMenuItem();
            sepExtras3 = new System.Windows.Forms.ToolStripSeparator();
            problemberichtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            mnuLizenzassistent = new System.Windows.Forms.ToolStripMenuItem();
            mnuFenster = new System.Windows.Forms.ToolStripMenuItem();
            mnuFensterGanglinien = new System.Windows.Forms.ToolStripMenuItem();
            mnuFensterTabellen = new System.Windows.Forms.ToolStripMenuItem();
            mnuFensterLaengsschnitte = new System.Windows.Forms.ToolStripMenuItem();
            sepFenster1 = new System.Windows.Forms.ToolStripSeparator();
            mnuFensterClose = new System.Windows.Forms.ToolStripMenuItem();
            mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            mnuHelpInhalt = new System.Windows.Forms.ToolStripMenuItem();
            mnuHelpSuchen = new System.Windows.Forms.ToolStripMenuItem();
            mnuHelpDokumentation = new System.Windows.Forms.ToolStripMenuItem();
            sepHilfe1 = new System.Windows.Forms.ToolStripSeparator();
            mnuHelpHomepage = new System.Windows.Forms.ToolStripMenuItem();
            sepHilfe2 = new System.Windows.Forms.ToolStripSeparator();
            fehlerMeldenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            mnuHelpInfo = new System.Windows.Forms.ToolStripMenuItem();
            toolStripNetzansichtV2 = new System.Windows.Forms.ToolStrip();
            btnVorherigeAnsicht = new System.Windows.Forms.ToolStripButton();
            btnNaechsteAnsicht = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            btnOpenV2 = new System.Windows.Forms.ToolStripButton();
            btnSaveV2 = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            btnBerichte = new System.Windows.Forms.ToolStripButton();
            cbProdukte = new System.Windows.Forms.ToolStripComboBox();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            btnToolDefault = new System.Windows.Forms.ToolStripButton();
            btnUnselect = new System.Windows.Forms.ToolStripButton();
            btnPanTool = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            btnZoomTool = new System.Windows.Forms.ToolStripButton();
            btnZoomIn = new System.Windows.Forms.ToolStripButton();
            btnZoomOut = new System.Windows.Forms.ToolStripButton();
            btnZoomToFit = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator40 = new System.Windows.Forms.ToolStripSeparator();
            btnDarstellprofVerwalten = new System.Windows.Forms.ToolStripButton();
            cbDarstellungsprofile = new System.Windows.Forms.ToolStripComboBox();
            toolStripSeparator42 = new System.Windows.Forms.ToolStripSeparator();
            btnGruppenfilter = new System.Windows.Forms.ToolStripSplitButton();
            txtFiltertext = new Evdania.Gui.Controls.AutocompleteTextbox();
            btnGruppeAusSelection = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator26 = new System.Windows.Forms.ToolStripSeparator();
            btnEinfaerbenAnzeigen = new System.Windows.Forms.ToolStripButton();
            btnNetzelementeEinfaereben = new System.Windows.Forms.ToolStripButton();
            btnElemAuswahlNachFarbe = new System.Windows.Forms.ToolStripButton();
            btnResetColoring = new System.Windows.Forms.ToolStripButton();
            toolStripSeparator41 = new System.Windows.Forms.ToolStripSeparator();
            btnSynchronisiereNetze = new System.Windows.Forms.ToolStripButton();
            openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            saveBitmapDialog = new System.Windows.Forms.SaveFileDialog();
            toolTip1 = new System.Windows.Forms.ToolTip();
            imageListFehler = new System.Windows.Forms.ImageList();
            tooltipMap = new C1.Win.C1SuperTooltip.C1SuperTooltip();
            openLayerDialog = new System.Windows.Forms.OpenFileDialog();
            saveLayerDialog = new System.Windows.Forms.SaveFileDialog();
            netzansicht = new Evdania.Viewer.Core.NetzansichtView();
            toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            toolStripContainer1.ContentPanel.SuspendLayout();
            toolStripContainer1.TopToolStripPanel.SuspendLayout();
            toolStripContainer1.SuspendLayout();
            statusStrip1.SuspendLayout();
            tabAnsicht.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dockBottom).BeginInit();
            dockBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dockTabDiagramm).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dockSide).BeginInit();
            dockSide.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)dockTabTree).BeginInit();
            dockTabTree.SuspendLayout();
            pageTree.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)splitContainer2).BeginInit();
            splitContainer2.Panel1.SuspendLayout();
            splitContainer2.Panel2.SuspendLayout();
            splitContainer2.SuspendLayout();
            tabBaum.SuspendLayout();
            pageBaumansicht.SuspendLayout();
            pageKartenansicht.SuspendLayout();
            tabControl1.SuspendLayout();
            tabOverview.SuspendLayout();
            tabInfo.SuspendLayout();
            mnuMainv2.SuspendLayout();
            mnuMain.SuspendLayout();
            toolStripNetzansichtV2.SuspendLayout();
            SuspendLayout();
            // 
            // toolStripContainer1
            // 
            toolStripContainer1.BottomToolStripPanel.Controls.Add(statusStrip1);
            resources.ApplyResources(toolStripContainer1.ContentPanel, "toolStripContainer1.ContentPanel");
            toolStripContainer1.ContentPanel.Controls.Add(tabAnsicht);
            toolStripContainer1.ContentPanel.Controls.Add(dockBottom);
            toolStripContainer1.ContentPanel.Controls.Add(dockSide);
            resources.ApplyResources(toolStripContainer1, "toolStripContainer1");
            toolStripContainer1.LeftToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            toolStripContainer1.Name = "toolStripContainer1";
            toolStripContainer1.RightToolStripPanelVisible = false;
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            toolStripContainer1.TopToolStripPanel.BackColor = System.Drawing.SystemColors.Control;
            toolStripContainer1.TopToolStripPanel.Controls.Add(mnuMainv2);
            toolStripContainer1.TopToolStripPanel.Controls.Add(mnuMain);
            toolStripContainer1.TopToolStripPanel.Controls.Add(toolStripNetzansichtV2);
            // 
            // statusStrip1
            // 
            statusStrip1.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(statusStrip1, "statusStrip1");
            statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { lblDateityp, lblDateidatum, lblAnzahl, lblDocScale, txtboxDocScale, btnPickKBS, toolStripProgressBar1 });
            statusStrip1.Name = "statusStrip1";
            statusStrip1.SizingGrip = false;
            // 
            // lblDateityp
            // 
            lblDateityp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            lblDateityp.Name = "lblDateityp";
            resources.ApplyResources(lblDateityp, "lblDateityp");
            // 
            // lblDateidatum
            // 
            lblDateidatum.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            lblDateidatum.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
            lblDateidatum.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            lblDateidatum.Name = "lblDateidatum";
            resources.ApplyResources(lblDateidatum, "lblDateidatum");
            // 
            // lblAnzahl
            // 
            lblAnzahl.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            lblAnzahl.Name = "lblAnzahl";
            resources.ApplyResources(lblAnzahl, "lblAnzahl");
            // 
            // lblDocScale
            // 
            lblDocScale.Name = "lblDocScale";
            resources.ApplyResources(lblDocScale, "lblDocScale");
            // 
            // txtboxDocScale
            // 
            txtboxDocScale.Name = "txtboxDocScale";
            resources.ApplyResources(txtboxDocScale, "txtboxDocScale");
            // 
            // btnPickKBS
            // 
            resources.ApplyResources(btnPickKBS, "btnPickKBS");
            btnPickKBS.Name = "btnPickKBS";
            btnPickKBS.ShowDropDownArrow = false;
            btnPickKBS.Click += new System.EventHandler(btnPickKBS_Click);
            // 
            // toolStripProgressBar1
            // 
            toolStripProgressBar1.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            toolStripProgressBar1.MarqueeAnimationSpeed = 40;
            toolStripProgressBar1.Name = "toolStripProgressBar1";
            resources.ApplyResources(toolStripProgressBar1, "toolStripProgressBar1");
            toolStripProgressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            // 
            // tabAnsicht
            // 
            tabAnsicht.Controls.Add(evdaniaMap1);
            resources.ApplyResources(tabAnsicht, "tabAnsicht");
            tabAnsicht.Name = "tabAnsicht";
            // 
            // evdaniaMap1
            // 
            evdaniaMap1.AllowDrop = true;
            evdaniaMap1.BackColor = System.Drawing.Color.White;
            ((DotSpatial.Controls.Map)evdaniaMap1).CollisionDetection = false;
            evdaniaMap1.DatabaseExtensions = (System.Collections.Generic.List<string>)resources.GetObject("evdaniaMap1.DatabaseExtensions");
            resources.ApplyResources(evdaniaMap1, "evdaniaMap1");
            evdaniaMap1.DragDrop = null;
            ((DotSpatial.Controls.Map)evdaniaMap1).ExtendBuffer = false;
            ((DotSpatial.Controls.Map)evdaniaMap1).FunctionMode = DotSpatial.Controls.FunctionMode.None;
            ((DotSpatial.Controls.Map)evdaniaMap1).IsBusy = false;
            ((DotSpatial.Controls.Map)evdaniaMap1).IsZoomedToMaxExtent = false;
            evdaniaMap1.LayerManager = null;
            ((DotSpatial.Controls.Map)evdaniaMap1).Legend = null;
            evdaniaMap1.Name = "evdaniaMap1";
            ((DotSpatial.Controls.Map)evdaniaMap1).ProgressHandler = null;
            ((DotSpatial.Controls.Map)evdaniaMap1).ProjectionModeDefine = DotSpatial.Controls.ActionMode.Always;
            ((DotSpatial.Controls.Map)evdaniaMap1).ProjectionModeReproject = DotSpatial.Controls.ActionMode.Always;
            ((DotSpatial.Controls.Map)evdaniaMap1).RedrawLayersWhileResizing = false;
            ((DotSpatial.Controls.Map)evdaniaMap1).SelectionEnabled = true;
            ((DotSpatial.Controls.Map)evdaniaMap1).ZoomOutFartherThanMaxExtent = true;
            // 
            // dockBottom
            // 
            dockBottom.AutoDockLeft = false;
            dockBottom.AutoDockRight = false;
            dockBottom.Controls.Add(lbFehlerStatus);
            dockBottom.Controls.Add(dockTabDiagramm);
            resources.ApplyResources(dockBottom, "dockBottom");
            dockBottom.Id = 1;
            dockBottom.Name = "dockBottom";
            // 
            // lbFehlerStatus
            // 
            lbFehlerStatus.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(lbFehlerStatus, "lbFehlerStatus");
            lbFehlerStatus.Name = "lbFehlerStatus";
            lbFehlerStatus.Click += new System.EventHandler(lbFehlerStatus_Click);
            // 
            // dockTabDiagramm
            // 
            dockTabDiagramm.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            dockTabDiagramm.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dockTabDiagramm.CanAutoHide = true;
            dockTabDiagramm.CanCloseTabs = true;
            dockTabDiagramm.CanMoveTabs = true;
            dockTabDiagramm.KeepClosedPages = false;
            resources.ApplyResources(dockTabDiagramm, "dockTabDiagramm");
            dockTabDiagramm.MultiLine = true;
            dockTabDiagramm.Name = "dockTabDiagramm";
            dockTabDiagramm.ShowCaption = true;
            dockTabDiagramm.TabsSpacing = 5;
            dockTabDiagramm.TabStyle = C1.Win.C1Command.TabStyleEnum.Office2003;
            dockTabDiagramm.UIStrings.Content = (string[])resources.GetObject("dockTabDiagramm.UIStrings.Content");
            dockTabDiagramm.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Silver;
            dockTabDiagramm.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Silver;
            dockTabDiagramm.SizeChanged += new System.EventHandler(dockTabDiagramm_SizeChanged);
            // 
            // dockSide
            // 
            dockSide.AllowFloat = false;
            dockSide.AutoDockBottom = false;
            dockSide.AutoDockTop = false;
            dockSide.Controls.Add(dockTabTree);
            resources.ApplyResources(dockSide, "dockSide");
            dockSide.Id = 5;
            dockSide.Name = "dockSide";
            dockSide.ControlAdded += new System.Windows.Forms.ControlEventHandler(dockSide_ControlAdded);
            dockSide.ControlRemoved += new System.Windows.Forms.ControlEventHandler(dockSide_ControlRemoved);
            dockSide.Resize += new System.EventHandler(dockSide_Resize);
            // 
            // dockTabTree
            // 
            dockTabTree.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            dockTabTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dockTabTree.CanAutoHide = true;
            dockTabTree.Controls.Add(pageTree);
            resources.ApplyResources(dockTabTree, "dockTabTree");
            dockTabTree.Name = "dockTabTree";
            dockTabTree.ShowCaption = true;
            dockTabTree.ShowSingleTab = false;
            dockTabTree.TabSizeMode = C1.Win.C1Command.TabSizeModeEnum.Stretch;
            dockTabTree.TabsSpacing = 5;
            dockTabTree.TabStyle = C1.Win.C1Command.TabStyleEnum.Office2003;
            dockTabTree.UIStrings.Content = (string[])resources.GetObject("dockTabTree.UIStrings.Content");
            dockTabTree.VisualStyle = C1.Win.C1Command.VisualStyle.Office2010Blue;
            dockTabTree.VisualStyleBase = C1.Win.C1Command.VisualStyle.Office2010Blue;
            // 
            // pageTree
            // 
            pageTree.CaptionVisible = true;
            pageTree.Controls.Add(splitContainer2);
            resources.ApplyResources(pageTree, "pageTree");
            pageTree.Name = "pageTree";
            // 
            // splitContainer2
            // 
            resources.ApplyResources(splitContainer2, "splitContainer2");
            splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            splitContainer2.Panel1.Controls.Add(tabBaum);
            // 
            // splitContainer2.Panel2
            // 
            splitContainer2.Panel2.Controls.Add(tabControl1);
            // 
            // tabBaum
            // 
            resources.ApplyResources(tabBaum, "tabBaum");
            tabBaum.Controls.Add(pageBaumansicht);
            tabBaum.Controls.Add(pageKartenansicht);
            tabBaum.Multiline = true;
            tabBaum.Name = "tabBaum";
            tabBaum.SelectedIndex = 0;
            // 
            // pageBaumansicht
            // 
            pageBaumansicht.Controls.Add(ucTreeView1);
            resources.ApplyResources(pageBaumansicht, "pageBaumansicht");
            pageBaumansicht.Name = "pageBaumansicht";
            pageBaumansicht.UseVisualStyleBackColor = true;
            // 
            // ucTreeView1
            // 
            resources.ApplyResources(ucTreeView1, "ucTreeView1");
            ucTreeView1.FileClose_Click = null;
            ucTreeView1.Name = "ucTreeView1";
            ucTreeView1.TreeViewControl_AfterSelect = null;
            ucTreeView1.UcManagerDelegate = null;
            // 
            // pageKartenansicht
            // 
            pageKartenansicht.Controls.Add(mapLegend);
            resources.ApplyResources(pageKartenansicht, "pageKartenansicht");
            pageKartenansicht.Name = "pageKartenansicht";
            pageKartenansicht.UseVisualStyleBackColor = true;
            // 
            // mapLegend
            // 
            mapLegend.BackColor = System.Drawing.Color.White;
            ((DotSpatial.Data.Forms.ScrollingControl)mapLegend).ControlRectangle = new System.Drawing.Rectangle(0, 0, 104, 349);
            resources.ApplyResources(mapLegend, "mapLegend");
            ((DotSpatial.Data.Forms.ScrollingControl)mapLegend).DocumentRectangle = new System.Drawing.Rectangle(0, 0, 187, 428);
            ((DotSpatial.Data.Forms.ScrollingControl)mapLegend).HorizontalScrollEnabled = true;
            mapLegend.Indentation = 30;
            ((DotSpatial.Data.Forms.ScrollingControl)mapLegend).IsInitialized = false;
            mapLegend.Name = "mapLegend";
            mapLegend.ProgressHandler = null;
            ((DotSpatial.Data.Forms.ScrollingControl)mapLegend).ResetOnResize = false;
            mapLegend.SelectionFontColor = System.Drawing.Color.Black;
            mapLegend.SelectionHighlight = System.Drawing.Color.FromArgb(215, 238, 252);
            mapLegend.UseLegendForSelection = true;
            ((DotSpatial.Data.Forms.ScrollingControl)mapLegend).VerticalScrollEnabled = true;
            // 
            // tabControl1
            // 
            resources.ApplyResources(tabControl1, "tabControl1");
            tabControl1.Controls.Add(tabOverview);
            tabControl1.Controls.Add(tabInfo);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            // 
            // tabOverview
            // 
            tabOverview.Controls.Add(netzansichtÜbersicht);
            resources.ApplyResources(tabOverview, "tabOverview");
            tabOverview.Name = "tabOverview";
            tabOverview.UseVisualStyleBackColor = true;
            // 
            // netzansichtÜbersicht
            // 
            netzansichtÜbersicht.AllowCopy = false;
            netzansichtÜbersicht.AllowDelete = false;
            netzansichtÜbersicht.AllowDragOut = false;
            netzansichtÜbersicht.AllowDrop = false;
            netzansichtÜbersicht.AllowEdit = false;
            netzansichtÜbersicht.AllowInsert = false;
            netzansichtÜbersicht.AllowLink = false;
            netzansichtÜbersicht.AllowReshape = false;
            netzansichtÜbersicht.AllowResize = false;
            netzansichtÜbersicht.ArrowMoveLarge = 10F;
            netzansichtÜbersicht.ArrowMoveSmall = 1F;
            netzansichtÜbersicht.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(netzansichtÜbersicht, "netzansichtÜbersicht");
            netzansichtÜbersicht.DocScale = 1F / 8F;
            netzansichtÜbersicht.DragsRealtime = true;
            netzansichtÜbersicht.Name = "netzansichtÜbersicht";
            netzansichtÜbersicht.ShowsNegativeCoordinates = false;
            netzansichtÜbersicht.MouseUp += new System.Windows.Forms.MouseEventHandler(netzansichtÜbersicht_MouseUp);
            netzansichtÜbersicht.Resize += new System.EventHandler(netzansichtÜbersicht_Resize);
            // 
            // tabInfo
            // 
            tabInfo.Controls.Add(pgridInfo);
            tabInfo.Controls.Add(txtInfo);
            resources.ApplyResources(tabInfo, "tabInfo");
            tabInfo.Name = "tabInfo";
            tabInfo.UseVisualStyleBackColor = true;
            // 
            // pgridInfo
            // 
            resources.ApplyResources(pgridInfo, "pgridInfo");
            pgridInfo.LineColor = System.Drawing.SystemColors.ControlDark;
            pgridInfo.Name = "pgridInfo";
            // 
            // txtInfo
            // 
            resources.ApplyResources(txtInfo, "txtInfo");
            txtInfo.Name = "txtInfo";
            txtInfo.ReadOnly = true;
            // 
            // mnuMainv2
            // 
            mnuMainv2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(mnuMainv2, "mnuMainv2");
            mnuMainv2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuFilev2, mnuImportv2, mnuAnalysev2, mnuBerichtev2, mnuAnsichtv2, mnuExtrasv2, mnuHilfev2, mnuTextBoxSucheV2 });
            mnuMainv2.Name = "mnuMainv2";
            // 
            // mnuFilev2
            // 
            mnuFilev2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuFileOpenv2, mnuFileClosev2, toolStripSeparator9, mnuFileExportv2, mnuFileArchivev2, toolStripSeparator4, mnuProjFileOpenv2, mnuProjFileSavev2, toolStripSeparator11, mnuFileLastv2, toolStripSeparator10, mnuFileExitv2 });
            mnuFilev2.Name = "mnuFilev2";
            resources.ApplyResources(mnuFilev2, "mnuFilev2");
            mnuFilev2.DropDownOpening += new System.EventHandler(mnuFile_DropDownOpening);
            // 
            // mnuFileOpenv2
            // 
            resources.ApplyResources(mnuFileOpenv2, "mnuFileOpenv2");
            mnuFileOpenv2.Name = "mnuFileOpenv2";
            mnuFileOpenv2.Click += new System.EventHandler(mnuDatabaseOpen_Click);
            // 
            // mnuFileClosev2
            // 
            mnuFileClosev2.Name = "mnuFileClosev2";
            resources.ApplyResources(mnuFileClosev2, "mnuFileClosev2");
            mnuFileClosev2.Click += new System.EventHandler(mnuFileClose_Click);
            // 
            // toolStripSeparator9
            // 
            toolStripSeparator9.Name = "toolStripSeparator9";
            resources.ApplyResources(toolStripSeparator9, "toolStripSeparator9");
            // 
            // mnuFileExportv2
            // 
            mnuFileExportv2.Name = "mnuFileExportv2";
            resources.ApplyResources(mnuFileExportv2, "mnuFileExportv2");
            // 
            // mnuFileArchivev2
            // 
            mnuFileArchivev2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuFileArchivInputv2, mnuFileArchivOutputv2, mnuFileArchivAllesv2 });
            mnuFileArchivev2.Name = "mnuFileArchivev2";
            resources.ApplyResources(mnuFileArchivev2, "mnuFileArchivev2");
            // 
            // mnuFileArchivInputv2
            // 
            resources.ApplyResources(mnuFileArchivInputv2, "mnuFileArchivInputv2");
            mnuFileArchivInputv2.Name = "mnuFileArchivInputv2";
            mnuFileArchivInputv2.Click += new System.EventHandler(mnuFileArchivInput_Click);
            // 
            // mnuFileArchivOutputv2
            // 
            resources.ApplyResources(mnuFileArchivOutputv2, "mnuFileArchivOutputv2");
            mnuFileArchivOutputv2.Name = "mnuFileArchivOutputv2";
            mnuFileArchivOutputv2.Click += new System.EventHandler(mnuFileArchivOutput_Click);
            // 
            // mnuFileArchivAllesv2
            // 
            resources.ApplyResources(mnuFileArchivAllesv2, "mnuFileArchivAllesv2");
            mnuFileArchivAllesv2.Name = "mnuFileArchivAllesv2";
            mnuFileArchivAllesv2.Click += new System.EventHandler(mnuFileArchivAlles_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            resources.ApplyResources(toolStripSeparator4, "toolStripSeparator4");
            // 
            // mnuProjFileOpenv2
            // 
            mnuProjFileOpenv2.Name = "mnuProjFileOpenv2";
            resources.ApplyResources(mnuProjFileOpenv2, "mnuProjFileOpenv2");
            mnuProjFileOpenv2.Click += new System.EventHandler(mnuProjFileOpen_Click);
            // 
            // mnuProjFileSavev2
            // 
            mnuProjFileSavev2.Name = "mnuProjFileSavev2";
            resources.ApplyResources(mnuProjFileSavev2, "mnuProjFileSavev2");
            mnuProjFileSavev2.Click += new System.EventHandler(mnuProjFileSave_Click);
            // 
            // toolStripSeparator11
            // 
            toolStripSeparator11.Name = "toolStripSeparator11";
            resources.ApplyResources(toolStripSeparator11, "toolStripSeparator11");
            // 
            // mnuFileLastv2
            // 
            mnuFileLastv2.Name = "mnuFileLastv2";
            resources.ApplyResources(mnuFileLastv2, "mnuFileLastv2");
            // 
            // toolStripSeparator10
            // 
            toolStripSeparator10.Name = "toolStripSeparator10";
            resources.ApplyResources(toolStripSeparator10, "toolStripSeparator10");
            // 
            // mnuFileExitv2
            // 
            mnuFileExitv2.Name = "mnuFileExitv2";
            resources.ApplyResources(mnuFileExitv2, "mnuFileExitv2");
            mnuFileExitv2.Click += new System.EventHandler(mnuFileExit_Click);
            // 
            // mnuImportv2
            // 
            mnuImportv2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuAnsichtOnlinekartenv2, toolStripSeparator13, mnuImportev2 });
            mnuImportv2.Name = "mnuImportv2";
            resources.ApplyResources(mnuImportv2, "mnuImportv2");
            mnuImportv2.DropDownOpening += new System.EventHandler(mnuImportv2_DropDownOpening);
            // 
            // mnuAnsichtOnlinekartenv2
            // 
            mnuAnsichtOnlinekartenv2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuOnlinekartenTopPlusOpenv2, mnuOnlinekartenWMSv2, mnuOnlinekartenWFSv2, mnuOnlinekartenOpenStreetMapv2, mnuOnlinekartenBingv2 });
            resources.ApplyResources(mnuAnsichtOnlinekartenv2, "mnuAnsichtOnlinekartenv2");
            mnuAnsichtOnlinekartenv2.Name = "mnuAnsichtOnlinekartenv2";
            // 
            // mnuOnlinekartenTopPlusOpenv2
            // 
            mnuOnlinekartenTopPlusOpenv2.Name = "mnuOnlinekartenTopPlusOpenv2";
            resources.ApplyResources(mnuOnlinekartenTopPlusOpenv2, "mnuOnlinekartenTopPlusOpenv2");
            mnuOnlinekartenTopPlusOpenv2.Click += new System.EventHandler(topPlusWebOpenHinzufügenToolStripMenuItem_Click);
            // 
            // mnuOnlinekartenWMSv2
            // 
            mnuOnlinekartenWMSv2.Name = "mnuOnlinekartenWMSv2";
            resources.ApplyResources(mnuOnlinekartenWMSv2, "mnuOnlinekartenWMSv2");
            mnuOnlinekartenWMSv2.Click += new System.EventHandler(mnuWebMapServic_Click);
            // 
            // mnuOnlinekartenWFSv2
            // 
            mnuOnlinekartenWFSv2.Name = "mnuOnlinekartenWFSv2";
            resources.ApplyResources(mnuOnlinekartenWFSv2, "mnuOnlinekartenWFSv2");
            mnuOnlinekartenWFSv2.Click += new System.EventHandler(mnuWFSFeatureabruf_Click);
            // 
            // mnuOnlinekartenOpenStreetMapv2
            // 
            mnuOnlinekartenOpenStreetMapv2.Name = "mnuOnlinekartenOpenStreetMapv2";
            resources.ApplyResources(mnuOnlinekartenOpenStreetMapv2, "mnuOnlinekartenOpenStreetMapv2");
            mnuOnlinekartenOpenStreetMapv2.Tag = "OpenStreetMap";
            mnuOnlinekartenOpenStreetMapv2.Click += new System.EventHandler(mnuOnlinekarten_Click);
            // 
            // mnuOnlinekartenBingv2
            // 
            mnuOnlinekartenBingv2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItem8, toolStripMenuItem9, toolStripMenuItem10 });
            mnuOnlinekartenBingv2.Name = "mnuOnlinekartenBingv2";
            resources.ApplyResources(mnuOnlinekartenBingv2, "mnuOnlinekartenBingv2");
            // 
            // toolStripMenuItem8
            // 
            toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(toolStripMenuItem8, "toolStripMenuItem8");
            toolStripMenuItem8.Tag = "BingAerial";
            toolStripMenuItem8.Click += new System.EventHandler(mnuOnlinekarten_Click);
            // 
            // toolStripMenuItem9
            // 
            toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(toolStripMenuItem9, "toolStripMenuItem9");
            toolStripMenuItem9.Tag = "BingHybrid";
            toolStripMenuItem9.Click += new System.EventHandler(mnuOnlinekarten_Click);
            // 
            // toolStripMenuItem10
            // 
            toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(toolStripMenuItem10, "toolStripMenuItem10");
            toolStripMenuItem10.Tag = "BingRoads";
            toolStripMenuItem10.Click += new System.EventHandler(mnuOnlinekarten_Click);
            // 
            // toolStripSeparator13
            // 
            toolStripSeparator13.Name = "toolStripSeparator13";
            resources.ApplyResources(toolStripSeparator13, "toolStripSeparator13");
            // 
            // mnuImportev2
            // 
            mnuImportev2.Name = "mnuImportev2";
            resources.ApplyResources(mnuImportev2, "mnuImportev2");
            // 
            // mnuAnalysev2
            // 
            mnuAnalysev2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuGangliniev2, mnuGLmitKonstantenv2, toolStripSeparator14, mnuToolsv2, mnuMassenauswertgv2, mnuMaximalauswrtgv2, mnuErgebnisvergleichv2, mnuModellvergleichv2, toolStripSeparator15, mnuSQLv2, toolStripSeparator16, mnuLaengsschnittv2, mnuAnimationv2 });
            mnuAnalysev2.Name = "mnuAnalysev2";
            resources.ApplyResources(mnuAnalysev2, "mnuAnalysev2");
            mnuAnalysev2.DropDownOpening += new System.EventHandler(mnuAnalysev2_DropDownOpening);
            // 
            // mnuGangliniev2
            // 
            mnuGangliniev2.Name = "mnuGangliniev2";
            resources.ApplyResources(mnuGangliniev2, "mnuGangliniev2");
            mnuGangliniev2.Click += new System.EventHandler(mnuGanglinie_Click);
            // 
            // mnuGLmitKonstantenv2
            // 
            mnuGLmitKonstantenv2.CheckOnClick = true;
            mnuGLmitKonstantenv2.Name = "mnuGLmitKonstantenv2";
            resources.ApplyResources(mnuGLmitKonstantenv2, "mnuGLmitKonstantenv2");
            mnuGLmitKonstantenv2.Click += new System.EventHandler(mnuGLmitKonstanten_Click);
            // 
            // toolStripSeparator14
            // 
            toolStripSeparator14.Name = "toolStripSeparator14";
            resources.ApplyResources(toolStripSeparator14, "toolStripSeparator14");
            // 
            // mnuToolsv2
            // 
            mnuToolsv2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripMenuItem3 });
            mnuToolsv2.Name = "mnuToolsv2";
            resources.ApplyResources(mnuToolsv2, "mnuToolsv2");
            // 
            // toolStripMenuItem3
            // 
            toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // mnuMassenauswertgv2
            // 
            resources.ApplyResources(mnuMassenauswertgv2, "mnuMassenauswertgv2");
            mnuMassenauswertgv2.Name = "mnuMassenauswertgv2";
            mnuMassenauswertgv2.Click += new System.EventHandler(mnuMassenauswertg_Click);
            // 
            // mnuMaximalauswrtgv2
            // 
            resources.ApplyResources(mnuMaximalauswrtgv2, "mnuMaximalauswrtgv2");
            mnuMaximalauswrtgv2.Name = "mnuMaximalauswrtgv2";
            mnuMaximalauswrtgv2.Click += new System.EventHandler(mnuMaximalauswrtg_Click);
            // 
            // mnuErgebnisvergleichv2
            // 
            resources.ApplyResources(mnuErgebnisvergleichv2, "mnuErgebnisvergleichv2");
            mnuErgebnisvergleichv2.Name = "mnuErgebnisvergleichv2";
            mnuErgebnisvergleichv2.Click += new System.EventHandler(mnuErgebnisvergleich_Click);
            // 
            // mnuModellvergleichv2
            // 
            resources.ApplyResources(mnuModellvergleichv2, "mnuModellvergleichv2");
            mnuModellvergleichv2.Name = "mnuModellvergleichv2";
            mnuModellvergleichv2.Click += new System.EventHandler(mnuModelvergleich_Click);
            // 
            // toolStripSeparator15
            // 
            toolStripSeparator15.Name = "toolStripSeparator15";
            resources.ApplyResources(toolStripSeparator15, "toolStripSeparator15");
            // 
            // mnuSQLv2
            // 
            mnuSQLv2.Name = "mnuSQLv2";
            resources.ApplyResources(mnuSQLv2, "mnuSQLv2");
            mnuSQLv2.Click += new System.EventHandler(mnuSQL_Click);
            // 
            // toolStripSeparator16
            // 
            toolStripSeparator16.Name = "toolStripSeparator16";
            resources.ApplyResources(toolStripSeparator16, "toolStripSeparator16");
            // 
            // mnuLaengsschnittv2
            // 
            resources.ApplyResources(mnuLaengsschnittv2, "mnuLaengsschnittv2");
            mnuLaengsschnittv2.Name = "mnuLaengsschnittv2";
            mnuLaengsschnittv2.Click += new System.EventHandler(mnuLaengsschnitt_Click);
            // 
            // mnuAnimationv2
            // 
            mnuAnimationv2.Name = "mnuAnimationv2";
            resources.ApplyResources(mnuAnimationv2, "mnuAnimationv2");
            mnuAnimationv2.Click += new System.EventHandler(mnuAnimation_Click);
            // 
            // mnuBerichtev2
            // 
            mnuBerichtev2.Name = "mnuBerichtev2";
            resources.ApplyResources(mnuBerichtev2, "mnuBerichtev2");
            // 
            // mnuAnsichtv2
            // 
            mnuAnsichtv2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuElementSuchenv2, toolStripSeparator5, mnuAnsichtEinfaerbenv2, mnuAnsichtElementauswahlNachFarbev2, toolStripSeparator6, mnuAnsichtKoordinatenIgnorierenv2, toolStripSeparator8, mnuAnsichtSpeichernv2, mnuAnsichtKopierenv2, mnuAnsichtDruckenv2 });
            mnuAnsichtv2.Name = "mnuAnsichtv2";
            resources.ApplyResources(mnuAnsichtv2, "mnuAnsichtv2");
            // 
            // mnuElementSuchenv2
            // 
            resources.ApplyResources(mnuElementSuchenv2, "mnuElementSuchenv2");
            mnuElementSuchenv2.Name = "mnuElementSuchenv2";
            mnuElementSuchenv2.Click += new System.EventHandler(mnuNetzansichtSearch_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            resources.ApplyResources(toolStripSeparator5, "toolStripSeparator5");
            // 
            // mnuAnsichtEinfaerbenv2
            // 
            resources.ApplyResources(mnuAnsichtEinfaerbenv2, "mnuAnsichtEinfaerbenv2");
            mnuAnsichtEinfaerbenv2.Name = "mnuAnsichtEinfaerbenv2";
            mnuAnsichtEinfaerbenv2.Click += new System.EventHandler(mnuNetzansichtColor_Click);
            // 
            // mnuAnsichtElementauswahlNachFarbev2
            // 
            resources.ApplyResources(mnuAnsichtElementauswahlNachFarbev2, "mnuAnsichtElementauswahlNachFarbev2");
            mnuAnsichtElementauswahlNachFarbev2.Name = "mnuAnsichtElementauswahlNachFarbev2";
            mnuAnsichtElementauswahlNachFarbev2.Click += new System.EventHandler(mnuNetzansichtAuswahlNachFarbe_Click);
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            resources.ApplyResources(toolStripSeparator6, "toolStripSeparator6");
            // 
            // mnuAnsichtKoordinatenIgnorierenv2
            // 
            mnuAnsichtKoordinatenIgnorierenv2.CheckOnClick = true;
            mnuAnsichtKoordinatenIgnorierenv2.Name = "mnuAnsichtKoordinatenIgnorierenv2";
            resources.ApplyResources(mnuAnsichtKoordinatenIgnorierenv2, "mnuAnsichtKoordinatenIgnorierenv2");
            mnuAnsichtKoordinatenIgnorierenv2.Click += new System.EventHandler(mnuAnsichtKoordinatenIgnorierenv2_Click);
            // 
            // toolStripSeparator8
            // 
            toolStripSeparator8.Name = "toolStripSeparator8";
            resources.ApplyResources(toolStripSeparator8, "toolStripSeparator8");
            // 
            // mnuAnsichtSpeichernv2
            // 
            mnuAnsichtSpeichernv2.Name = "mnuAnsichtSpeichernv2";
            resources.ApplyResources(mnuAnsichtSpeichernv2, "mnuAnsichtSpeichernv2");
            mnuAnsichtSpeichernv2.Click += new System.EventHandler(mnuNetzansichtSpeichern_Click);
            // 
            // mnuAnsichtKopierenv2
            // 
            resources.ApplyResources(mnuAnsichtKopierenv2, "mnuAnsichtKopierenv2");
            mnuAnsichtKopierenv2.Name = "mnuAnsichtKopierenv2";
            mnuAnsichtKopierenv2.Click += new System.EventHandler(mnuNetzansichtKopieren_Click);
            // 
            // mnuAnsichtDruckenv2
            // 
            resources.ApplyResources(mnuAnsichtDruckenv2, "mnuAnsichtDruckenv2");
            mnuAnsichtDruckenv2.Name = "mnuAnsichtDruckenv2";
            mnuAnsichtDruckenv2.Click += new System.EventHandler(mnuNetzansichtDrucken_Click);
            // 
            // mnuExtrasv2
            // 
            mnuExtrasv2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuExtrasEinstellungenv2, mnuExtrasAlleFensterSchließenv2, toolStripSeparator18, mnuExtrasProblemberichtv2, mnuExtrasLizenzassistentv2 });
            mnuExtrasv2.Name = "mnuExtrasv2";
            resources.ApplyResources(mnuExtrasv2, "mnuExtrasv2");
            // 
            // mnuExtrasEinstellungenv2
            // 
            resources.ApplyResources(mnuExtrasEinstellungenv2, "mnuExtrasEinstellungenv2");
            mnuExtrasEinstellungenv2.Name = "mnuExtrasEinstellungenv2";
            mnuExtrasEinstellungenv2.Click += new System.EventHandler(mnuExtrasEinstellungen_Click);
            // 
            // mnuExtrasAlleFensterSchließenv2
            // 
            resources.ApplyResources(mnuExtrasAlleFensterSchließenv2, "mnuExtrasAlleFensterSchließenv2");
            mnuExtrasAlleFensterSchließenv2.Name = "mnuExtrasAlleFensterSchließenv2";
            mnuExtrasAlleFensterSchließenv2.Click += new System.EventHandler(mnuFensterClose_Click);
            // 
            // toolStripSeparator18
            // 
            toolStripSeparator18.Name = "toolStripSeparator18";
            resources.ApplyResources(toolStripSeparator18, "toolStripSeparator18");
            // 
            // mnuExtrasProblemberichtv2
            // 
            resources.ApplyResources(mnuExtrasProblemberichtv2, "mnuExtrasProblemberichtv2");
            mnuExtrasProblemberichtv2.Name = "mnuExtrasProblemberichtv2";
            mnuExtrasProblemberichtv2.Click += new System.EventHandler(problemberichtToolStripMenuItem_Click);
            // 
            // mnuExtrasLizenzassistentv2
            // 
            mnuExtrasLizenzassistentv2.Name = "mnuExtrasLizenzassistentv2";
            resources.ApplyResources(mnuExtrasLizenzassistentv2, "mnuExtrasLizenzassistentv2");
            mnuExtrasLizenzassistentv2.Click += new System.EventHandler(mnuLizenzassistent_Click);
            // 
            // mnuHilfev2
            // 
            mnuHilfev2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuHilfeInhaltv2, mnuHilfeIndexv2, mnuHilfeSuchenv2, toolStripSeparator32, mnuHilfeDokuv2, toolStripSeparator34, mnuHilfeAufzaehlungenv2, toolStripSeparator33, mnuHilfeitwhHomepagev2, mnuHilfeitwhProduktFAQv2, mnuHilfeitwhRegendatenv2, mnuHilfeitwhYoutubeKanalv2, toolStripSeparator36, mnuHilfeFehlerMeldenv2, toolStripSeparator35, mnuHilfeInfoÜberHEv2 });
            mnuHilfev2.Name = "mnuHilfev2";
            resources.ApplyResources(mnuHilfev2, "mnuHilfev2");
            mnuHilfev2.Click += new System.EventHandler(mnuHelp_Click);
            // 
            // mnuHilfeInhaltv2
            // 
            resources.ApplyResources(mnuHilfeInhaltv2, "mnuHilfeInhaltv2");
            mnuHilfeInhaltv2.Name = "mnuHilfeInhaltv2";
            mnuHilfeInhaltv2.Click += new System.EventHandler(mnuHelpInhalt_Click);
            // 
            // mnuHilfeIndexv2
            // 
            resources.ApplyResources(mnuHilfeIndexv2, "mnuHilfeIndexv2");
            mnuHilfeIndexv2.Name = "mnuHilfeIndexv2";
            mnuHilfeIndexv2.Click += new System.EventHandler(mnuHilfeIndexv2_Click);
            // 
            // mnuHilfeSuchenv2
            // 
            resources.ApplyResources(mnuHilfeSuchenv2, "mnuHilfeSuchenv2");
            mnuHilfeSuchenv2.Name = "mnuHilfeSuchenv2";
            mnuHilfeSuchenv2.Click += new System.EventHandler(mnuHelpSuchen_Click);
            // 
            // toolStripSeparator32
            // 
            toolStripSeparator32.Name = "toolStripSeparator32";
            resources.ApplyResources(toolStripSeparator32, "toolStripSeparator32");
            // 
            // mnuHilfeDokuv2
            // 
            resources.ApplyResources(mnuHilfeDokuv2, "mnuHilfeDokuv2");
            mnuHilfeDokuv2.Name = "mnuHilfeDokuv2";
            mnuHilfeDokuv2.Click += new System.EventHandler(mnuHelpDokumentation_Click);
            // 
            // toolStripSeparator34
            // 
            toolStripSeparator34.Name = "toolStripSeparator34";
            resources.ApplyResources(toolStripSeparator34, "toolStripSeparator34");
            // 
            // mnuHilfeAufzaehlungenv2
            // 
            mnuHilfeAufzaehlungenv2.Name = "mnuHilfeAufzaehlungenv2";
            resources.ApplyResources(mnuHilfeAufzaehlungenv2, "mnuHilfeAufzaehlungenv2");
            mnuHilfeAufzaehlungenv2.Click += new System.EventHandler(mnuHilfeAufzaehlungenv2_Click);
            // 
            // toolStripSeparator33
            // 
            toolStripSeparator33.Name = "toolStripSeparator33";
            resources.ApplyResources(toolStripSeparator33, "toolStripSeparator33");
            // 
            // mnuHilfeitwhHomepagev2
            // 
            resources.ApplyResources(mnuHilfeitwhHomepagev2, "mnuHilfeitwhHomepagev2");
            mnuHilfeitwhHomepagev2.Name = "mnuHilfeitwhHomepagev2";
            mnuHilfeitwhHomepagev2.Click += new System.EventHandler(mnuHelpHomepage_Click);
            // 
            // mnuHilfeitwhProduktFAQv2
            // 
            resources.ApplyResources(mnuHilfeitwhProduktFAQv2, "mnuHilfeitwhProduktFAQv2");
            mnuHilfeitwhProduktFAQv2.Name = "mnuHilfeitwhProduktFAQv2";
            mnuHilfeitwhProduktFAQv2.Click += new System.EventHandler(mnuHilfeitwhProduktFAQv2_Click);
            // 
            // mnuHilfeitwhRegendatenv2
            // 
            resources.ApplyResources(mnuHilfeitwhRegendatenv2, "mnuHilfeitwhRegendatenv2");
            mnuHilfeitwhRegendatenv2.Name = "mnuHilfeitwhRegendatenv2";
            mnuHilfeitwhRegendatenv2.Click += new System.EventHandler(mnuHilfeitwhRegendatenv2_Click);
            // 
            // mnuHilfeitwhYoutubeKanalv2
            // 
            resources.ApplyResources(mnuHilfeitwhYoutubeKanalv2, "mnuHilfeitwhYoutubeKanalv2");
            mnuHilfeitwhYoutubeKanalv2.Name = "mnuHilfeitwhYoutubeKanalv2";
            mnuHilfeitwhYoutubeKanalv2.Click += new System.EventHandler(mnuHilfeitwhYoutubeKanalv2_Click);
            // 
            // toolStripSeparator36
            // 
            toolStripSeparator36.Name = "toolStripSeparator36";
            resources.ApplyResources(toolStripSeparator36, "toolStripSeparator36");
            // 
            // mnuHilfeFehlerMeldenv2
            // 
            mnuHilfeFehlerMeldenv2.Name = "mnuHilfeFehlerMeldenv2";
            resources.ApplyResources(mnuHilfeFehlerMeldenv2, "mnuHilfeFehlerMeldenv2");
            mnuHilfeFehlerMeldenv2.Click += new System.EventHandler(mnuHilfeFehlerMeldenv2_Click);
            // 
            // toolStripSeparator35
            // 
            toolStripSeparator35.Name = "toolStripSeparator35";
            resources.ApplyResources(toolStripSeparator35, "toolStripSeparator35");
            // 
            // mnuHilfeInfoÜberHEv2
            // 
            mnuHilfeInfoÜberHEv2.Name = "mnuHilfeInfoÜberHEv2";
            resources.ApplyResources(mnuHilfeInfoÜberHEv2, "mnuHilfeInfoÜberHEv2");
            mnuHilfeInfoÜberHEv2.Click += new System.EventHandler(mnuHelpInfo_Click);
            // 
            // mnuTextBoxSucheV2
            // 
            mnuTextBoxSucheV2.AutoCompleteSourceNetzObjekte = null;
            mnuTextBoxSucheV2.AutoToolTip = true;
            resources.ApplyResources(mnuTextBoxSucheV2, "mnuTextBoxSucheV2");
            mnuTextBoxSucheV2.ForeColor = System.Drawing.SystemColors.WindowFrame;
            mnuTextBoxSucheV2.Name = "mnuTextBoxSucheV2";
            mnuTextBoxSucheV2.ShowFormAction = null;
            mnuTextBoxSucheV2.SelectEvent += new Evdania.Gui.Controls.AutocompleteTextbox.SelectEventHandler(mnuTextBoxSucheV2_SelectEvent);
            mnuTextBoxSucheV2.Enter += new System.EventHandler(mnuTextBoxSucheV2_Enter);
            // 
            // mnuMain
            // 
            mnuMain.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(mnuMain, "mnuMain");
            mnuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuFile, mnuAnsicht, mnuNetzansicht, mnuExtras, mnuFenster, mnuHelp });
            mnuMain.Name = "mnuMain";
            // 
            // mnuFile
            // 
            mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuFileOpen, mnuFileClose, sepDatei1, mnuFileImport, mnuFileExport, mnuFileArchiv, sepDatei2, mnuProjFileOpen, mnuProjFileSave, sepDatei3, mnuFileLast, sepDatei4, mnuFileExit });
            mnuFile.Name = "mnuFile";
            resources.ApplyResources(mnuFile, "mnuFile");
            mnuFile.DropDownOpening += new System.EventHandler(mnuFile_DropDownOpening);
            // 
            // mnuFileOpen
            // 
            mnuFileOpen.Name = "mnuFileOpen";
            resources.ApplyResources(mnuFileOpen, "mnuFileOpen");
            mnuFileOpen.Click += new System.EventHandler(mnuDatabaseOpen_Click);
            // 
            // mnuFileClose
            // 
            mnuFileClose.Name = "mnuFileClose";
            resources.ApplyResources(mnuFileClose, "mnuFileClose");
            mnuFileClose.Click += new System.EventHandler(mnuFileClose_Click);
            // 
            // sepDatei1
            // 
            sepDatei1.Name = "sepDatei1";
            resources.ApplyResources(sepDatei1, "sepDatei1");
            // 
            // mnuFileImport
            // 
            resources.ApplyResources(mnuFileImport, "mnuFileImport");
            mnuFileImport.Name = "mnuFileImport";
            // 
            // mnuFileExport
            // 
            resources.ApplyResources(mnuFileExport, "mnuFileExport");
            mnuFileExport.Name = "mnuFileExport";
            // 
            // mnuFileArchiv
            // 
            mnuFileArchiv.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuFileArchivInput, mnuFileArchivOutput, mnuFileArchivAlles });
            mnuFileArchiv.Name = "mnuFileArchiv";
            resources.ApplyResources(mnuFileArchiv, "mnuFileArchiv");
            // 
            // mnuFileArchivInput
            // 
            resources.ApplyResources(mnuFileArchivInput, "mnuFileArchivInput");
            mnuFileArchivInput.Name = "mnuFileArchivInput";
            mnuFileArchivInput.Click += new System.EventHandler(mnuFileArchivInput_Click);
            // 
            // mnuFileArchivOutput
            // 
            resources.ApplyResources(mnuFileArchivOutput, "mnuFileArchivOutput");
            mnuFileArchivOutput.Name = "mnuFileArchivOutput";
            mnuFileArchivOutput.Click += new System.EventHandler(mnuFileArchivOutput_Click);
            // 
            // mnuFileArchivAlles
            // 
            resources.ApplyResources(mnuFileArchivAlles, "mnuFileArchivAlles");
            mnuFileArchivAlles.Name = "mnuFileArchivAlles";
            mnuFileArchivAlles.Click += new System.EventHandler(mnuFileArchivAlles_Click);
            // 
            // sepDatei2
            // 
            sepDatei2.Name = "sepDatei2";
            resources.ApplyResources(sepDatei2, "sepDatei2");
            // 
            // mnuProjFileOpen
            // 
            mnuProjFileOpen.Name = "mnuProjFileOpen";
            resources.ApplyResources(mnuProjFileOpen, "mnuProjFileOpen");
            mnuProjFileOpen.Click += new System.EventHandler(mnuProjFileOpen_Click);
            // 
            // mnuProjFileSave
            // 
            mnuProjFileSave.Name = "mnuProjFileSave";
            resources.ApplyResources(mnuProjFileSave, "mnuProjFileSave");
            mnuProjFileSave.Click += new System.EventHandler(mnuProjFileSave_Click);
            // 
            // sepDatei3
            // 
            sepDatei3.Name = "sepDatei3";
            resources.ApplyResources(sepDatei3, "sepDatei3");
            // 
            // mnuFileLast
            // 
            resources.ApplyResources(mnuFileLast, "mnuFileLast");
            mnuFileLast.Name = "mnuFileLast";
            // 
            // sepDatei4
            // 
            sepDatei4.Name = "sepDatei4";
            resources.ApplyResources(sepDatei4, "sepDatei4");
            // 
            // mnuFileExit
            // 
            mnuFileExit.Name = "mnuFileExit";
            resources.ApplyResources(mnuFileExit, "mnuFileExit");
            mnuFileExit.Click += new System.EventHandler(mnuFileExit_Click);
            // 
            // mnuAnsicht
            // 
            mnuAnsicht.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuGanglinie, sepAnsicht1, mnuGLmitKonstanten, mnuAnsichtExtern });
            mnuAnsicht.Name = "mnuAnsicht";
            resources.ApplyResources(mnuAnsicht, "mnuAnsicht");
            mnuAnsicht.DropDownOpening += new System.EventHandler(mnuAnsicht_DropDownOpening);
            // 
            // mnuGanglinie
            // 
            mnuGanglinie.Name = "mnuGanglinie";
            resources.ApplyResources(mnuGanglinie, "mnuGanglinie");
            mnuGanglinie.Click += new System.EventHandler(mnuGanglinie_Click);
            // 
            // sepAnsicht1
            // 
            sepAnsicht1.Name = "sepAnsicht1";
            resources.ApplyResources(sepAnsicht1, "sepAnsicht1");
            // 
            // mnuGLmitKonstanten
            // 
            mnuGLmitKonstanten.CheckOnClick = true;
            mnuGLmitKonstanten.Name = "mnuGLmitKonstanten";
            resources.ApplyResources(mnuGLmitKonstanten, "mnuGLmitKonstanten");
            mnuGLmitKonstanten.Click += new System.EventHandler(mnuGLmitKonstanten_Click);
            // 
            // mnuAnsichtExtern
            // 
            resources.ApplyResources(mnuAnsichtExtern, "mnuAnsichtExtern");
            mnuAnsichtExtern.Name = "mnuAnsichtExtern";
            // 
            // mnuNetzansicht
            // 
            mnuNetzansicht.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnu0KoordsIgnore, mnuNetzShowEinfaerbungen, mnuNetzansichtOnlinekarten, sepNetzansicht1, mnuNetzansichtZoomOut, mnuNetzansichtZoomIn, mnuNetzansichtAlles, sepNetzansicht2, mnuNetzansichtSearch, sepNetzansicht3, mnuNetzansichtColor, mnuNetzansichtAuswahlNachFarbe, sepNetzansicht4, mnuNetzansichtSpeichern, mnuNetzansichtKopieren, mnuNetzansichtDrucken, toolStripSeparator2, mnuLaengsschnitt });
            mnuNetzansicht.Name = "mnuNetzansicht";
            resources.ApplyResources(mnuNetzansicht, "mnuNetzansicht");
            mnuNetzansicht.DropDownOpening += new System.EventHandler(mnuNetzansicht_DropDownOpening);
            // 
            // mnu0KoordsIgnore
            // 
            mnu0KoordsIgnore.CheckOnClick = true;
            mnu0KoordsIgnore.Name = "mnu0KoordsIgnore";
            resources.ApplyResources(mnu0KoordsIgnore, "mnu0KoordsIgnore");
            mnu0KoordsIgnore.Click += new System.EventHandler(mnu0KoordsIgnore_Click);
            // 
            // mnuNetzShowEinfaerbungen
            // 
            mnuNetzShowEinfaerbungen.Checked = true;
            mnuNetzShowEinfaerbungen.CheckOnClick = true;
            mnuNetzShowEinfaerbungen.CheckState = System.Windows.Forms.CheckState.Checked;
            mnuNetzShowEinfaerbungen.Name = "mnuNetzShowEinfaerbungen";
            resources.ApplyResources(mnuNetzShowEinfaerbungen, "mnuNetzShowEinfaerbungen");
            mnuNetzShowEinfaerbungen.Click += new System.EventHandler(mnuNetzEinfaerbungen_Click);
            // 
            // mnuNetzansichtOnlinekarten
            // 
            mnuNetzansichtOnlinekarten.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { topPlusWebOpenHinzufügenToolStripMenuItem, mnuWebMapServic, mnuWFSFeatureabruf, mnuOnlinekartenOpenStreetMapKarte, mnuOnlineKartenBing });
            mnuNetzansichtOnlinekarten.Name = "mnuNetzansichtOnlinekarten";
            resources.ApplyResources(mnuNetzansichtOnlinekarten, "mnuNetzansichtOnlinekarten");
            // 
            // topPlusWebOpenHinzufügenToolStripMenuItem
            // 
            topPlusWebOpenHinzufügenToolStripMenuItem.Name = "topPlusWebOpenHinzufügenToolStripMenuItem";
            resources.ApplyResources(topPlusWebOpenHinzufügenToolStripMenuItem, "topPlusWebOpenHinzufügenToolStripMenuItem");
            topPlusWebOpenHinzufügenToolStripMenuItem.Click += new System.EventHandler(topPlusWebOpenHinzufügenToolStripMenuItem_Click);
            // 
            // mnuWebMapServic
            // 
            mnuWebMapServic.Name = "mnuWebMapServic";
            resources.ApplyResources(mnuWebMapServic, "mnuWebMapServic");
            mnuWebMapServic.Click += new System.EventHandler(mnuWebMapServic_Click);
            // 
            // mnuWFSFeatureabruf
            // 
            mnuWFSFeatureabruf.Name = "mnuWFSFeatureabruf";
            resources.ApplyResources(mnuWFSFeatureabruf, "mnuWFSFeatureabruf");
            mnuWFSFeatureabruf.Click += new System.EventHandler(mnuWFSFeatureabruf_Click);
            // 
            // mnuOnlinekartenOpenStreetMapKarte
            // 
            mnuOnlinekartenOpenStreetMapKarte.Name = "mnuOnlinekartenOpenStreetMapKarte";
            resources.ApplyResources(mnuOnlinekartenOpenStreetMapKarte, "mnuOnlinekartenOpenStreetMapKarte");
            mnuOnlinekartenOpenStreetMapKarte.Tag = "OpenStreetMap";
            mnuOnlinekartenOpenStreetMapKarte.Click += new System.EventHandler(mnuOnlinekarten_Click);
            // 
            // mnuOnlineKartenBing
            // 
            mnuOnlineKartenBing.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuBingLuftbild, mnuBingHybrid, mnuBingStrassen });
            mnuOnlineKartenBing.Name = "mnuOnlineKartenBing";
            resources.ApplyResources(mnuOnlineKartenBing, "mnuOnlineKartenBing");
            // 
            // mnuBingLuftbild
            // 
            mnuBingLuftbild.Name = "mnuBingLuftbild";
            resources.ApplyResources(mnuBingLuftbild, "mnuBingLuftbild");
            mnuBingLuftbild.Tag = "BingAerial";
            mnuBingLuftbild.Click += new System.EventHandler(mnuOnlinekarten_Click);
            // 
            // mnuBingHybrid
            // 
            mnuBingHybrid.Name = "mnuBingHybrid";
            resources.ApplyResources(mnuBingHybrid, "mnuBingHybrid");
            mnuBingHybrid.Tag = "BingHybrid";
            mnuBingHybrid.Click += new System.EventHandler(mnuOnlinekarten_Click);
            // 
            // mnuBingStrassen
            // 
            mnuBingStrassen.Name = "mnuBingStrassen";
            resources.ApplyResources(mnuBingStrassen, "mnuBingStrassen");
            mnuBingStrassen.Tag = "BingRoads";
            mnuBingStrassen.Click += new System.EventHandler(mnuOnlinekarten_Click);
            // 
            // sepNetzansicht1
            // 
            sepNetzansicht1.Name = "sepNetzansicht1";
            resources.ApplyResources(sepNetzansicht1, "sepNetzansicht1");
            // 
            // mnuNetzansichtZoomOut
            // 
            mnuNetzansichtZoomOut.Name = "mnuNetzansichtZoomOut";
            resources.ApplyResources(mnuNetzansichtZoomOut, "mnuNetzansichtZoomOut");
            mnuNetzansichtZoomOut.Click += new System.EventHandler(mnuNetzansichtZoomOut_Click);
            // 
            // mnuNetzansichtZoomIn
            // 
            mnuNetzansichtZoomIn.Name = "mnuNetzansichtZoomIn";
            resources.ApplyResources(mnuNetzansichtZoomIn, "mnuNetzansichtZoomIn");
            mnuNetzansichtZoomIn.Click += new System.EventHandler(mnuNetzansichtZoomIn_Click);
            // 
            // mnuNetzansichtAlles
            // 
            mnuNetzansichtAlles.Name = "mnuNetzansichtAlles";
            resources.ApplyResources(mnuNetzansichtAlles, "mnuNetzansichtAlles");
            mnuNetzansichtAlles.Click += new System.EventHandler(mnuNetzansichtZoomAll_Click);
            // 
            // sepNetzansicht2
            // 
            sepNetzansicht2.Name = "sepNetzansicht2";
            resources.ApplyResources(sepNetzansicht2, "sepNetzansicht2");
            // 
            // mnuNetzansichtSearch
            // 
            mnuNetzansichtSearch.Name = "mnuNetzansichtSearch";
            resources.ApplyResources(mnuNetzansichtSearch, "mnuNetzansichtSearch");
            mnuNetzansichtSearch.Click += new System.EventHandler(mnuNetzansichtSearch_Click);
            // 
            // sepNetzansicht3
            // 
            sepNetzansicht3.Name = "sepNetzansicht3";
            resources.ApplyResources(sepNetzansicht3, "sepNetzansicht3");
            // 
            // mnuNetzansichtColor
            // 
            resources.ApplyResources(mnuNetzansichtColor, "mnuNetzansichtColor");
            mnuNetzansichtColor.Name = "mnuNetzansichtColor";
            mnuNetzansichtColor.Click += new System.EventHandler(mnuNetzansichtColor_Click);
            // 
            // mnuNetzansichtAuswahlNachFarbe
            // 
            resources.ApplyResources(mnuNetzansichtAuswahlNachFarbe, "mnuNetzansichtAuswahlNachFarbe");
            mnuNetzansichtAuswahlNachFarbe.Name = "mnuNetzansichtAuswahlNachFarbe";
            mnuNetzansichtAuswahlNachFarbe.Click += new System.EventHandler(mnuNetzansichtAuswahlNachFarbe_Click);
            // 
            // sepNetzansicht4
            // 
            sepNetzansicht4.Name = "sepNetzansicht4";
            resources.ApplyResources(sepNetzansicht4, "sepNetzansicht4");
            // 
            // mnuNetzansichtSpeichern
            // 
            mnuNetzansichtSpeichern.Name = "mnuNetzansichtSpeichern";
            resources.ApplyResources(mnuNetzansichtSpeichern, "mnuNetzansichtSpeichern");
            mnuNetzansichtSpeichern.Click += new System.EventHandler(mnuNetzansichtSpeichern_Click);
            // 
            // mnuNetzansichtKopieren
            // 
            mnuNetzansichtKopieren.Name = "mnuNetzansichtKopieren";
            resources.ApplyResources(mnuNetzansichtKopieren, "mnuNetzansichtKopieren");
            mnuNetzansichtKopieren.Click += new System.EventHandler(mnuNetzansichtKopieren_Click);
            // 
            // mnuNetzansichtDrucken
            // 
            mnuNetzansichtDrucken.Name = "mnuNetzansichtDrucken";
            resources.ApplyResources(mnuNetzansichtDrucken, "mnuNetzansichtDrucken");
            mnuNetzansichtDrucken.Click += new System.EventHandler(mnuNetzansichtDrucken_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(toolStripSeparator2, "toolStripSeparator2");
            // 
            // mnuLaengsschnitt
            // 
            mnuLaengsschnitt.Name = "mnuLaengsschnitt";
            resources.ApplyResources(mnuLaengsschnitt, "mnuLaengsschnitt");
            mnuLaengsschnitt.Click += new System.EventHandler(mnuLaengsschnitt_Click);
            // 
            // mnuExtras
            // 
            mnuExtras.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuExtrasEinstellungen, sepExtras1, mnuExtrasTools, mnuMassenauswertg, mnuMaximalauswrtg, mnuErgebnisvergleich, mnuModelvergleich, sepSQL, mnuSQL, mnuAnimation, sepExtras3, problemberichtToolStripMenuItem, mnuLizenzassistent });
            mnuExtras.Name = "mnuExtras";
            resources.ApplyResources(mnuExtras, "mnuExtras");
            mnuExtras.DropDownOpening += new System.EventHandler(mnuExtras_DropDownOpening);
            // 
            // mnuExtrasEinstellungen
            // 
            mnuExtrasEinstellungen.Name = "mnuExtrasEinstellungen";
            resources.ApplyResources(mnuExtrasEinstellungen, "mnuExtrasEinstellungen");
            mnuExtrasEinstellungen.Click += new System.EventHandler(mnuExtrasEinstellungen_Click);
            // 
            // sepExtras1
            // 
            sepExtras1.Name = "sepExtras1";
            resources.ApplyResources(sepExtras1, "sepExtras1");
            // 
            // mnuExtrasTools
            // 
            mnuExtrasTools.Name = "mnuExtrasTools";
            resources.ApplyResources(mnuExtrasTools, "mnuExtrasTools");
            // 
            // mnuMassenauswertg
            // 
            mnuMassenauswertg.Name = "mnuMassenauswertg";
            resources.ApplyResources(mnuMassenauswertg, "mnuMassenauswertg");
            mnuMassenauswertg.Click += new System.EventHandler(mnuMassenauswertg_Click);
            // 
            // mnuMaximalauswrtg
            // 
            mnuMaximalauswrtg.Name = "mnuMaximalauswrtg";
            resources.ApplyResources(mnuMaximalauswrtg, "mnuMaximalauswrtg");
            mnuMaximalauswrtg.Click += new System.EventHandler(mnuMaximalauswrtg_Click);
            // 
            // mnuErgebnisvergleich
            // 
            mnuErgebnisvergleich.Name = "mnuErgebnisvergleich";
            resources.ApplyResources(mnuErgebnisvergleich, "mnuErgebnisvergleich");
            mnuErgebnisvergleich.Click += new System.EventHandler(mnuErgebnisvergleich_Click);
            // 
            // mnuModelvergleich
            // 
            mnuModelvergleich.Name = "mnuModelvergleich";
            resources.ApplyResources(mnuModelvergleich, "mnuModelvergleich");
            mnuModelvergleich.Click += new System.EventHandler(mnuModelvergleich_Click);
            // 
            // sepSQL
            // 
            sepSQL.Name = "sepSQL";
            resources.ApplyResources(sepSQL, "sepSQL");
            // 
            // mnuSQL
            // 
            mnuSQL.Name = "mnuSQL";
            resources.ApplyResources(mnuSQL, "mnuSQL");
            mnuSQL.Click += new System.EventHandler(mnuSQL_Click);
            // 
            // mnuAnimation
            // 
            mnuAnimation.Name = "mnuAnimation";
            resources.ApplyResources(mnuAnimation, "mnuAnimation");
            mnuAnimation.Click += new System.EventHandler(mnuAnimation_Click);
            // 
            // sepExtras3
            // 
            sepExtras3.Name = "sepExtras3";
            resources.ApplyResources(sepExtras3, "sepExtras3");
            // 
            // problemberichtToolStripMenuItem
            // 
            problemberichtToolStripMenuItem.Name = "problemberichtToolStripMenuItem";
            resources.ApplyResources(problemberichtToolStripMenuItem, "problemberichtToolStripMenuItem");
            problemberichtToolStripMenuItem.Click += new System.EventHandler(problemberichtToolStripMenuItem_Click);
            // 
            // mnuLizenzassistent
            // 
            mnuLizenzassistent.Name = "mnuLizenzassistent";
            resources.ApplyResources(mnuLizenzassistent, "mnuLizenzassistent");
            mnuLizenzassistent.Click += new System.EventHandler(mnuLizenzassistent_Click);
            // 
            // mnuFenster
            // 
            mnuFenster.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuFensterGanglinien, mnuFensterTabellen, mnuFensterLaengsschnitte, sepFenster1, mnuFensterClose });
            mnuFenster.Name = "mnuFenster";
            resources.ApplyResources(mnuFenster, "mnuFenster");
            // 
            // mnuFensterGanglinien
            // 
            mnuFensterGanglinien.Name = "mnuFensterGanglinien";
            resources.ApplyResources(mnuFensterGanglinien, "mnuFensterGanglinien");
            // 
            // mnuFensterTabellen
            // 
            mnuFensterTabellen.Name = "mnuFensterTabellen";
            resources.ApplyResources(mnuFensterTabellen, "mnuFensterTabellen");
            // 
            // mnuFensterLaengsschnitte
            // 
            mnuFensterLaengsschnitte.Name = "mnuFensterLaengsschnitte";
            resources.ApplyResources(mnuFensterLaengsschnitte, "mnuFensterLaengsschnitte");
            // 
            // sepFenster1
            // 
            sepFenster1.Name = "sepFenster1";
            resources.ApplyResources(sepFenster1, "sepFenster1");
            // 
            // mnuFensterClose
            // 
            mnuFensterClose.Name = "mnuFensterClose";
            resources.ApplyResources(mnuFensterClose, "mnuFensterClose");
            mnuFensterClose.Click += new System.EventHandler(mnuFensterClose_Click);
            // 
            // mnuHelp
            // 
            mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { mnuHelpInhalt, mnuHelpSuchen, mnuHelpDokumentation, sepHilfe1, mnuHelpHomepage, sepHilfe2, fehlerMeldenToolStripMenuItem, toolStripSeparator21, mnuHelpInfo });
            mnuHelp.Name = "mnuHelp";
            resources.ApplyResources(mnuHelp, "mnuHelp");
            mnuHelp.Click += new System.EventHandler(mnuHelp_Click);
            // 
            // mnuHelpInhalt
            // 
            resources.ApplyResources(mnuHelpInhalt, "mnuHelpInhalt");
            mnuHelpInhalt.Name = "mnuHelpInhalt";
            mnuHelpInhalt.Click += new System.EventHandler(mnuHelpInhalt_Click);
            // 
            // mnuHelpSuchen
            // 
            resources.ApplyResources(mnuHelpSuchen, "mnuHelpSuchen");
            mnuHelpSuchen.Name = "mnuHelpSuchen";
            mnuHelpSuchen.Click += new System.EventHandler(mnuHelpSuchen_Click);
            // 
            // mnuHelpDokumentation
            // 
            resources.ApplyResources(mnuHelpDokumentation, "mnuHelpDokumentation");
            mnuHelpDokumentation.Name = "mnuHelpDokumentation";
            mnuHelpDokumentation.Click += new System.EventHandler(mnuHelpDokumentation_Click);
            // 
            // sepHilfe1
            // 
            sepHilfe1.Name = "sepHilfe1";
            resources.ApplyResources(sepHilfe1, "sepHilfe1");
            // 
            // mnuHelpHomepage
            // 
            resources.ApplyResources(mnuHelpHomepage, "mnuHelpHomepage");
            mnuHelpHomepage.Name = "mnuHelpHomepage";
            mnuHelpHomepage.Click += new System.EventHandler(mnuHelpHomepage_Click);
            // 
            // sepHilfe2
            // 
            sepHilfe2.Name = "sepHilfe2";
            resources.ApplyResources(sepHilfe2, "sepHilfe2");
            // 
            // fehlerMeldenToolStripMenuItem
            // 
            fehlerMeldenToolStripMenuItem.Name = "fehlerMeldenToolStripMenuItem";
            resources.ApplyResources(fehlerMeldenToolStripMenuItem, "fehlerMeldenToolStripMenuItem");
            fehlerMeldenToolStripMenuItem.Click += new System.EventHandler(mnuHilfeFehlerMeldenv2_Click);
            // 
            // toolStripSeparator21
            // 
            toolStripSeparator21.Name = "toolStripSeparator21";
            resources.ApplyResources(toolStripSeparator21, "toolStripSeparator21");
            // 
            // mnuHelpInfo
            // 
            resources.ApplyResources(mnuHelpInfo, "mnuHelpInfo");
            mnuHelpInfo.Name = "mnuHelpInfo";
            mnuHelpInfo.Click += new System.EventHandler(mnuHelpInfo_Click);
            // 
            // toolStripNetzansichtV2
            // 
            toolStripNetzansichtV2.AllowMerge = false;
            toolStripNetzansichtV2.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(toolStripNetzansichtV2, "toolStripNetzansichtV2");
            toolStripNetzansichtV2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { btnVorherigeAnsicht, btnNaechsteAnsicht, toolStripSeparator7, btnOpenV2, btnSaveV2, toolStripSeparator20, btnBerichte, cbProdukte, toolStripSeparator3, btnToolDefault, btnUnselect, btnPanTool, toolStripSeparator19, btnZoomTool, btnZoomIn, btnZoomOut, btnZoomToFit, toolStripSeparator40, btnDarstellprofVerwalten, cbDarstellungsprofile, toolStripSeparator42, btnGruppenfilter, txtFiltertext, btnGruppeAusSelection, toolStripSeparator26, btnEinfaerbenAnzeigen, btnNetzelementeEinfaereben, btnElemAuswahlNachFarbe, btnResetColoring, toolStripSeparator41, btnSynchronisiereNetze });
            toolStripNetzansichtV2.Name = "toolStripNetzansichtV2";
            // 
            // btnVorherigeAnsicht
            // 
            btnVorherigeAnsicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnVorherigeAnsicht, "btnVorherigeAnsicht");
            btnVorherigeAnsicht.Name = "btnVorherigeAnsicht";
            btnVorherigeAnsicht.Click += new System.EventHandler(btnVorherigeAnsicht_Click);
            // 
            // btnNaechsteAnsicht
            // 
            btnNaechsteAnsicht.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnNaechsteAnsicht, "btnNaechsteAnsicht");
            btnNaechsteAnsicht.Name = "btnNaechsteAnsicht";
            btnNaechsteAnsicht.Click += new System.EventHandler(btnNaechsteAnsicht_Click);
            // 
            // toolStripSeparator7
            // 
            toolStripSeparator7.Name = "toolStripSeparator7";
            resources.ApplyResources(toolStripSeparator7, "toolStripSeparator7");
            // 
            // btnOpenV2
            // 
            btnOpenV2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnOpenV2, "btnOpenV2");
            btnOpenV2.Name = "btnOpenV2";
            btnOpenV2.Click += new System.EventHandler(mnuDatabaseOpen_Click);
            // 
            // btnSaveV2
            // 
            btnSaveV2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnSaveV2, "btnSaveV2");
            btnSaveV2.Name = "btnSaveV2";
            // 
            // toolStripSeparator20
            // 
            toolStripSeparator20.Name = "toolStripSeparator20";
            resources.ApplyResources(toolStripSeparator20, "toolStripSeparator20");
            // 
            // btnBerichte
            // 
            btnBerichte.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnBerichte, "btnBerichte");
            btnBerichte.Name = "btnBerichte";
            btnBerichte.Click += new System.EventHandler(mnuReports_Click);
            // 
            // cbProdukte
            // 
            cbProdukte.Name = "cbProdukte";
            resources.ApplyResources(cbProdukte, "cbProdukte");
            cbProdukte.SelectedIndexChanged += new System.EventHandler(cbProdukte_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(toolStripSeparator3, "toolStripSeparator3");
            // 
            // btnToolDefault
            // 
            btnToolDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnToolDefault, "btnToolDefault");
            btnToolDefault.Name = "btnToolDefault";
            btnToolDefault.Click += new System.EventHandler(btnToolDefault_Click);
            // 
            // btnUnselect
            // 
            btnUnselect.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnUnselect, "btnUnselect");
            btnUnselect.Name = "btnUnselect";
            btnUnselect.Click += new System.EventHandler(btnUnselectV2_Click);
            // 
            // btnPanTool
            // 
            btnPanTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnPanTool, "btnPanTool");
            btnPanTool.Name = "btnPanTool";
            btnPanTool.Click += new System.EventHandler(btnPanTool_Click);
            // 
            // toolStripSeparator19
            // 
            toolStripSeparator19.Name = "toolStripSeparator19";
            resources.ApplyResources(toolStripSeparator19, "toolStripSeparator19");
            // 
            // btnZoomTool
            // 
            resources.ApplyResources(btnZoomTool, "btnZoomTool");
            btnZoomTool.CheckOnClick = true;
            btnZoomTool.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnZoomTool.Name = "btnZoomTool";
            btnZoomTool.Click += new System.EventHandler(btnZoomTool_Click);
            // 
            // btnZoomIn
            // 
            btnZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnZoomIn, "btnZoomIn");
            btnZoomIn.Name = "btnZoomIn";
            btnZoomIn.Click += new System.EventHandler(mnuNetzansichtZoomIn_Click);
            // 
            // btnZoomOut
            // 
            btnZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnZoomOut, "btnZoomOut");
            btnZoomOut.Name = "btnZoomOut";
            btnZoomOut.Click += new System.EventHandler(mnuNetzansichtZoomOut_Click);
            // 
            // btnZoomToFit
            // 
            btnZoomToFit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnZoomToFit, "btnZoomToFit");
            btnZoomToFit.Name = "btnZoomToFit";
            btnZoomToFit.Click += new System.EventHandler(mnuNetzansichtZoomAll_Click);
            // 
            // toolStripSeparator40
            // 
            toolStripSeparator40.Name = "toolStripSeparator40";
            resources.ApplyResources(toolStripSeparator40, "toolStripSeparator40");
            // 
            // btnDarstellprofVerwalten
            // 
            btnDarstellprofVerwalten.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnDarstellprofVerwalten, "btnDarstellprofVerwalten");
            btnDarstellprofVerwalten.Name = "btnDarstellprofVerwalten";
            // 
            // cbDarstellungsprofile
            // 
            cbDarstellungsprofile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbDarstellungsprofile.Name = "cbDarstellungsprofile";
            resources.ApplyResources(cbDarstellungsprofile, "cbDarstellungsprofile");
            cbDarstellungsprofile.SelectedIndexChanged += new System.EventHandler(cbDarstellungsprofile_SelectedIndexChanged);
            // 
            // toolStripSeparator42
            // 
            toolStripSeparator42.Name = "toolStripSeparator42";
            resources.ApplyResources(toolStripSeparator42, "toolStripSeparator42");
            // 
            // btnGruppenfilter
            // 
            btnGruppenfilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnGruppenfilter, "btnGruppenfilter");
            btnGruppenfilter.Name = "btnGruppenfilter";
            btnGruppenfilter.DropDownOpening += new System.EventHandler(btnGruppenfilter_DropDownOpening);
            // 
            // txtFiltertext
            // 
            txtFiltertext.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(txtFiltertext, "txtFiltertext");
            txtFiltertext.Name = "txtFiltertext";
            txtFiltertext.ReadOnly = true;
            // 
            // btnGruppeAusSelection
            // 
            btnGruppeAusSelection.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnGruppeAusSelection, "btnGruppeAusSelection");
            btnGruppeAusSelection.Name = "btnGruppeAusSelection";
            // 
            // toolStripSeparator26
            // 
            toolStripSeparator26.Name = "toolStripSeparator26";
            resources.ApplyResources(toolStripSeparator26, "toolStripSeparator26");
            // 
            // btnEinfaerbenAnzeigen
            // 
            btnEinfaerbenAnzeigen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnEinfaerbenAnzeigen, "btnEinfaerbenAnzeigen");
            btnEinfaerbenAnzeigen.Name = "btnEinfaerbenAnzeigen";
            btnEinfaerbenAnzeigen.Click += new System.EventHandler(mnuNetzEinfaerbungen_Click);
            // 
            // btnNetzelementeEinfaereben
            // 
            btnNetzelementeEinfaereben.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnNetzelementeEinfaereben, "btnNetzelementeEinfaereben");
            btnNetzelementeEinfaereben.Name = "btnNetzelementeEinfaereben";
            btnNetzelementeEinfaereben.Click += new System.EventHandler(mnuNetzansichtColor_Click);
            // 
            // btnElemAuswahlNachFarbe
            // 
            btnElemAuswahlNachFarbe.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnElemAuswahlNachFarbe, "btnElemAuswahlNachFarbe");
            btnElemAuswahlNachFarbe.Name = "btnElemAuswahlNachFarbe";
            btnElemAuswahlNachFarbe.Click += new System.EventHandler(mnuNetzansichtAuswahlNachFarbe_Click);
            // 
            // btnResetColoring
            // 
            btnResetColoring.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            resources.ApplyResources(btnResetColoring, "btnResetColoring");
            btnResetColoring.Name = "btnResetColoring";
            btnResetColoring.Click += new System.EventHandler(btnResetColoringV2_Click);
            // 
            // toolStripSeparator41
            // 
            toolStripSeparator41.Name = "toolStripSeparator41";
            resources.ApplyResources(toolStripSeparator41, "toolStripSeparator41");
            // 
            // btnSynchronisiereNetze
            // 
            resources.ApplyResources(btnSynchronisiereNetze, "btnSynchronisiereNetze");
            btnSynchronisiereNetze.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            btnSynchronisiereNetze.Name = "btnSynchronisiereNetze";
            btnSynchronisiereNetze.Click += new System.EventHandler(btnSynchronisiereNetze_Click);
            // 
            // saveBitmapDialog
            // 
            saveBitmapDialog.DefaultExt = "wmf";
            resources.ApplyResources(saveBitmapDialog, "saveBitmapDialog");
            // 
            // imageListFehler
            // 
            imageListFehler.ImageStream = (System.Windows.Forms.ImageListStreamer)resources.GetObject("imageListFehler.ImageStream");
            imageListFehler.TransparentColor = System.Drawing.Color.Transparent;
            imageListFehler.Images.SetKeyName(0, "Validate1.png");
            imageListFehler.Images.SetKeyName(1, "SeriousWarning1.png");
            imageListFehler.Images.SetKeyName(2, "Warning.png");
            // 
            // tooltipMap
            // 
            ((C1.Win.C1SuperTooltip.C1SuperTooltipBase)tooltipMap).Font = new System.Drawing.Font("Tahoma", 8F);
            tooltipMap.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
            // 
            // openLayerDialog
            // 
            openLayerDialog.DefaultExt = "layer";
            resources.ApplyResources(openLayerDialog, "openLayerDialog");
            // 
            // saveLayerDialog
            // 
            saveLayerDialog.DefaultExt = "layer";
            resources.ApplyResources(saveLayerDialog, "saveLayerDialog");
            // 
            // netzansicht
            // 
            netzansicht.AllowCopy = false;
            netzansicht.AllowDelete = false;
            netzansicht.AllowDragOut = false;
            netzansicht.AllowDrop = false;
            netzansicht.AllowEdit = false;
            netzansicht.AllowInsert = false;
            netzansicht.AllowLink = false;
            netzansicht.AllowMove = false;
            netzansicht.AllowReshape = false;
            netzansicht.AllowResize = false;
            netzansicht.ArrowMoveLarge = 10F;
            netzansicht.ArrowMoveSmall = 1F;
            netzansicht.BackColor = System.Drawing.Color.White;
            netzansicht.ContextClickSingleSelection = false;
            netzansicht.CurrentForm = null;
            resources.ApplyResources(netzansicht, "netzansicht");
            netzansicht.HatEinfaerben = false;
            netzansicht.Koordinaten0Ignoriert = false;
            netzansicht.ListeZoomVerlaufChanged = null;
            netzansicht.Name = "netzansicht";
            netzansicht.ViewToolStartedEvent = null;
            netzansicht.ViewToolStoppedEvent = null;
            // 
            // FrmViewerMain
            // 
            AllowDrop = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(toolStripContainer1);
            MainMenuStrip = mnuMain;
            Name = "FrmViewerMain";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(Form1_FormClosing);
            Load += new System.EventHandler(FrmViewerMain_Load);
            Shown += new System.EventHandler(Form1_Shown);
            DragDrop += new System.Windows.Forms.DragEventHandler(Form1_DragDrop);
            DragEnter += new System.Windows.Forms.DragEventHandler(Form1_DragEnter);
            Resize += new System.EventHandler(FrmViewerMain_Resize);
            toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            toolStripContainer1.BottomToolStripPanel.PerformLayout();
            toolStripContainer1.ContentPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            toolStripContainer1.TopToolStripPanel.PerformLayout();
            toolStripContainer1.ResumeLayout(false);
            toolStripContainer1.PerformLayout();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            tabAnsicht.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dockBottom).EndInit();
            dockBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dockTabDiagramm).EndInit();
            ((System.ComponentModel.ISupportInitialize)dockSide).EndInit();
            dockSide.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)dockTabTree).EndInit();
            dockTabTree.ResumeLayout(false);
            pageTree.ResumeLayout(false);
            splitContainer2.Panel1.ResumeLayout(false);
            splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)splitContainer2).EndInit();
            splitContainer2.ResumeLayout(false);
            tabBaum.ResumeLayout(false);
            pageBaumansicht.ResumeLayout(false);
            pageKartenansicht.ResumeLayout(false);
            tabControl1.ResumeLayout(false);
            tabOverview.ResumeLayout(false);
            tabInfo.ResumeLayout(false);
            tabInfo.PerformLayout();
            mnuMainv2.ResumeLayout(false);
            mnuMainv2.PerformLayout();
            mnuMain.ResumeLayout(false);
            mnuMain.PerformLayout();
            toolStripNetzansichtV2.ResumeLayout(false);
            toolStripNetzansichtV2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
