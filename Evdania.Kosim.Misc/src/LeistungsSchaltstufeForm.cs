/*
 * Edits the power levels of one Leistungsstufe and the switching values between neighbouring
 * levels, then writes them back to the InventoryManager. Init copies the manager's element table,
 * filters it to this Leistungsstufe in a DataView and binds it to one grid. It also copies the
 * matching Schaltstufe rows into a local dataset bound to a second grid. Each add or delete in the
 * first grid fires OnListChanged, which renumbers the levels and rebuilds the switching rows
 * through SyncSchaltstufen. Nothing reaches the manager until OK, which deletes and recreates the
 * Leistungsstufe with its elements and switching rows; Cancel discards the copies.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using System.Data;
using System.Resources;

namespace Evdania.Kosim.Misc
{
	/// <summary>
	/// Summary description for LeistungsSchaltstufeForm.
	/// </summary>
	public class LeistungsSchaltstufeForm : System.Windows.Forms.Form
	{
		#region Vars
		/// <summary>
		/// required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;
		private C1.Win.C1Chart.C1Chart c1Chart1;


		/// <summary>
		/// Local working set of switching rows; it is rebuilt by SyncSchaltstufen and read back in
		/// btnOK_Click.
		/// </summary>
		private LeistungsSchaltstufen	dsLeistungsSchaltstufen = new LeistungsSchaltstufen();

		private InventoryManager							manager;
		/// <summary>
		/// Copy of the manager's element table, so grid edits stay out of the manager's data until
		/// OK is pressed.
		/// </summary>
		private KosimInventory.LeistungsstufeElementDataTable	dtLeistungsstufeElement;

		/// <summary>
		/// Id passed to the constructor; it is used for lookup, deletion and recreation, while
		/// idLeistungsstufe holds the id of the row found.
		/// </summary>
		private int		id;
		private int		idLeistungsstufe;
		/// <summary>
		/// Stays null when no Leistungsstufe exists for id; InitChartGroup and btnOK_Click check
		/// for this.
		/// </summary>
		private DataView	dvLeistungsstufe;
		/// <summary>
		/// Filter and sort strings shared by both DataViews built in Init.
		/// </summary>
		private string	@where;
		private string	order;



		private ResourceManager rm;

		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Drawing.Color objectBackColor = Color.Empty;

		private C1.Win.C1TrueDBGrid.C1TrueDBGrid tableSchaltstufen;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid tableLeistungsstufen;
		#endregion

		/// <summary>
		/// InitializeComponent must run first because Init configures the grids it creates, and
		/// Init must run before InitChartGroup because the chart is filled from dvLeistungsstufe.
		/// </summary>
		public LeistungsSchaltstufeForm(ref InventoryManager manager, int id)
		{
			InitializeComponent();

			rm = new ResourceManager("Evdania.Kosim.Misc.General", this.GetType().Assembly);

			this.id = id;
			this.manager = manager;

			Init();
			InitChartGroup();

		}

		#region Windows Form Designer generated code

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
			if( components != null )
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the chart, both grids, the buttons and the group box from the form's resources;
		/// BeginInit/EndInit and Suspend/ResumeLayout bracket the setup so the controls apply it in
		/// one pass.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof (LeistungsSchaltstufeForm));
			this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.tableSchaltstufen = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.tableLeistungsstufen = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableSchaltstufen)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tableLeistungsstufen)).BeginInit();
			this.SuspendLayout();
			// 
			// c1Chart1
			// 
			resources.ApplyResources(this.c1Chart1, "c1Chart1");
			this.c1Chart1.Name = "c1Chart1";
			this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// tableSchaltstufen
			// 
			resources.ApplyResources(this.tableSchaltstufen, "tableSchaltstufen");
			this.tableSchaltstufen.Images.Add(((System.Drawing.Image)(resources.GetObject("tableSchaltstufen.Images"))));
			this.tableSchaltstufen.Name = "tableSchaltstufen";
			this.tableSchaltstufen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.tableSchaltstufen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.tableSchaltstufen.PreviewInfo.ZoomFactor = 75;
			this.tableSchaltstufen.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
			this.tableSchaltstufen.PrintInfo.MeasurementPrinterName = null;
			this.tableSchaltstufen.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("tableSchaltstufen.PrintInfo.PageSettings")));
			this.tableSchaltstufen.UseCompatibleTextRendering = false;
			this.tableSchaltstufen.PropBag = resources.GetString("tableSchaltstufen.PropBag");
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.c1Chart1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// tableLeistungsstufen
			// 
			resources.ApplyResources(this.tableLeistungsstufen, "tableLeistungsstufen");
			this.tableLeistungsstufen.Images.Add(((System.Drawing.Image)(resources.GetObject("tableLeistungsstufen.Images"))));
			this.tableLeistungsstufen.Name = "tableLeistungsstufen";
			this.tableLeistungsstufen.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.tableLeistungsstufen.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.tableLeistungsstufen.PreviewInfo.ZoomFactor = 75;
			this.tableLeistungsstufen.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
			this.tableLeistungsstufen.PrintInfo.MeasurementPrinterName = null;
			this.tableLeistungsstufen.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("tableLeistungsstufen.PrintInfo.PageSettings")));
			this.tableLeistungsstufen.UseCompatibleTextRendering = false;
			this.tableLeistungsstufen.PropBag = resources.GetString("tableLeistungsstufen.PropBag");
			// 
			// LeistungsSchaltstufeForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.tableLeistungsstufen);
			this.Controls.Add(this.tableSchaltstufen);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "LeistungsSchaltstufeForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableSchaltstufen)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tableLeistungsstufen)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		private void Init()
		{
			dtLeistungsstufeElement = (KosimInventory.LeistungsstufeElementDataTable)manager.dsKosimInventory.LeistungsstufeElement.Copy();

			// get Leistungsstufe by id
			KosimInventory.LeistungsstufeRow rowLeistungsstufe = Leistungsstufe.Get(ref manager, id);

			// With no matching row, both grids stay unbound and dvLeistungsstufe stays null.
			if(rowLeistungsstufe == null)
				return;

			idLeistungsstufe = rowLeistungsstufe.id;

			where = "IDLeistungsstufe = " + idLeistungsstufe.ToString();
			// Sorting by Index makes view positions follow level order, which SyncSchaltstufen
			// relies on when it pairs neighbouring rows.
			order = "IDLeistungsstufe, Index";

			dvLeistungsstufe = new DataView(dtLeistungsstufeElement, where, order, DataViewRowState.CurrentRows);

			tableLeistungsstufen.AllowAddNew = true;
			tableLeistungsstufen.AllowUpdate = true;
			tableLeistungsstufen.AllowDelete = true;

			dvLeistungsstufe.AllowNew = true;
			dvLeistungsstufe.AllowDelete = true;
			dvLeistungsstufe.AllowEdit = true;
			// From here on, every add or delete in the grid renumbers the levels and rebuilds the
			// switching rows.
			dvLeistungsstufe.ListChanged += new ListChangedEventHandler(this.OnListChanged);
			
			tableLeistungsstufen.SetDataBinding(dvLeistungsstufe, "");
			tableLeistungsstufen.Caption = "Leistungsstufen";
			tableLeistungsstufen.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;


			// The first display column is hidden; the display settings below are taken by
			// position, so they apply to whatever column sits at that place.
			tableLeistungsstufen.Splits[0].DisplayColumns[0].Visible = false;

			C1.Win.C1TrueDBGrid.C1DataColumn dc0 = tableLeistungsstufen.Columns["Index"];
			dc0.Caption = "Stufe";
			dc0.NumberFormat = "General Number";
			dc0.DefaultValue = "0";
			
			C1.Win.C1TrueDBGrid.C1DisplayColumn dd0 = tableLeistungsstufen.Splits[0].DisplayColumns[1];
			dd0.Width = 40;
			dd0.HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
			dd0.AllowSizing = false;
			// Index is set by OnListChanged, so the user cannot edit it.
			dd0.Locked = true;

			C1.Win.C1TrueDBGrid.C1DataColumn dc1 = tableLeistungsstufen.Columns["Leistung"];
			dc1.Caption = "Leistung [m³/s]";
			dc1.NumberFormat = "Fixed";
			dc1.DefaultValue = "0";
		
			C1.Win.C1TrueDBGrid.C1DisplayColumn dd1 = tableLeistungsstufen.Splits[0].DisplayColumns[2];
			dd1.Width = 125;
			dd1.HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
			dd1.AllowSizing = false;		
		
			where = "IDLeistungsstufe = " + idLeistungsstufe.ToString();
			order = "";

			DataView dvSchaltstufe = new DataView(manager.dsKosimInventory.Schaltstufe, where, order, DataViewRowState.CurrentRows);

			// Each matching Schaltstufe row is copied field by field into the local table, so
			// edits to switching values stay local until OK.
			for(int i=0; i<dvSchaltstufe.Count; i++)
			{
				DataRowView row	= dvSchaltstufe[i];

				
				int id			= (int)row["id"];
				int IDLeistungsstufe	= (int)row["IDLeistungsstufe"];
				int IndexVon		= (int)row["IndexVon"];
				int IndexNach		= (int)row["IndexNach"];
				double Wert		= (double)row["Wert"];

				dsLeistungsSchaltstufen.Schaltstufe.AddSchaltstufeRow(id, IDLeistungsstufe, IndexVon, IndexNach, Wert);
			}
			
			tableSchaltstufen.SetDataBinding(dsLeistungsSchaltstufen.Schaltstufe, "");
			tableSchaltstufen.Caption = "Schaltstufen";
			tableSchaltstufen.DirectionAfterEnter = C1.Win.C1TrueDBGrid.DirectionAfterEnterEnum.MoveDown;

			C1.Win.C1TrueDBGrid.C1DataColumn ds0 = tableSchaltstufen.Columns["id"];
			ds0.Caption = "Von";
			ds0.NumberFormat = "General Number";
			ds0.DefaultValue = "0";
			
			C1.Win.C1TrueDBGrid.C1DisplayColumn dds0 = tableSchaltstufen.Splits[0].DisplayColumns[0];
			dds0.Width = 80;
			dds0.HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
			dds0.AllowSizing = false;
			dds0.Locked = true;
			// The id and IDLeistungsstufe columns are hidden and locked; IndexVon and IndexNach
			// are locked as well, which leaves Wert as the column the user fills in.
			dds0.Visible = false;
			
			C1.Win.C1TrueDBGrid.C1DataColumn ds1 = tableSchaltstufen.Columns["IDLeistungsstufe"];
			ds1.Caption = "Von";
			ds1.NumberFormat = "General Number";
			ds1.DefaultValue = "0";

			C1.Win.C1TrueDBGrid.C1DisplayColumn dds1 = tableSchaltstufen.Splits[0].DisplayColumns[1];
			dds1.Width = 80;
			dds1.HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
			dds1.AllowSizing = false;
			dds1.Locked = true;
			dds1.Visible = false;
			
			C1.Win.C1TrueDBGrid.C1DataColumn ds2 = tableSchaltstufen.Columns["IndexVon"];
			ds2.Caption = "von L-Stufe";
			ds2.NumberFormat = "General Number";
			ds2.DefaultValue = "0";
			
			C1.Win.C1TrueDBGrid.C1DisplayColumn dds2 = tableSchaltstufen.Splits[0].DisplayColumns[2];
			dds2.Width = 90;
			dds2.HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
			dds2.AllowSizing = false;
			dds2.Locked = true;

			C1.Win.C1TrueDBGrid.C1DataColumn ds3 = tableSchaltstufen.Columns["IndexNach"];
			ds3.Caption = "nach L-Stufe";
			ds3.NumberFormat = "General Number";
			ds3.DefaultValue = "0";
			
			C1.Win.C1TrueDBGrid.C1DisplayColumn dds3 = tableSchaltstufen.Splits[0].DisplayColumns[3];
			dds3.Width = 90;
			dds3.HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
			dds3.AllowSizing = true;
			dds3.Locked = true;

			C1.Win.C1TrueDBGrid.C1DataColumn ds4 = tableSchaltstufen.Columns["Wert"];
			ds4.Caption = "Volumen [m³]";
			ds4.NumberFormat = "Fixed";
			ds4.DefaultValue = "0";
			
			C1.Win.C1TrueDBGrid.C1DisplayColumn dds4 = tableSchaltstufen.Splits[0].DisplayColumns[4];
			dds4.Width = 80;
			dds4.HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
			dds4.AllowSizing = true;

			// Rows here are created and removed only by SyncSchaltstufen, so the user can change
			// values but cannot add or delete transitions.
			tableSchaltstufen.AllowAddNew = false;
			tableSchaltstufen.AllowUpdate = true;
			tableSchaltstufen.AllowDelete = false;
			
		}

		private void InitChartGroup()
		{

			C1.Win.C1Chart.ChartGroup cg1 = c1Chart1.ChartGroups[0];
			
			//do not forget to set the DataType or it will not be linear
			cg1.ChartData.SeriesList.Add(new C1.Win.C1Chart.ChartDataSeries());
			// Both axes are typed double so that the points are plotted by numeric value.
			cg1.ChartData[0].X.DataType = typeof(double);
			cg1.ChartData[0].Y.DataType = typeof(double);

			#region Data-Input

			// Without a Leistungsstufe the chart keeps one empty series.
			if(dvLeistungsstufe == null)
				return;


			foreach(DataRowView row in dvLeistungsstufe)
			{
				cg1.ChartData[0].X.Add(row["Index"]);
				cg1.ChartData[0].Y.Add(row["Leistung"]);
			}

			#endregion
			

		}

		private void UpdateChart()
		{
			// Refills the series only when the first group holds exactly one series; it clears
			// both axes and re-adds Index/Leistung pairs in view order.
			if(c1Chart1.ChartGroups.Group0.ChartData.SeriesList.Count == 1)
			{
				
				C1.Win.C1Chart.ChartGroup cg1 = c1Chart1.ChartGroups[0];
				cg1.ChartData[0].X.Clear();
				cg1.ChartData[0].Y.Clear();
										
				cg1.ChartData[0].X.DataType = typeof(double);
				cg1.ChartData[0].Y.DataType = typeof(double);

				#region Daten-Input

				foreach(DataRowView row in dvLeistungsstufe)
				{
					cg1.ChartData[0].X.Add(row["Index"]);
					cg1.ChartData[0].Y.Add(row["Leistung"]);
				}

				#endregion
			}


		}
		private void tableLeistungsstufen_AfterUpdate(object sender, System.EventArgs e)
		{
			tableLeistungsstufen.Refresh();
		}


		protected void OnListChanged(object sender, ListChangedEventArgs args)
		{
			// get row
			DataRowView newRow = (args.NewIndex >= 0 && args.NewIndex < dvLeistungsstufe.Count) ? dvLeistungsstufe[args.NewIndex] : null;

			// row added
			if (args.ListChangedType == ListChangedType.ItemAdded && newRow != null)
			{
				// set values
				newRow["IDLeistungsstufe"] = idLeistungsstufe;
				// The new row already counts in the view, so it gets the highest 1-based index:
				// with 3 levels present, the new one becomes 4.
				newRow["Index"] = dvLeistungsstufe.Count;

				// sync Schaltstufen
				SyncSchaltstufen();
			}
				// row deleted
			else if (args.ListChangedType == ListChangedType.ItemDeleted)
			{
				// Renumbers the remaining levels 1..n in sort order, closing the gap left by the
				// deleted row.
				int i = 1;

				foreach(DataRowView row in dvLeistungsstufe)
					row["Index"] = i++;

				// sync Schaltstufen
				SyncSchaltstufen();
			}
		}
	
		private void SyncSchaltstufen()
		{
			// The old rows are kept in dtTemp so their Wert values can be restored after the table
			// is rebuilt.
			LeistungsSchaltstufen.SchaltstufeDataTable dtTemp = (LeistungsSchaltstufen.SchaltstufeDataTable)dsLeistungsSchaltstufen.Schaltstufe.Copy();
			dsLeistungsSchaltstufen.Schaltstufe.Clear();

			// add an entry for each step up to the next stage
			for(int i=0; i<dvLeistungsstufe.Count-1; i++)
			{
				DataRowView dr1 = dvLeistungsstufe[i];
				DataRowView dr2 = dvLeistungsstufe[i+1];

				LeistungsSchaltstufen.SchaltstufeRow r1 = dsLeistungsSchaltstufen.Schaltstufe.NewSchaltstufeRow();

				r1.id					= i;
				r1.IDLeistungsstufe		= 0;
				r1.IndexVon				= (int)dr1["Index"];
				r1.IndexNach			= (int)dr2["Index"];
				r1.Wert					= 0;

				dsLeistungsSchaltstufen.Schaltstufe.AddSchaltstufeRow(r1);
			}

			// add an entry for each step down to the previous stage
			for(int i=dvLeistungsstufe.Count-1; i>0; i--)
			{
				DataRowView dr1 = dvLeistungsstufe[i-1];
				DataRowView dr2 = dvLeistungsstufe[i];

				LeistungsSchaltstufen.SchaltstufeRow rB = dsLeistungsSchaltstufen.Schaltstufe.NewSchaltstufeRow();

				rB.id					= 0;
				rB.IDLeistungsstufe		= 0;
				rB.IndexVon				= (int)dr2["Index"];
				rB.IndexNach			= (int)dr1["Index"];
				rB.Wert					= 0;

				dsLeistungsSchaltstufen.Schaltstufe.AddSchaltstufeRow(rB);
			}



			// fill with old data
			foreach(LeistungsSchaltstufen.SchaltstufeRow r1 in dsLeistungsSchaltstufen.Schaltstufe.Rows)
			{
				foreach(LeistungsSchaltstufen.SchaltstufeRow r2 in dtTemp.Rows)
				{
					if(r1.IndexVon == r2.IndexVon && r1.IndexNach == r2.IndexNach)
							r1.Wert = r2.Wert;
				}
			}
			
			// re-bind
			tableSchaltstufen.Rebind(true);
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			// Nothing was loaded, so nothing is written.
			if(dvLeistungsstufe == null)
			{
				Close();
				return;
			}

			// delete Leistungsstufe
			Leistungsstufe.Delete(ref manager, this.id);

			// create Leistungsstufe
			int idNeu = Leistungsstufe.Create(ref manager, this.id);

			// create Leistungsstufeelements
			for(int i=0; i<dvLeistungsstufe.Count; i++)
			{
				// get row
				DataRowView row = dvLeistungsstufe[i];

				// get data
				int index		= (int)row["Index"];
				// Each level's Index and Leistung come from the view, so the levels are written in
				// sorted order.
				double leistung	= (double)row["Leistung"];

				// create Leistungsstufeelement
				LeistungsstufeElement.Create(ref manager, idNeu, index, leistung);
			}

			// create Schaltstufen
			foreach(LeistungsSchaltstufen.SchaltstufeRow row in dsLeistungsSchaltstufen.Schaltstufe.Rows)
			{
				// create Schaltstufe
				Schaltstufe.Create(ref manager, idNeu, row.IndexVon, row.IndexNach, row.Wert);
			}

		

			// close form
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// close form
			Close();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{

		}

	}
}
