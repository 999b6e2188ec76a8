/*
 * Shows the rows of the manager's GanglinieElement table in a grid, lets the user edit them, draws
 * them as one X/Y line in a chart and shows the sum of all Y values. The constructor takes the
 * manager's dataset and hooks Row_Changed. It then builds the grid view, the chart and the sum, in
 * that order. How the grid is bound depends on manager.ganglinienTyp: Jahresgang binds the
 * Ganglinie table and links it to its elements, while Tagesgang binds the element table directly.
 * Every row change refreshes the chart and the sum. OK writes through the manager only after its
 * check passes, and Copy and Paste move the data through the clipboard with GaitSeriesQuery.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Evdania.Kosim.Data.GaitSeries;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.Properties;
using C1.Win.C1Chart;

namespace Evdania.Kosim.Misc
{
	public class GanglinieForm :System.Windows.Forms.Form
	{
        private System.ComponentModel.Container components;
		private GaitSeries dsGaitSeries; 
		private GaitSeriesManager manager; 
		private System.Windows.Forms.Button btnAbbrechen;
		private System.Windows.Forms.Button btnOk;
		private DataRelation dRel;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGrid1;
		private DataView dv;
		private C1.Win.C1Chart.C1Chart c1Chart1;
        private Button cmdCopy;
        private Button btnHilfe;
        private System.Windows.Forms.Label lbl_PruefsummeHeader;
        private System.Windows.Forms.Label lbl_Pruefsumme;
        private Button cmdPaste;

        /// <summary>
        /// The form works on the same dataset object the manager holds, so grid edits land in
        /// manager.dsGaitSeries, which btnOk_Click later hands to manager.Write.
        /// </summary>
        public GanglinieForm(ref GaitSeriesManager manager)
        {
            
			//
			// Required for Windows Form Designer support
			// 
			InitializeComponent();
            this.manager = manager;
            this.dsGaitSeries = manager.dsGaitSeries;
            this.dsGaitSeries.GanglinieElement.RowChanged += new DataRowChangeEventHandler(Row_Changed);
            // For Jahresgang only, adds a relation named DaysToMonth from Ganglinie.id to
            // GanglinieElement.IDGanglinie.
            if (this.manager.ganglinienTyp == PGanglinieTypKind.Jahresgang)	
                dRel = this.dsGaitSeries.Relations.Add("DaysToMonth", 
                    this.dsGaitSeries.Ganglinie.Columns["id"],
                    this.dsGaitSeries.GanglinieElement.Columns["IDGanglinie"]);
            // The grid must be bound before the chart and the sum are built, because all three
            // read the same element rows.
            InitTrueDBGrid();
            InitChartGroup();
            SetPruefsumme();
            if (this.manager.bVorbelegt)
			{
                this.cmdPaste.Enabled = false;
            }

            // This runs after InitTrueDBGrid, so it re-enables Copy even when AddTrueDBGridStyle
            // disabled it for bVorbelegt.
            this.cmdCopy.Enabled = true;
           
			object rueckstauebene = Resources.Rueckstauebene;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GanglinieForm));
			this.btnAbbrechen = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
			this.cmdCopy = new System.Windows.Forms.Button();
			this.btnHilfe = new System.Windows.Forms.Button();
			this.lbl_PruefsummeHeader = new System.Windows.Forms.Label();
			this.lbl_Pruefsumme = new System.Windows.Forms.Label();
			this.cmdPaste = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnAbbrechen
			// 
			resources.ApplyResources(this.btnAbbrechen, "btnAbbrechen");
			this.btnAbbrechen.Name = "btnAbbrechen";
			this.btnAbbrechen.Click += new System.EventHandler(this.btnAbbrechen_Click);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// c1TrueDBGrid1
			// 
			resources.ApplyResources(this.c1TrueDBGrid1, "c1TrueDBGrid1");
			this.c1TrueDBGrid1.Cursor = System.Windows.Forms.Cursors.Default;
			this.c1TrueDBGrid1.DataView = C1.Win.C1TrueDBGrid.DataViewEnum.GridView;
			this.c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
			this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
			// 
			// 
			// 
			this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75;
			this.c1TrueDBGrid1.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
			this.c1TrueDBGrid1.PrintInfo.MeasurementPrinterName = null;
			this.c1TrueDBGrid1.UseCompatibleTextRendering = false;
			this.c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
			// 
			// c1Chart1
			// 
			resources.ApplyResources(this.c1Chart1, "c1Chart1");
			this.c1Chart1.Name = "c1Chart1";
			this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
			// 
			// cmdCopy
			// 
			resources.ApplyResources(this.cmdCopy, "cmdCopy");
			this.cmdCopy.Name = "cmdCopy";
			this.cmdCopy.UseVisualStyleBackColor = true;
			this.cmdCopy.Click += new System.EventHandler(this.cmdCopy_Click);
			// 
			// btnHilfe
			// 
			resources.ApplyResources(this.btnHilfe, "btnHilfe");
			this.btnHilfe.Name = "btnHilfe";
			this.btnHilfe.Click += new System.EventHandler(this.btnHilfe_Click);
			// 
			// lbl_PruefsummeHeader
			// 
			resources.ApplyResources(this.lbl_PruefsummeHeader, "lbl_PruefsummeHeader");
			this.lbl_PruefsummeHeader.Name = "lbl_PruefsummeHeader";
			// 
			// lbl_Pruefsumme
			// 
			resources.ApplyResources(this.lbl_Pruefsumme, "lbl_Pruefsumme");
			this.lbl_Pruefsumme.Name = "lbl_Pruefsumme";
			// 
			// cmdPaste
			// 
			resources.ApplyResources(this.cmdPaste, "cmdPaste");
			this.cmdPaste.Name = "cmdPaste";
			this.cmdPaste.UseVisualStyleBackColor = true;
			this.cmdPaste.Click += new System.EventHandler(this.cmdPaste_Click);
			// 
			// GanglinieForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cmdPaste);
			this.Controls.Add(this.lbl_Pruefsumme);
			this.Controls.Add(this.lbl_PruefsummeHeader);
			this.Controls.Add(this.btnHilfe);
			this.Controls.Add(this.cmdCopy);
			this.Controls.Add(this.c1Chart1);
			this.Controls.Add(this.c1TrueDBGrid1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnAbbrechen);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GanglinieForm";
			this.ShowIcon = false;
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.GanglinieForm_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void InitTrueDBGrid()
		{
			// InitTrueDBGrid runs again after a paste, so the handler is moved from the old view
			// to the new one rather than added twice.
			if (this.dv != null)
				this.dv.ListChanged -= new ListChangedEventHandler(OnListChanged);

            // Only these two kinds create a view; with any other kind dv keeps its previous value.
            if(manager.ganglinienTyp == PGanglinieTypKind.Jahresgang)
			{
				string filter = "";
				string sort = "id";
				this.dv = new DataView(this.dsGaitSeries.Ganglinie, filter, sort, DataViewRowState.CurrentRows); 

			}
            else if (manager.ganglinienTyp == PGanglinieTypKind.Tagesgang)
			{
				string filter = "";
				string sort = "X";
				// The Tagesgang view sorts by X and only allows edits, so the grid cannot add or
				// delete rows.
				this.dv = new DataView(this.dsGaitSeries.GanglinieElement, filter, sort, DataViewRowState.CurrentRows);
				this.dv.AllowNew = false;
				this.dv.AllowDelete = false;
				this.dv.AllowEdit = true;
			}
			// An empty data member binds the view itself.
			this.c1TrueDBGrid1.SetDataBinding(dv,"");
			this.dv.ListChanged += new ListChangedEventHandler(OnListChanged);
			// Styling comes after binding because it looks up the display columns of the bound
			// view by name.
			AddTrueDBGridStyle();
		}

		private void InitChartGroup()
		{
            // Both axis ranges are set by hand, so adding or removing points never rescales X.
            ChartGroup group = this.c1Chart1.ChartGroups[0];
            this.c1Chart1.ChartArea.AxisX.AutoMax = false;
            this.c1Chart1.ChartArea.AxisX.AutoMin = false;
            if (this.manager.ganglinienTyp == PGanglinieTypKind.Tagesgang)
			{
                this.c1Chart1.ChartArea.AxisX.AutoMax = false;
                this.c1Chart1.ChartArea.AxisX.AutoMin = false;
                this.c1Chart1.ChartArea.AxisX.Min = 0;
                // Tagesgang X runs over hours 0 to 23, with a major tick every 2 and a minor tick
                // every 1.
                this.c1Chart1.ChartArea.AxisX.Max = 23;
                this.c1Chart1.ChartArea.AxisX.UnitMajor = 2.0;
                this.c1Chart1.ChartArea.AxisX.UnitMinor = 1;
            }
            else if (manager.ganglinienTyp == PGanglinieTypKind.Jahresgang)
			{
                this.c1Chart1.ChartArea.AxisX.Min = 1;
                this.c1Chart1.ChartArea.AxisX.Max = 365;

            }

            // add one data series to the group
            group.ChartData.SeriesList.Add(new ChartDataSeries());
            
            // no symbols for the 1st series
            group.ChartData[0].SymbolStyle.Shape = SymbolShapeEnum.None;

            // the X series is a DOUBLE series
            group.ChartData[0].X.DataType = typeof(double);

            // the Y series is a DOUBLE series
            group.ChartData[0].Y.DataType = typeof(double);


            // Points are added in the table's row order, not in the grid's sort order.
            foreach (GaitSeries.GanglinieElementRow row in this.dsGaitSeries.GanglinieElement.Rows)
            {
                group.ChartData[0].X.Add(row.X);
                group.ChartData[0].Y.Add(row.Y);
            }    
            
        
        
        }

        
		private void AddTrueDBGridStyle()
		{
			this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["idPGanglinie"].Visible = false;
			this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["idGanglinie"].Visible = false;

			this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["X"].Width = 40;
			this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["Y"].Width = 70;

			// X and XasDateString are read-only in both modes.
			this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["X"].Locked = true;
			this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["XasDateString"].Locked = true;
            if (this.manager.ganglinienTyp == PGanglinieTypKind.Jahresgang)
			{
				this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["id"].Visible = false;
				this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["Bezeichnung"].Locked = true;
				this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["X"].Visible = false;
				this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["XasDateString"].Visible = true;

				this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["XasDateString"].Width = 40;
				this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["Bezeichnung"].Width = 80;


				this.c1TrueDBGrid1.Columns["Bezeichnung"].Caption = Resources.Monat;
				this.c1TrueDBGrid1.Columns["XasDateString"].Caption = Resources.Tag;
				this.c1TrueDBGrid1.Columns["Y"].Caption = Resources.Relativfaktor;
			
			}
			else
			{
				this.c1TrueDBGrid1.Columns["X"].Caption = Resources.Stunde;
				this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["X"].Visible = true;
				this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["XasDateString"].Visible = false;
				this.c1TrueDBGrid1.Columns["Y"].Caption = Resources.Relativfaktor;

			}

			// Preset data (bVorbelegt) locks the Y column and disables Copy.
			if (this.manager.bVorbelegt)
			{
				this.c1TrueDBGrid1.Splits[0,0].DisplayColumns["Y"].Locked = true;
                this.cmdCopy.Enabled = false;
			}
		}

        private void UpdateChart()
        {
            // Runs only when the chart holds exactly one series, the one InitChartGroup adds. It
            // clears that series and refills it from every element row.
            if (this.c1Chart1.ChartGroups.Group0.ChartData.SeriesList.Count == 1)
            {
                ChartGroup group = this.c1Chart1.ChartGroups[0];
                group.ChartData[0].X.Clear();
                group.ChartData[0].Y.Clear();
                foreach (GaitSeries.GanglinieElementRow row in this.dsGaitSeries.GanglinieElement.Rows)
                {
                    group.ChartData[0].X.Add(row.X);
                    group.ChartData[0].Y.Add(row.Y);
                }    
            }
        }

        /// <summary>
        /// Runs for every row action, not only Add, so edits and deletes also refresh the chart and
        /// the sum.
        /// </summary>
        private void Row_Changed(object sender, DataRowChangeEventArgs e)
        {
            if (e.Action == DataRowAction.Add)
            {
                // ItemArray[0] and ItemArray[1] are read as IDGanglinie and IDPGanglinie. A null
                // first id is filled in, and any IDPGanglinie that differs from the manager's
                // value is overwritten.
                if (e.Row.ItemArray[0] == System.DBNull.Value)
                    e.Row["IDGanglinie"] = manager.idGanglinie;
                if ((e.Row.ItemArray[1] == System.DBNull.Value) || ((int)e.Row.ItemArray[1] != manager.idPGanglinie))
                    e.Row["IDPGanglinie"] = manager.idPGanglinie;
                // A new row whose X already exists is deleted again after the message; the delete
                // raises another RowChanged, which refreshes the chart and the sum.
                if (!IsUnique_DataRow((GaitSeries.GanglinieElementRow)e.Row))
                {
                    MessageBox.Show(Resources.PunktSchonVorhanden);
                    e.Row.Delete();

                }
            }
            UpdateChart();
            SetPruefsumme();
        }

        private void SetPruefsumme()
        {
            double aktuell = 0.0;
            // Sums Y over all element rows. For example, Y values 0.5, 0.25 and 0.25 give
            // "1.0000", and 0.125 shows as "0.1250".
            foreach (GaitSeries.GanglinieElementRow row in this.dsGaitSeries.GanglinieElement)
            { 
                aktuell = aktuell + row.Y;
            }

            this.lbl_Pruefsumme.Text = aktuell.ToString("#0.0000");
        }

        private bool IsUnique_DataRow(GaitSeries.GanglinieElementRow row)
        {
            int i = 0;
            // The count includes the row itself, so a unique X gives 1. Adding X=5 when a row with
            // X=5 already exists gives 2, which returns false. X values are compared exactly.
            foreach (GaitSeries.GanglinieElementRow rowTemp in this.dsGaitSeries.GanglinieElement.Rows)
            { 
                if (rowTemp.X == row.X)
                    i++;
            }
            if (i > 1)
                return false;
            else
                return true;
        }

		protected void OnListChanged(object sender, ListChangedEventArgs args)
		{
			// Rows added through the view get both ids from the manager.
			if (args.ListChangedType == ListChangedType.ItemAdded)
			{
				DataRowView row = dv[args.NewIndex];
				row["IDGanglinie"] = this.manager.idGanglinie;
				row["IDPGanglinie"] = this.manager.idPGanglinie;
			} 
		}

		private void btnOk_Click(object sender, System.EventArgs e)
		{
			string strMsg = "";
			// CheckGaitSeries fills strMsg by reference. On failure the form stays open and shows
			// that text.
			if (this.manager.CheckGaitSeries(ref strMsg) == false)
			{
			    MessageBox.Show(strMsg, Resources.Fehler);
			}
			else
			{
				this.manager.Write();
				this.Close();
			}
		}

		private void btnAbbrechen_Click(object sender, System.EventArgs e)
		{
			// Closes without writing; this handler does not undo edits already made in the
			// dataset.
			this.Close();
		}

        private void cmdCopy_Click(object sender, EventArgs e)
        {
            GaitSeriesQuery query = new GaitSeriesQuery();

            // Writes the dataset to the clipboard in the format chosen by ganglinienTyp.
            query.WriteToClipboard(dsGaitSeries, manager.ganglinienTyp);

            MessageBox.Show(general.DatenErfolgreichKopiert, Application.ProductName, MessageBoxButtons.OK);

        }

        private void cmdPaste_Click(object sender, EventArgs e)
        {
            string strMsg = string.Empty;

            GaitSeriesQuery query = new GaitSeriesQuery();

            // On a successful read the grid is rebuilt with a new view and styles, then the chart
            // and the sum are refreshed. On failure the message filled into strMsg is shown.
            if (query.ReadFromClipboard(dsGaitSeries, ref strMsg, manager.ganglinienTyp))
            {
                InitTrueDBGrid();
                UpdateChart();

                SetPruefsumme();

            }
            else
            {
                string strErrorCaption = general.FehlerBeimKopieren;
                MessageBox.Show(strMsg, strErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);

            }
        }

        private void btnHilfe_Click(object sender, EventArgs e)
        {
		    Control ctrl = this;
		    // The Help button and F1 (HelpRequested) open the same help topic.
		    KosimHelp.Init(ref ctrl);
		    KosimHelp.ShowTopic(KosimHelpID.v_g_wertedialog);

		}

        private void GanglinieForm_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Control ctrl = this;
            KosimHelp.Init(ref ctrl);
            KosimHelp.ShowTopic(KosimHelpID.v_g_wertedialog);
        }
    }
}
