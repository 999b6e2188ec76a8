/*
 * Builds a single modeless dialog that first configures and then drives a time-step animation of
 * the current database. In setup mode the user picks a node colour definition and an edge colour
 * definition from the colouring configuration, edits their colour tables in two grids, and chooses
 * bars and hydrograph options. The grids read from and save to the database through the query
 * object. OK copies all of this into the settings object and builds an Animation. On success the
 * control tab appears and the setup controls lock, and a timer, a step button and a track bar
 * advance the animation or jump within it while the current time is shown. The settings button or
 * closing the form stops the timer and closes the animation, and FormClosed clears the static
 * instance so that ShowInstance can open a new dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Evdania.Coloring;
using Evdania.Gui.Controls;
using Evdania.Gui.Forms;
using Evdania.Viewer.Core.Coloring;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.ManagerInterface;
using System.Xml;

namespace Evdania.Viewer.Core
{
	/// <summary>
	/// Dialog zum Einstellen und Steuern der Animation.
	/// </summary>
	public class FrmAnimation : FrmBaseWithViewerLogo
	{
		/// <summary>
		/// Node and edge definition nodes from the colouring configuration; they are read only in
		/// the constructor to fill the two combo boxes.
		/// </summary>
		private List<XmlNode> listeKnotenDefinition;
		private List<XmlNode> listeKantenDefinition;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnAbort;
		private System.Windows.Forms.ComboBox cbKnoten;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cbKanten;
		private System.Windows.Forms.CheckBox chkGanglinien;
		private System.Windows.Forms.CheckBox chkLaengsschnitt;

		/// <summary>
		/// Tables bound to gridKnoten and gridKanten. Their identity decides the object type in
		/// ReadEinfaerbungenInTable and UpdateEinfaerbungenFromTable, and OK hands them to the
		/// settings.
		/// </summary>
		private DataTable tableKnoten;                    
		private DataTable tableKanten;
		/// <summary>
		/// Reads a definition's colour conditions into a table and writes an edited table back,
		/// both for the current database.
		/// </summary>
		private EinfaerbungAbfrage abfrage;
		private System.Windows.Forms.NumericUpDown txtGangliniendauer;
		private C1.Win.C1List.C1List lstBalken;
		private System.Windows.Forms.Label lblGangliniendauer;
		/// <summary>
		/// Set once in the constructor. It keeps the longitudinal-profile checkbox disabled in both
		/// modes when no such definition exists.
		/// </summary>
		private bool laengsschnittDefinitionVorhanden;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageKnoten;
		private System.Windows.Forms.TabPage tabPageKanten;
		private System.Windows.Forms.TabPage tabPageBalken;
		private System.Windows.Forms.TabPage tabPageGanglinien;
		private System.Windows.Forms.TabPage tabPageSteuerung;
		private System.Windows.Forms.Button btnEinstellungen;
		private System.Windows.Forms.TextBox txtTimer;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtZeitpunkt;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.Button btnStep;
		private System.Windows.Forms.Button btnPause;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.TextBox txtStatistikKnoten;
		private System.Windows.Forms.Label label5;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid gridKnoten;
		private System.Windows.Forms.Button btnStatistikKnoten;
		private System.Windows.Forms.Button btnAssistentKnoten;
		private System.Windows.Forms.Button btnAssistentKanten;
		private System.Windows.Forms.Button btnStatistikKanten;
		private System.Windows.Forms.TextBox txtStatistikKanten;
		private System.Windows.Forms.Label label6;
		private C1.Win.C1TrueDBGrid.C1TrueDBGrid gridKanten;
		private C1.Win.C1SuperTooltip.C1SuperTooltip c1SuperTooltip1;
		private System.Windows.Forms.Button btnHelp;
		private System.Windows.Forms.Button btnSaveKnoten;
		private System.Windows.Forms.Button btnSaveKanten;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Enabled state of the assistant buttons at the moment runtime mode began, restored when
		/// setup mode returns.
		/// </summary>
		private bool saveAssistentKanten;
		private bool saveAssistentKnoten;
		/// <summary>
		/// Stays null until the first successful OK. The Step, Reset, timer and track bar handlers
		/// use it without a null check, which relies on the control tab being shown only after it
		/// is built.
		/// </summary>
		private Animation animation;

		/// <summary>
		/// The one open dialog, or null when none is open.
		/// </summary>
		private static FrmAnimation instance;
	    
        /// <summary>
        /// Öffnet den Dialog auf dem Bildschirm. Die Methode kümmert sich auch darum, dass der 
        /// geöffnete Dialog in den Vordergrund gelangt, wenn er bereits existiert.
        /// </summary>
        public static void ShowInstance()
        {
            // Only one dialog exists at a time; instance is cleared again in FormClosed so a later
            // call opens a fresh dialog.
            if (instance == null)
            {
                // Animation needs a configuration and refuses to run while a result function is
                // set on the database; in either case nothing is created.
                if (ViewerManager.Manager.AktuelleDatenbank.CurrentMode.Config == null)
                {
                    MessageBox.Show(Properties.Resources.KeineKonfiguration);
                    return;
                }

                // A non-empty result function on the database blocks the animation, and the dialog
                // is not created.
                if (!string.IsNullOrEmpty(ViewerManager.Manager.AktuelleDatenbank.ResultFunction))
                {
                    MessageBox.Show(Properties.Resources.KeineLaufendeAusgabe);
                    return;
                }

                // Assigned before Show, so a second call made during showing activates this dialog
                // instead of creating another.
                instance = new FrmAnimation();
                instance.Show();
            }
            else
            {
                instance.Activate();
            }
        }
        
        /// <summary>
        /// Private so that ShowInstance is the only way to create the dialog; index 0 of both combo
        /// boxes is an empty item with no XML, which every handler treats as "no colouring".
        /// </summary>
        private FrmAnimation()
		{
			//
			// Erforderlich für Windows Form-Designer-Unterstützung
			//
			InitializeComponent();

            this.listeKnotenDefinition = NetzEinfaerben.GetListeKnotendefinition();
            this.listeKantenDefinition = NetzEinfaerben.GetListeKantendefinition();

            this.cbKnoten.Items.Add(new Animation.EinfaerbenItem("", null));
            foreach (XmlNode xmlNode in listeKnotenDefinition)
            {
                // Only definitions with a non-empty Animation child are offered; the child's
                // DisplayName wins over the definition's own.
                XmlNode animationsNode = xmlNode.SelectSingleNode("Animation");
                if (animationsNode != null && animationsNode.FirstChild != null)
                {
                    string displayName;
                    XmlNode displayNameNode = animationsNode.SelectSingleNode("@DisplayName");
                    if (displayNameNode != null)
                       displayName = displayNameNode.Value;
                    else
                        displayName = xmlNode.SelectSingleNode("@DisplayName").Value;
                    this.cbKnoten.Items.Add(new Animation.EinfaerbenItem(displayName, xmlNode));
                }
            }

            // Same filtering and display-name rule as for nodes, with its own empty first entry.
            this.cbKanten.Items.Add(new Animation.EinfaerbenItem("", null));
            foreach (XmlNode xmlNode in listeKantenDefinition)
            {
                XmlNode animationsNode = xmlNode.SelectSingleNode("Animation");
                if (animationsNode != null && animationsNode.FirstChild != null)
            	{
            		string displayName;
            		XmlNode displayNameNode = animationsNode.SelectSingleNode("@DisplayName");
            		if (displayNameNode != null)
            			displayName = displayNameNode.Value;
            		else
            			displayName = xmlNode.SelectSingleNode("@DisplayName").Value;
                    this.cbKanten.Items.Add(new Animation.EinfaerbenItem(displayName, xmlNode));
            	}
            }

            // Starts as an empty settings object; btnOK_Click fills it before each start.
            this.Einstellungen = new AnimationEinstellungen();

            // Must exist before the combo boxes are preselected below, because their handlers read
            // colourings through it.
            this.abfrage = new ViewerEinfaerbungAbfrage(ViewerManager.Manager.AktuelleDatenbank);

            // Each grid gets its own fresh table, and the field keeps a reference to it so that
            // the handlers can tell node colours from edge colours.
            this.tableKnoten = this.PrepareGrid(this.gridKnoten);
            this.tableKanten = this.PrepareGrid(this.gridKanten);

            // Preselects the first real definition, which fires SelectedIndexChanged and loads its
            // colour table; this must come after PrepareGrid because the handler uses the tables.
            if (cbKnoten.Items.Count > 1)
                cbKnoten.SelectedIndex = 1;
            if (cbKanten.Items.Count > 1)
                cbKanten.SelectedIndex = 1;

            // Each bar name is added as one list row. btnOK_Click later reads the selected rows
            // back by index from column 0.
            foreach (string item in Animation.GetBalkenliste(ViewerManager.Manager.AktuelleDatenbank))
            {
                this.lstBalken.AddItem(item);
            }

            // Without a longitudinal-profile definition the checkbox stays off and disabled;
            // SetControlStateAnimation keeps it disabled too.
            this.laengsschnittDefinitionVorhanden = Animation.GetLaengsschnittAnimationXmlNode(ViewerManager.Manager.AktuelleDatenbank) != null;
            if (!laengsschnittDefinitionVorhanden)
            {
                this.chkLaengsschnitt.Checked = false;
                this.chkLaengsschnitt.Enabled = false;
            }

            // The control tab is present at design time but is removed here, and StartAnimation
            // adds it back only once an Animation has been built, so its buttons cannot act on a
            // null animation.
            this.tabControl1.TabPages.Remove(this.tabPageSteuerung);
		}

		/// <summary>
		/// Fully controls the state of the dialog regarding the switch between 
		/// animation setup and animation runtime mode.
		/// </summary>
		/// <param name="state"><c>true</c> if runtime mode is switched on,
		/// <c>false</c> if the setup mode should be active.</param>
		private void SetControlStateAnimation(bool state)
		{
			// OK works only in setup mode and the settings button only in runtime mode, so one of
			// the two is always the way back.
			this.btnOK.Enabled = !state;
			this.btnEinstellungen.Enabled = state;

			// adjust enabled state of other controls
			this.cbKanten.Enabled = !state;
			this.cbKnoten.Enabled = !state;
			this.chkGanglinien.Enabled = !state;
			// Even in setup mode the checkbox is enabled only when a longitudinal-profile
			// definition exists.
			this.chkLaengsschnitt.Enabled = !state && this.laengsschnittDefinitionVorhanden;
			this.gridKanten.Enabled = !state;
			this.gridKnoten.Enabled = !state;
			this.lstBalken.Enabled = !state;
			this.txtGangliniendauer.Enabled = !state;
			this.btnSaveKnoten.Enabled = !state;
			this.btnSaveKanten.Enabled = !state;
			if (state)
			{
				// The assistant buttons depend on the selected definition, so their enabled state
				// is remembered here and restored when leaving runtime mode rather than simply
				// re-enabled.
				this.saveAssistentKanten = this.btnAssistentKanten.Enabled;
				this.saveAssistentKnoten = this.btnAssistentKnoten.Enabled;

				this.btnAssistentKanten.Enabled = !state;
				this.btnAssistentKnoten.Enabled = !state;
			}
			else
			{
				this.btnAssistentKanten.Enabled = this.saveAssistentKanten;
				this.btnAssistentKnoten.Enabled = this.saveAssistentKnoten;
			}
		}

		#region Event handlers

		private void btnOK_Click(object sender, EventArgs e)
		{
			// A definition is passed on only if its grid holds at least one row; an empty grid
			// means that object type is not coloured.
			if (this.cbKnoten.SelectedItem != null && this.gridKnoten.RowCount > 0)
				this.Einstellungen.KnotenDefinition = (cbKnoten.SelectedItem as Animation.EinfaerbenItem).XML;
			else
				this.Einstellungen.KnotenDefinition = null;

			if (this.cbKanten.SelectedItem != null && this.gridKanten.RowCount > 0)
				this.Einstellungen.KantenDefinition = (cbKanten.SelectedItem as Animation.EinfaerbenItem).XML;
			else
				this.Einstellungen.KantenDefinition = null;
			
			// The grids' bound tables themselves are assigned, so the animation sees the rows as
			// last edited in the grids.
			this.Einstellungen.TableKnoten = this.tableKnoten;
			this.Einstellungen.TableKanten = this.tableKanten;

			this.Einstellungen.AnimateGanglinien = this.chkGanglinien.Checked;
			this.Einstellungen.AnimateLaengsschnitt = this.chkLaengsschnitt.Checked;
			// Integer division of the up-down value by two before building minutes: 60 gives 30
			// minutes, 61 also gives 30, and 1 gives zero.
			this.Einstellungen.GanglinieDauer = new TimeSpan(0, (int)this.txtGangliniendauer.Value / 2, 0);

			// A new list on every OK, so bars selected for an earlier start do not carry over.
			this.Einstellungen.Balken = new List<string>();
			// SelectedIndices holds the row numbers of the multi-selection, and GetItemText reads
			// column 0 of each row.
			foreach (int itemIndex in this.lstBalken.SelectedIndices)
			{
				this.Einstellungen.Balken.Add(this.lstBalken.GetItemText(itemIndex, 0));
			}
			// Exceptions other than the no-data case leave StartAnimation uncaught. In that case
			// the setup controls stay unlocked, because SetControlStateAnimation is not reached.
			bool success = this.StartAnimation();

			// A failed start leaves the dialog in setup mode; on success the setup controls are
			// locked until btnEinstellungen switches back.
			this.SetControlStateAnimation(success);
		}
		
		private void btnAbort_Click(object sender, EventArgs e)
		{
			// Close raises FormClosing, which stops any running animation, and then FormClosed,
			// which clears the static instance.
			this.DialogResult = DialogResult.Abort;
			this.Close();
		}

		#endregion

		#region Eigenschaften

		public AnimationEinstellungen Einstellungen { get; set; }

		#endregion

		private void chkGanglinien_CheckedChanged(object sender, EventArgs e)
		{
			// The duration field and its label follow the hydrograph checkbox, so a duration can
			// only be edited while hydrographs are animated.
			this.txtGangliniendauer.Enabled = this.chkGanglinien.Checked;
			this.lblGangliniendauer.Enabled = this.chkGanglinien.Checked;
		}

		#region Animation methods

		/// <summary>
		/// Running: only Pause is usable among Start, Step, Pause and Settings, which keeps manual
		/// steps and a settings change from overlapping the timer. Stopped: the opposite. Reset and
		/// the track bar stay usable in both states.
		/// </summary>
		private void RunTimer(bool run)
		{
			this.btnPause.Enabled = run;
			this.btnStart.Enabled = !run;
			this.btnStep.Enabled = !run;
			this.btnEinstellungen.Enabled = !run;
			if (run)
				this.timer1.Start();
			else
				this.timer1.Stop();
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			this.RunTimer(true);
		}

		private void btnStep_Click(object sender, EventArgs e)
		{
			// The result of Step is ignored here. The track bar is advanced anyway, up to its
			// maximum, and the time field is refreshed.
			this.animation.Step();
			this.IncrementTrackbar();
			this.SetZeitpunkt();
		}

		private void btnReset_Click(object sender, EventArgs e)
		{
			// Returns the animation and the track bar to step 0 together, keeping them in line.
			this.animation.Reset();
			this.trackBar1.Value = 0;
			this.SetZeitpunkt();
		}

		private void SetZeitpunkt()
		{
			// Day and month only, without year or seconds; for example 5 March at 14:07 shows as
			// "05.03. 14:07".
			this.txtZeitpunkt.Text = this.animation.AktuellerZeitpunkt.ToString("dd.MM. HH:mm");
		}
		
		private void btnPause_Click(object sender, EventArgs e)
		{
			this.RunTimer(false);
		}

		private void IncrementTrackbar()
		{
			// Step can be pressed past the last step, so the track bar is clamped at its maximum
			// instead of throwing.
			if (this.trackBar1.Value < this.trackBar1.Maximum)
				this.trackBar1.Value += 1;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// Step returns false at the end of the timeline, which stops the timer and re-enables
			// Start and Step.
			if (this.animation.Step())
			{
				// The time field is updated before the track bar, and both only when Step reported
				// progress.
				this.SetZeitpunkt();
				this.IncrementTrackbar();
			}
			else
			{
				this.RunTimer(false);
			}
		}

		private void txtTimer_TextChanged(object sender, EventArgs e)
		{
			int interval;
			// Non-numeric, zero or negative input is ignored and the previous interval stays.
			if (int.TryParse(this.txtTimer.Text, out interval) && interval > 0)
			{
				// Takes effect on the next tick, even while the timer runs.
				this.timer1.Interval = interval;
			}
		}

		private void trackBar1_Scroll(object sender, EventArgs e)
		{
			// Scrubbing jumps the animation straight to the track bar position; trackBar1.Maximum
			// equals MaxAnzahlSteps.
			this.animation.SetzeStep(this.trackBar1.Value);
			this.SetZeitpunkt();
		}

		#endregion

		#region Start Animation

		/// <summary>
		/// Returns false only for AnimationBalkenNoDataException; other exceptions propagate to the
		/// caller after the cursor is reset.
		/// </summary>
		private bool StartAnimation()
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// Building the animation may throw AnimationBalkenNoDataException; the tab and
				// track bar are then left untouched.
				this.animation = new Animation(ViewerManager.Manager.AktuelleDatenbank, this.Einstellungen);
				// The control tab becomes visible only now that animation exists.
				this.tabControl1.TabPages.Add(this.tabPageSteuerung);
				// Writing the text raises txtTimer_TextChanged, which sets the same interval
				// again. The box therefore starts by showing the timer's current interval, 200 ms
				// from the designer.
				this.txtTimer.Text = this.timer1.Interval.ToString();
				// Maximum is set before Value is reset, so the track bar covers exactly the
				// animation's steps, from 0 to MaxAnzahlSteps.
				this.trackBar1.Maximum = this.animation.MaxAnzahlSteps;
				this.trackBar1.Value = 0;
				// The time stays blank until the first step, reset or scroll.
				this.txtZeitpunkt.Text = string.Empty;
				this.tabControl1.SelectTab(this.tabPageSteuerung);
				return true;
			}
			catch (Animation.AnimationBalkenNoDataException)
			{
				MessageBox.Show(Resources.AnimationNoData);
				return false;
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}
		
		/// <summary>
		/// Safe to call before any start, since animation may still be null; called from both the
		/// settings button and FormClosing.
		/// </summary>
		private void StopAnimation()
		{
			// The timer is stopped first, so no tick can step an animation that is being closed.
			this.timer1.Stop();
			if (this.animation != null)
				this.animation.Close();
			// The control tab is hidden again, which hides Start, Step and the track bar.
			this.tabControl1.TabPages.Remove(this.tabPageSteuerung);
		}

		#endregion

		private void btnEinstellungen_Click(object sender, EventArgs e)
		{
			// The setup controls are unlocked first, and then the timer and the animation are
			// stopped. The animation field keeps the closed object until the next successful OK
			// replaces it.
			this.SetControlStateAnimation(false);
			this.StopAnimation();
		}

		private void FrmAnimationEinstellungen_FormClosing(object sender, FormClosingEventArgs e)
		{
			this.StopAnimation();
		}

		private void btnStatistikKnoten_Click(object sender, EventArgs e)
		{
			// Index 0 is the empty entry, for which there is no definition to compute statistics
			// from.
			if (cbKnoten.SelectedIndex > 0)
			{
				XmlNode xmlNode = (cbKnoten.SelectedItem as Animation.EinfaerbenItem).XML;
				// The manager gets the same text box and table that the node tab shows, so it
				// works on the tab's current rows.
				EinfaerbenAssistentManager manager = new EinfaerbenAssistentManager(this.txtStatistikKnoten, this.tableKnoten, xmlNode, ViewerManager.Manager.AktuelleDatenbank.DB);
				manager.ShowStatistik();
			}
		}

		private void cbKnoten_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbKnoten.SelectedIndex > 0)
			{
				XmlNode xmlNode = (cbKnoten.SelectedItem as Animation.EinfaerbenItem).XML;
				// A Statistik child enables both the assistant and the statistics button; without
				// it both are disabled.
				if (xmlNode.SelectSingleNode("Statistik") != null)
					this.btnAssistentKnoten.Enabled = true;
				else
					this.btnAssistentKnoten.Enabled = false;

				this.btnStatistikKnoten.Enabled = this.btnAssistentKnoten.Enabled;

				// Replaces the grid contents with the conditions stored for this definition, and
				// empties the statistics box.
				ReadEinfaerbungenInTable(xmlNode, this.tableKnoten, this.txtStatistikKnoten);

			}
			else
			{
				this.btnAssistentKnoten.Enabled = false;
				this.btnStatistikKnoten.Enabled = false;
				// Choosing the empty entry empties the grid, so OK then passes no node definition,
				// because the row count is zero.
				this.tableKnoten.Clear();
			}
		}

		/// <summary>
		/// Column 0 holds a Color edited with GridColorPicker and painted through FetchCellStyle;
		/// column 3 is locked and hidden.
		/// </summary>
		private DataTable PrepareGrid(C1.Win.C1TrueDBGrid.C1TrueDBGrid grid)
		{
			// Both grids use the same layout. The column indices 0 to 3 below assume the table has
			// at least four columns.
			DataTable table = NetzEinfaerben.CreateTable(false);

			grid.DataSource = table;
			// Rebinding after the DataSource is set builds the grid columns from the table before
			// they are configured by index.
			grid.Rebind(false);

			GridColorPicker colorEditor = new GridColorPicker();
			grid.Columns[0].Editor = colorEditor;

			grid.AllowAddNew = true;
			grid.AllowDelete = true;

			// Enables per-cell styling for column 0, which makes the grid raise FetchCellStyle
			// there.
			grid.Splits[0].DisplayColumns[0].FetchStyle = true;

			grid.Splits[0].DisplayColumns[1].Width = 120;
			grid.Splits[0].DisplayColumns[2].Width = 120;

			C1.Win.C1TrueDBGrid.C1DisplayColumn col = grid.Splits[0].DisplayColumns[3];
			col.Locked = true;
			col.Style.BackColor = Color.LightGray;
			col.Width = 10;
			col.Visible = false;
			return table;
		}

		/// <summary>
		/// Derives the database key for a definition. The mode is fixed, the parameter kind comes
		/// from the declaration text, and the name comes from an attribute. It returns false only
		/// when neither name attribute exists.
		/// </summary>
		private bool GetSelection(XmlNode xmlNode, out string modus, out string internername, out SpecifiedParameter specParam)
		{
			bool hasInterneam = false;

			// Every lookup and save from this dialog uses this mode.
			modus = "BESTAND";

			// A declaration whose first child text contains "@2" is read as a difference. For
			// example, text holding both "@1" and "@2" gives Diff, and text holding only "@1"
			// gives Grenzwerte.
			if (xmlNode.FirstChild.InnerText.Contains("@2"))
				specParam = SpecifiedParameter.Diff;
			else
				specParam = SpecifiedParameter.Grenzwerte;

			// InternerName is preferred; DisplayName is used only when InternerName is absent.
			XmlNode name = xmlNode.SelectSingleNode("@InternerName");
			if (name != null)
			{
				hasInterneam = true;
				internername = name.Value;
			}
			else
			{
				name = xmlNode.SelectSingleNode("@DisplayName");
				if (name != null)
				{
					hasInterneam = true;
					internername = name.Value;
				}
				else
				{
					internername = string.Empty;
				}
			}
			return hasInterneam;
		}

		private void ReadEinfaerbungenInTable(XmlNode xmlNode, DataTable table, TextBox txtStatistik)
		{
			// Rows and the statistics text from the previous definition are removed before
			// loading, so nothing mixes across definitions.
			table.Clear();
			txtStatistik.Clear();

			// Column 1 is required only when "@1" occurs in this text, and column 2 only when "@2"
			// occurs. For example, a declaration with just "@1" makes column 1 required and leaves
			// column 2 optional.
			string declaration = xmlNode.FirstChild.InnerText;
			// Column 1 may only be empty when the declaration has no "@1" placeholder, and column
			// 2 likewise with "@2".
			table.Columns[1].AllowDBNull = !declaration.Contains("@1");
			if (table.Columns.Count >= 2)
				table.Columns[2].AllowDBNull = !declaration.Contains("@2");

			// The object type is chosen by comparing the table reference, so only tableKnoten and
			// tableKanten may be passed here.
			Objecttype ot = table == this.tableKnoten ? Objecttype.Objekt_Knoten : Objecttype.Objekt_Kante;
			SpecifiedParameter specParam;
			string modus, internername;
			if (GetSelection(xmlNode, out modus, out internername, out specParam))
			{
				// Without a name the table simply stays empty after the Clear above.
				this.abfrage.ReadEinfaerbeBedingungen(modus, ot, internername, specParam, table);
			}
		}

		/// Sets the cell's back color to the value in column 0.
		private void grid_FetchCellStyle(object sender, C1.Win.C1TrueDBGrid.FetchCellStyleEventArgs e)
		{
			var grid = sender as C1.Win.C1TrueDBGrid.C1TrueDBGrid;
			if (e.Col == 0)
			{
				// Reads the cell through the grid column, which covers the row still being edited
				// and not yet committed to the table.
				object value = grid.Columns[e.Col].CellValue(e.Row);
				if (value != null && value.ToString().Length > 0)
				{
					// A non-empty value in column 0 is assumed to be a Color; any other type would
					// make this cast throw.
					e.CellStyle.BackColor = (Color)value;
				}
			}
		}
		
		private void grid_AfterColUpdate(object sender, C1.Win.C1TrueDBGrid.ColEventArgs e)
		{
			var grid = sender as C1.Win.C1TrueDBGrid.C1TrueDBGrid;
			// Redraw modified cell
			if (e.ColIndex == 0)
			{
				// Repaints the colour cell right after a new colour is committed, so
				// FetchCellStyle paints the new background.
				grid.Columns[e.ColIndex].RefreshCell();
			}
		}

		private void grid_Error(object sender, C1.Win.C1TrueDBGrid.ErrorEventArgs e)
		{
			// While the focus is on the abort button, grid validation errors are swallowed so the
			// dialog can still close with invalid input.
			if (this.ActiveControl != this.btnAbort)
			{
				// The message is shown and the error is marked handled, which keeps the grid's own
				// error dialog from appearing.
				MessageBox.Show(e.Exception.Message);
				e.Handled = true;
			}
			else
			{
				// Continue is set as well, so the grid proceeds past the invalid input without any
				// message.
				e.Handled = true;
				e.Continue = true;
			}
		}

		private void btnStatistikKanten_Click(object sender, EventArgs e)
		{
			if (cbKanten.SelectedIndex > 0)
			{
				// Same as the node statistics, but uses the edge tab's text box and table.
				XmlNode xmlNode = (cbKanten.SelectedItem as Animation.EinfaerbenItem).XML;
				EinfaerbenAssistentManager manager = new EinfaerbenAssistentManager(this.txtStatistikKanten, this.tableKanten, xmlNode, ViewerManager.Manager.AktuelleDatenbank.DB);
				manager.ShowStatistik();
			}
		}

		private void btnAssistentKanten_Click(object sender, EventArgs e)
		{
			if (cbKanten.SelectedIndex > 0)
			{
				XmlNode xmlNode = (cbKanten.SelectedItem as Animation.EinfaerbenItem).XML;
				// The assistant works on tableKanten in place, so its results appear in the edge
				// grid.
				EinfaerbenAssistentManager manager = new EinfaerbenAssistentManager(this.txtStatistikKanten, this.tableKanten, xmlNode, ViewerManager.Manager.AktuelleDatenbank.DB);
				manager.ShowDialog(true);
			}
		}

		private void cbKanten_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbKanten.SelectedIndex > 0)
			{
				XmlNode xmlNode = (cbKanten.SelectedItem as Animation.EinfaerbenItem).XML;
				if (xmlNode.SelectSingleNode("Statistik") != null)
					this.btnAssistentKanten.Enabled = true;
				else
					this.btnAssistentKanten.Enabled = false;

				this.btnStatistikKanten.Enabled = this.btnAssistentKanten.Enabled;

				this.ReadEinfaerbungenInTable(xmlNode, this.tableKanten, this.txtStatistikKanten);


			}
			else
			{
				this.btnAssistentKanten.Enabled = false;
				this.btnStatistikKanten.Enabled = false;
				this.tableKanten.Clear();
			}

		}

		private void btnAssistentKnoten_Click(object sender, EventArgs e)
		{
			if (cbKnoten.SelectedIndex > 0)
			{
				XmlNode xmlNode = (cbKnoten.SelectedItem as Animation.EinfaerbenItem).XML;
				// Unlike the edge assistant, this one also takes over the dialog's icon.
				var manager = new EinfaerbenAssistentManager(this.txtStatistikKnoten, this.tableKnoten, xmlNode, ViewerManager.Manager.AktuelleDatenbank.DB)
				{
					Icon = this.Icon
				};
				manager.ShowDialog(true);
			}
		}

		/// <summary>
		/// Updates colorings in DB with changes in table.
		/// </summary>
		/// <param name="xmlNode">Definition node in coloring-config.xml.</param>
		/// <param name="table">Contains the coloring.</param>
		private void UpdateEinfaerbungenFromTable(XmlNode xmlNode, DataTable table)
		{
			// Writes the edited table back to the database for the selected definition; nothing is
			// written if GetSelection finds no name.
			Objecttype ot = table == this.tableKnoten ? Objecttype.Objekt_Knoten : Objecttype.Objekt_Kante;
			SpecifiedParameter specParam;
			string modus, internername;
			// Saves the whole table under the same mode, object type and name that
			// ReadEinfaerbungenInTable used to load it.
			if (GetSelection(xmlNode, out modus, out internername, out specParam))
				this.abfrage.UpdateEinfaerbung(modus, ot, internername, specParam, table);
		}

		/// <summary>
		/// Saving is possible only in setup mode, because SetControlStateAnimation disables this
		/// button while the animation runs.
		/// </summary>
		private void btnSaveKnoten_Click(object sender, EventArgs e)
		{
			if (cbKnoten.SelectedIndex > 0)
			{
                XmlNode xmlNode = (cbKnoten.SelectedItem as Animation.EinfaerbenItem).XML;

				this.UpdateEinfaerbungenFromTable(xmlNode, this.tableKnoten);
			}
		}

		private void btnSaveKanten_Click(object sender, EventArgs e)
		{
			if (cbKanten.SelectedIndex > 0)
			{
                XmlNode xmlNode = (cbKanten.SelectedItem as Animation.EinfaerbenItem).XML;
				this.UpdateEinfaerbungenFromTable(xmlNode, this.tableKanten);
			}
		}

		private void FrmAnimation_FormClosed(object sender, FormClosedEventArgs e)
		{
		    // Runs after FormClosing has stopped the animation, so the next ShowInstance call
		    // builds a new dialog with fresh tables.
		    instance = null;
		}

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Opens the help topic for the animation dialog.
            EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.Animation);
        }
		
		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components owns the timer and the tooltip, so they are released with the form.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAnimation));
			this.btnOK = new System.Windows.Forms.Button();
			this.btnAbort = new System.Windows.Forms.Button();
			this.cbKnoten = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cbKanten = new System.Windows.Forms.ComboBox();
			this.chkGanglinien = new System.Windows.Forms.CheckBox();
			this.chkLaengsschnitt = new System.Windows.Forms.CheckBox();
			this.txtGangliniendauer = new System.Windows.Forms.NumericUpDown();
			this.lstBalken = new C1.Win.C1List.C1List();
			this.lblGangliniendauer = new System.Windows.Forms.Label();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageKnoten = new System.Windows.Forms.TabPage();
			this.btnSaveKnoten = new System.Windows.Forms.Button();
			this.btnAssistentKnoten = new System.Windows.Forms.Button();
			this.btnStatistikKnoten = new System.Windows.Forms.Button();
			this.txtStatistikKnoten = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.gridKnoten = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.tabPageKanten = new System.Windows.Forms.TabPage();
			this.btnSaveKanten = new System.Windows.Forms.Button();
			this.btnAssistentKanten = new System.Windows.Forms.Button();
			this.btnStatistikKanten = new System.Windows.Forms.Button();
			this.txtStatistikKanten = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.gridKanten = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
			this.tabPageBalken = new System.Windows.Forms.TabPage();
			this.tabPageGanglinien = new System.Windows.Forms.TabPage();
			this.tabPageSteuerung = new System.Windows.Forms.TabPage();
			this.txtTimer = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtZeitpunkt = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnReset = new System.Windows.Forms.Button();
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.btnStep = new System.Windows.Forms.Button();
			this.btnPause = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnEinstellungen = new System.Windows.Forms.Button();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.c1SuperTooltip1 = new C1.Win.C1SuperTooltip.C1SuperTooltip(this.components);
			this.btnHelp = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.txtGangliniendauer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lstBalken)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPageKnoten.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridKnoten)).BeginInit();
			this.tabPageKanten.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridKanten)).BeginInit();
			this.tabPageBalken.SuspendLayout();
			this.tabPageGanglinien.SuspendLayout();
			this.tabPageSteuerung.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.Name = "btnOK";
			this.c1SuperTooltip1.SetToolTip(this.btnOK, resources.GetString("btnOK.ToolTip"));
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnAbort
			// 
			resources.ApplyResources(this.btnAbort, "btnAbort");
			this.btnAbort.Name = "btnAbort";
			this.c1SuperTooltip1.SetToolTip(this.btnAbort, resources.GetString("btnAbort.ToolTip"));
			this.btnAbort.UseVisualStyleBackColor = true;
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// cbKnoten
			// 
			this.cbKnoten.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbKnoten.FormattingEnabled = true;
			resources.ApplyResources(this.cbKnoten, "cbKnoten");
			this.cbKnoten.Name = "cbKnoten";
			this.c1SuperTooltip1.SetToolTip(this.cbKnoten, resources.GetString("cbKnoten.ToolTip"));
			this.cbKnoten.SelectedIndexChanged += new System.EventHandler(this.cbKnoten_SelectedIndexChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// cbKanten
			// 
			this.cbKanten.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbKanten.FormattingEnabled = true;
			resources.ApplyResources(this.cbKanten, "cbKanten");
			this.cbKanten.Name = "cbKanten";
			this.c1SuperTooltip1.SetToolTip(this.cbKanten, resources.GetString("cbKanten.ToolTip"));
			this.cbKanten.SelectedIndexChanged += new System.EventHandler(this.cbKanten_SelectedIndexChanged);
			// 
			// chkGanglinien
			// 
			resources.ApplyResources(this.chkGanglinien, "chkGanglinien");
			this.chkGanglinien.Checked = true;
			this.chkGanglinien.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkGanglinien.Name = "chkGanglinien";
			this.c1SuperTooltip1.SetToolTip(this.chkGanglinien, resources.GetString("chkGanglinien.ToolTip"));
			this.chkGanglinien.UseVisualStyleBackColor = true;
			this.chkGanglinien.CheckedChanged += new System.EventHandler(this.chkGanglinien_CheckedChanged);
			// 
			// chkLaengsschnitt
			// 
			resources.ApplyResources(this.chkLaengsschnitt, "chkLaengsschnitt");
			this.chkLaengsschnitt.Checked = true;
			this.chkLaengsschnitt.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkLaengsschnitt.Name = "chkLaengsschnitt";
			this.c1SuperTooltip1.SetToolTip(this.chkLaengsschnitt, resources.GetString("chkLaengsschnitt.ToolTip"));
			this.chkLaengsschnitt.UseVisualStyleBackColor = true;
			// 
			// txtGangliniendauer
			// 
			this.txtGangliniendauer.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
			resources.ApplyResources(this.txtGangliniendauer, "txtGangliniendauer");
			this.txtGangliniendauer.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
			this.txtGangliniendauer.Name = "txtGangliniendauer";
			this.c1SuperTooltip1.SetToolTip(this.txtGangliniendauer, resources.GetString("txtGangliniendauer.ToolTip"));
			this.txtGangliniendauer.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
			// 
			// lstBalken
			// 
			this.lstBalken.AllowColMove = false;
			this.lstBalken.AllowSort = false;
			resources.ApplyResources(this.lstBalken, "lstBalken");
			this.lstBalken.ColumnHeaders = false;
			this.lstBalken.DataMode = C1.Win.C1List.DataModeEnum.AddItem;
			this.lstBalken.DeadAreaBackColor = System.Drawing.SystemColors.ControlDark;
			this.lstBalken.ExtendRightColumn = true;
			this.lstBalken.Images.Add(((System.Drawing.Image)(resources.GetObject("lstBalken.Images"))));
			this.lstBalken.MatchEntryTimeout = ((long)(2000));
			this.lstBalken.Name = "lstBalken";
			// 
			// 
			// 
			this.lstBalken.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.lstBalken.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.lstBalken.PreviewInfo.ZoomFactor = 75;
			this.lstBalken.RowSubDividerColor = System.Drawing.Color.DarkGray;
			this.lstBalken.SelectionMode = C1.Win.C1List.SelectionModeEnum.MultiExtended;
			this.c1SuperTooltip1.SetToolTip(this.lstBalken, resources.GetString("lstBalken.ToolTip"));
			this.lstBalken.PropBag = resources.GetString("lstBalken.PropBag");
			// 
			// lblGangliniendauer
			// 
			resources.ApplyResources(this.lblGangliniendauer, "lblGangliniendauer");
			this.lblGangliniendauer.Name = "lblGangliniendauer";
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPageKnoten);
			this.tabControl1.Controls.Add(this.tabPageKanten);
			this.tabControl1.Controls.Add(this.tabPageBalken);
			this.tabControl1.Controls.Add(this.tabPageGanglinien);
			this.tabControl1.Controls.Add(this.tabPageSteuerung);
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			// 
			// tabPageKnoten
			// 
			this.tabPageKnoten.Controls.Add(this.btnSaveKnoten);
			this.tabPageKnoten.Controls.Add(this.btnAssistentKnoten);
			this.tabPageKnoten.Controls.Add(this.btnStatistikKnoten);
			this.tabPageKnoten.Controls.Add(this.txtStatistikKnoten);
			this.tabPageKnoten.Controls.Add(this.label5);
			this.tabPageKnoten.Controls.Add(this.gridKnoten);
			this.tabPageKnoten.Controls.Add(this.cbKnoten);
			this.tabPageKnoten.Controls.Add(this.label1);
			resources.ApplyResources(this.tabPageKnoten, "tabPageKnoten");
			this.tabPageKnoten.Name = "tabPageKnoten";
			this.tabPageKnoten.UseVisualStyleBackColor = true;
			// 
			// btnSaveKnoten
			// 
			resources.ApplyResources(this.btnSaveKnoten, "btnSaveKnoten");
			this.btnSaveKnoten.Name = "btnSaveKnoten";
			this.c1SuperTooltip1.SetToolTip(this.btnSaveKnoten, resources.GetString("btnSaveKnoten.ToolTip"));
			this.btnSaveKnoten.UseVisualStyleBackColor = true;
			this.btnSaveKnoten.Click += new System.EventHandler(this.btnSaveKnoten_Click);
			// 
			// btnAssistentKnoten
			// 
			resources.ApplyResources(this.btnAssistentKnoten, "btnAssistentKnoten");
			this.btnAssistentKnoten.Name = "btnAssistentKnoten";
			this.c1SuperTooltip1.SetToolTip(this.btnAssistentKnoten, resources.GetString("btnAssistentKnoten.ToolTip"));
			this.btnAssistentKnoten.UseVisualStyleBackColor = true;
			this.btnAssistentKnoten.Click += new System.EventHandler(this.btnAssistentKnoten_Click);
			// 
			// btnStatistikKnoten
			// 
			resources.ApplyResources(this.btnStatistikKnoten, "btnStatistikKnoten");
			this.btnStatistikKnoten.Name = "btnStatistikKnoten";
			this.c1SuperTooltip1.SetToolTip(this.btnStatistikKnoten, resources.GetString("btnStatistikKnoten.ToolTip"));
			this.btnStatistikKnoten.UseVisualStyleBackColor = true;
			this.btnStatistikKnoten.Click += new System.EventHandler(this.btnStatistikKnoten_Click);
			// 
			// txtStatistikKnoten
			// 
			resources.ApplyResources(this.txtStatistikKnoten, "txtStatistikKnoten");
			this.txtStatistikKnoten.Name = "txtStatistikKnoten";
			this.txtStatistikKnoten.ReadOnly = true;
			this.c1SuperTooltip1.SetToolTip(this.txtStatistikKnoten, resources.GetString("txtStatistikKnoten.ToolTip"));
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// gridKnoten
			// 
			resources.ApplyResources(this.gridKnoten, "gridKnoten");
			this.gridKnoten.Images.Add(((System.Drawing.Image)(resources.GetObject("gridKnoten.Images"))));
			this.gridKnoten.Name = "gridKnoten";
			// 
			// 
			// 
			this.gridKnoten.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.gridKnoten.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.gridKnoten.PreviewInfo.ZoomFactor = 75;
			this.gridKnoten.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.SelectedPrinter;
			this.gridKnoten.PrintInfo.MeasurementPrinterName = null;
			this.gridKnoten.UseCompatibleTextRendering = false;
			this.gridKnoten.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(this.grid_AfterColUpdate);
			this.gridKnoten.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.grid_FetchCellStyle);
			this.gridKnoten.Error += new C1.Win.C1TrueDBGrid.ErrorEventHandler(this.grid_Error);
			this.gridKnoten.PropBag = resources.GetString("gridKnoten.PropBag");
			// 
			// tabPageKanten
			// 
			this.tabPageKanten.Controls.Add(this.btnSaveKanten);
			this.tabPageKanten.Controls.Add(this.btnAssistentKanten);
			this.tabPageKanten.Controls.Add(this.btnStatistikKanten);
			this.tabPageKanten.Controls.Add(this.txtStatistikKanten);
			this.tabPageKanten.Controls.Add(this.label6);
			this.tabPageKanten.Controls.Add(this.gridKanten);
			this.tabPageKanten.Controls.Add(this.cbKanten);
			this.tabPageKanten.Controls.Add(this.label2);
			resources.ApplyResources(this.tabPageKanten, "tabPageKanten");
			this.tabPageKanten.Name = "tabPageKanten";
			this.tabPageKanten.UseVisualStyleBackColor = true;
			// 
			// btnSaveKanten
			// 
			resources.ApplyResources(this.btnSaveKanten, "btnSaveKanten");
			this.btnSaveKanten.Name = "btnSaveKanten";
			this.c1SuperTooltip1.SetToolTip(this.btnSaveKanten, resources.GetString("btnSaveKanten.ToolTip"));
			this.btnSaveKanten.UseVisualStyleBackColor = true;
			this.btnSaveKanten.Click += new System.EventHandler(this.btnSaveKanten_Click);
			// 
			// btnAssistentKanten
			// 
			resources.ApplyResources(this.btnAssistentKanten, "btnAssistentKanten");
			this.btnAssistentKanten.Name = "btnAssistentKanten";
			this.c1SuperTooltip1.SetToolTip(this.btnAssistentKanten, resources.GetString("btnAssistentKanten.ToolTip"));
			this.btnAssistentKanten.UseVisualStyleBackColor = true;
			this.btnAssistentKanten.Click += new System.EventHandler(this.btnAssistentKanten_Click);
			// 
			// btnStatistikKanten
			// 
			resources.ApplyResources(this.btnStatistikKanten, "btnStatistikKanten");
			this.btnStatistikKanten.Name = "btnStatistikKanten";
			this.c1SuperTooltip1.SetToolTip(this.btnStatistikKanten, resources.GetString("btnStatistikKanten.ToolTip"));
			this.btnStatistikKanten.UseVisualStyleBackColor = true;
			this.btnStatistikKanten.Click += new System.EventHandler(this.btnStatistikKanten_Click);
			// 
			// txtStatistikKanten
			// 
			resources.ApplyResources(this.txtStatistikKanten, "txtStatistikKanten");
			this.txtStatistikKanten.Name = "txtStatistikKanten";
			this.txtStatistikKanten.ReadOnly = true;
			this.c1SuperTooltip1.SetToolTip(this.txtStatistikKanten, resources.GetString("txtStatistikKanten.ToolTip"));
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// gridKanten
			// 
			resources.ApplyResources(this.gridKanten, "gridKanten");
			this.gridKanten.Images.Add(((System.Drawing.Image)(resources.GetObject("gridKanten.Images"))));
			this.gridKanten.Name = "gridKanten";
			// 
			// 
			// 
			this.gridKanten.PreviewInfo.Location = new System.Drawing.Point(0, 0);
			this.gridKanten.PreviewInfo.Size = new System.Drawing.Size(0, 0);
			this.gridKanten.PreviewInfo.ZoomFactor = 75;
			this.gridKanten.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.SelectedPrinter;
			this.gridKanten.PrintInfo.MeasurementPrinterName = null;
			this.gridKanten.UseCompatibleTextRendering = false;
			this.gridKanten.AfterColUpdate += new C1.Win.C1TrueDBGrid.ColEventHandler(this.grid_AfterColUpdate);
			this.gridKanten.FetchCellStyle += new C1.Win.C1TrueDBGrid.FetchCellStyleEventHandler(this.grid_FetchCellStyle);
			this.gridKanten.Error += new C1.Win.C1TrueDBGrid.ErrorEventHandler(this.grid_Error);
			this.gridKanten.PropBag = resources.GetString("gridKanten.PropBag");
			// 
			// tabPageBalken
			// 
			this.tabPageBalken.Controls.Add(this.lstBalken);
			resources.ApplyResources(this.tabPageBalken, "tabPageBalken");
			this.tabPageBalken.Name = "tabPageBalken";
			this.tabPageBalken.UseVisualStyleBackColor = true;
			// 
			// tabPageGanglinien
			// 
			this.tabPageGanglinien.Controls.Add(this.chkGanglinien);
			this.tabPageGanglinien.Controls.Add(this.lblGangliniendauer);
			this.tabPageGanglinien.Controls.Add(this.chkLaengsschnitt);
			this.tabPageGanglinien.Controls.Add(this.txtGangliniendauer);
			resources.ApplyResources(this.tabPageGanglinien, "tabPageGanglinien");
			this.tabPageGanglinien.Name = "tabPageGanglinien";
			this.tabPageGanglinien.UseVisualStyleBackColor = true;
			// 
			// tabPageSteuerung
			// 
			this.tabPageSteuerung.Controls.Add(this.txtTimer);
			this.tabPageSteuerung.Controls.Add(this.label3);
			this.tabPageSteuerung.Controls.Add(this.txtZeitpunkt);
			this.tabPageSteuerung.Controls.Add(this.label4);
			this.tabPageSteuerung.Controls.Add(this.btnReset);
			this.tabPageSteuerung.Controls.Add(this.trackBar1);
			this.tabPageSteuerung.Controls.Add(this.btnStep);
			this.tabPageSteuerung.Controls.Add(this.btnPause);
			this.tabPageSteuerung.Controls.Add(this.btnStart);
			resources.ApplyResources(this.tabPageSteuerung, "tabPageSteuerung");
			this.tabPageSteuerung.Name = "tabPageSteuerung";
			this.tabPageSteuerung.UseVisualStyleBackColor = true;
			// 
			// txtTimer
			// 
			resources.ApplyResources(this.txtTimer, "txtTimer");
			this.txtTimer.Name = "txtTimer";
			this.c1SuperTooltip1.SetToolTip(this.txtTimer, resources.GetString("txtTimer.ToolTip"));
			this.txtTimer.TextChanged += new System.EventHandler(this.txtTimer_TextChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// txtZeitpunkt
			// 
			resources.ApplyResources(this.txtZeitpunkt, "txtZeitpunkt");
			this.txtZeitpunkt.Name = "txtZeitpunkt";
			this.txtZeitpunkt.ReadOnly = true;
			this.c1SuperTooltip1.SetToolTip(this.txtZeitpunkt, resources.GetString("txtZeitpunkt.ToolTip"));
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// btnReset
			// 
			resources.ApplyResources(this.btnReset, "btnReset");
			this.btnReset.Name = "btnReset";
			this.c1SuperTooltip1.SetToolTip(this.btnReset, resources.GetString("btnReset.ToolTip"));
			this.btnReset.UseVisualStyleBackColor = true;
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// trackBar1
			// 
			resources.ApplyResources(this.trackBar1, "trackBar1");
			this.trackBar1.Name = "trackBar1";
			this.c1SuperTooltip1.SetToolTip(this.trackBar1, resources.GetString("trackBar1.ToolTip"));
			this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
			// 
			// btnStep
			// 
			resources.ApplyResources(this.btnStep, "btnStep");
			this.btnStep.Name = "btnStep";
			this.c1SuperTooltip1.SetToolTip(this.btnStep, resources.GetString("btnStep.ToolTip"));
			this.btnStep.UseVisualStyleBackColor = true;
			this.btnStep.Click += new System.EventHandler(this.btnStep_Click);
			// 
			// btnPause
			// 
			resources.ApplyResources(this.btnPause, "btnPause");
			this.btnPause.Name = "btnPause";
			this.c1SuperTooltip1.SetToolTip(this.btnPause, resources.GetString("btnPause.ToolTip"));
			this.btnPause.UseVisualStyleBackColor = true;
			this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
			// 
			// btnStart
			// 
			this.btnStart.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.btnStart, "btnStart");
			this.btnStart.Name = "btnStart";
			this.c1SuperTooltip1.SetToolTip(this.btnStart, resources.GetString("btnStart.ToolTip"));
			this.btnStart.UseVisualStyleBackColor = false;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnEinstellungen
			// 
			resources.ApplyResources(this.btnEinstellungen, "btnEinstellungen");
			this.btnEinstellungen.Name = "btnEinstellungen";
			this.c1SuperTooltip1.SetToolTip(this.btnEinstellungen, resources.GetString("btnEinstellungen.ToolTip"));
			this.btnEinstellungen.UseVisualStyleBackColor = true;
			this.btnEinstellungen.Click += new System.EventHandler(this.btnEinstellungen_Click);
			// 
			// timer1
			// 
			this.timer1.Interval = 200;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// c1SuperTooltip1
			// 
			this.c1SuperTooltip1.Font = new System.Drawing.Font("Tahoma", 8F);
			this.c1SuperTooltip1.RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
			this.c1SuperTooltip1.ShowAlways = true;
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.c1SuperTooltip1.SetToolTip(this.btnHelp, resources.GetString("btnHelp.ToolTip"));
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// FrmAnimation
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnEinstellungen);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.btnAbort);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.Name = "FrmAnimation";
            this.FormClosing += FrmAnimationEinstellungen_FormClosing;
            this.FormClosed += FrmAnimation_FormClosed;  
			((System.ComponentModel.ISupportInitialize)(this.txtGangliniendauer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lstBalken)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPageKnoten.ResumeLayout(false);
			this.tabPageKnoten.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridKnoten)).EndInit();
			this.tabPageKanten.ResumeLayout(false);
			this.tabPageKanten.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridKanten)).EndInit();
			this.tabPageBalken.ResumeLayout(false);
			this.tabPageGanglinien.ResumeLayout(false);
			this.tabPageGanglinien.PerformLayout();
			this.tabPageSteuerung.ResumeLayout(false);
			this.tabPageSteuerung.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);

		}		
		#endregion
	}
}
