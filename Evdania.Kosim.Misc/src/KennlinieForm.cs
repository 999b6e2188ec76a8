/*
 * Shows one characteristic curve of an object as a grid of X/Y points with a chart, and lets the
 * user edit it when the curve is user-defined. Init looks up the curve row and copies the whole
 * KennlinieElement table. It then filters that copy by curve id into a DataView sorted by X and
 * binds the view to the grid. Row-change and grid events stamp the curve id on new rows, undo
 * invalid cell edits and redraw the chart from the view. Edits stay in the copy until OK:
 * CheckTable validates it, then every stored element of the curve is deleted and recreated from
 * the copy's rows. Cancel closes without writing anything back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using general = Evdania.Kosim.Misc.general;

namespace Evdania.Kosim.Misc
{
	/// <summary>
	/// Zusammenfassung für Kennlinie.
	/// </summary>
	public class KennlinieForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private InventoryManager manager;
		/// <summary>
		/// Private copy of the inventory element table; all grid edits land here and reach the
		/// manager only in btnOK_Click.
		/// </summary>
		private KosimInventory.KennlinieElementDataTable dtKennlinieElement;
		/// <summary>
		/// Object id; used for the curve lookup, its label, its type and the Rigole lookup in
		/// Caption.
		/// </summary>
		private int id;
		/// <summary>
		/// Curve row id taken from Kennlinie.Get in Init; it builds the view filter and is stamped
		/// on new rows.
		/// </summary>
		private int idKennlinie;
		/// <summary>
		/// Insert pending: set by BeforeInsert and by ListChanged ItemAdded, cleared in the
		/// row-changed handler on Add; while set, AfterColEdit skips its checks.
		/// </summary>
		private bool bInsert;
		/// <summary>
		/// True only for a Mischwasserbauwerk of type RUE; switches the throttle captions to
		/// inflow/overflow and enables the overflow check.
		/// </summary>
		private bool isRUE;
		private KennlinienartKind ka;
		/// <summary>
		/// Stays null when Init returns early, so InitChartGroup then leaves the series empty.
		/// </summary>
		private System.Data.DataView dv = null;
		/// <summary>
		/// False makes the view and grid read-only, disables paste and skips validation on closing.
		/// </summary>
		private bool benutzerdefinierteKennlinie = true;
		/// <summary>
		/// Cell values captured in BeforeColEdit, written back by AfterColEdit when an edit is
		/// rejected.
		/// </summary>
		private double lastX;
		private double lastY;
		/// <summary>
		/// Grid position of the last finished cell edit; -1 until AfterColEdit first runs.
		/// </summary>
		private int lastRow = -1;
		private int lastCol = -1;
		private System.Resources.ResourceManager rm;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnHelp;
		private C1.Win.C1Chart.C1Chart c1Chart1;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid tableKennline;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DataGrid dataGrid1;
		private KosimObjekt.Objekttyp typ;
		/// <summary>
		/// Null or empty enables the overflow check in CheckTable; one marker value switches the X
		/// axis to concentration.
		/// </summary>
		private string bezeichnungGesteuertDurch;
		private System.Windows.Forms.Label lblSteuerndesObjekt;
		private System.Windows.Forms.Label lblGesteuertesObjekt;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		/// <summary>
		/// Shown under the controlled-quantity label for control curves.
		/// </summary>
		private string bezeichnungBasis;
		private bool bKonzentration;
		private System.Windows.Forms.Button cmdKopieren;
		private System.Windows.Forms.Button cmdPaste;
		private System.Windows.Forms.ToolTip toolTip1;
		/// <summary>
		/// Set by OK, cleared by Cancel; FormClosing validates only while it is true.
		/// </summary>
		private bool _bSave = false;
		private System.Drawing.Color objectBackColor = Color.Empty;
		
		/// <summary>
		/// Fields are assigned before Init because Init and Caption read manager, id, ka, the
		/// user-defined flag and bKonzentration; InitChartGroup runs last because it reads the view
		/// Init builds.
		/// </summary>
		public KennlinieForm(ref InventoryManager manager, int id, KennlinienartKind ka, bool benDefKL, string bezeichnungGesteuertDurch)
		{
			//
			// Erforderlich für die Windows Forms-Designerunterstützung
			//
			InitializeComponent();

			rm = new System.Resources.ResourceManager("Evdania.Kosim.Misc.General", this.GetType().Assembly);
			this.id = id;
			this.ka = ka;
			this.benutzerdefinierteKennlinie = benDefKL;
			this.manager = manager;
			
			this.bezeichnungGesteuertDurch = bezeichnungGesteuertDurch;

			// Read before Init, which writes it into the label.
			bezeichnungBasis = KosimSystem.GetBezeichnung (ref manager, id);
			// Null leaves bKonzentration false; only this exact marker string turns it on.
			if (bezeichnungGesteuertDurch != null && bezeichnungGesteuertDurch.CompareTo("[CSB-Zulaufkonzentration]")==0)
			{
				bKonzentration = true;
			}

			Init();
			InitChartGroup();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		// Eigenschaften -------------------
		public int IDKennlinie
		{
			// Setting it after construction does not rebuild the view filter, which was built from
			// the value Init read.
			set { this.idKennlinie = value; }
		}
		
		public bool Benutzerdefiniert
		{
			get { return benutzerdefinierteKennlinie; }
		}



		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KennlinieForm));
			this.c1Chart1 = new C1.Win.C1Chart.C1Chart();
			this.dataGrid1 = new System.Windows.Forms.DataGrid();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnHelp = new System.Windows.Forms.Button();
			this.tableKennline = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblSteuerndesObjekt = new System.Windows.Forms.Label();
			this.lblGesteuertesObjekt = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.cmdKopieren = new System.Windows.Forms.Button();
			this.cmdPaste = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tableKennline)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// c1Chart1
			// 
			resources.ApplyResources(this.c1Chart1, "c1Chart1");
			this.c1Chart1.Name = "c1Chart1";
			this.c1Chart1.PropBag = resources.GetString("c1Chart1.PropBag");
			// 
			// dataGrid1
			// 
			this.dataGrid1.CaptionVisible = false;
			this.dataGrid1.DataMember = "";
			this.dataGrid1.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			resources.ApplyResources(this.dataGrid1, "dataGrid1");
			this.dataGrid1.Name = "dataGrid1";
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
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
			// tableKennline
			// 
			resources.ApplyResources(this.tableKennline, "tableKennline");
			this.tableKennline.Images.Add(((System.Drawing.Image)(resources.GetObject("tableKennline.Images"))));
			this.tableKennline.Name = "tableKennline";
			this.tableKennline.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.tableKennline.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.tableKennline.PreviewInfo.ZoomFactor = 75;
			this.tableKennline.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Printer;
			this.tableKennline.PrintInfo.MeasurementPrinterName = null;
			this.tableKennline.UseCompatibleTextRendering = false;
			this.tableKennline.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.KennlinieForm_HelpRequested);
			this.tableKennline.PropBag = resources.GetString("tableKennline.PropBag");
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.c1Chart1);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// lblSteuerndesObjekt
			// 
			this.lblSteuerndesObjekt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			resources.ApplyResources(this.lblSteuerndesObjekt, "lblSteuerndesObjekt");
			this.lblSteuerndesObjekt.Name = "lblSteuerndesObjekt";
			// 
			// lblGesteuertesObjekt
			// 
			this.lblGesteuertesObjekt.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			resources.ApplyResources(this.lblGesteuertesObjekt, "lblGesteuertesObjekt");
			this.lblGesteuertesObjekt.Name = "lblGesteuertesObjekt";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.tableKennline);
			this.groupBox2.Controls.Add(this.groupBox3);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// groupBox3
			// 
			resources.ApplyResources(this.groupBox3, "groupBox3");
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.TabStop = false;
			// 
			// cmdKopieren
			// 
			resources.ApplyResources(this.cmdKopieren, "cmdKopieren");
			this.cmdKopieren.Name = "cmdKopieren";
			this.toolTip1.SetToolTip(this.cmdKopieren, resources.GetString("cmdKopieren.ToolTip"));
			this.cmdKopieren.Click += new System.EventHandler(this.cmdKopieren_Click);
			// 
			// cmdPaste
			// 
			resources.ApplyResources(this.cmdPaste, "cmdPaste");
			this.cmdPaste.Name = "cmdPaste";
			this.toolTip1.SetToolTip(this.cmdPaste, resources.GetString("cmdPaste.ToolTip"));
			this.cmdPaste.Click += new System.EventHandler(this.cmdPaste_Click);
			// 
			// KennlinieForm
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.cmdPaste);
			this.Controls.Add(this.cmdKopieren);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.dataGrid1);
			this.Controls.Add(this.lblGesteuertesObjekt);
			this.Controls.Add(this.lblSteuerndesObjekt);
			this.Controls.Add(this.groupBox2);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "KennlinieForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.KennlinieForm_HelpRequested);
			((System.ComponentModel.ISupportInitialize)(this.c1Chart1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tableKennline)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Returns before anything else when no curve row exists, leaving the grid unbound, the
		/// form's title unset and no close handler attached.
		/// </summary>
		private void Init()
		{
			KosimInventory.KennlinieRow kLrow;
				
			kLrow = Kennlinie.Get(ref manager, id, ka);
			if (kLrow == null)
				return;

			switch(ka)
			{
				case KennlinienartKind.SteuerungDrossel:
				case KennlinienartKind.SteuerungDrossel2:
					// Control curves show the two object labels above the grid. All
					// other kinds move the labels out of view and give the grid their space.
					this.tableKennline.Top = 70;
					this.tableKennline.Height -= 8;
					this.lblSteuerndesObjekt.Text = "steuernde Größe";
					this.lblGesteuertesObjekt.Text = "gesteuerte Größe\n" + this.bezeichnungBasis;

					break;
				default:
					this.tableKennline.Top = 24;
					this.tableKennline.Height += 40;
					lblSteuerndesObjekt.Top = -50;
					lblGesteuertesObjekt.Top = -50;
					break;
			}
			
			

			// typ and isRUE must be set before InitKennlinienTabelle, because Caption reads isRUE
			// to choose the axes.
			typ = KosimSystem.getTyp(ref manager, id);
			// Must precede InitDataview, whose row filter is built from this id.
			this.idKennlinie = kLrow.id;
			this.isRUE = (typ == KosimObjekt.Objekttyp.MISCHWASSERBAUWERK) && 
				Mischwasserbauwerk.IsBauwerkFromTyp (manager, id, MischwasserbauwerktypKind.RUE); 

			InitDataview();		
			InitKennlinienTabelle();
			// Only pasting is tied to the flag; copying stays available for read-only curves.
			if (this.benutzerdefinierteKennlinie)
				cmdPaste.Enabled = true;
			else
				cmdPaste.Enabled = false;
		}

		/// <summary>
		/// Adds the single series that UpdateChart later refills, then loads the points in view
		/// order, so the line runs by ascending X.
		/// </summary>
		private void InitChartGroup()
		{
			C1.Win.C1Chart.ChartGroup cGroup = c1Chart1.ChartGroups[0];
			cGroup.ChartData.SeriesList.Add(new C1.Win.C1Chart.ChartDataSeries());

			cGroup.ChartData[0].X.DataType = typeof(double);
			cGroup.ChartData[0].Y.DataType = typeof(double);

			if (dv == null)
				return;

			System.Data.DataRowView dRow;
			for (int iRow = 0; iRow < dv.Count; iRow++)
			{
				dRow = dv[iRow];
				cGroup.ChartData[0].X.Add(dRow["X"]);
				cGroup.ChartData[0].Y.Add(dRow["Y"]);
			}
		}

		/// <summary>
		/// Rebuilds the series from the view. It does nothing unless exactly one series exists,
		/// which holds after InitChartGroup.
		/// </summary>
		private void UpdateChart()
		{
			if (this.c1Chart1.ChartGroups.Group0.ChartData.SeriesList.Count == 1)
			{
				System.Data.DataRowView dRow;
				C1.Win.C1Chart.ChartGroup cGroup = c1Chart1.ChartGroups[0];

				cGroup.ChartData[0].X.Clear();
				cGroup.ChartData[0].Y.Clear();
				cGroup.ChartData[0].X.DataType = typeof(double);
				cGroup.ChartData[0].Y.DataType = typeof(double);

				for (int iRow = 0; iRow < dv.Count; iRow++)
				{
					dRow = dv[iRow];
					// A negative Y is clamped to 0 in the data row itself. For example, Y = -2.5
					// becomes 0 in the grid and in what OK saves.
					if ((double)dRow["Y"] < 0)
						dRow["Y"] = 0;

					cGroup.ChartData[0].X.Add(dRow["X"]);
					cGroup.ChartData[0].Y.Add(dRow["Y"]);	
				}

			}
		}

		private void InitDataview()
		{
			// Copy() takes the rows of every curve; the view below narrows them to this one.
			dtKennlinieElement = (KosimInventory.KennlinieElementDataTable)manager.dsKosimInventory.KennlinieElement.Copy();

			// For curve 17 the filter reads "IDKennlinie = 17"; with the id fixed, the sort
			// effectively orders by X.
			string rowFilter = "IDKennlinie = " + this.idKennlinie.ToString();
			string sort = "IDKennlinie, X";			

			// CurrentRows keeps deleted rows out of the grid and chart.
			this.dv = new System.Data.DataView(dtKennlinieElement, rowFilter, sort, System.Data.DataViewRowState.CurrentRows);
			
			if (this.benutzerdefinierteKennlinie)
			{
				this.dv.AllowNew = true;
				this.dv.AllowDelete = true;
				this.dv.AllowEdit = true;
			}
			else
			{
				this.dv.AllowNew = false;
				this.dv.AllowDelete = false;
				this.dv.AllowEdit = false;
			}
			
			// Subscribed on the copy, so changes to the manager's own table are not seen here.
			dtKennlinieElement.KennlinieElementRowChanged += new KosimInventory.KennlinieElementRowChangeEventHandler(this.KennlinieElement_KennlinieElementRowChanged);
		}

		private void InitKennlinienTabelle()
		{
			if (this.benutzerdefinierteKennlinie == true)
			{
				this.tableKennline.AllowAddNew = true;
				this.tableKennline.AllowUpdate = true;
				this.tableKennline.AllowDelete = true;
			}
			else
			{
				this.tableKennline.AllowAddNew = false;
				this.tableKennline.AllowUpdate = false;
				this.tableKennline.AllowDelete = false;
			}

			// Sorting and column moves are off, so display columns 0, 1, 2 stay IDKennlinie, X, Y;
			// the edit handlers rely on ColIndex 1 being X and 2 being Y.
			this.tableKennline.AllowSort = false;
			this.tableKennline.AllowColMove = false;

			string titel ="", x="", y = "";
			// Caption fills the form title and both column captions.
			Caption(ref titel, ref x, ref y);
			Text = titel;

			dv.ListChanged += new System.ComponentModel.ListChangedEventHandler(this.OnListChanged);

			// Daten zuweisen
			tableKennline.SetDataBinding(dv, "");

			// iPos walks the display columns in table order: 0 is the hidden id, 1 is X, 2 is Y.
			int iPos = 0;

			tableKennline.HeadingStyle.WrapText = true;
			
			// IDKennlinie
			tableKennline.Splits[0].DisplayColumns[iPos++].Visible = false;
			// X
			C1.Win.C1TrueDBGrid.C1DataColumn dCol = tableKennline.Columns["X"];
			dCol.Caption = x;
			// Three decimals: 1.5 shows as 1.500; new rows start at 0.
			dCol.NumberFormat = "0.000";
			dCol.DefaultValue = "0";
			C1.Win.C1TrueDBGrid.C1DisplayColumn dispCol = tableKennline.Splits[0].DisplayColumns[iPos++] ;
			dispCol.Width = 111;  
			dispCol.HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
			dispCol.HeadingStyle.WrapText = true;
			dispCol.AllowSizing = false ;
			// Y
			dCol = tableKennline.Columns["Y"];
			dCol.Caption = y;
			dCol.NumberFormat = "0.000";
			dCol.DefaultValue = "0";
			dispCol = tableKennline.Splits[0].DisplayColumns[iPos++] ;
			dispCol.Width = 114;   
			dispCol.HeadingStyle.HorizontalAlignment = C1.Win.C1TrueDBGrid.AlignHorzEnum.Center;
			dispCol.HeadingStyle.WrapText = true;
			dispCol.AllowSizing = false ;

			this.tableKennline.BeforeColEdit +=new C1.Win.C1TrueDBGrid.BeforeColEditEventHandler(this.tableKennline_BeforeColEdit);
			this.tableKennline.AfterColEdit +=new C1.Win.C1TrueDBGrid.ColEventHandler(this.tableKennline_AfterColEdit);
			this.tableKennline.AfterUpdate +=new System.EventHandler(this.tableKennline_AfterUpdate);
			this.tableKennline.BeforeInsert +=new C1.Win.C1TrueDBGrid.CancelEventHandler(this.tableKennline_BeforeInsert);
			// Attached only when Init got this far, that is when a curve row exists.
			this.FormClosing += new FormClosingEventHandler(this.KennlinieForm_FormClosing);
		}


		/// <summary>
		/// btnOK carries DialogResult OK, so in a modal dialog the click starts closing. This
		/// handler is then where an invalid table shows its message and the close is cancelled so
		/// the user can correct it.
		/// </summary>
		private void KennlinieForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (this.benutzerdefinierteKennlinie == false)
				return;

			if (_bSave == false)
				return;

			if (CheckTable(true) == false)
				e.Cancel = true;
		}

		/// <summary>
		/// Runs three checks in order and returns false at the first failure, with a message only
		/// if requested. It scans every row of the copied table but considers only non-deleted rows
		/// of this curve.
		/// </summary>
		private bool CheckTable (bool bWithMesg = false)
		{
			System.Data.DataView dv = tableKennline.DataSource as System.Data.DataView;
			
			// The overflow check runs only for RUE structures and only when no controlling object
			// is named. X is inflow and Y is overflow, so a row with X 10 and Y 12 fails.
			if (this.isRUE && (this.typ == KosimObjekt.Objekttyp.MISCHWASSERBAUWERK ||
					this.typ == KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN))
			{
				foreach (KosimInventory.KennlinieElementRow kEcopy in dv.Table.Rows) 
				{				
					// RowState is tested first so the X of a deleted row is never read.
					if (kEcopy.RowState != DataRowState.Deleted && this.idKennlinie == kEcopy.IDKennlinie &&
						string.IsNullOrEmpty (this.bezeichnungGesteuertDurch) && this.CheckUeberlaufGroesserAlsZulauf(kEcopy.X, kEcopy.Y) == false) 
						{
							if (bWithMesg )
								ShowError (general.UeberlaufGroesserAlsZulauf);
							return false;
						}
				}
			}

			// A volume curve must contain the point (0, 0): a curve starting at (0.5, 0), or an
			// empty one, fails.
			if (this.ka == KennlinienartKind.Volumen) 
			{
				bool bMustValueAvailable = false;
				foreach(System.Data.DataRow kEcopy_currentRow in dv.Table.Rows)
				{
					if (kEcopy_currentRow.RowState != DataRowState.Deleted) 
					{
						KosimInventory.KennlinieElementRow kEcopy = (KosimInventory.KennlinieElementRow)kEcopy_currentRow;
						if ( this.idKennlinie == kEcopy.IDKennlinie && kEcopy.X == 0 && kEcopy.Y == 0)
							bMustValueAvailable = true;
					}
				}
				if (bMustValueAvailable == false) 
				{
					if (bWithMesg )
						ShowError (general.VolKLWertMussNullEnthalten);
					return false;
				}
			}

			foreach(System.Data.DataRow kEcopy_currentRow in dv.Table.Rows)
			{
				if (kEcopy_currentRow.RowState != DataRowState.Deleted) 
				{
					KosimInventory.KennlinieElementRow kEcopy = (KosimInventory.KennlinieElementRow)kEcopy_currentRow;
					// X values are compared by exact double equality against the rows in the view.
					if ( this.idKennlinie == kEcopy.IDKennlinie && !this.CheckXWertUnique(kEcopy.X)) 
					{
						if (bWithMesg )
							ShowError(general.XWertSchonVorhanden);
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// On Add, while an insert is pending, it writes the curve id into the new row if the id is
		/// missing or different, then clears the flag. Every change of any kind redraws the chart
		/// and grid.
		/// </summary>
		private void KennlinieElement_KennlinieElementRowChanged (object sender, KosimInventory.KennlinieElementRowChangeEvent e)
		{
			if (e.Action == DataRowAction.Add)
			{
				if (this.idKennlinie != 0 && this.bInsert == true)
				{
					// ItemArray[0] is read as the IDKennlinie column, matching the grid's first
					// column.
					if (e.Row.ItemArray[0]==System.DBNull.Value || Convert.ToInt32(e.Row.ItemArray[0])!=this.idKennlinie)
						e.Row["IDKennlinie"] = this.idKennlinie;
					this.bInsert = false;
				}
			}

			UpdateChart();
			this.tableKennline.Refresh();
		}

		private void tableKennline_BeforeInsert(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e)
		{
			this.bInsert = true;
		}
		
		private void tableKennline_BeforeColEdit(object sender, C1.Win.C1TrueDBGrid.BeforeColEditEventArgs e)
		{
			// Remembers the value before editing, so AfterColEdit can restore it.
			if (e.ColIndex == 1)
				lastX = (double)e.Column.DataColumn.Value;
			else if (e.ColIndex == 2)
				lastY = (double)e.Column.DataColumn.Value;

		}

		private void tableKennline_AfterColEdit(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
		{
			this.lastRow = tableKennline.Row;
			this.lastCol = tableKennline.Col;

			if (this.bInsert == true)
				return;

			try
			{
				double value = Convert.ToDouble(e.Column.DataColumn.Value);
				
				if (e.ColIndex == 1)
				{
					if (!CheckXWertUnique(value))
					{
						ShowError (general.XWertSchonVorhanden);
						e.Column.DataColumn.Value = this.lastX;
					}
				}
			}
			catch (Exception)
			{
				string col = e.Column.DataColumn.Caption;
				ShowError (general.KeinZahlenWertInSpalte, col);
				
				if (e.ColIndex == 1)
					e.Column.DataColumn.Value = this.lastX;
				else
					e.Column.DataColumn.Value = this.lastY;
			}
		}

		private void tableKennline_AfterUpdate(object sender, System.EventArgs e)
		{
			UpdateChart();
			tableKennline.Refresh();
		}

		/// <summary>
		/// A row added through the view gets the curve id at once and marks an insert as pending
		/// for the row-changed handler.
		/// </summary>
		protected void OnListChanged(object sender, ListChangedEventArgs args)
		{
			if (args.ListChangedType == System.ComponentModel.ListChangedType.ItemAdded)
			{
				dv[args.NewIndex]["IDKennlinie"] = this.idKennlinie;
				bInsert = true;
			}
		}

		/// <summary>
		/// Validates silently; on failure it returns without saving, and the message comes from
		/// FormClosing. On success it replaces the stored curve: it deletes its elements, then
		/// creates one per non-deleted copy row of this curve. A RowNotInTableException is skipped
		/// for that row only; any other exception is shown before closing.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				this._bSave = true;
				if (this.CheckTable() == false)
					return;

				KennlinieElement.Delete(ref manager,idKennlinie);
		
				foreach (KosimInventory.KennlinieElementRow kEcopy in this.dtKennlinieElement.Rows)
				{
					if (kEcopy.RowState != DataRowState.Deleted && kEcopy.IDKennlinie == this.idKennlinie)
					{
						try
						{
							KennlinieElement.Create(ref manager,this.idKennlinie,kEcopy.X,kEcopy.Y);
						}
						catch (System.Data.RowNotInTableException)
						{
						}
					}
				}
			}
			catch (Exception ex)
			{
				ShowError (ex.Message);
			}
			Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this._bSave = false;
			Close();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			// Same help topic as the F1 handler below.
			Control help = this;
			KosimHelp.Init(ref help);
			KosimHelp.ShowTopic(KosimHelpID.s_kennlinien);
		}

		private void KennlinieForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			Control help = this;
			KosimHelp.Init(ref help);
			KosimHelp.ShowTopic(KosimHelpID.s_kennlinien);
		}

		/// <summary>
		/// Chooses the title and axis captions from resources by curve kind. A Rigole with
		/// TypQabDrossel 1 gives the throttle axis the per-hectare unit. RUE throttle curves use
		/// inflow/overflow axes, matching CheckTable. Unknown kinds fall back to "X", "Y" and an
		/// empty title.
		/// </summary>
		private void Caption(ref string Titel, ref string X, ref string Y)
		{
			KosimInventory.RigoleRow rigolenRow = Rigole.Get(ref manager, id);
			bool isQAbDrossel = false;
			bool isDrossel = false;

			if (rigolenRow != null)
			{
				isDrossel = true;
				if (rigolenRow.TypQabDrossel == 1)
					isQAbDrossel = true;
			}

			switch(ka)
			{
				case KennlinienartKind.Volumen:
					X = string.Format ("{0} {1}", rm.GetString ("Wasserstand"), rm.GetString ("Meter"));
					Y = string.Format ("{0} {1}", rm.GetString("Volumen"), rm.GetString ("Kubikmeter"));
					Titel = rm.GetString ("Volumenkennlinie");
					break;
				case KennlinienartKind.Ablauf:
					X = string.Format ("{0} {1}", rm.GetString("Zulauf"), rm.GetString("LiterProSekunde"));
					Y = string.Format ("{0} {1}", rm.GetString("Ablauf2"), rm.GetString("LiterProSekunde"));
					Titel = rm.GetString("Ablaufkennlinie")+ " 2";
					break;
				case KennlinienartKind.Drossel:
					if (isRUE == false) 
					{
						X = string.Format ("{0} {1}", rm.GetString ("Wasserstand"), rm.GetString ("Meter"));
						if (isDrossel && isQAbDrossel != false)
						{
							Y = string.Format ("{0} {1}", rm.GetString ("Drossel"), rm.GetString ("LiterProSekundeHa"));
						}
						else
						{
							Y = string.Format ("{0} {1}", rm.GetString ("Drossel"), rm.GetString ("LiterProSekunde"));
						}
						Titel = rm.GetString ("Drosselkennlinie");
					} 
					else 
					{
						X = string.Format ("{0} {1}", rm.GetString("Zulauf"), rm.GetString("LiterProSekunde"));
						Y = string.Format ("{0} {1}", rm.GetString("Ueberlauf"), rm.GetString("LiterProSekunde"));
						Titel = rm.GetString ("Drosselkennlinie");
					}
					break;
				case KennlinienartKind.Drossel2:
					X = string.Format ("{0} {1}", rm.GetString ("Wasserstand"), rm.GetString ("Meter"));
					Y = string.Format ("{0} {1}", rm.GetString ("Drossel"), rm.GetString ("LiterProSekunde"));
					Titel = rm.GetString ("Drosselkennlinie2");
					break;
				case KennlinienartKind.Beckenueberlauf:
					X = string.Format("{0} {1}", rm.GetString ("Wasserstand"), rm.GetString("Meter"));
					Y = string.Format("{0} {1}", rm.GetString ("Beckenueberlauf"), rm.GetString("LiterProSekunde"));
					Titel = rm.GetString("Beckenueberlaufkennlinie");
					break;
				case KennlinienartKind.Klaerueberlauf:
					X = string.Format("{0} {1}", rm.GetString ("Wasserstand"), rm.GetString("Meter"));
					Y = string.Format("{0} {1}", rm.GetString ("Klaerueberlauf"), rm.GetString("LiterProSekunde"));
					Titel = rm.GetString("Klaerueberlaufkennlinie");
					break;
				case KennlinienartKind.Ueberlauf:
					X = string.Format("{0} {1}", rm.GetString ("Wasserstand"), rm.GetString("Meter"));
					Y = string.Format("{0} {1}", rm.GetString ("Ueberlauf"), rm.GetString("LiterProSekunde"));
					// The title reuses the Y caption.
					Titel = Y;
					break;
				case KennlinienartKind.Versickerung:
					X = string.Format("{0} {1}", rm.GetString ("Wasserstand"), rm.GetString("Meter"));
					Y = string.Format("{0} {1}", rm.GetString ("Flaeche"), rm.GetString("Quadratmeter"));
					Titel = rm.GetString("Versickerungskennlinie");
					break;
				case KennlinienartKind.Pumpe:
					X = string.Format("{0} {1}", rm.GetString("PumpeSchaltstufen"), rm.GetString("Meter"));
					Y = string.Format("{0} {1}", rm.GetString("PumpeLeistungsstufen"), rm.GetString("KubikmeterProSekunde"));
					Titel = rm.GetString("Pumpenkennlinie");
					break;
				case KennlinienartKind.SteuerungDrossel:
					// Concentration mode swaps the X axis to inflow COD in mg/l.
					if (bKonzentration == false)
						X = string.Format("{0} {1}", rm.GetString ("Wasserstand"), rm.GetString("Meter"));
					else
						X = string.Format("{0} {1}", rm.GetString("CSBZulauf"), rm.GetString("MilligrammProLiter"));
					Y = string.Format("{0} {1}", rm.GetString("Drossel"), rm.GetString("LiterProSekunde"));
					Titel = rm.GetString("Steuerkennlinie");
					break;
				case KennlinienartKind.SteuerungDrossel2:
					if (bKonzentration == false)
						X = string.Format("{0} {1}", rm.GetString ("Wasserstand"), rm.GetString("Meter"));
					else
						X = string.Format("{0} {1}", rm.GetString("CSBZulauf"), rm.GetString("MilligrammProLiter"));
					Y = string.Format("{0} {1}", rm.GetString("Drossel2"), rm.GetString("LiterProSekunde"));
					Titel = rm.GetString("Steuerkennlinie");
					break;
				default:
					X = "X";
					Y = "Y";
					Titel = "";
					break;
			}
		}

		/// <summary>
		/// Equal values pass: inflow 10 with overflow 10 returns true; overflow 12 returns false
		/// for RUE or Regenrückhaltebecken.
		/// </summary>
		private bool CheckUeberlaufGroesserAlsZulauf (double zulauf, double ueberlauf)
		{
			if (this.isRUE && zulauf < ueberlauf)
				return false;
			if (this.typ == KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN && zulauf < ueberlauf)
				return false;
			return true;
		}

		private bool CheckXWertUnique(double xValue)
		{
			// The value under test normally sits in the view already, so a count of 1 means
			// unique. X values 0, 1, 1 checked for 1 count 2 and return false.
			int counter = 0;
			foreach (System.Data.DataRowView row in dv) 
			{
				if (xValue == (double) row["X"])
				{
					counter++;
				}
			}
			if (counter > 1)
				return false;
			return true;
		}

		private void ShowError(string format, params object[] parameter)
		{
			string message = null;

			// If the format throws, for example on stray braces, the raw text is shown instead.
			try
			{
				message = string.Format(format, parameter);
			}
			catch (Exception)
			{
				message = format;
			}
			MessageBox.Show(message, general.FehlerKennlinie, MessageBoxButtons.OK, MessageBoxIcon.Error);

		}

		// static -----------------

		private static bool GetValue(C1.Win.C1TrueDBGrid.C1TrueDBGrid dbGrid, int row , int col, out double value)
		{
			// Returns false with value 0 when the cell cannot be converted to a number.
			bool ok = false;
			try
			{
				value = Convert.ToDouble(dbGrid[row, col]);
				ok = true;
			}
			catch (Exception)
			{
				value = 0;
			}
			return ok;
		}

		private void cmdPaste_Click(object sender, System.EventArgs e)
		{
			CopyGrid(this.tableKennline);
		}

		private void cmdKopieren_Click(object sender, System.EventArgs e)
		{
			// The form title is passed along with the whole table.
			GridHelper.CopyIntoClipboard(GridHelper.MyCopyTableKind.All, this.Text, tableKennline);
		}


		/// <summary>
		/// Passes the curve id and form title to GridHelper; any exception is shown in a plain
		/// message box.
		/// </summary>
		private void CopyGrid(C1.Win.C1TrueDBGrid.C1TrueDBGrid tableKennline)
		{
			try 
			{
				GridHelper.CopyFromClipboard (this.idKennlinie, GridHelper.MyCopyTableKind.All, this.Text, tableKennline);
			}
			catch (Exception exp) 
			{
				MessageBox.Show(exp.Message);
			}
		}
	}
} // namespace Evdania.Kosim.Misc
