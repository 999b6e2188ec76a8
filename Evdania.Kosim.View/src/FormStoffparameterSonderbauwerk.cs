/*
 * Edits one set of per-substance values for a special structure: it finds or creates the matching
 * StoffparameterSBW record, copies its element rows into a local DataTable shown in a grid, and
 * writes them back to the shared inventory only when OK is pressed. Grid edits are clamped to
 * 0..100 before they are committed. For sedimentation-type sets on suitable structures, a button
 * checks the structure's dimensions and runs a simulation on a thread-pool thread. From the
 * surface loading that simulation returns, it derives a settling efficiency for the AFS63 row and
 * marshals the result back to the GUI thread with Invoke. While the calculation runs, the buttons
 * are disabled and closing the form is blocked until BerechnungBeendet re-enables them.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.Reflection;
using System.Linq;
using Evdania.Kosim.Data.Process;
using Evdania.Kosim.Data.Simulation;
using KosimObjekt = Evdania.Kosim.Data.Inventory.KosimObjekt;
using Regenwasserbehandlung = Evdania.Kosim.Data.Inventory.Regenwasserbehandlung;
using Stoffgroessen = Evdania.Kosim.Data.Inventory.Stoffgroessen;

using Evdania.Kosim.Misc;
using Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Dialog bound to one StoffparameterSonderbauwerkDescription; every read and write goes
	/// through the shared KosimProject.inventoryManager data set.
	/// </summary>
	public class FormStoffparameterSonderbauwerk : System.Windows.Forms.Form
	{
		#region Windows Form Designer generated code
		private System.ComponentModel.Container components = null;

		//--- Delegates: ---
		private delegate void SimulierenDelegate(Norm norm);
		/// <summary>
		/// BerechnungBeendetDelegate is used with Invoke so the worker thread can re-enable the
		/// buttons on the GUI thread; SimulierenDelegate above is the one started with BeginInvoke.
		/// </summary>
		private delegate void BerechnungBeendetDelegate();

		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid tableSSD;
		
		/// <summary>
		/// Supplies the structure id (IDBasiselement) and the kind of set (Typ); the constructor,
		/// Caption, the A102 calculation and the precheck all read it.
		/// </summary>
		private StoffparameterSonderbauwerkDescription ssd;

		private System.Data.DataSet workDS = new System.Data.DataSet();
		/// <summary>
		/// Local copy edited in the grid, with columns Stoffgroesse (display name), Wert and id
		/// (the Stoffgroesse id); changes reach the inventory only in btnOk_Click.
		/// </summary>
		private System.Data.DataTable workTable;	
		
		/// <summary>
		/// Id of the StoffparameterSBW row found in the constructor; btnOk_Click passes it with
		/// each element update, and it stays 0 when no row is found.
		/// </summary>
		private int IDStoffparameterSonderbauwerk;
		
		private PersistWindowState windowState;
		/// <summary>
		/// Resource manager for the General strings, used by Caption for the title and column
		/// headings.
		/// </summary>
		private System.Resources.ResourceManager rm;

		//--- simulationManager für A102-Modul: ---
		private Evdania.Kosim.Data.Simulation.SimulationManager simulationManager;

		/// <summary>
		/// Shown only for structures where the A102 sedimentation can be computed, and enabled only
		/// when the set contains an AFS63 row.
		/// </summary>
		private System.Windows.Forms.Button btnAbsetzwirkungBerechnenA102;
		#endregion

		#region Konstruktor und Dispose
		/// <summary>
		/// Constructor
		/// </summary>
		public FormStoffparameterSonderbauwerk(StoffparameterSonderbauwerkDescription s)
		{
			InitializeComponent();

			rm = new System.Resources.ResourceManager("Evdania.Kosim.View.General", this.GetType().Assembly);
            
			//Die StoffparameterDescription des einzugebenden SB setzen:
			ssd = s;

			//Lokales Tablle mit DB-Spalten füllen
			workTable = workDS.Tables.Add("CustTable");
			// Column order matters, because the grid setup below addresses these columns by index
			// 0, 1 and 2.
			workTable.Columns.Add("Stoffgroesse", typeof(System.String));
			workTable.Columns.Add("Wert", typeof(System.Int32));
			workTable.Columns.Add("id", typeof(System.Int32));

            //06.09.2010: Fallunterscheidung zur Berechnungsart innerhalb eines Mischwasserbauwerks bzw. RKB:
            KosimInventory.MischwasserbauwerkRow m = KosimProject.inventoryManager.dsKosimInventory.Mischwasserbauwerk
                .Where(w => w.id == ssd.IDBasiselement).SingleOrDefault();

            // SingleOrDefault gives null when the id is absent and throws if it matches more than
            // one row; looking the same id up in both tables tells which kind of structure this
            // is.
            KosimInventory.RegenwasserbehandlungRow r = KosimProject.inventoryManager.dsKosimInventory.Regenwasserbehandlung
                .Where(w => w.id == ssd.IDBasiselement).SingleOrDefault();

            //SB-Abmessungen können nicht bei den Standartstoffparametern ermittelt werden:
            this.btnAbsetzwirkungBerechnenA102.Visible = false;

            //Bei einem SB in RKB
            if (r != null && ssd.Typ != TypStoffparameterSonderbauwerkKind.Mindestkonzentration) //06.09.2010 --> Nur Standardvorgabe ist möglich
            {
                // For a structure in Regenwasserbehandlung the button shows only when the overflow
                // type is an RKB. Mindestkonzentration sets take only the standard value.
                this.btnAbsetzwirkungBerechnenA102.Visible = Regenwasserbehandlung.IsRKB(r.TypUeberlauf);
            }
            else if (m != null)
            {
                //Mischwasserschacht mit Abscheider oder Fangschutzrinne
                if (m.mischwasserbauwerktyp == 0 || m.mischwasserbauwerktyp == 1)
                {
                    if (ssd.Typ != TypStoffparameterSonderbauwerkKind.Mindestkonzentration) //06.09.2010 --> Nur Standardvorgabe ist möglicht
                    {
                        this.btnAbsetzwirkungBerechnenA102.Visible = true;
                    }
                }
            }

			// Visibility and enabling are separate: the button starts disabled here and is enabled
			// only when the loop below meets an AFS63 row.
			this.btnAbsetzwirkungBerechnenA102.Enabled = false;

			//ID des verknüpften Stoffparametersatzes ermitteln:
			int typNummer = (int)this.ssd.Typ;

			string strSort = "";
			// Selects the row of this structure whose typk equals the enum value of the set kind;
			// with several matches only the first is used below.
			string filter = "IDObjekt= "+ this.ssd.IDBasiselement.ToString() + " AND typk=" + typNummer.ToString();
			DataView viewSbw = new DataView(KosimProject.inventoryManager.dsKosimInventory.StoffparameterSBW, filter, strSort, DataViewRowState.CurrentRows);

            if (viewSbw.Count == 0)
            {
                //Stoffparameterdatensatz der verlangten Art anlegen; viewSbw enthält ihn danach,
                //und das Formular fährt fort wie bei einem vorhandenen Satz:
                StoffparameterSBW.Create(ref KosimProject.inventoryManager,
                    ssd.IDBasiselement,
                    ssd.Typ,
                    KosimObjekt.Objekttyp.KNOTEN); //Objekttyp wird nicht herangezogen
            }

            if (viewSbw.Count > 0)
            {
                this.IDStoffparameterSonderbauwerk = (int)viewSbw[0]["id"];
                filter = "IDStoffparameterSonderbauwerk = " + this.IDStoffparameterSonderbauwerk.ToString();
                strSort = "idStoffgroesse";

                // Element rows of the set, sorted by idStoffgroesse so the grid lists substances
                // in id order.
                DataView viewSbwe = new DataView(KosimProject.inventoryManager.dsKosimInventory.StoffparameterSBWElement, filter, strSort, DataViewRowState.CurrentRows);

                this.tableSSD.AllowAddNew = true;
                foreach (DataRowView drv in viewSbwe)
                {
                    int idStoffgr = (int)drv["idStoffgroesse"];
                    // The display name is both shown in column 0 and compared with the AFS63
                    // resource string, here and when the A102 result is written back.
                    string bezeichnung = Stoffgroessen.GetBezeichnung(ref KosimProject.inventoryManager, idStoffgr);

                    //Für A102 relevant AFS63:
                    if (bezeichnung == Properties.Resources.SgAFS63) { this.btnAbsetzwirkungBerechnenA102.Enabled = true; }

                    // Values follow the column order: name, value, Stoffgroesse id.
                    this.workTable.Rows.Add(new object[] { bezeichnung, (double)drv["Wert"], idStoffgr });
                }

                this.tableSSD.DataSource = this.workTable;
                // With AllowAddNew off after binding, the user can change values of the loaded
                // substances but not add rows.
                this.tableSSD.AllowAddNew = false;

            }           
 
			// Attached once the grid shows the set's values, so the 0..100 clamp applies to them.
			this.tableSSD.BeforeColUpdate += new C1.Win.C1TrueDBGrid.BeforeColUpdateEventHandler(this.tableSSD_BeforeColUpdate);
			
			// Spalten konfigurieren
			string titel;
			string sX;
			string sY;
			
			// Caption depends only on ssd.Typ; an unknown kind falls back to "X", "Y" and an empty
			// title.
			this.Caption(out titel, out sX, out sY);
			
			// --- Titel ---
			this.Text = titel;
			
			// --- sx ---
			C1.Win.C1TrueDBGrid.C1DataColumn c0 = tableSSD.Columns[0];
			c0.Caption = sX;
			c0.DefaultValue = "";
			c0.SortDirection = C1.Win.C1TrueDBGrid.SortDirEnum.None;
			
			C1.Win.C1TrueDBGrid.C1DisplayColumn dc = tableSSD.Splits[0].DisplayColumns[0];
			dc.Width = 75;
			// Column 0 is locked so substance names cannot be edited; only column 1 takes input.
			dc.Locked = true;
			
			// --- sy ---
			C1.Win.C1TrueDBGrid.C1DataColumn c1 = tableSSD.Columns[1];
			c1.Caption = sY;
			c1.DefaultValue = "100";
			// New values default to 100, and the ##0 mask limits input to a whole number of at
			// most three digits, in line with the 0..100 clamp in tableSSD_BeforeColUpdate.
			c1.EditMask = "##0";
			c1.SortDirection = C1.Win.C1TrueDBGrid.SortDirEnum.None;
			
			C1.Win.C1TrueDBGrid.C1DisplayColumn dc1 = tableSSD.Splits[0].DisplayColumns[1];
			dc1.Width = 145;
			
			// --- id (SbwElement) ---
			tableSSD.Splits[0].DisplayColumns[2].Visible = false;
			
			// Fenstergröße und -position merken:
			this.windowState = new PersistWindowState();
			this.windowState.Parent = this;
			this.windowState.Sizesable = false;
			this.windowState.RegistryPath = @"Software\Evdania GmbH\KOSIM\Stoffparameter";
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStoffparameterSonderbauwerk));
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.tableSSD = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.btnAbsetzwirkungBerechnenA102 = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.tableSSD)).BeginInit();
			this.SuspendLayout();
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// tableSSD
			// 
			resources.ApplyResources(this.tableSSD, "tableSSD");
			this.tableSSD.Images.Add(((System.Drawing.Image)(resources.GetObject("tableSSD.Images"))));
			this.tableSSD.Name = "tableSSD";
			this.tableSSD.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.tableSSD.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.tableSSD.PreviewInfo.ZoomFactor = 75;
			this.tableSSD.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
			this.tableSSD.PrintInfo.MeasurementPrinterName = null;
			this.tableSSD.UseCompatibleTextRendering = false;
			this.tableSSD.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.tableSSD_HelpRequested);
			this.tableSSD.PropBag = resources.GetString("tableSSD.PropBag");
			// 
			// btnAbsetzwirkungBerechnenA102
			// 
			resources.ApplyResources(this.btnAbsetzwirkungBerechnenA102, "btnAbsetzwirkungBerechnenA102");
			this.btnAbsetzwirkungBerechnenA102.Name = "btnAbsetzwirkungBerechnenA102";
			this.btnAbsetzwirkungBerechnenA102.Click += new System.EventHandler(this.btnAbsetzwirkungBerechnenA102_Click);
			// 
			// FormStoffparameterSonderbauwerk
			// 
			resources.ApplyResources(this, "$this");
            this.Controls.Add(this.btnAbsetzwirkungBerechnenA102);
			this.Controls.Add(this.tableSSD);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOk);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
            this.Name = "FormStoffparameterSonderbauwerk";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormStoffparameterSonderbauwerk_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.tableSSD)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		#region Event Handler
		/// <summary>
		/// Writes every grid row back, keyed by the set id and the Stoffgroesse id, then closes;
		/// Cancel closes without writing, though a set created in the constructor stays in the
		/// inventory.
		/// </summary>
		private void btnOk_Click(object sender, System.EventArgs e)
		{
			// --- Werte schreiben ---
			foreach(DataRow dr in workTable.Rows)
			{
				int idStoffgr = (int)dr["id"];
				int wert = (int)dr["Wert"];
				StoffparameterSBWElement.Update(ref KosimProject.inventoryManager, this.IDStoffparameterSonderbauwerk, idStoffgr, wert);
			}
			
			// Reached only while btnOk is enabled, so FormClosing lets this close through.
			this.Close();
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void btnHelp_Click(object sender, System.EventArgs e)
		{
			KosimHelp.ShowTopic(KosimHelpID.Stoffparam_Sonderbauwerke);
		}

		/// <summary>
		/// Überprüft den Wert in Spalte 1
		/// </summary>
		/// <remarks>
		/// 	created	27.10.2005 08:56
		/// </remarks>
		private void tableSSD_BeforeColUpdate(object sender, C1.Win.C1TrueDBGrid.BeforeColUpdateEventArgs e)
		{
			// Runs before a grid edit is committed. Example: 150 becomes 100, -5 becomes 0, and
			// text that cannot be converted to a number becomes 0 through the catch.
			try
			{
				double wert = Convert.ToDouble(e.Column.DataColumn.Value);
				
				if( wert < 0.0d )
				{
					e.Column.DataColumn.Value = 0.0d;
				}
				else if( wert > 100.0d )
				{
					e.Column.DataColumn.Value = 100.0d;
				}
			}
			catch(Exception ex)
			{
				string message = ex.Message;
				e.Column.DataColumn.Value = 0.0d;
			}
		}
		
		/// <summary>
		/// Fills the window title and the two visible column headings from the set kind; the unit
		/// is Prozent for Abbauleistung and Absetzwirkung and MilligrammProLiter for
		/// Mindestkonzentration.
		/// </summary>
		private void Caption(out string Titel, out string X, out string Y)
		{
			switch (this.ssd.Typ)
			{
				case TypStoffparameterSonderbauwerkKind.Abbauleistung:
					// The empty second argument leaves the substance heading with a trailing
					// space.
					X = string.Format("{0} {1}", rm.GetString("Stoffgroesse"), "");
					Y = string.Format("{0} {1}", rm.GetString("Abbauleistung"), rm.GetString("Prozent"));
					Titel = rm.GetString("Abbauleistung");
					break;
				case TypStoffparameterSonderbauwerkKind.Mindestkonzentration:
					X = string.Format("{0} {1}", rm.GetString("Stoffgroesse"), "");
					Y = string.Format("{0} {1}", rm.GetString("Mindestkonzentration"), rm.GetString("MilligrammProLiter"));
					Titel = rm.GetString("Mindestkonzentration");
					break;
				case TypStoffparameterSonderbauwerkKind.Absetzwirkung:
					X = string.Format("{0} {1}", rm.GetString("Stoffgroesse"), "");
					Y = string.Format("{0} {1}", rm.GetString("Absetzwirkung"), rm.GetString("Prozent"));
					Titel = rm.GetString("Absetzwirkung");
					break;
				default:
					X = "X";
					Y = "Y";
					Titel = "";
					break;
			}
		}

		private void tableSSD_HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			KosimHelp.ShowTopic(KosimHelpID.Stoffparam_Sonderbauwerke);
		}

		#endregion

		#region A102-------------------------------------------------------------------------------------------------
		/// <summary>
		/// Refreshes the process data, checks the structure's dimensions, then starts the
		/// calculation; each failing step shows a message and stops there.
		/// </summary>
		private void btnAbsetzwirkungBerechnenA102_Click(object sender, EventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				ProcessManager.UpdateDaten(KosimProject.inventoryManager.dsKosimInventory);

			}
			catch (Exception ex)
			{
				MessageBox.Show(this, ex.Message,
					Properties.Resources.Fehler,
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
				// No calculation starts if the data update fails; the finally block still restores
				// the cursor.
				return;
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			if (!CheckBauwerkBerechnungMöglich()) return;

			try
			{
				// AbsetwirkungBerechnen only starts the worker and returns, so this wait cursor
				// covers the start, not the calculation itself.
				using (new Misc.CustomControls.WaitCursorHelper()) 
				{
					// Aufruf mit Norm (ö. Kanalisation)
					AbsetwirkungBerechnen(Norm.OKanalisation);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show( ex.Message  );
			}
		}
		
		/// <summary>
		/// Method that starts a simulation calculation which is handled in a separate thread.
		/// This method and all methods/procedures called are running in the GUI thread.
		/// </summary>
		public void AbsetwirkungBerechnen(Norm norm)
		{
			// With a demo licence only a notice is shown; otherwise the project must pass the
			// global Nachweis check, and if it fails nothing further happens.
			if(!Licence.LizenzManager.Instance.IsDemo)
			{
				// On success the three buttons are disabled, which also blocks closing until
				// BerechnungBeendet, and the calculation runs on a thread-pool thread through the
				// delegate's BeginInvoke.
				if(MainForm.App.GetCurrentKosimProject().CheckGlobal(true, CheckKind.Nachweis, false))
				{
					//--- Nach dem Aufruf der Simulation alle Parameter wie Laden deaktivieren: ---
					this.btnCancel.Enabled = this.btnOk.Enabled = this.btnAbsetzwirkungBerechnenA102.Enabled = false;
					
					//--- A102 aufrufen ---
					new SimulierenDelegate(BerechnungAbsetzwirkung).BeginInvoke(norm, null, null);
				}
			}
			else
				MessageBox.Show(general.DemoBemessung,
					general.HinweisZurDemoversion,
					MessageBoxButtons.OK);
		}

		/// <summary>
		/// Thread methode that calls the simulation procedure.
		/// </summary>
		private void BerechnungAbsetzwirkung(Norm norm)
		{
			// Runs off the GUI thread, so every access to the grid's table or to controls goes
			// through Invoke.
			try
			{
				//--- Neuen Simulationsmanager ---
				this.simulationManager = new SimulationManager(ref KosimProject.inventoryManager);
				
				// Memory selects the XML produced by WriteXML as simulation input; the check below
				// picks the file read or the XML read to match.
				this.simulationManager.Memory = true;
				this.simulationManager.Filename = KosimProject.inventoryManager.Filename;

				this.simulationManager.Extension();

				this.simulationManager.Ausgabetyp = Evdania.Mofa.Data.Simulation.TypAusgabeKind.Standard;
				this.simulationManager.Simulationstyp = Evdania.Mofa.Data.Simulation.SimulationstypKind.Standard;
				this.simulationManager.Simulationsmodus = Evdania.Mofa.Data.Simulation.SimulationsmodusKind.Stufen;
				this.simulationManager.WriteXML();

				// Prepare, Read, the surface-loading calculation and Shutdown are called on
				// KosimSimulation in this order.
				Evdania.Kosim.Data.Simulation.KosimSimulation.Prepare(0, "kosimptc.config", this.simulationManager.Filename);
				if (!this.simulationManager.Memory)
				{	//--- In Datei ---
					Evdania.Kosim.Data.Simulation.KosimSimulation.Read(0, this.simulationManager.Filename);
				}
				else
				{	//--- Via XML ---
					Evdania.Kosim.Data.Simulation.KosimSimulation.Read(1, this.simulationManager.XML);
				}

				//--- A102: ---
				double vbol = KosimSimulation.BerechneOberflaecheBeschickung(0, this.ssd.IDBasiselement);
				// Settling efficiency in percent from the surface loading vbol: vbol 0 gives 66.7;
				// vbol 5 gives 0.667*e^(-0.6395)*100 ≈ 35.2, stored as 35; vbol 9.9 gives about
				// 18.8.
				double absetzwirkung = 0.667 * Math.Exp(-0.1279*vbol) * 100;

				// The engine is shut down before the result is used, so both branches below only
				// touch the form.
				KosimSimulation.Shutdown();
				
				// Only a loading below 10 yields a value; otherwise a message shows vbol rounded
				// to two places and the AFS63 value stays unchanged.
				if (vbol < 10.0)
				{
					//--- Wert mit Eintrag vergleichen und in workTable schreiben: ---
					this.Invoke((MethodInvoker)(() =>
					{
						foreach (DataRow dr in workTable.Rows)
						{
							if ((string)dr["Stoffgroesse"] == Properties.Resources.SgAFS63)
							{
								// Only the AFS63 row changes; the rounded value goes into the
								// Int32 Wert column and is saved only if OK is pressed later.
								dr["Wert"] = Math.Round(absetzwirkung, 0);
							}
						}
					}));
				}
				else
				{
					//--- Meldung: ---
					string msg;
					msg = string.Format(Properties.Resources.OberflaechenbeschickungGroesser10, Math.Round(vbol, 2), Environment.NewLine);
					
					this.Invoke((MethodInvoker)(() =>
						{
							//--- Text anzeigen: ---
							MessageBox.Show(this, msg,
								 Properties.Resources.Fehler,
								 MessageBoxButtons.OK,
								 MessageBoxIcon.Error);
						}));

				}
				
				//--- WinForm-Aufrufe in GUI-Thread ausführen: ---
				BerechnungBeendetDelegate b = new BerechnungBeendetDelegate(BerechnungBeendet);
				// Re-enables the buttons on the GUI thread on the normal path; the catch does the
				// same, so a failure does not leave the form unable to close.
				this.Invoke(b);
			}
			catch (Exception ex)
			{	//--- Alles ok? ---
				// This message box is shown from the worker thread, with the application's start
				// folder as its title.
				MessageBox.Show(ex.Message, Application.StartupPath, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.Invoke(new BerechnungBeendetDelegate(BerechnungBeendet));
			}
		}

		/// <summary>
		/// The only place that re-enables the buttons after a calculation, which also lifts the
		/// close block in FormClosing.
		/// </summary>
		private void BerechnungBeendet()
		{
			//--- Schaltflächen wieder freigeben: ---
			this.btnCancel.Enabled = this.btnOk.Enabled = this.btnAbsetzwirkungBerechnenA102.Enabled = true;
		}
		
		/// <summary>
		/// While btnOk is disabled a calculation is running; keeping the form open gives the
		/// worker's Invoke calls a live target.
		/// </summary>
		private void FormStoffparameterSonderbauwerk_FormClosing(object sender, FormClosingEventArgs e)
		{
			//--- Schließen zunächst unterbinden, da StoffparametersonderbauwerkElement nun erst möglich ist: ---
			if (btnOk.Enabled == false)
				e.Cancel = true;
		}

		/// <summary>
		/// Tests that have to be passed before BBV or BOB can be applied to a manhole or a channel
		/// </summary>
		private bool CheckBauwerkBerechnungMöglich()
		{
			//06.09.2010: Erweiterung um RKB:
			KosimInventory.MischwasserbauwerkRow m = KosimProject.inventoryManager.dsKosimInventory.Mischwasserbauwerk.Where(w => w.id == this.ssd.IDBasiselement).SingleOrDefault();

			// Same lookups as in the constructor; if both rows exist, only the
			// Regenwasserbehandlung checks apply.
			KosimInventory.RegenwasserbehandlungRow r = KosimProject.inventoryManager.dsKosimInventory.Regenwasserbehandlung.Where(w => w.id == this.ssd.IDBasiselement).SingleOrDefault();

			//RKB testen
			if (r != null
				&& this.ssd.Typ != TypStoffparameterSonderbauwerkKind.Mindestkonzentration)
			{
				// Length and breadth must both be positive; zero or negative values stop the
				// calculation with a message.
				if (r.Laenge <= 0 || r.Breite <= 0)
				{
					//--- Parameter Länge oder Parameter Breite dürfen nicht leer sein! ---
					MessageBox.Show(this, Properties.Resources.KeineBerAbsetztwirkungOhneLaengeBreite, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
					
					return false;
				}

				// For an RKB the connected area comes from Aab, while a Mischwasserbauwerk uses
				// Abakum below.
				if (r.Aab <= 0)
				{
					//--- Parameter angeschlossene Flaeche darf nicht leer sein! ---
					MessageBox.Show(this, Properties.Resources.KeineBerAbsetztwirkungOhneAngeschlFlaeche, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);

					return false;
				}

				// Passing both checks accepts the RKB without looking at any Mischwasserbauwerk
				// row.
				return true;
			}


			//MWSandMischSchacht, etc. testen
			if (m != null
				&& ssd.Typ != TypStoffparameterSonderbauwerkKind.Mindestkonzentration)
			{
				bool islänge0OderBreite0 = m.Laenge <= 0 || m.Breite <= 0;

				if (islänge0OderBreite0)
				{
					//--- Parameter Länge oder Parameter Breite dürfen nicht leer sein! ---
					MessageBox.Show(this, Properties.Resources.KeineBerAbsetztwirkungOhneLaengeBreite, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				if (m.Abakum <= 0)
				{
					//--- Parameter angeschlossene Flaeche darf nicht leer sein! ---
					MessageBox.Show(this, Properties.Resources.KeineBerAbsetztwirkungOhneAngeschlFlaeche, Properties.Resources.Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
			}

			// Elements of neither kind, and Mindestkonzentration sets, pass without checks.
			return true;
		}
		#endregion
	}
}
