namespace Evdania.Kosim.FlexReport
{
    partial class FormBerichtDorrinex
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBerichtDorrinex));
            this.cmdSelectPlan = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtPlan = new System.Windows.Forms.TextBox();
            this.cmdAuswahlSystemgrafik = new System.Windows.Forms.Button();
            this.lblSystemgrafik = new System.Windows.Forms.Label();
            this.txtDatei = new System.Windows.Forms.TextBox();
            this.cmdBerDynZuordSubreport = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdSelectBerichtsTemplate = new System.Windows.Forms.Button();
            this.lblBerchtsTemplate = new System.Windows.Forms.Label();
            this.txtReportTemplate = new System.Windows.Forms.TextBox();
            this.cmdSelectReferenz = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.txtReferenzTabellen = new System.Windows.Forms.TextBox();
            this.cmdExportXML = new System.Windows.Forms.Button();
            this.lblTextPlan = new System.Windows.Forms.Label();
            this.txtTextZumPlan = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblEinleitbegrenzung = new System.Windows.Forms.Label();
            this.txtUeberflutungsnachweis = new System.Windows.Forms.TextBox();
            this.txtEinleitbegrenzung = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.rtfBaudersysteme = new System.Windows.Forms.RichTextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.rtfGewaehrleistung = new System.Windows.Forms.RichTextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rtfPlanungsleistung = new System.Windows.Forms.RichTextBox();
            this.flexPie1 = new C1.Win.Chart.FlexPie();
            this.rtfBestimmungWasserbilanz = new System.Windows.Forms.RichTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.cmdFarbeAbfluss = new System.Windows.Forms.Button();
            this.cmdFarbeVersickerung = new System.Windows.Forms.Button();
            this.cmdFarbeVerdunstung = new System.Windows.Forms.Button();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtWbWerteAbflussVorher = new System.Windows.Forms.TextBox();
            this.txtWbWerteVersickVorher = new System.Windows.Forms.TextBox();
            this.txtWbWerteVerdVorher = new System.Windows.Forms.TextBox();
            this.txtWbWerteAbflussNachher = new System.Windows.Forms.TextBox();
            this.txtWbWerteVersickNachher = new System.Windows.Forms.TextBox();
            this.txtWbWerteVerdNachher = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.txtWasserbilanzBegleittext = new System.Windows.Forms.TextBox();
            this.cmdLuftbild = new System.Windows.Forms.Button();
            this.label23 = new System.Windows.Forms.Label();
            this.txtLuftbild = new System.Windows.Forms.TextBox();
            this.tabBericht = new System.Windows.Forms.TabControl();
            this.pAllgemein = new System.Windows.Forms.TabPage();
            this.label3 = new System.Windows.Forms.Label();
            this.rtfTextNiederschlagLzSim = new System.Windows.Forms.RichTextBox();
            this.chkLzSimulation = new System.Windows.Forms.CheckBox();
            this.pBerichtZusammenfassung = new System.Windows.Forms.TabPage();
            this.label24 = new System.Windows.Forms.Label();
            this.pRegen = new System.Windows.Forms.TabPage();
            this.chkInkl5und10min = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtVersion = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtProgramm = new System.Windows.Forms.TextBox();
            this.label34 = new System.Windows.Forms.Label();
            this.txtSpalte = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label29 = new System.Windows.Forms.Label();
            this.txtxKlassenfaktor = new System.Windows.Forms.TextBox();
            this.txtZeile = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.cmdReadKostraMetaInfos = new System.Windows.Forms.Button();
            this.label31 = new System.Windows.Forms.Label();
            this.txtOrt = new System.Windows.Forms.TextBox();
            this.txtHinweis = new System.Windows.Forms.TextBox();
            this.cmdErstelleRegen = new System.Windows.Forms.Button();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.cmbWiederkehrzeit = new System.Windows.Forms.ComboBox();
            this.cmdSelectRegenFolder = new System.Windows.Forms.Button();
            this.txtRegenDirectory = new System.Windows.Forms.TextBox();
            this.label26 = new System.Windows.Forms.Label();
            this.txtKostraXml = new System.Windows.Forms.TextBox();
            this.label25 = new System.Windows.Forms.Label();
            this.cmdSelectKostraXml = new System.Windows.Forms.Button();
            this.tabProdukte = new System.Windows.Forms.TabPage();
            this.label36 = new System.Windows.Forms.Label();
            this.cmdrReadExcel = new System.Windows.Forms.Button();
            this.cmdSelectExcel = new System.Windows.Forms.Button();
            this.txtExcel = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.tabBericht.SuspendLayout();
            this.pAllgemein.SuspendLayout();
            this.pBerichtZusammenfassung.SuspendLayout();
            this.pRegen.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabProdukte.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdSelectPlan
            // 
            this.cmdSelectPlan.Location = new System.Drawing.Point(491, 202);
            this.cmdSelectPlan.Name = "cmdSelectPlan";
            this.cmdSelectPlan.Size = new System.Drawing.Size(27, 19);
            this.cmdSelectPlan.TabIndex = 45;
            this.cmdSelectPlan.Text = "...";
            this.cmdSelectPlan.UseVisualStyleBackColor = true;
            this.cmdSelectPlan.Click += new System.EventHandler(this.cmdSelectPlan_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(47, 186);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(73, 13);
            this.label1.TabIndex = 44;
            this.label1.Text = "Bild des Plans";
            // 
            // txtPlan
            // 
            this.txtPlan.Location = new System.Drawing.Point(50, 202);
            this.txtPlan.Name = "txtPlan";
            this.txtPlan.Size = new System.Drawing.Size(413, 20);
            this.txtPlan.TabIndex = 43;
            // 
            // cmdAuswahlSystemgrafik
            // 
            this.cmdAuswahlSystemgrafik.Location = new System.Drawing.Point(493, 317);
            this.cmdAuswahlSystemgrafik.Name = "cmdAuswahlSystemgrafik";
            this.cmdAuswahlSystemgrafik.Size = new System.Drawing.Size(27, 19);
            this.cmdAuswahlSystemgrafik.TabIndex = 42;
            this.cmdAuswahlSystemgrafik.Text = "...";
            this.cmdAuswahlSystemgrafik.UseVisualStyleBackColor = true;
            this.cmdAuswahlSystemgrafik.Click += new System.EventHandler(this.cmdAuswahlSystemgrafik_Click);
            // 
            // lblSystemgrafik
            // 
            this.lblSystemgrafik.AutoSize = true;
            this.lblSystemgrafik.Location = new System.Drawing.Point(49, 301);
            this.lblSystemgrafik.Name = "lblSystemgrafik";
            this.lblSystemgrafik.Size = new System.Drawing.Size(105, 13);
            this.lblSystemgrafik.TabIndex = 41;
            this.lblSystemgrafik.Text = "Bild der Systemgrafik";
            // 
            // txtDatei
            // 
            this.txtDatei.Location = new System.Drawing.Point(52, 317);
            this.txtDatei.Name = "txtDatei";
            this.txtDatei.Size = new System.Drawing.Size(412, 20);
            this.txtDatei.TabIndex = 40;
            // 
            // cmdBerDynZuordSubreport
            // 
            this.cmdBerDynZuordSubreport.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdBerDynZuordSubreport.Location = new System.Drawing.Point(313, 622);
            this.cmdBerDynZuordSubreport.Name = "cmdBerDynZuordSubreport";
            this.cmdBerDynZuordSubreport.Size = new System.Drawing.Size(353, 37);
            this.cmdBerDynZuordSubreport.TabIndex = 39;
            this.cmdBerDynZuordSubreport.Text = "&Bericht anzeigen";
            this.cmdBerDynZuordSubreport.UseVisualStyleBackColor = true;
            this.cmdBerDynZuordSubreport.Click += new System.EventHandler(this.cmdBerDynZuordSubreport_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdCancel.Location = new System.Drawing.Point(1493, 887);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.cmdCancel.TabIndex = 38;
            this.cmdCancel.Text = "S&chließen";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdSelectBerichtsTemplate
            // 
            this.cmdSelectBerichtsTemplate.Location = new System.Drawing.Point(491, 108);
            this.cmdSelectBerichtsTemplate.Name = "cmdSelectBerichtsTemplate";
            this.cmdSelectBerichtsTemplate.Size = new System.Drawing.Size(27, 19);
            this.cmdSelectBerichtsTemplate.TabIndex = 48;
            this.cmdSelectBerichtsTemplate.Text = "...";
            this.cmdSelectBerichtsTemplate.UseVisualStyleBackColor = true;
            this.cmdSelectBerichtsTemplate.Click += new System.EventHandler(this.cmdSelectBerichtsTemplate_Click);
            // 
            // lblBerchtsTemplate
            // 
            this.lblBerchtsTemplate.AutoSize = true;
            this.lblBerchtsTemplate.Location = new System.Drawing.Point(47, 92);
            this.lblBerchtsTemplate.Name = "lblBerchtsTemplate";
            this.lblBerchtsTemplate.Size = new System.Drawing.Size(80, 13);
            this.lblBerchtsTemplate.TabIndex = 47;
            this.lblBerchtsTemplate.Text = "Berichtsvorlage";
            // 
            // txtReportTemplate
            // 
            this.txtReportTemplate.Location = new System.Drawing.Point(50, 108);
            this.txtReportTemplate.Name = "txtReportTemplate";
            this.txtReportTemplate.Size = new System.Drawing.Size(414, 20);
            this.txtReportTemplate.TabIndex = 46;
            // 
            // cmdSelectReferenz
            // 
            this.cmdSelectReferenz.Location = new System.Drawing.Point(491, 21);
            this.cmdSelectReferenz.Name = "cmdSelectReferenz";
            this.cmdSelectReferenz.Size = new System.Drawing.Size(27, 19);
            this.cmdSelectReferenz.TabIndex = 51;
            this.cmdSelectReferenz.Text = "...";
            this.cmdSelectReferenz.UseVisualStyleBackColor = true;
            this.cmdSelectReferenz.Click += new System.EventHandler(this.cmdSelectReferenz_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(47, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(95, 13);
            this.label2.TabIndex = 50;
            this.label2.Text = "Produktdatenbank";
            // 
            // txtReferenzTabellen
            // 
            this.txtReferenzTabellen.Location = new System.Drawing.Point(50, 21);
            this.txtReferenzTabellen.Name = "txtReferenzTabellen";
            this.txtReferenzTabellen.Size = new System.Drawing.Size(414, 20);
            this.txtReferenzTabellen.TabIndex = 49;
            // 
            // cmdExportXML
            // 
            this.cmdExportXML.Location = new System.Drawing.Point(72, 57);
            this.cmdExportXML.Name = "cmdExportXML";
            this.cmdExportXML.Size = new System.Drawing.Size(353, 23);
            this.cmdExportXML.TabIndex = 52;
            this.cmdExportXML.Text = "XML-Template erstellen (nur für Berichtsdesign erforderlich)";
            this.cmdExportXML.UseVisualStyleBackColor = true;
            this.cmdExportXML.Click += new System.EventHandler(this.cmdExportXML_Click);
            // 
            // lblTextPlan
            // 
            this.lblTextPlan.AutoSize = true;
            this.lblTextPlan.Location = new System.Drawing.Point(48, 234);
            this.lblTextPlan.Name = "lblTextPlan";
            this.lblTextPlan.Size = new System.Drawing.Size(74, 13);
            this.lblTextPlan.TabIndex = 53;
            this.lblTextPlan.Text = "Text zum Plan";
            // 
            // txtTextZumPlan
            // 
            this.txtTextZumPlan.Location = new System.Drawing.Point(51, 251);
            this.txtTextZumPlan.Multiline = true;
            this.txtTextZumPlan.Name = "txtTextZumPlan";
            this.txtTextZumPlan.Size = new System.Drawing.Size(412, 43);
            this.txtTextZumPlan.TabIndex = 54;
            this.txtTextZumPlan.Text = "Erläuterungen zum Plan";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.lblEinleitbegrenzung);
            this.groupBox2.Controls.Add(this.txtUeberflutungsnachweis);
            this.groupBox2.Controls.Add(this.txtEinleitbegrenzung);
            this.groupBox2.Location = new System.Drawing.Point(52, 352);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(413, 71);
            this.groupBox2.TabIndex = 67;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Zusammenfassung der Ergebnisse";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(394, 37);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(13, 13);
            this.label7.TabIndex = 71;
            this.label7.Text = "a";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(164, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(19, 13);
            this.label6.TabIndex = 70;
            this.label6.Text = "l/s";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(198, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(112, 13);
            this.label5.TabIndex = 69;
            this.label5.Text = "Überflutungsnachweis";
            // 
            // lblEinleitbegrenzung
            // 
            this.lblEinleitbegrenzung.AutoSize = true;
            this.lblEinleitbegrenzung.Location = new System.Drawing.Point(13, 35);
            this.lblEinleitbegrenzung.Name = "lblEinleitbegrenzung";
            this.lblEinleitbegrenzung.Size = new System.Drawing.Size(91, 13);
            this.lblEinleitbegrenzung.TabIndex = 68;
            this.lblEinleitbegrenzung.Text = "Einleitbegrenzung";
            // 
            // txtUeberflutungsnachweis
            // 
            this.txtUeberflutungsnachweis.Location = new System.Drawing.Point(331, 32);
            this.txtUeberflutungsnachweis.Name = "txtUeberflutungsnachweis";
            this.txtUeberflutungsnachweis.Size = new System.Drawing.Size(57, 20);
            this.txtUeberflutungsnachweis.TabIndex = 67;
            // 
            // txtEinleitbegrenzung
            // 
            this.txtEinleitbegrenzung.Location = new System.Drawing.Point(118, 32);
            this.txtEinleitbegrenzung.Name = "txtEinleitbegrenzung";
            this.txtEinleitbegrenzung.Size = new System.Drawing.Size(40, 20);
            this.txtEinleitbegrenzung.TabIndex = 66;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(516, 37);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(167, 13);
            this.label9.TabIndex = 74;
            this.label9.Text = "Dorrinex-Systeme nicht übertragbar";
            // 
            // rtfBaudersysteme
            // 
            this.rtfBaudersysteme.Location = new System.Drawing.Point(516, 56);
            this.rtfBaudersysteme.Name = "rtfBaudersysteme";
            this.rtfBaudersysteme.Size = new System.Drawing.Size(402, 138);
            this.rtfBaudersysteme.TabIndex = 73;
            this.rtfBaudersysteme.Text = "";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(41, 211);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(80, 13);
            this.label8.TabIndex = 72;
            this.label8.Text = "Gewährleistung";
            // 
            // rtfGewaehrleistung
            // 
            this.rtfGewaehrleistung.Location = new System.Drawing.Point(41, 230);
            this.rtfGewaehrleistung.Name = "rtfGewaehrleistung";
            this.rtfGewaehrleistung.Size = new System.Drawing.Size(402, 138);
            this.rtfGewaehrleistung.TabIndex = 71;
            this.rtfGewaehrleistung.Text = "";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(42, 37);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 13);
            this.label4.TabIndex = 70;
            this.label4.Text = "Planungsleistung";
            // 
            // rtfPlanungsleistung
            // 
            this.rtfPlanungsleistung.Location = new System.Drawing.Point(42, 56);
            this.rtfPlanungsleistung.Name = "rtfPlanungsleistung";
            this.rtfPlanungsleistung.Size = new System.Drawing.Size(402, 138);
            this.rtfPlanungsleistung.TabIndex = 69;
            this.rtfPlanungsleistung.Text = "";
            // 
            // flexPie1
            // 
            this.flexPie1.AnimationLoad.Attributes = C1.Chart.SliceAttribute.RotateSlices;
            this.flexPie1.AnimationLoad.Duration = 400;
            this.flexPie1.AnimationLoad.Easing = C1.Chart.Easing.Linear;
            this.flexPie1.AnimationLoad.Type = C1.Chart.AnimationType.All;
            this.flexPie1.AnimationSettings = C1.Chart.AnimationSettings.None;
            this.flexPie1.AnimationUpdate.Duration = 400;
            this.flexPie1.AnimationUpdate.Easing = C1.Chart.Easing.Linear;
            this.flexPie1.AnimationUpdate.Type = C1.Chart.AnimationType.All;
            this.flexPie1.DataLabel.Border = false;
            this.flexPie1.DataLabel.ConnectingLine = false;
            this.flexPie1.DataLabel.Content = null;
            this.flexPie1.DataLabel.Offset = 0;
            this.flexPie1.DataLabel.Overlapping = C1.Chart.PieLabelOverlapping.Default;
            this.flexPie1.DataLabel.Position = C1.Chart.PieLabelPosition.None;
            this.flexPie1.Legend.ItemMaxWidth = 0;
            this.flexPie1.Legend.Orientation = C1.Chart.Orientation.Auto;
            this.flexPie1.Legend.Position = C1.Chart.Position.Right;
            this.flexPie1.Legend.Reversed = false;
            this.flexPie1.Legend.ScrollBars = C1.Chart.LegendScrollBars.None;
            this.flexPie1.Legend.TextWrapping = C1.Chart.TextWrapping.None;
            this.flexPie1.Legend.Title = null;
            this.flexPie1.Location = new System.Drawing.Point(924, 266);
            this.flexPie1.Name = "flexPie1";
            this.flexPie1.SelectionStyle.StrokeColor = System.Drawing.Color.Red;
            this.flexPie1.Size = new System.Drawing.Size(70, 60);
            this.flexPie1.TabIndex = 71;
            this.flexPie1.Text = "flexPie1";
            this.flexPie1.Titles = null;
            this.flexPie1.ToolTip.Content = "";
            this.flexPie1.Visible = false;
            // 
            // rtfBestimmungWasserbilanz
            // 
            this.rtfBestimmungWasserbilanz.Location = new System.Drawing.Point(571, 308);
            this.rtfBestimmungWasserbilanz.Name = "rtfBestimmungWasserbilanz";
            this.rtfBestimmungWasserbilanz.Size = new System.Drawing.Size(380, 79);
            this.rtfBestimmungWasserbilanz.TabIndex = 72;
            this.rtfBestimmungWasserbilanz.Text = "";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(570, 285);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(381, 13);
            this.label10.TabIndex = 73;
            this.label10.Text = "Bestimmung Wasserbilanz (fomatierten Text über die Zwischenablage einfügen)";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cmdFarbeAbfluss);
            this.groupBox3.Controls.Add(this.cmdFarbeVersickerung);
            this.groupBox3.Controls.Add(this.cmdFarbeVerdunstung);
            this.groupBox3.Controls.Add(this.label19);
            this.groupBox3.Controls.Add(this.label20);
            this.groupBox3.Controls.Add(this.label21);
            this.groupBox3.Controls.Add(this.label18);
            this.groupBox3.Controls.Add(this.label17);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.label14);
            this.groupBox3.Controls.Add(this.label13);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label11);
            this.groupBox3.Controls.Add(this.txtWbWerteAbflussVorher);
            this.groupBox3.Controls.Add(this.txtWbWerteVersickVorher);
            this.groupBox3.Controls.Add(this.txtWbWerteVerdVorher);
            this.groupBox3.Controls.Add(this.txtWbWerteAbflussNachher);
            this.groupBox3.Controls.Add(this.txtWbWerteVersickNachher);
            this.groupBox3.Controls.Add(this.txtWbWerteVerdNachher);
            this.groupBox3.Location = new System.Drawing.Point(570, 140);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(381, 133);
            this.groupBox3.TabIndex = 74;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Wasserbilanzwerte";
            // 
            // cmdFarbeAbfluss
            // 
            this.cmdFarbeAbfluss.Location = new System.Drawing.Point(304, 98);
            this.cmdFarbeAbfluss.Name = "cmdFarbeAbfluss";
            this.cmdFarbeAbfluss.Size = new System.Drawing.Size(27, 19);
            this.cmdFarbeAbfluss.TabIndex = 83;
            this.cmdFarbeAbfluss.Text = "...";
            this.cmdFarbeAbfluss.UseVisualStyleBackColor = true;
            this.cmdFarbeAbfluss.Click += new System.EventHandler(this.cmdFarbeAbfluss_Click);
            // 
            // cmdFarbeVersickerung
            // 
            this.cmdFarbeVersickerung.Location = new System.Drawing.Point(304, 68);
            this.cmdFarbeVersickerung.Name = "cmdFarbeVersickerung";
            this.cmdFarbeVersickerung.Size = new System.Drawing.Size(27, 19);
            this.cmdFarbeVersickerung.TabIndex = 82;
            this.cmdFarbeVersickerung.Text = "...";
            this.cmdFarbeVersickerung.UseVisualStyleBackColor = true;
            this.cmdFarbeVersickerung.Click += new System.EventHandler(this.cmdFarbeVersickerung_Click);
            // 
            // cmdFarbeVerdunstung
            // 
            this.cmdFarbeVerdunstung.Location = new System.Drawing.Point(304, 43);
            this.cmdFarbeVerdunstung.Name = "cmdFarbeVerdunstung";
            this.cmdFarbeVerdunstung.Size = new System.Drawing.Size(27, 19);
            this.cmdFarbeVerdunstung.TabIndex = 81;
            this.cmdFarbeVerdunstung.Text = "...";
            this.cmdFarbeVerdunstung.UseVisualStyleBackColor = true;
            this.cmdFarbeVerdunstung.Click += new System.EventHandler(this.cmdFarbeVerdunstung_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(178, 102);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(15, 13);
            this.label19.TabIndex = 55;
            this.label19.Text = "%";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(178, 74);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(15, 13);
            this.label20.TabIndex = 54;
            this.label20.Text = "%";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(177, 49);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(15, 13);
            this.label21.TabIndex = 53;
            this.label21.Text = "%";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(284, 102);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(15, 13);
            this.label18.TabIndex = 52;
            this.label18.Text = "%";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(284, 74);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(15, 13);
            this.label17.TabIndex = 51;
            this.label17.Text = "%";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(283, 49);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(15, 13);
            this.label16.TabIndex = 50;
            this.label16.Text = "%";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(195, 24);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(88, 13);
            this.label15.TabIndex = 49;
            this.label15.Text = "Planungszustand";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(89, 24);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(87, 13);
            this.label14.TabIndex = 48;
            this.label14.Text = "Referenzzustand";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(13, 74);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(69, 13);
            this.label13.TabIndex = 47;
            this.label13.Text = "Versickerung";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(13, 102);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(41, 13);
            this.label12.TabIndex = 46;
            this.label12.Text = "Abfluss";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(13, 49);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(67, 13);
            this.label11.TabIndex = 45;
            this.label11.Text = "Verdunstung";
            // 
            // txtWbWerteAbflussVorher
            // 
            this.txtWbWerteAbflussVorher.Location = new System.Drawing.Point(92, 98);
            this.txtWbWerteAbflussVorher.Name = "txtWbWerteAbflussVorher";
            this.txtWbWerteAbflussVorher.Size = new System.Drawing.Size(80, 20);
            this.txtWbWerteAbflussVorher.TabIndex = 5;
            // 
            // txtWbWerteVersickVorher
            // 
            this.txtWbWerteVersickVorher.Location = new System.Drawing.Point(92, 71);
            this.txtWbWerteVersickVorher.Name = "txtWbWerteVersickVorher";
            this.txtWbWerteVersickVorher.Size = new System.Drawing.Size(80, 20);
            this.txtWbWerteVersickVorher.TabIndex = 4;
            // 
            // txtWbWerteVerdVorher
            // 
            this.txtWbWerteVerdVorher.Location = new System.Drawing.Point(92, 45);
            this.txtWbWerteVerdVorher.Name = "txtWbWerteVerdVorher";
            this.txtWbWerteVerdVorher.Size = new System.Drawing.Size(80, 20);
            this.txtWbWerteVerdVorher.TabIndex = 3;
            // 
            // txtWbWerteAbflussNachher
            // 
            this.txtWbWerteAbflussNachher.Location = new System.Drawing.Point(198, 98);
            this.txtWbWerteAbflussNachher.Name = "txtWbWerteAbflussNachher";
            this.txtWbWerteAbflussNachher.Size = new System.Drawing.Size(80, 20);
            this.txtWbWerteAbflussNachher.TabIndex = 2;
            // 
            // txtWbWerteVersickNachher
            // 
            this.txtWbWerteVersickNachher.Location = new System.Drawing.Point(198, 71);
            this.txtWbWerteVersickNachher.Name = "txtWbWerteVersickNachher";
            this.txtWbWerteVersickNachher.Size = new System.Drawing.Size(80, 20);
            this.txtWbWerteVersickNachher.TabIndex = 1;
            // 
            // txtWbWerteVerdNachher
            // 
            this.txtWbWerteVerdNachher.Location = new System.Drawing.Point(198, 45);
            this.txtWbWerteVerdNachher.Name = "txtWbWerteVerdNachher";
            this.txtWbWerteVerdNachher.Size = new System.Drawing.Size(80, 20);
            this.txtWbWerteVerdNachher.TabIndex = 0;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(567, 23);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(122, 13);
            this.label22.TabIndex = 76;
            this.label22.Text = "Wasserbilanz Begleittext";
            // 
            // txtWasserbilanzBegleittext
            // 
            this.txtWasserbilanzBegleittext.Location = new System.Drawing.Point(570, 47);
            this.txtWasserbilanzBegleittext.Multiline = true;
            this.txtWasserbilanzBegleittext.Name = "txtWasserbilanzBegleittext";
            this.txtWasserbilanzBegleittext.Size = new System.Drawing.Size(381, 81);
            this.txtWasserbilanzBegleittext.TabIndex = 77;
            this.txtWasserbilanzBegleittext.Text = "Wasserbilanz Begleittext";
            // 
            // cmdLuftbild
            // 
            this.cmdLuftbild.Location = new System.Drawing.Point(492, 156);
            this.cmdLuftbild.Name = "cmdLuftbild";
            this.cmdLuftbild.Size = new System.Drawing.Size(27, 19);
            this.cmdLuftbild.TabIndex = 80;
            this.cmdLuftbild.Text = "...";
            this.cmdLuftbild.UseVisualStyleBackColor = true;
            this.cmdLuftbild.Click += new System.EventHandler(this.cmdLuftbild_Click);
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(48, 140);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(163, 13);
            this.label23.TabIndex = 79;
            this.label23.Text = "Grafik oder Luftbild (2. Deckblatt)";
            // 
            // txtLuftbild
            // 
            this.txtLuftbild.Location = new System.Drawing.Point(51, 156);
            this.txtLuftbild.Name = "txtLuftbild";
            this.txtLuftbild.Size = new System.Drawing.Size(414, 20);
            this.txtLuftbild.TabIndex = 78;
            // 
            // tabBericht
            // 
            this.tabBericht.Controls.Add(this.pAllgemein);
            this.tabBericht.Controls.Add(this.pBerichtZusammenfassung);
            this.tabBericht.Controls.Add(this.pRegen);
            this.tabBericht.Controls.Add(this.tabProdukte);
            this.tabBericht.Location = new System.Drawing.Point(12, 12);
            this.tabBericht.Name = "tabBericht";
            this.tabBericht.SelectedIndex = 0;
            this.tabBericht.Size = new System.Drawing.Size(1008, 593);
            this.tabBericht.TabIndex = 81;
            // 
            // pAllgemein
            // 
            this.pAllgemein.Controls.Add(this.label3);
            this.pAllgemein.Controls.Add(this.rtfTextNiederschlagLzSim);
            this.pAllgemein.Controls.Add(this.chkLzSimulation);
            this.pAllgemein.Controls.Add(this.txtWasserbilanzBegleittext);
            this.pAllgemein.Controls.Add(this.cmdLuftbild);
            this.pAllgemein.Controls.Add(this.flexPie1);
            this.pAllgemein.Controls.Add(this.label23);
            this.pAllgemein.Controls.Add(this.groupBox3);
            this.pAllgemein.Controls.Add(this.txtLuftbild);
            this.pAllgemein.Controls.Add(this.label22);
            this.pAllgemein.Controls.Add(this.label10);
            this.pAllgemein.Controls.Add(this.txtReportTemplate);
            this.pAllgemein.Controls.Add(this.rtfBestimmungWasserbilanz);
            this.pAllgemein.Controls.Add(this.txtDatei);
            this.pAllgemein.Controls.Add(this.groupBox2);
            this.pAllgemein.Controls.Add(this.lblSystemgrafik);
            this.pAllgemein.Controls.Add(this.cmdAuswahlSystemgrafik);
            this.pAllgemein.Controls.Add(this.txtPlan);
            this.pAllgemein.Controls.Add(this.label1);
            this.pAllgemein.Controls.Add(this.txtTextZumPlan);
            this.pAllgemein.Controls.Add(this.cmdSelectPlan);
            this.pAllgemein.Controls.Add(this.lblTextPlan);
            this.pAllgemein.Controls.Add(this.lblBerchtsTemplate);
            this.pAllgemein.Controls.Add(this.cmdExportXML);
            this.pAllgemein.Controls.Add(this.cmdSelectBerichtsTemplate);
            this.pAllgemein.Controls.Add(this.cmdSelectReferenz);
            this.pAllgemein.Controls.Add(this.txtReferenzTabellen);
            this.pAllgemein.Controls.Add(this.label2);
            this.pAllgemein.Location = new System.Drawing.Point(4, 22);
            this.pAllgemein.Name = "pAllgemein";
            this.pAllgemein.Padding = new System.Windows.Forms.Padding(3);
            this.pAllgemein.Size = new System.Drawing.Size(1000, 567);
            this.pAllgemein.TabIndex = 0;
            this.pAllgemein.Text = "Allgemein";
            this.pAllgemein.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(567, 428);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(302, 13);
            this.label3.TabIndex = 83;
            this.label3.Text = "Text für die Beschreibung des Niederschlags bei LZ-Simulation";
            // 
            // rtfTextNiederschlagLzSim
            // 
            this.rtfTextNiederschlagLzSim.Location = new System.Drawing.Point(570, 444);
            this.rtfTextNiederschlagLzSim.Name = "rtfTextNiederschlagLzSim";
            this.rtfTextNiederschlagLzSim.Size = new System.Drawing.Size(380, 79);
            this.rtfTextNiederschlagLzSim.TabIndex = 82;
            this.rtfTextNiederschlagLzSim.Text = "";
            // 
            // chkLzSimulation
            // 
            this.chkLzSimulation.AutoSize = true;
            this.chkLzSimulation.Location = new System.Drawing.Point(571, 404);
            this.chkLzSimulation.Name = "chkLzSimulation";
            this.chkLzSimulation.Size = new System.Drawing.Size(182, 17);
            this.chkLzSimulation.TabIndex = 81;
            this.chkLzSimulation.Text = "Ergebnisse für Langzeitsimulation";
            this.chkLzSimulation.UseVisualStyleBackColor = true;
            this.chkLzSimulation.CheckedChanged += new System.EventHandler(this.chkLzSimulation_CheckedChanged);
            // 
            // pBerichtZusammenfassung
            // 
            this.pBerichtZusammenfassung.Controls.Add(this.label24);
            this.pBerichtZusammenfassung.Controls.Add(this.label9);
            this.pBerichtZusammenfassung.Controls.Add(this.rtfPlanungsleistung);
            this.pBerichtZusammenfassung.Controls.Add(this.rtfBaudersysteme);
            this.pBerichtZusammenfassung.Controls.Add(this.label4);
            this.pBerichtZusammenfassung.Controls.Add(this.label8);
            this.pBerichtZusammenfassung.Controls.Add(this.rtfGewaehrleistung);
            this.pBerichtZusammenfassung.Location = new System.Drawing.Point(4, 22);
            this.pBerichtZusammenfassung.Name = "pBerichtZusammenfassung";
            this.pBerichtZusammenfassung.Padding = new System.Windows.Forms.Padding(3);
            this.pBerichtZusammenfassung.Size = new System.Drawing.Size(1000, 567);
            this.pBerichtZusammenfassung.TabIndex = 1;
            this.pBerichtZusammenfassung.Text = "Bericht Zusammenfassung";
            this.pBerichtZusammenfassung.UseVisualStyleBackColor = true;
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(42, 14);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(252, 13);
            this.label24.TabIndex = 75;
            this.label24.Text = "Fomatierte Texte über die Zwischenablage einfügen";
            // 
            // pRegen
            // 
            this.pRegen.Controls.Add(this.chkInkl5und10min);
            this.pRegen.Controls.Add(this.groupBox1);
            this.pRegen.Controls.Add(this.txtHinweis);
            this.pRegen.Controls.Add(this.cmdErstelleRegen);
            this.pRegen.Controls.Add(this.label28);
            this.pRegen.Controls.Add(this.label27);
            this.pRegen.Controls.Add(this.cmbWiederkehrzeit);
            this.pRegen.Controls.Add(this.cmdSelectRegenFolder);
            this.pRegen.Controls.Add(this.txtRegenDirectory);
            this.pRegen.Controls.Add(this.label26);
            this.pRegen.Controls.Add(this.txtKostraXml);
            this.pRegen.Controls.Add(this.label25);
            this.pRegen.Controls.Add(this.cmdSelectKostraXml);
            this.pRegen.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pRegen.Location = new System.Drawing.Point(4, 22);
            this.pRegen.Name = "pRegen";
            this.pRegen.Padding = new System.Windows.Forms.Padding(3);
            this.pRegen.Size = new System.Drawing.Size(1000, 567);
            this.pRegen.TabIndex = 2;
            this.pRegen.Text = "Erstellung und Eingabe von Regendateien";
            this.pRegen.UseVisualStyleBackColor = true;
            // 
            // chkInkl5und10min
            // 
            this.chkInkl5und10min.AutoSize = true;
            this.chkInkl5und10min.Location = new System.Drawing.Point(310, 396);
            this.chkInkl5und10min.Name = "chkInkl5und10min";
            this.chkInkl5und10min.Size = new System.Drawing.Size(171, 17);
            this.chkInkl5und10min.TabIndex = 96;
            this.chkInkl5und10min.Text = "Inkl. Dauerstufen 5 und 10 min";
            this.chkInkl5und10min.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtVersion);
            this.groupBox1.Controls.Add(this.label35);
            this.groupBox1.Controls.Add(this.txtProgramm);
            this.groupBox1.Controls.Add(this.label34);
            this.groupBox1.Controls.Add(this.txtSpalte);
            this.groupBox1.Controls.Add(this.label33);
            this.groupBox1.Controls.Add(this.label29);
            this.groupBox1.Controls.Add(this.txtxKlassenfaktor);
            this.groupBox1.Controls.Add(this.txtZeile);
            this.groupBox1.Controls.Add(this.label30);
            this.groupBox1.Controls.Add(this.cmdReadKostraMetaInfos);
            this.groupBox1.Controls.Add(this.label31);
            this.groupBox1.Controls.Add(this.txtOrt);
            this.groupBox1.Location = new System.Drawing.Point(26, 88);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(449, 195);
            this.groupBox1.TabIndex = 95;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "KOSTRA Metainformationen";
            // 
            // txtVersion
            // 
            this.txtVersion.Location = new System.Drawing.Point(99, 48);
            this.txtVersion.Name = "txtVersion";
            this.txtVersion.Size = new System.Drawing.Size(79, 20);
            this.txtVersion.TabIndex = 97;
            // 
            // label35
            // 
            this.label35.AutoSize = true;
            this.label35.Location = new System.Drawing.Point(13, 51);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(42, 13);
            this.label35.TabIndex = 98;
            this.label35.Text = "Version";
            // 
            // txtProgramm
            // 
            this.txtProgramm.Location = new System.Drawing.Point(99, 22);
            this.txtProgramm.Name = "txtProgramm";
            this.txtProgramm.Size = new System.Drawing.Size(168, 20);
            this.txtProgramm.TabIndex = 95;
            // 
            // label34
            // 
            this.label34.AutoSize = true;
            this.label34.Location = new System.Drawing.Point(13, 25);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(54, 13);
            this.label34.TabIndex = 96;
            this.label34.Text = "Programm";
            // 
            // txtSpalte
            // 
            this.txtSpalte.Location = new System.Drawing.Point(99, 73);
            this.txtSpalte.Name = "txtSpalte";
            this.txtSpalte.Size = new System.Drawing.Size(55, 20);
            this.txtSpalte.TabIndex = 84;
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(13, 154);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(71, 13);
            this.label33.TabIndex = 94;
            this.label33.Text = "Klassenfaktor";
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(13, 76);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(37, 13);
            this.label29.TabIndex = 85;
            this.label29.Text = "Spalte";
            // 
            // txtxKlassenfaktor
            // 
            this.txtxKlassenfaktor.Location = new System.Drawing.Point(99, 151);
            this.txtxKlassenfaktor.Name = "txtxKlassenfaktor";
            this.txtxKlassenfaktor.Size = new System.Drawing.Size(168, 20);
            this.txtxKlassenfaktor.TabIndex = 93;
            // 
            // txtZeile
            // 
            this.txtZeile.Location = new System.Drawing.Point(99, 99);
            this.txtZeile.Name = "txtZeile";
            this.txtZeile.Size = new System.Drawing.Size(55, 20);
            this.txtZeile.TabIndex = 86;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(13, 102);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(30, 13);
            this.label30.TabIndex = 87;
            this.label30.Text = "Zeile";
            // 
            // cmdReadKostraMetaInfos
            // 
            this.cmdReadKostraMetaInfos.Location = new System.Drawing.Point(363, 22);
            this.cmdReadKostraMetaInfos.Name = "cmdReadKostraMetaInfos";
            this.cmdReadKostraMetaInfos.Size = new System.Drawing.Size(66, 43);
            this.cmdReadKostraMetaInfos.TabIndex = 88;
            this.cmdReadKostraMetaInfos.Text = "Aus Datei lesen";
            this.cmdReadKostraMetaInfos.UseVisualStyleBackColor = true;
            this.cmdReadKostraMetaInfos.Click += new System.EventHandler(this.cmdReadKostraMetaInfos_Click);
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(13, 128);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(21, 13);
            this.label31.TabIndex = 90;
            this.label31.Text = "Ort";
            // 
            // txtOrt
            // 
            this.txtOrt.Location = new System.Drawing.Point(99, 125);
            this.txtOrt.Name = "txtOrt";
            this.txtOrt.Size = new System.Drawing.Size(168, 20);
            this.txtOrt.TabIndex = 89;
            // 
            // txtHinweis
            // 
            this.txtHinweis.Location = new System.Drawing.Point(542, 48);
            this.txtHinweis.Multiline = true;
            this.txtHinweis.Name = "txtHinweis";
            this.txtHinweis.Size = new System.Drawing.Size(414, 133);
            this.txtHinweis.TabIndex = 83;
            this.txtHinweis.Text = resources.GetString("txtHinweis.Text");
            // 
            // cmdErstelleRegen
            // 
            this.cmdErstelleRegen.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cmdErstelleRegen.Location = new System.Drawing.Point(71, 447);
            this.cmdErstelleRegen.Name = "cmdErstelleRegen";
            this.cmdErstelleRegen.Size = new System.Drawing.Size(353, 37);
            this.cmdErstelleRegen.TabIndex = 82;
            this.cmdErstelleRegen.Text = "Regendateien &erstellen";
            this.cmdErstelleRegen.UseVisualStyleBackColor = true;
            this.cmdErstelleRegen.Click += new System.EventHandler(this.cmdErstelleRegen_Click);
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(170, 399);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(33, 13);
            this.label28.TabIndex = 57;
            this.label28.Text = "Jahre";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(23, 380);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(78, 13);
            this.label27.TabIndex = 56;
            this.label27.Text = "Wiederkehrzeit";
            // 
            // cmbWiederkehrzeit
            // 
            this.cmbWiederkehrzeit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbWiederkehrzeit.FormattingEnabled = true;
            this.cmbWiederkehrzeit.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "5",
            "10",
            "20",
            "30",
            "50",
            "100"});
            this.cmbWiederkehrzeit.Location = new System.Drawing.Point(26, 396);
            this.cmbWiederkehrzeit.Name = "cmbWiederkehrzeit";
            this.cmbWiederkehrzeit.Size = new System.Drawing.Size(121, 21);
            this.cmbWiederkehrzeit.TabIndex = 55;
            // 
            // cmdSelectRegenFolder
            // 
            this.cmdSelectRegenFolder.Location = new System.Drawing.Point(481, 347);
            this.cmdSelectRegenFolder.Name = "cmdSelectRegenFolder";
            this.cmdSelectRegenFolder.Size = new System.Drawing.Size(27, 19);
            this.cmdSelectRegenFolder.TabIndex = 54;
            this.cmdSelectRegenFolder.Text = "...";
            this.cmdSelectRegenFolder.UseVisualStyleBackColor = true;
            this.cmdSelectRegenFolder.Click += new System.EventHandler(this.cmdSelectRegenFolder_Click);
            // 
            // txtRegenDirectory
            // 
            this.txtRegenDirectory.Location = new System.Drawing.Point(26, 347);
            this.txtRegenDirectory.Name = "txtRegenDirectory";
            this.txtRegenDirectory.Size = new System.Drawing.Size(449, 20);
            this.txtRegenDirectory.TabIndex = 52;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(23, 331);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(190, 13);
            this.label26.TabIndex = 53;
            this.label26.Text = "Ausgabeverzeichnis der Regendateien";
            // 
            // txtKostraXml
            // 
            this.txtKostraXml.Location = new System.Drawing.Point(26, 49);
            this.txtKostraXml.Name = "txtKostraXml";
            this.txtKostraXml.Size = new System.Drawing.Size(449, 20);
            this.txtKostraXml.TabIndex = 49;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(23, 33);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(104, 13);
            this.label25.TabIndex = 50;
            this.label25.Text = "KOSTRA XML-Datei";
            // 
            // cmdSelectKostraXml
            // 
            this.cmdSelectKostraXml.Location = new System.Drawing.Point(481, 48);
            this.cmdSelectKostraXml.Name = "cmdSelectKostraXml";
            this.cmdSelectKostraXml.Size = new System.Drawing.Size(27, 19);
            this.cmdSelectKostraXml.TabIndex = 51;
            this.cmdSelectKostraXml.Text = "...";
            this.cmdSelectKostraXml.UseVisualStyleBackColor = true;
            this.cmdSelectKostraXml.Click += new System.EventHandler(this.cmdSelectKostraXml_Click);
            // 
            // tabProdukte
            // 
            this.tabProdukte.Controls.Add(this.label36);
            this.tabProdukte.Controls.Add(this.cmdrReadExcel);
            this.tabProdukte.Controls.Add(this.cmdSelectExcel);
            this.tabProdukte.Controls.Add(this.txtExcel);
            this.tabProdukte.Controls.Add(this.label32);
            this.tabProdukte.Location = new System.Drawing.Point(4, 22);
            this.tabProdukte.Name = "tabProdukte";
            this.tabProdukte.Padding = new System.Windows.Forms.Padding(3);
            this.tabProdukte.Size = new System.Drawing.Size(1000, 567);
            this.tabProdukte.TabIndex = 3;
            this.tabProdukte.Text = "Produktkatalog Tool";
            this.tabProdukte.UseVisualStyleBackColor = true;
            // 
            // label36
            // 
            this.label36.AutoSize = true;
            this.label36.Location = new System.Drawing.Point(31, 26);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(515, 26);
            this.label36.TabIndex = 56;
            this.label36.Text = "Diese Funktion kopiert den Produktkatalog aus einer Excel Datei in als XML-Snippet in die Zwischenablage.\r\n Das Snippet muss in dem Produktkatalog im Abschnitt RigoleBestand eingefügt werden.";
            // 
            // cmdrReadExcel
            // 
            this.cmdrReadExcel.Location = new System.Drawing.Point(155, 152);
            this.cmdrReadExcel.Name = "cmdrReadExcel";
            this.cmdrReadExcel.Size = new System.Drawing.Size(147, 25);
            this.cmdrReadExcel.TabIndex = 55;
            this.cmdrReadExcel.Text = "Los";
            this.cmdrReadExcel.UseVisualStyleBackColor = true;
            this.cmdrReadExcel.Click += new System.EventHandler(this.cmdrReadExcel_Click);
            // 
            // cmdSelectExcel
            // 
            this.cmdSelectExcel.Location = new System.Drawing.Point(472, 110);
            this.cmdSelectExcel.Name = "cmdSelectExcel";
            this.cmdSelectExcel.Size = new System.Drawing.Size(27, 19);
            this.cmdSelectExcel.TabIndex = 54;
            this.cmdSelectExcel.Text = "...";
            this.cmdSelectExcel.UseVisualStyleBackColor = true;
            this.cmdSelectExcel.Click += new System.EventHandler(this.cmdSelectExcel_Click);
            // 
            // txtExcel
            // 
            this.txtExcel.Location = new System.Drawing.Point(31, 110);
            this.txtExcel.Name = "txtExcel";
            this.txtExcel.Size = new System.Drawing.Size(414, 20);
            this.txtExcel.TabIndex = 52;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.Location = new System.Drawing.Point(28, 94);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(33, 13);
            this.label32.TabIndex = 53;
            this.label32.Text = "Excel";
            // 
            // FormBerichtDorrinex
            // 
            this.ClientSize = new System.Drawing.Size(1032, 671);
            this.Controls.Add(this.tabBericht);
            this.Controls.Add(this.cmdBerDynZuordSubreport);
            this.Controls.Add(this.cmdCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBerichtDorrinex";
            this.Text = "Berichte Dorrinex";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormBerichtDorrinex_FormClosed);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.tabBericht.ResumeLayout(false);
            this.pAllgemein.ResumeLayout(false);
            this.pAllgemein.PerformLayout();
            this.pBerichtZusammenfassung.ResumeLayout(false);
            this.pBerichtZusammenfassung.PerformLayout();
            this.pRegen.ResumeLayout(false);
            this.pRegen.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabProdukte.ResumeLayout(false);
            this.tabProdukte.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button cmdSelectPlan;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtPlan;
        private System.Windows.Forms.Button cmdAuswahlSystemgrafik;
        private System.Windows.Forms.Label lblSystemgrafik;
        private System.Windows.Forms.TextBox txtDatei;
        private System.Windows.Forms.Button cmdBerDynZuordSubreport;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdSelectBerichtsTemplate;
        private System.Windows.Forms.Label lblBerchtsTemplate;
        private System.Windows.Forms.TextBox txtReportTemplate;
        private System.Windows.Forms.Button cmdSelectReferenz;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtReferenzTabellen;
        private System.Windows.Forms.Button cmdExportXML;
        private System.Windows.Forms.Label lblTextPlan;
        private System.Windows.Forms.TextBox txtTextZumPlan;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblEinleitbegrenzung;
        private System.Windows.Forms.TextBox txtUeberflutungsnachweis;
        private System.Windows.Forms.TextBox txtEinleitbegrenzung;
        private System.Windows.Forms.RichTextBox rtfPlanungsleistung;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.RichTextBox rtfBaudersysteme;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RichTextBox rtfGewaehrleistung;
        private System.Windows.Forms.Label label4;
        private C1.Win.Chart.FlexPie flexPie1;
        private System.Windows.Forms.RichTextBox rtfBestimmungWasserbilanz;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtWbWerteAbflussVorher;
        private System.Windows.Forms.TextBox txtWbWerteVersickVorher;
        private System.Windows.Forms.TextBox txtWbWerteVerdVorher;
        private System.Windows.Forms.TextBox txtWbWerteAbflussNachher;
        private System.Windows.Forms.TextBox txtWbWerteVersickNachher;
        private System.Windows.Forms.TextBox txtWbWerteVerdNachher;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtWasserbilanzBegleittext;
        private System.Windows.Forms.Button cmdLuftbild;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtLuftbild;
        private System.Windows.Forms.TabControl tabBericht;
        private System.Windows.Forms.TabPage pAllgemein;
        private System.Windows.Forms.TabPage pBerichtZusammenfassung;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TabPage pRegen;
        private System.Windows.Forms.TextBox txtKostraXml;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button cmdSelectKostraXml;
        private System.Windows.Forms.Button cmdSelectRegenFolder;
        private System.Windows.Forms.TextBox txtRegenDirectory;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Button cmdErstelleRegen;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.ComboBox cmbWiederkehrzeit;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtZeile;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.TextBox txtSpalte;
        private System.Windows.Forms.TextBox txtHinweis;
        private System.Windows.Forms.Button cmdReadKostraMetaInfos;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtVersion;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.TextBox txtProgramm;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.TextBox txtxKlassenfaktor;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtOrt;
        private System.Windows.Forms.CheckBox chkLzSimulation;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RichTextBox rtfTextNiederschlagLzSim;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TabPage tabProdukte;
        private System.Windows.Forms.Button cmdSelectExcel;
        private System.Windows.Forms.TextBox txtExcel;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Button cmdrReadExcel;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.ColorDialog colorDialog1;
        private System.Windows.Forms.Button cmdFarbeVerdunstung;
        private System.Windows.Forms.Button cmdFarbeAbfluss;
        private System.Windows.Forms.Button cmdFarbeVersickerung;
        private System.Windows.Forms.CheckBox chkInkl5und10min;
    }
}
