/*
 * Shows sensitivity results: SensitivitaetManager fills the selection tree, and picking a node
 * plots its dependent value against one independent variable as a 2D point chart or against two as
 * a 3D surface, then mirrors the plotted data into a DataTable bound to a grid. The b3D flag, set
 * once in Init from the manager's count, decides which chart, table and toolbar every later
 * handler works with. Each Fill*DataTable reads its values back out of the chart that Fill*Chart
 * has just built, so the chart must always be filled first. The main toolbar switches between
 * chart and table and copies either one; the 3D toolbar changes grid, zone colours, zone count and
 * contour lines on the surface.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Evdania.Kosim.Data.Process.Sensitivitaet.Properties;
using Evdania.Kosim.Misc;

namespace Evdania.Kosim.Data.Process.Sensitivitaet
{
    public partial class FormSensitivitaet : Form
    {
        /// <summary>
        /// Created in Init; supplies the tree nodes, axis names and units, the independent and
        /// dependent value lists and the 3D grid geometry.
        /// </summary>
        private SensitivitaetManager smanager;
        private KosimProcess dsKosimProcess;
        private Evdania.Kosim.Data.Inventory.KosimInventory dsKosimInventory;
        /// <summary>
        /// True when the manager reports more than one independent variable; stays fixed after Init
        /// and picks the 2D or 3D path in FillData, the view toggles and the clipboard copy.
        /// </summary>
        private bool b3D;
        /// <summary>
        /// Built by Fill3DDataTable with an extra first row and first column that hold the axis
        /// values; read again by the clipboard copy.
        /// </summary>
        private DataTable dt3D;
        /// <summary>
        /// Built by Fill2DDataTable as two columns, x and y; read again by the clipboard copy.
        /// </summary>
        private DataTable dt2D;
        /// <summary>
        /// Hauptüberschrift FontStyle.Bold
        /// </summary>
        private Font fHeader;
        /// <summary>
        /// Überschriftfont der Achsen FontStyle.Regular
        /// </summary>
        private Font fAxesHeader;
        /// <summary>
        /// Achsenfont FontStyle.Regular
        /// </summary>
        private Font fAxes;

        /// <summary>
        /// Only builds the controls: smanager is not created and the tree gets no nodes, so nothing
        /// can be selected and plotted.
        /// </summary>
        public FormSensitivitaet()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Init runs after InitializeComponent because it sets properties on the designer-created
        /// charts and toolbars.
        /// </summary>
        public FormSensitivitaet(KosimProcess kp, Evdania.Kosim.Data.Inventory.KosimInventory ki)
        {
            InitializeComponent();
            dsKosimProcess = kp;
            dsKosimInventory = ki;

            Init();
        }

        private void Init()
        {
            smanager = new SensitivitaetManager(dsKosimProcess, dsKosimInventory);

            // Example: countUG 2 gives the surface chart with the 3D toolbar enabled; countUG 1
            // gives the 2D chart with that toolbar disabled.
            if (smanager.countUG > 1)
            {
                b3D = true;
                //ChartBild
                chart2D.Visible = false;

                // Chart3D initieren
                chart3D.Reset();
                // Both charts start hidden; only a successful Fill*Chart makes one visible after a
                // tree selection.
                chart3D.Visible = false;
                
                //3D Toolleiste aktivieren
                tS_3D.Enabled = true;
            }
            else
            {
                b3D = false;
                //ChartBild
                chart3D.Visible = false;

                // Chart2D initieren
                chart2D.Reset();
                chart2D.Visible = false;

                tS_3D.Enabled = false; 
            }
            // Disabled until FillData runs, so switching to the table or copying cannot happen
            // before any table exists.
            tS_Main.Enabled = false;


            // Fonts must exist before Fill3DChart and the table fill assign them to the chart and
            // the labels.
            InitFonts();
            InitTreeView();
        }

        /// <summary>
        /// Font festlegen die in Bilder und Tabellen benutzt werden sollen
        /// </summary>
        private void InitFonts()
        {
            // Point sizes 10, 8 and 6 give header, axis title and axis label text a falling scale.
            fHeader = new Font(System.Drawing.FontFamily.GenericSansSerif.Name, 10,
                System.Drawing.FontStyle.Bold);
            fAxesHeader = new Font(System.Drawing.FontFamily.GenericSansSerif.Name, 8,
                System.Drawing.FontStyle.Regular);
            fAxes = new Font(System.Drawing.FontFamily.GenericSansSerif.Name, 6,
                System.Drawing.FontStyle.Regular);
        }

        /// <summary>
        /// Treeview Initieren
        /// </summary>
        private void InitTreeView()
        {

            // The manager adds its nodes straight into the tree's collection.
            smanager.SetTreeNode(this.tV_Auswahl.Nodes);

        }

        /// <summary>
        /// Rule for plotting: roots are ignored; a child of a node whose text starts with "Summe -"
        /// or "Sum -" is a balance node; any other node is plotted only if it has a grandparent, so
        /// second-level nodes under other roots are ignored. Example: under root "Sum - A", child
        /// "B" is plotted as balance; in "A" &gt; "B" &gt; "C", only "C" is plotted, as a
        /// component.
        /// </summary>
        private void tV_Auswahl_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // RootNode nicht anzeigen
            if (tV_Auswahl.SelectedNode != null &&
                tV_Auswahl.SelectedNode.Parent != null)
            {
                // Both the German and the English prefix are checked so either language's tree
                // text works.
                if (tV_Auswahl.SelectedNode.Parent.Text.StartsWith("Summe -") ||
                    tV_Auswahl.SelectedNode.Parent.Text.StartsWith("Sum -"))
                {
                    this.FillData(tV_Auswahl.SelectedNode, true);
                }
                else
                {
                    if (tV_Auswahl.SelectedNode.Parent.Parent != null)
                    {
                        // The component path reads tn.Parent.Parent as the balance name, so the
                        // grandparent test guards that access.
                        this.FillData(tV_Auswahl.SelectedNode, false);
                    }
                }
            }
        }

        /// <summary>
        /// Chart first, then table, because both table builders read their values from the chart
        /// just filled.
        /// </summary>
        private void FillData(TreeNode selectedNode, bool bilanz)
        {
            // Enables the chart/table toggle and the clipboard button now that data exists.
            this.tS_Main.Enabled = true;
            if (!this.b3D)
            {
                this.Fill2DChart(selectedNode, bilanz);
                this.Fill2DDataTable();
            }
            else
            {
                this.Fill3DChart(selectedNode, bilanz);
                this.Fill3DDataTable();
            }
        }

        /// <summary>
        /// Erstellung des 2D Chartbildes
        /// </summary>
        /// <param name="tn">TreeNode welcher als abhängige Grösse im Graph geplotted werden soll (1 UG)</param>
        /// <param name="bBilanz">
        /// Markierung ob TreeNode ein Bilanzierungsknoten ist
        /// (true=Bilanzierungsknoten; false=Komponentenknoten)</param>
        private void Fill2DChart(TreeNode tn, bool bBilanz)
        {
            List<AG> lAG = new List<AG>();
            List<float> lUG = new List<float>();
            String xAchsenText;
            string xAchsenMasseinheitText = "";
            int xAchsenMasseinheitNummer = 0;


            // 3D Toolleiste deaktivieren und unabhängige Grösse holen
                tS_3D.Enabled=false;

                // Cleared before the ref call so the unit text comes only from the manager.
                xAchsenMasseinheitText = "";
                // Index 1 is the first independent variable; the call returns its name and fills
                // its unit text and unit number by reference.
                xAchsenText = smanager.GetNameUnabhaengigeGroesse(1, ref xAchsenMasseinheitText, 
                    ref xAchsenMasseinheitNummer);
                // The x values in the order the manager holds them.
                smanager.GetListUnabhaengigeGroesse(ref lUG, 1);

            string bilanzierungsName = "";
            if (!bBilanz)
            {
                // For component nodes the grandparent text names the balance; balance nodes keep
                // an empty name.
                bilanzierungsName = tn.Parent.Parent.Text;
            }

            // The unit number, balance name and x-axis name go along so the manager can pick the
            // matching dependent values.
            this.smanager.GetListAbhaengigeGroesseFor1UG(ref lAG, tn.Text, tn.Parent.Text,
                xAchsenMasseinheitNummer, bilanzierungsName, bBilanz, xAchsenText);

            // Chart2D initieren
            chart2D.Reset();
            // XYPlot places points at their real x values instead of evenly spaced categories.
            chart2D.ChartGroups.Group0.ChartType = C1.Win.C1Chart.Chart2DTypeEnum.XYPlot;

            // Header einstellen
            this.chart2D.Header.Text = tn.Parent.Text + " " + tn.Text;

            // Chart Daten holen
            C1.Win.C1Chart.ChartDataSeriesCollection cdsc = this.chart2D.ChartGroups[0].ChartData.SeriesList;
            // Removes the series of a previous selection so only one series remains, which
            // Fill2DDataTable relies on as SeriesList[0].
            cdsc.Clear();

            // Chart Data für SeriesList anlegen
            C1.Win.C1Chart.ChartDataSeries s = cdsc.AddNewSeries();
            s.SymbolStyle.Color = Color.Green;
            s.SymbolStyle.OutlineColor = Color.Black;
            // Green symbols with no connecting line show the results as separate points.
            s.LineStyle.Pattern = C1.Win.C1Chart.LinePatternEnum.None;

            // Plot Daten anlegen
            double maxX;
            double minX;
            double diffX;
            double maxY;
            double minY;
            double diffY;

            // Points are set only when both lists have the same count; otherwise no values are
            // assigned to the series.
            if (lUG.Count == lAG.Count)
            {
                // Eingabedaten setzen: x-Koordinaten (unabhaengige Groesse) und
                // y-Koordinaten (abhaengige Groesse)
                s.PointData.Length = lUG.Count;
                for (int i = 0; i < lUG.Count; i++)
                {
                    s.X[i] = lUG[i];
                    // Each y is taken from AG.GetValue with the x value and the dependent list.
                    s.Y[i] = AG.GetValue(lUG[i], lAG);
                }
            }

            // x-Achse einstellen                 
            C1.Win.C1Chart.Axis xAxis = this.chart2D.ChartArea.AxisX;
            // Axis title reads as name followed by the unit in parentheses.
            xAxis.Text = xAchsenText + "  (" + xAchsenMasseinheitText + ")";
            xAxis.AnnoFormat = C1.Win.C1Chart.FormatEnum.NumericGeneral;
            xAxis.AnnoFormatString = "0.00";
            xAxis.GridMajor.Visible = true;

            // Werte für x-Achse holen
            maxX = s.MaxX;
            minX = s.MinX;
            diffX = maxX - minX;
                // The tiny factors move positive limits just outside the data so end points are
                // not clipped; example: max 100 and min 50 give 100.00001 and 49.999995.
                xAxis.Max = maxX * 1.0000001;
                xAxis.Min = minX * 0.9999999;
                // A fifth of the span rounded to one decimal gives about five major ticks;
                // example: span 50 gives 10, while a span of 0.1 gives 0.02, which rounds to 0.
                xAxis.UnitMajor = Math.Round(diffX / 5, 1);

            // y-Achse einstellen
            C1.Win.C1Chart.Axis yAxis = this.chart2D.ChartArea.AxisY;
            // The y axis is labelled with the node text, without a unit.
            yAxis.Text = tn.Text;
            yAxis.AnnoFormat = C1.Win.C1Chart.FormatEnum.NumericGeneral;
            yAxis.AnnoFormatString = "0.00";
            yAxis.GridMajor.Visible = true;

            // Werte für y-Achse holen
            maxY = s.MaxY;
            minY = s.MinY;
            diffY = maxY - minY;

                // Same padding and tick rule as the x axis.
                yAxis.Max = maxY * 1.0000001;
                yAxis.Min = minY * 0.9999999;
                yAxis.UnitMajor = Math.Round(diffY / 5, 1);

            // Chartbild visible machen anstatt tabelle somit ist Bild sichtbar
            chart2D.Visible = true;
        }

        /// <summary>
        /// Erstellung des 3D Chartbildes
        /// </summary>
        /// <param name="tn">TreeNode welcher als abhängige Grösse im Graph geplotted werden soll (2 UG)</param>
        /// <param name="bBilanz">Markierung ob TreeNode ein Knoten von
        /// Bilanzierung ist (true=Bilanzierung; false=Komponente)</param>
        private void Fill3DChart(TreeNode tn, bool bBilanz)
        {
            List<AG> lAG = new List<AG>();
            List<float> lUGX = new List<float>();
            List<float> lUGY = new List<float>();
            String xAchsenText;
            String yAchsenText;
            string xAchsenMasseinheitText = "";
            string yAchsenMasseinheitText = "";
            int xAchsenMasseinheitNummer = 0;
            int yAchsenMasseinheitNummer = 0;


            // 3D Toolleiste aktivieren und unabhängige Grössen holen
            tS_3D.Enabled = true;

            // Same ref pattern as in Fill2DChart, once per independent variable: index 1 for x,
            // index 2 for y.
            xAchsenMasseinheitText = "";
            xAchsenText = smanager.GetNameUnabhaengigeGroesse(1, ref xAchsenMasseinheitText,
                ref xAchsenMasseinheitNummer);
            yAchsenMasseinheitText = "";
            yAchsenText = smanager.GetNameUnabhaengigeGroesse(2, ref yAchsenMasseinheitText,
                ref yAchsenMasseinheitNummer);

            // Both lists are only used for the count check below; the grid points come from min,
            // step and count.
            smanager.GetListUnabhaengigeGroesse(ref lUGX, 1);
            smanager.GetListUnabhaengigeGroesse(ref lUGY, 2);

            string bilanzierungsName = "";
            if (!bBilanz)
            {
                // Same balance-name rule as in Fill2DChart; here it is also put in the chart
                // header.
                bilanzierungsName = tn.Parent.Parent.Text;
            }

            this.smanager.GetListAbhaengigeGroesseFor2UG(ref lAG, tn.Text, tn.Parent.Text,
                xAchsenMasseinheitNummer, yAchsenMasseinheitNummer, bilanzierungsName, bBilanz,
                xAchsenText, yAchsenText);

            // Chart3D initieren
            chart3D.Reset();

            // Header einstellen
            chart3D.Header.Text = bilanzierungsName + " " + tn.Parent.Text + " " + tn.Text;
            // Fonts from InitFonts; the surface chart gets them explicitly after Reset.
            chart3D.Header.Style.Font = this.fHeader;
            this.chart3D.ChartArea.Axes.AxisTitleFont = this.fAxesHeader;
            chart3D.ChartArea.Axes.AxisFont = this.fAxes;

            // Chart Daten holen
            C1.Win.C1Chart3D.Chart3DData c3Data = this.chart3D.ChartGroups[0].ChartData;
            // Clears contour data from an earlier selection before the new grid is set.
            c3Data.ResetContourData();

            // Defaults after every Reset: shaded, meshed, alpha 125 of 255, zoned with 20 levels
            // in the Rainbow set, which matches the items checked at start in the colour and zone
            // menus.
            this.chart3D.ChartGroups[0].Elevation.IsShaded = true;
            this.chart3D.ChartGroups[0].Elevation.IsMeshed = true;
            this.chart3D.ChartGroups[0].Elevation.Transparency = (byte)125;
            this.chart3D.ChartGroups[0].Contour.IsZoned = true;
            this.chart3D.ChartGroups[0].Contour.NumLevels = 20;
            this.chart3D.ChartGroups[0].ChartType = C1.Win.C1Chart3D.Chart3DTypeEnum.Surface;
            this.chart3D.ChartGroups.ContourStyles.ColorSet = C1.Win.C1Chart3D.ColorSetEnum.Rainbow;

            this.chart3D.ChartArea.View.View3D = C1.Win.C1Chart3D.View3DEnum.DefaultIsometric;
            chart3D.Legend.Visible = true;
            chart3D.Legend.Text = tn.Text;
            chart3D.Legend.Style.Font = fAxesHeader;

            // Plot Daten anlegen
            double maxX;
            double minX;
            double diffX;
            double maxY;
            double minY;
            double diffY;
            // All three counts must match; otherwise the method returns before the axes are set
            // and before the chart is made visible.
            if (lUGX.Count == lAG.Count & lAG.Count == lUGY.Count)
            {
                // Daten als Gitter anlegen
                C1.Win.C1Chart3D.Chart3DDataSetGrid set = new C1.Win.C1Chart3D.Chart3DDataSetGrid(0, 0, 0, 0, new float[0, 0]);

                // Columns run along the first independent variable (x), rows along the second (y),
                // each with count, step and minimum from the manager.
                set.ColumnCount = this.smanager.GetUnabhaengigeGroesseAnzahlVarianten(1);
                set.ColumnDelta = this.smanager.GetUnabhaengigeGroesseStep(1);
                set.ColumnOrigin = this.smanager.GetUnabhaengigeGroesseMin(1);
                set.RowCount = this.smanager.GetUnabhaengigeGroesseAnzahlVarianten(2);
                set.RowDelta = this.smanager.GetUnabhaengigeGroesseStep(2);
                set.RowOrigin = this.smanager.GetUnabhaengigeGroesseMin(2);

                int c = 0;
                for (int cCol = 0; cCol < set.ColumnCount; cCol++)
                {
                    for (int cRow = 0; cRow < set.RowCount; cRow++)
                    {
                        // Each cell value is computed at origin plus step times index; example:
                        // ColumnOrigin 10, ColumnDelta 2.5, cCol 3 gives x = 17.5.
                        float value = AG.GetValue(set.ColumnOrigin + set.ColumnDelta * cCol,
                            set.RowOrigin + set.RowDelta * cRow, lAG);
                        set.SetValue(cCol, cRow, value);
                        c++;
                    }
                }

                // Ins Chart.Data übergeben 
                c3Data.SetGrid = set;
            }
            else
            {
                return;
            }



            // x-Achse einstellen                 
            C1.Win.C1Chart3D.Chart3DAxis xAxis = this.chart3D.ChartArea.AxisX;
            // Axis names pass through Translate so a German name can be shown in the current
            // culture.
            xAxis.Title = Translate(xAchsenText) + "  (" + xAchsenMasseinheitText + ")";
            xAxis.AnnoFormat = C1.Win.C1Chart3D.FormatEnum.General;
            xAxis.AnnoFormatString = "0.00";

            // Werte für x-Achse holen
            maxX = c3Data.SetGrid.MaxX;
            minX = c3Data.SetGrid.MinX;
            diffX = maxX - minX;
                xAxis.Max = maxX * 1.0000001;
                xAxis.Min = minX * 0.9999999;
                xAxis.UnitMajor = Math.Round(diffX / 5, 1);

            // y-Achse einstellen
            C1.Win.C1Chart3D.Chart3DAxis yAxis = this.chart3D.ChartArea.AxisY;
            yAxis.Title = Translate(yAchsenText) + "  (" + yAchsenMasseinheitText + ")";
            yAxis.AnnoFormat = C1.Win.C1Chart3D.FormatEnum.General;
            yAxis.AnnoFormatString = "0.00";

            // Werte für y-Achse holen
            maxY = c3Data.SetGrid.MaxY;
            minY = c3Data.SetGrid.MinY;
            diffY = maxY - minY;

                yAxis.Max = maxY * 1.0000001;
                yAxis.Min = minY * 0.9999999;
                yAxis.UnitMajor = Math.Round(diffY / 5, 1);

            // ZAchse
            C1.Win.C1Chart3D.Chart3DAxis zAxis = this.chart3D.ChartArea.AxisZ;
            zAxis.Title = tn.Text;
            // Exponent format keeps z labels readable over wide value ranges.
            zAxis.AnnoFormat = C1.Win.C1Chart3D.FormatEnum.Exponent;



            // Chartbild visible machen anstatt tabelle somit ist Bild sichtbar
            chart3D.Visible = true;
        }

        /// <summary>
        /// Versucht einen deutschen String in die aktuelle culture zu übersetzten.
        /// klappt dies nicht wird der alte String wieder zurück gegeben.
        /// </summary>
        /// <param name="str2Transl">Zu übersetzender String</param>
        /// <returns>Übersetzter String</returns>
        private String Translate(String str2Transl)
        {
            // Any exception in the lookup is swallowed and the input string is returned.
            try
            {
                String res = String.Empty;

                // Walks the German resource set (no creation of a missing set, parents tried) to
                // find the key whose value equals the input.
                foreach (System.Collections.DictionaryEntry k in Resources.ResourceManager.GetResourceSet(
                                                  System.Globalization.CultureInfo.GetCultureInfo("de"),
                                                  false, true))
                {
                    // Spaces are removed on both sides, so "A B" matches a stored "AB"; if several
                    // entries match, the last one wins.
                    if (String.Compare(str2Transl.Replace(" ", ""), k.Value.ToString().Replace(" ", "")) == 0)
                    {
                        res = k.Key.ToString();
                    }
                }

                if (!String.IsNullOrEmpty(res))
                {
                    // The found key is looked up in ResourcesNot for the current UI culture;
                    // ResourceManager.GetString returns null when that key is absent.
                    return ResourcesNot.ResourceManager.GetString(res);
                }
            }
            catch
            {
            }
            return str2Transl;
        }



        /// <summary>
        /// Erstellung der Datatable mit zugehörigen Werten und Daten für 3D Bild
        /// </summary>
        private void Fill3DDataTable()
        {
            // Zoneninformationen holen
            // Chart- Werte für xAchse
            int numLevel = chart3D.ChartGroups[0].ChartData.SetGrid.ColumnCount;
            // Reads the geometry from the grid Fill3DChart assigned, so it must run after that
            // method has set SetGrid.
            double levelMultipleValue = chart3D.ChartGroups[0].ChartData.SetGrid.ColumnDelta; ;
            double levelOrigin = chart3D.ChartGroups[0].ChartData.SetGrid.ColumnOrigin;

            // Chart- Werte für yAchse
            int numUnabhaengig = chart3D.ChartGroups[0].ChartData.SetGrid.RowCount;
            double unabhaengigMultipleValue = chart3D.ChartGroups[0].ChartData.SetGrid.RowDelta;
            double unabhaengigOrigin = chart3D.ChartGroups[0].ChartData.SetGrid.RowOrigin;

            // The table gets one more row and column than the grid; example: 3 columns by 2 rows
            // of data gives 4 columns by 3 rows.
            dt3D = new DataTable("3DTable");


            //Tabellenspalten erstellen
            for (int i = -1; i < numLevel; i++)
            {
                // Beschriftungs-Spalte anfügen
                if (i == -1)
                {
                    // Column 0 holds the y-axis values and must allow DBNull because its top cell
                    // is empty.
                    dt3D.Columns.Add("ColumnWerte", typeof(double));
                    dt3D.Columns["ColumnWerte"].AllowDBNull = true;
                    dt3D.Columns["ColumnWerte"].Caption = "";
                }
                else
                {
                    // One float column per x step, named Column0, Column1 and so on.
                    dt3D.Columns.Add("Column" + i.ToString(), typeof(float));
                    dt3D.Columns["Column" + i.ToString()].Caption = "";
                }
            }
            // Datenreihen anlegen
            for (int iRow = -1; iRow < numUnabhaengig; iRow++)
            {
                DataRow dr = dt3D.NewRow();
                for (int iCol = -1; iCol < numLevel; iCol++)
                {
                    // oberste Reihe mit Beschriftung
                    if (iRow == -1)
                    {
                        if (iCol == -1)
                        {
                            // The top-left corner stays empty, as neither axis applies to it.
                            dr[iCol + 1] = DBNull.Value;
                        }
                        else
                        {
                            // Top row holds the x values; example: origin 10, step 2.5 gives 10,
                            // 12.5, 15.
                            dr[iCol + 1] = levelOrigin + iCol * levelMultipleValue;
                        }
                    }
                    else if (iCol == -1)
                    {
                        // First column holds the y value of each row.
                        dr[iCol + 1] = unabhaengigOrigin + iRow * unabhaengigMultipleValue;
                    }
                    else
                    {
                        // Grid values are indexed column then row, so table rows follow y and
                        // table columns follow x.
                        dr[iCol + 1] = chart3D.ChartGroups[0].ChartData.SetGrid[iCol, iRow];
                    }
                }
                dt3D.Rows.Add(dr);
            }

            // damit Tabelle gefüllt werden kann muss sie sichtbar gemacht werden
            // wurde vorher versucht Sie mit sichtbar = false zu initialisieren kann sie
            // anschließend nicht mehr sichtbar gemacht werden ist vorher aber nicht
            // visible gewesen soll sie auch nicht visible gemacht werden
            bool new3DTablePos = false;
            if (!this.pnl_Table.Visible)
            {
                this.pnl_Table.Visible = true;
                this.dGV_3D.Visible = true;
                new3DTablePos = true;
            }

            this.dGV_3D.DataSource = dt3D;
            this.dGV_3D.ReadOnly = true;
            this.dGV_3D.ColumnHeadersVisible = false;
            this.dGV_3D.RowHeadersVisible = false;

            // Shades the label column and label row; rows and columns of the grid only exist once
            // it is bound, which is why the panel was made visible above.
            this.dGV_3D.Columns[0].DefaultCellStyle.BackColor = Color.LightBlue;
            this.dGV_3D.Rows[0].DefaultCellStyle.BackColor = Color.LightBlue;

            // Restores the hidden state when the table was not on screen before.
            if (new3DTablePos)
            {
                this.pnl_Table.Visible = false;
                this.dGV_3D.Visible = false;
            }

            // Table labels copy the chart header and axis titles, so they show the translated
            // names.
            lbl_TableHeader.Text = chart3D.Header.Text;
            lbl_TableHeader.Font = this.fHeader;

            lbl_ColumnHeader.Text = chart3D.ChartArea.AxisX.Title;
            lbl_ColumnHeader.Font = this.fAxesHeader;
            lbl_RowHeader.Text = chart3D.ChartArea.AxisY.Title;
            lbl_RowHeader.Font = this.fAxesHeader;
        }

        /// <summary>
        /// Erstellung der Datatable mit zugehörigen Werten und Daten für 2D Bild
        /// </summary>
        private void Fill2DDataTable()
        {
            // Header finden
            String headerText = chart2D.Header.Text;
            // xAchsen Name
            String xAxisName = chart2D.ChartArea.AxisX.Text;
            // yAchsen Name
            String yAxisName = chart2D.ChartArea.AxisY.Text;

            // Werte setzten
            this.dt2D = new DataTable(headerText);
            // Column names are the axis titles, name plus unit; equal x and y titles would make
            // the second Add throw a DuplicateNameException.
            this.dt2D.Columns.Add(xAxisName, typeof(Double));
            dt2D.Columns[xAxisName].Caption = chart2D.ChartArea.AxisX.Text;
            this.dt2D.Columns.Add(yAxisName, typeof(Double));
            dt2D.Columns[yAxisName].Caption = chart2D.ChartArea.AxisY.Text;

            // Wert aus Seriez[0] des Charts hohlen und in Tabelle einfügen.
            // SeriesList[0] ist vorhanden, da sie in Fill2DChart angelegt wird
            for (int i = 0; i < chart2D.ChartGroups[0].ChartData.SeriesList[0].X.Length; i++)
            {
                DataRow dr = this.dt2D.NewRow();
                // Copies each point from the single series built in Fill2DChart.
                dr[xAxisName] = chart2D.ChartGroups[0].ChartData.SeriesList[0].X[i];
                dr[yAxisName] = chart2D.ChartGroups[0].ChartData.SeriesList[0].Y[i];
                dt2D.Rows.Add(dr);
            }




            // Binding creates the grid columns that the header lines below index as 0 and 1.
            this.dGV_2D.DataSource = dt2D;
            dGV_2D.ReadOnly = true;
            dGV_2D.ColumnHeadersVisible = true;
            dGV_2D.RowHeadersVisible = false;

            // Header text repeats the axis titles so the columns are self-describing.
            dGV_2D.Columns[0].HeaderText = this.dt2D.Columns[xAxisName].Caption;
            dGV_2D.Columns[1].HeaderText = this.dt2D.Columns[yAxisName].Caption;

            lbl_TableHeader.Text = this.chart2D.Header.Text;
            lbl_TableHeader.Font = this.fHeader;

            // Row and column labels are cleared because the 2D grid shows its names in its column
            // headers.
            lbl_ColumnHeader.Text = "";
            lbl_ColumnHeader.Font = this.fAxesHeader;
            lbl_RowHeader.Text = "";
            lbl_RowHeader.Font = this.fAxesHeader;
        }

        /// <summary>
        /// Items are told apart by position: 0 grid, 1 separator (no action), 2 colour set, 3 zone
        /// count, 4 contour; reordering the toolbar changes which action each item runs.
        /// </summary>
        private void tS_3D_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // 3DToolbar Einstellungen
            int index = tS_3D.Items.IndexOf(e.ClickedItem);

            switch (index)
            {
                case 0: // Gitter

                    // Toggles the major grid on the XY plane for both axes together.
                    this.chart3D.ChartArea.AxisY.MajorGrid.IsOnXYPlane =
                        !this.chart3D.ChartArea.AxisY.MajorGrid.IsOnXYPlane;
                    this.chart3D.ChartArea.AxisX.MajorGrid.IsOnXYPlane =
                        !this.chart3D.ChartArea.AxisX.MajorGrid.IsOnXYPlane;
                    break;
                case 2: // Zonenfarben

                    // Clicking the button part steps to the next colour set in its menu.
                    this.selectNext(this.tSSBtn_ZoneColor);
                    break;
                case 3: // Zonenunterteilungen

                    this.selectNext(this.tSSBtn_ZoneNumber);
                    break;
                case 4: // Konturlinie

                    // Toggles contour lines over the zones.
                    this.chart3D.ChartGroups[0].Contour.IsContoured = !this.chart3D.ChartGroups[0].Contour.IsContoured;
                    break;
            }
        }

        /// <summary>
        /// Wählt die nächste Auswahl im SplitButtonMenu aus
        /// </summary>
        /// <param name="tSSBtn"></param>
        private void selectNext(ToolStripSplitButton tSSBtn)
        {
            // Stays 0 when no item is checked, so the step then lands on the second item.
            int index = 0;
            for (int i = 0; i < tSSBtn.DropDownItems.Count; i++)
            {
                // A failed cast for an entry that is not a menu item is skipped.
                try
                {
                    if (((ToolStripMenuItem)tSSBtn.DropDownItems[i]).Checked)
                    {
                        index = i;
                        break;
                    }
                }
                catch
                {
                    continue;
                }
            }
            // Wraps around; example: with 8 items, checked index 7 goes to 0 and checked index 2
            // goes to 3.
            if (index >= tSSBtn.DropDownItems.Count - 1)
            {
                index = 0;
            }
            else
            {
                index++;
            }

            // PerformClick raises the item's Click handler, which updates the check marks and the
            // chart.
            tSSBtn.DropDownItems[index].PerformClick();
        }

        private void tSMIZoneColor_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem clickedItem = (ToolStripMenuItem)sender;

            // Unchecks every entry so only one colour set shows as selected.
            foreach (ToolStripMenuItem item in this.tSSBtn_ZoneColor.DropDownItems)
            {
                item.Checked = false;
            }

            clickedItem.Checked = true;

            // Position plus one is cast to ColorSetEnum, so the mapping relies on the menu order;
            // IndexOf returning -1 gives 0, which switches zoning off.
            int clickedIndex = this.tSSBtn_ZoneColor.DropDownItems.IndexOf(clickedItem) + 1;
            if (clickedIndex == 0)
            {
                if (this.chart3D.ChartGroups[0].Contour.IsZoned)
                {
                    this.chart3D.ChartGroups[0].Contour.IsZoned = false;
                }
            }
            else
            {
                this.setZoneChart((C1.Win.C1Chart3D.ColorSetEnum)clickedIndex);
            }
        }

        private void tSMIZoneNumber_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            // Unchecks every entry so only one zone count shows as selected.
            foreach (ToolStripMenuItem level in this.tSSBtn_ZoneNumber.DropDownItems)
            {
                level.Checked = false;
            }

            item.Checked = true;
            try
            {
                // The level count is parsed from the item text, e.g. "15" gives 15 levels; text
                // that is not a number leaves the chart unchanged.
                int n = Convert.ToInt32(item.Text);
                this.setZoneNumber(n);
            }
            catch
            {
            }
        }

        private void setZoneChart(C1.Win.C1Chart3D.ColorSetEnum clrset)
        {
            // Choosing a colour set turns zoning on if it was off.
            if (!this.chart3D.ChartGroups[0].Contour.IsZoned)
            {
                this.chart3D.ChartGroups[0].Contour.IsZoned = true;

            }

            this.chart3D.ChartGroups.ContourStyles.ColorSet = clrset;
        }

        private void setZoneNumber(int n)
        {
            // IsZoned is set before selectNext, so the nested click finds zoning on and does not
            // run this branch again.
            if (!this.chart3D.ChartGroups[0].Contour.IsZoned)
            {
                this.chart3D.ChartGroups[0].Contour.IsZoned = true;
                this.selectNext(this.tSSBtn_ZoneNumber);
            }
            this.chart3D.ChartGroups[0].Contour.NumLevels = n;
        }

        private void tSBtn_Grafik_Click(object sender, EventArgs e)
        {
            // Both buttons check on click, so the pair is set explicitly to behave like one
            // choice.
            this.tSBtn_Grafik.Checked = true;
            this.tSBtn_Table.Checked = false;

            // Only the chart for the current dimension is shown; the 3D toolbar comes back only
            // with the surface chart.
            if (this.b3D)
            {
                this.chart3D.Visible = true;
                tS_3D.Enabled = true;

            }
            else
            {
                this.chart2D.Visible = true;
            }

            // Hides both grids and their panel so the chart is not covered.
            this.dGV_3D.Visible = false;
            this.dGV_2D.Visible = false;
            this.pnl_Table.Visible = false;
        }

        private void tSBtn_Table_Click(object sender, EventArgs e)
        {
            this.tSBtn_Grafik.Checked = false;
            this.tSBtn_Table.Checked = true;

            // The 3D toolbar only affects the surface chart, so it is disabled while a table is
            // shown.
            this.chart3D.Visible = false;
            this.chart2D.Visible = false;
            this.tS_3D.Enabled = false;

            if (this.b3D)
            {
                this.dGV_3D.Visible = true;
            }
            else
            {
                this.dGV_2D.Visible = true;
            }

            // The panel's visibility is what the clipboard handler uses to choose between table
            // and chart.
            this.pnl_Table.Visible = true;
        }

        private void tSBtn_Clipboard_Click(object sender, EventArgs e)
        {
            // A visible table panel means the table is copied as text; otherwise the chart is
            // saved as a bitmap.
            if (this.pnl_Table.Visible)
            {
                //GridTable in die ClipBoard kopieren                
                if (this.b3D)
                {
                    // Passing true keeps the text on the clipboard after the application exits.
                    Clipboard.SetDataObject(this.TableToString(this.dt3D), true);
                }
                else
                {
                    Clipboard.SetDataObject(this.TableToString(this.dt2D), true);
                }
            }
            else
            {
                //Chart in die Clipboard kopieren
                if (this.b3D)
                {
                    this.chart3D.SaveImage(ImageFormat.Bmp);
                }
                else
                {
                    this.chart2D.SaveImage(ImageFormat.Bmp);
                }
            }
        }

        private string TableToString(DataTable dt)
        {
            // Output starts with the table name on its own line.
            string str = dt.TableName + "\r\n";

            string sep = string.Empty;
            // An empty table yields only the name line, without the column-name line.
            if (dt.Rows.Count > 0)
            {
                // Headerzeile mit ColumnNames
                foreach (DataColumn dc in dt.Columns)
                {
                    // Guid and byte[] columns are left out of both the header and the rows.
                    if ((dc.DataType != typeof(Guid)) && (dc.DataType != typeof(byte[])))
                    {
                        str += sep + dc.ColumnName;
                        sep = "\t";
                    }
                }
                str += "\r\n";

                // Datas
                foreach (DataRow dr in dt.Rows)
                {
                    sep = string.Empty;
                    foreach (DataColumn dc in dt.Columns)
                    {
                        if ((dc.DataType != typeof(Guid)) && (dc.DataType != typeof(byte[])))
                        {
                            // DBNull still writes the separator, so columns stay aligned; the 3D
                            // table's first data line therefore starts with a tab.
                            if (!Convert.IsDBNull(dr[dc.ColumnName]))
                            {
                                str += sep + dr[dc.ColumnName].ToString();
                            }
                            else
                            {
                                // Anfügen von sep um Tabulator an der Stelle wo 
                                // sich der Wert befinden sollte darzustellen.
                                str += sep;
                            }
                            sep = "\t";
                        }
                    }
                    // Each row ends with CRLF, giving tab-separated lines that spreadsheets can
                    // paste.
                    str += "\r\n";
                }
            }
            else
            {
                str = str ?? "";
            }
            return str;
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btn_Help_Click(object sender, EventArgs e)
        {
            Control c=this;
            // The help system is given this form before the sensitivity topic is opened.
            KosimHelp.Init(ref c);
            KosimHelp.ShowTopic(KosimHelpID.Page_Sensitivitaetsanalyse);
        }

    }
}
