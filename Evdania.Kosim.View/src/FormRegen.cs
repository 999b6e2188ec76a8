/*
 * Lets the user pick a folder of rain data files and one rain station period from it, working on a
 * copy of the RegenstationInfo passed in. The constructor builds the grid table, switches the
 * working directory to the project folder and works out the start folder and relative mode;
 * StartProcess then fills a lazily loaded drive tree, opens it down to that folder and picks the
 * matching grid row. Each node selection turns the node into a folder path (absolute, or relative
 * to the project), scans it for rain files, groups their periods by station and writes one grid
 * row per unbroken period. On closing, the selected row is copied into the station copy, OK also
 * sets the project's simulation period, and the old working directory is put back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using Evdania.Kosim.View.Properties;
using Microsoft.WindowsAPICodePack.Dialogs;

namespace Evdania.Kosim.View
{
    /// <summary>
    /// Modal editor whose results callers read through Save, Regenstation and RegenFolder once it
    /// has closed.
    /// </summary>
    public class FormRegen : Form
    {

        private C1TrueDBGrid c1TrueDBGrid1;
        /// <summary>
        /// Grid source with one row per unbroken period of a station; only SetNewRow adds rows, and
        /// SearchFilesInFolder clears them.
        /// </summary>
        private System.Data.DataTable dt;
        private GroupBox groupBox2;
        private TreeView treeView1;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Copy made in the constructor; FormRegen_Closing overwrites its path, station, interval
        /// and period from the selected row on every close, Cancel included.
        /// </summary>
        private RegenstationInfo regenstation;
        private Button btnOk;
        private Button btnCancel;
        private Button btnHelp;
        /// <summary>
        /// Row index found by CheckStation and put into the grid Bookmark; it keeps its old value,
        /// 0 at first, when no row matches.
        /// </summary>
        private int rowselect = 0;
        /// <summary>
        /// Set only by btnOk_Click; read by the Save property and by FormRegen_Closing.
        /// </summary>
        private bool save = false;
		private CheckBox chk_Relativ;

		private Evdania.Kosim.View.PersistWindowState windowState;
		/// <summary>
		/// Current rain folder, either absolute or relative to the project starting with ".\",
		/// matching chk_Relativ; it normally ends with a backslash, which FindDirectory and
		/// SetNodeFromPath rely on.
		/// </summary>
		private String strPfadRegen;
        /// <summary>
        /// Full project folder with a trailing backslash; base for every relative path and for the
        /// tree root in relative mode.
        /// </summary>
        private String strPfadProjekt;
        private Button btnDirSelect;
        private TextBox txtFolder;
        private Label lblVerzeichnis;
        /// <summary>
        /// Working directory from before the constructor switched to the project folder;
        /// FormRegen_Closing restores it.
        /// </summary>
        private string strWorkPath_Origin;

        // Konstruktoren
        #region public FormRegen(RegenstationInfo regenstation)
        /// <summary>
        /// Konstruktor.
        /// </summary>
        public FormRegen(RegenstationInfo regenstation)
        {
            InitializeComponent();
            // Kopie der Regenstation anlegen.
            this.regenstation = new RegenstationInfo(regenstation);
            // Init binds the grid, so it must run after InitializeComponent has created
            // c1TrueDBGrid1.
            Init();

            // Symbol für Verzeichnisse und Laufwerke
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager("Evdania.Kosim.View.Images", this.GetType().Assembly);

			// Image 0, a closed folder, is shown for unselected nodes and image 1, an open folder,
			// for the selected node.
			ImageList list = new ImageList();
			Image icon = (Image)resources.GetObject("clsdfold.bmp");
			list.Images.Add(icon);
			icon = (Image)resources.GetObject("openfold.bmp");
			list.Images.Add(icon);
			treeView1.ImageList = list;
			treeView1.ImageIndex = 0;
			treeView1.SelectedImageIndex = 1;

            // Default-Einstellung für Anzeigedarstellung des Regendateipfades. Absolut.
            this.chk_Relativ.Checked = false;

            // Ermittlung des Projektpfades im absoluten Kontext. Gegen Relativ- und Syntaxfehler
            try
            {
                // With the project folder as the working directory, relative paths such as
                // ".\..\Daten\" resolve against the project in DirectoryInfo,
                // Directory.GetDirectoryRoot and Path.GetFullPath. If any call here throws, the
                // empty catch leaves the remaining fields unset.
                this.strPfadProjekt = Path.GetFullPath(KosimProject.DirectoryName + "\\");
                this.strWorkPath_Origin = Directory.GetCurrentDirectory();
                Directory.SetCurrentDirectory(strPfadProjekt);
            }
            catch { }
            // Belegung der Bestandsvariablen nach Ermittlung des Regenstationspfades.
            if (regenstation.Pfad != null && regenstation.Pfad.Length > 0)
            {
                // A trailing backslash is added, so "C:\Daten\Regen" becomes "C:\Daten\Regen\";
                // SetNodeFromPath compares node paths plus a backslash against this form.
                strPfadRegen = this.regenstation.Pfad;
                if (this.strPfadRegen.LastIndexOf("\\") != (this.strPfadRegen.Length - 1)) this.strPfadRegen += "\\" ;
            }
            else
            {
                // With no stored path, the project folder is where the tree opens.
                this.strPfadRegen = this.strPfadProjekt;
            }

            // Prüfung, ob Projektordner vorhanden, dann Relativodner aktivieren. - Sonst nicht.
            if (!string.IsNullOrEmpty(strPfadRegen) && KosimProject.Extension.Length > 1)
            {
                // Relative display is offered only when a folder path exists and
                // KosimProject.Extension has more than one character.
                this.chk_Relativ.Enabled = true;

                // Belegung der relativen Anzeigedefaultdarstellung
                try
                {
                    // Ermittlung, ob der Datenordner vorhanden ist.
                    DirectoryInfo di = new DirectoryInfo(strPfadRegen);
                    // Only for an existing folder does the checkbox follow the stored path.
                    // Setting it to true raises chk_Relativ_CheckedChanged, which already runs
                    // StartProcess once before the call further down.
                    if (di.Exists)
                    {
                        // Ermittlung, ob der Dateipfad relativ ist.
                        this.chk_Relativ.Checked = !Path.IsPathRooted(this.strPfadRegen);
                    }

                }
                catch
                {
                }
            }
            else
            {
                this.chk_Relativ.Enabled = false;
            }

            // Fills the tree and grid before window persistence is set up.
            StartProcess();
            // Only width and height are saved and restored, through the LoadState and SaveState
            // handlers under the given registry key.
            this.windowState = new PersistWindowState();
            this.windowState.Parent = this;
            this.windowState.Sizesable = false;
            this.windowState.LoadStateEvent +=
                new PersistWindowState.WindowStateDelegate(this.LoadState);
            this.windowState.SaveStateEvent +=
                new PersistWindowState.WindowStateDelegate(this.SaveState);
            this.windowState.RegistryPath = @"Software\Evdania GmbH\KOSIM\Regenstation";
		}
		#endregion
		#region private void LoadState(object sender, KWindow window)
		/// <summary>
		/// A stored value is applied only if it comes back as an int, so a missing entry leaves the
		/// designer size.
		/// </summary>
		private void LoadState(object sender, KWindow window)
		{
			object point = window.LoadState("Width");
			if (point is int)
				this.Width = (int)point;
			point = window.LoadState("Height");
			if (point is int)
				this.Height = (int)point;
		}
		#endregion
		#region private void SaveState(object sender, KWindow window)
		/// <summary>
		/// Counterpart of LoadState, using the same two keys.
		/// </summary>
		private void SaveState(object sender, KWindow window)
		{
			window.SaveState("Width", this.Width);
			window.SaveState("Height", this.Height);
		}
		#endregion

		#region private void StartProcess()
		/// <summary>
		/// Rebuilds the tree (all drives, or only the project's drive in relative mode). If the
		/// folder exists, FindDirectory opens the tree down to it and CheckStation searches dt,
		/// which SearchFilesInFolder fills when treeView1_AfterSelect handles a selection. The
		/// Bookmark is set even when the folder is missing, using the last rowselect.
		/// </summary>
		private void StartProcess()
		{
			//Anzeige der Verzeichnisstruktur: Gesamter Datenbestand oder nur Arbeitsverzeichnis.
			this.Cursor = Cursors.WaitCursor;
            FillDirectoryTree(this.chk_Relativ.Checked);
			if (this.strPfadRegen != null && this.strPfadRegen.Length > 0)
			{
				// Ermittlung, ob der Datenordner vorhanden ist.
				DirectoryInfo di = new DirectoryInfo(this.strPfadRegen);
				if (di.Exists)
				{
					FindDirectory();
					CheckStation();
				}
				this.c1TrueDBGrid1.Bookmark = rowselect;
			}
			this.Cursor = Cursors.Default;
		}
		#endregion
		#region protected override void Dispose( bool disposing )
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion
        #region Windows Form-Designer generierter Code
        /// <summary>
        /// txtFolder is read-only, so the folder changes only through the tree or the folder
        /// dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRegen));
            this.c1TrueDBGrid1 = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.chk_Relativ = new System.Windows.Forms.CheckBox();
            this.btnDirSelect = new System.Windows.Forms.Button();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.lblVerzeichnis = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // c1TrueDBGrid1
            // 
            resources.ApplyResources(this.c1TrueDBGrid1, "c1TrueDBGrid1");
            this.c1TrueDBGrid1.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGrid1.Images"))));
            this.c1TrueDBGrid1.Name = "c1TrueDBGrid1";
            this.c1TrueDBGrid1.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGrid1.PreviewInfo.ZoomFactor = 75;
            this.c1TrueDBGrid1.PrintInfo.MeasurementDevice = C1.Win.C1TrueDBGrid.PrintInfo.MeasurementDeviceEnum.Screen;
            this.c1TrueDBGrid1.PrintInfo.MeasurementPrinterName = null;
            this.c1TrueDBGrid1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.c1TrueDBGrid1_HelpRequested);
            this.c1TrueDBGrid1.PropBag = resources.GetString("c1TrueDBGrid1.PropBag");
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.c1TrueDBGrid1);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // treeView1
            // 
            resources.ApplyResources(this.treeView1, "treeView1");
            this.treeView1.Name = "treeView1";
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            this.treeView1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.treeView1_HelpRequested);
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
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
            // chk_Relativ
            // 
            resources.ApplyResources(this.chk_Relativ, "chk_Relativ");
            this.chk_Relativ.Name = "chk_Relativ";
            this.chk_Relativ.UseVisualStyleBackColor = true;
            this.chk_Relativ.CheckedChanged += new System.EventHandler(this.chk_Relativ_CheckedChanged);
            // 
            // btnDirSelect
            // 
            resources.ApplyResources(this.btnDirSelect, "btnDirSelect");
            this.btnDirSelect.Name = "btnDirSelect";
            this.btnDirSelect.UseVisualStyleBackColor = true;
            this.btnDirSelect.Click += new System.EventHandler(this.btnDirSelect_Click);
            // 
            // txtFolder
            // 
            resources.ApplyResources(this.txtFolder, "txtFolder");
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.ReadOnly = true;
            // 
            // lblVerzeichnis
            // 
            resources.ApplyResources(this.lblVerzeichnis, "lblVerzeichnis");
            this.lblVerzeichnis.Name = "lblVerzeichnis";
            // 
            // FormRegen
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblVerzeichnis);
            this.Controls.Add(this.btnDirSelect);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.chk_Relativ);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.treeView1);
            this.Controls.Add(this.groupBox2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRegen";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormRegen_Closing);
            this.VisibleChanged += new System.EventHandler(this.FormRegen_VisibleChanged);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGrid1)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion

		#region public bool Save
		/// <summary>
		/// True only when the dialog was closed with OK; callers check it before taking
		/// Regenstation.
		/// </summary>
		public bool Save
		{
			get
			{
				return save;
			}
		}
		#endregion
		#region public RegenstationInfo Regenstation
		/// <summary>
		/// Returns the copy, not the object given to the constructor.
		/// </summary>
		public RegenstationInfo Regenstation
		{
			get
			{
				return regenstation;
			}
		}
		#endregion

		// Methoden
		#region private void Init()
		private void Init()
		{
			// Column order matters: display columns 0 and 1 are merged so a station with several
			// periods shows its name once, and columns 2 (Pfad) and 5 (Intervallbreite) are hidden
			// but still read in FormRegen_Closing.
			dt = new System.Data.DataTable("Info");
			dt.Columns.Add("Kurzbezeichnung", typeof(System.String));
			dt.Columns.Add("Langtext", typeof(System.String));
			dt.Columns.Add("Pfad", typeof(System.String));
			dt.Columns.Add("von", typeof(System.String));
			dt.Columns.Add("bis", typeof(System.String));
			dt.Columns.Add("Intervallbreite", typeof(System.Int32));

			// Binding must come first, because the display columns indexed below only exist after
			// SetDataBinding.
			this.c1TrueDBGrid1.SetDataBinding(dt, "");
			this.c1TrueDBGrid1.Splits[0].DisplayColumns[0].Merge = C1.Win.C1TrueDBGrid.ColumnMergeEnum.Free;
			this.c1TrueDBGrid1.Splits[0].DisplayColumns[1].Merge = C1.Win.C1TrueDBGrid.ColumnMergeEnum.Free;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns[2].Visible = false;
            this.c1TrueDBGrid1.Splits[0].DisplayColumns[5].Visible = false;
		}
		#endregion

        #region private void SearchFilesInFolder()
        /// <summary>
        /// Scans the folder in txtFolder, which may be a relative path resolved against the project
        /// folder, and rebuilds dt. Files in list order are grouped into runs of one station. Each
        /// run's periods are checked, the runs are merged by station in Zusammenfassen and written
        /// as rows there.
        /// </summary>
        private void SearchFilesInFolder()
        {
            this.Cursor = Cursors.WaitCursor;
            // Refresh and DoEvents paint the wait cursor before the scan blocks the UI thread.
            this.Refresh();
            Application.DoEvents();

            ArrayList fiArr = new ArrayList();

            // Methode 'GetFileListInFolder' gibt false zurück bei Exception, obwohl es auch leere
            // Regenstationen ohne Regendateien geben kann. Auf Exception prüfen!
            if (GetFileListInFolder(this.txtFolder.Text, fiArr)) 
            {
                // The grid is cleared only when the listing worked; after a listing error it keeps
                // its previous rows.
                this.dt.Rows.Clear();
                RegenInfo regeninfo = new RegenInfo();
                ArrayList arri = new ArrayList();
                RegendateiMD regendatei;

                // Auswertung für einen Datenordner.
                if (fiArr.Count > 0)
                {
                    // The first file only seeds the current group's names, interval and path. Its
                    // period is added in the loop below, because its station then matches.
                    regendatei = new RegendateiMD(((FileInfo)fiArr[0]).FullName);
                    regendatei.ReadHeader(true);
                    regeninfo.kurzbezeichnung = regendatei.Kurzbezeichnung;
                    regeninfo.langbezeichnung = regendatei.Langbezeichnung;
                    regeninfo.intervallbreite = regendatei.Intervallbreite;
                    regeninfo.pfad = this.txtFolder.Text;
                }
                else // z.B. "new-Anlegen" einer leeren Regenstation
                {
                    // With no matching files, the copy's path and station are emptied and the grid
                    // stays empty.
                    regenstation.SetPfad("");
                    regenstation.SetStation("");
                }

                StringBuilder sb = new StringBuilder();
                bool showMessageBox = false;

                // Example: files of stations A, A, B give a group A with two periods; B then
                // closes A and starts a new group. If A appears again later, it forms another
                // group, which Zusammenfassen merges.
                foreach (FileInfo fi in fiArr)
                {
                    this.Cursor = Cursors.WaitCursor;
                    regendatei = new RegendateiMD(fi.FullName);
                    // Files whose header cannot be read are skipped without a message.
                    if (regendatei.ReadHeader(false))
                    {
                        if (regeninfo.kurzbezeichnung == regendatei.Kurzbezeichnung)
                        {
                            // A rejected period is left out; the text that CheckZeiten adds to sb
                            // is shown in the message box after the loop.
                            if (regeninfo.CheckZeiten(regendatei.Beginn, regendatei.Ende, fi.Name, sb))
                            {
                                regeninfo.startzeiten.Add(regendatei.Beginn);
                                regeninfo.endzeiten.Add(regendatei.Ende);
                            }
                            else
                            {
                                showMessageBox = true;
                            }
                        }
                        else
                        {
                            // On a station change the finished group is pruned and stored. The new
                            // group is seeded from this file, whose period is added without
                            // passing CheckZeiten.
                            regeninfo.startzeiten = regeninfo.BereinigeRegenInfo(regeninfo.startzeiten);
                            regeninfo.endzeiten = regeninfo.BereinigeRegenInfo(regeninfo.endzeiten);
                            arri.Add(regeninfo);
                            regeninfo = new RegenInfo();
                            regeninfo.kurzbezeichnung = regendatei.Kurzbezeichnung;
                            regeninfo.langbezeichnung = regendatei.Langbezeichnung;
                            regeninfo.intervallbreite = regendatei.Intervallbreite;
                            regeninfo.pfad = this.txtFolder.Text;
                            regeninfo.startzeiten.Add(regendatei.Beginn);
                            regeninfo.endzeiten.Add(regendatei.Ende);
                        }
                    }
                }

                // The last group is stored only if it gathered a start time, so a station whose
                // files were all rejected adds nothing.
                if (regeninfo.startzeiten.Count > 0)
                {
                    this.Cursor = Cursors.WaitCursor;
                    arri.Add(regeninfo);
                }
                
                // Zusammenfassen also writes the grid rows, so nothing appears without this call.
                if (arri.Count >= 1)
                {
                    arri = Zusammenfassen(arri);
                }
                
                if (showMessageBox == true)
                {
                    // Shown only after the grid has been filled.
                    MessageBox.Show(sb.ToString(), MainForm.Rm.GetString("FehlerEinlesenRegendateien"));
                }
            }

            this.Cursor = Cursors.Default;
            return;
        }
		#endregion
		#region private bool GetFileListInFolder(string folderName, ArrayList fiArr)
		/// <summary>
		/// Lists the rain files in a folder into fiArr. It returns false only when listing throws,
		/// after showing an error box; an empty folder returns true with an empty list.
		/// </summary>
		private bool GetFileListInFolder(string folderName, ArrayList fiArr)
		{
			bool erfolg = true;
			DirectoryInfo inputDir = new DirectoryInfo(folderName);

			try
			{
				// The name length check keeps exact matches only, for example 12 characters for
				// n????n??.dat. Since the four lengths differ, no file is added twice, and this
				// pattern order is the file order the grouping sees.
				foreach (FileInfo fi in inputDir.GetFiles("n????n??.dat"))
				{
					if (fi.Name.Length == 12)
					{
						fiArr.Add(fi);
					}
				}

				foreach (FileInfo fi in inputDir.GetFiles("n????n????.dat"))
				{
					if (fi.Name.Length == 14)
					{
						fiArr.Add(fi);
					}
				}

				foreach (FileInfo fi in inputDir.GetFiles("n?????n??.dat"))
				{
					if (fi.Name.Length == 13)
					{
						fiArr.Add(fi);
					}
				}

				foreach (FileInfo fi in inputDir.GetFiles("n?????n????.dat"))
				{
					if (fi.Name.Length == 15)
					{
						fiArr.Add(fi);
					}
				}
				fiArr.TrimToSize();
			}
			catch (Exception e)
			{
				erfolg = false;
				MessageBox.Show(string.Format(MainForm.Rm.GetString("FehlerLesenVerzeichnis"), folderName) + "\n" + e.Message, MainForm.Rm.GetString("Fehler"), MessageBoxButtons.OK, MessageBoxIcon.Stop);
			}
			return erfolg;
		}
		#endregion
		#region private ArrayList Zusammenfassen(ArrayList data)
		/// <summary>
		/// Methode zum Zusammenfassen von Regenstationsdaten.
		/// Existieren für eine Regenstation mehrere Datensätze, so werden diese zusammengefasst.
		/// </summary>
		/// <param name="data">Array-List mit den mit RegenInfo-Objekten zu zusammengefassenden Regenstationen.</param>
		/// <returns>Gibt die Liste mit den zusammengefassten Regenstationen zurück.</returns>
		private ArrayList Zusammenfassen(ArrayList data)
		{
			this.Cursor = Cursors.WaitCursor;
			// Pairwise merge: each later entry with the same Kurzbezeichnung has its periods
			// appended to entry i and is removed; j is decremented to test the element that moved
			// into its place. Example: [A1, B, A2] becomes [A with A1 and A2 periods, B]. Names,
			// interval and path come from the first entry.
			if (data.Count > 1)
			{
				for (int i = 0; i < data.Count; i++)
				{
					for (int j = i + 1; j < data.Count; j++)
					{
						RegenInfo regeninfo1 = (RegenInfo)data[i];
						RegenInfo regeninfo2 = (RegenInfo)data[j];
						if (regeninfo1.kurzbezeichnung == regeninfo2.kurzbezeichnung)
						{
							regeninfo1.startzeiten.AddRange(regeninfo2.startzeiten);
							regeninfo1.endzeiten.AddRange(regeninfo2.endzeiten);
							data.RemoveAt(i);
							data.Insert(i, regeninfo1);
							data.RemoveAt(j);
							j = j - 1;
						}
					}
				}
			}

			// Each remaining entry is pruned and written to the grid in list order.
			for (int i = 0; i < data.Count; i++)
			{
				RegenInfo regeninfo1 = (RegenInfo)data[i];
				regeninfo1.startzeiten = regeninfo1.BereinigeRegenInfo(regeninfo1.startzeiten);
				regeninfo1.endzeiten = regeninfo1.BereinigeRegenInfo(regeninfo1.endzeiten);
				SetRows(regeninfo1.kurzbezeichnung, regeninfo1.langbezeichnung, regeninfo1.pfad, regeninfo1.startzeiten, regeninfo1.endzeiten, regeninfo1.intervallbreite);
			}
			return data;
		}
		#endregion
		#region private void SetRows (string kbz, string lbz, string pfad, ArrayList beginn, ArrayList ende, int intervallbreite)
		/// <summary>
		/// Turns one station's periods into grid rows. Begin and end times are sorted separately
		/// and paired by index; if the counts differ, no row is written. A period whose begin lies
		/// exactly one whole day (TimeSpan.Days) after the current end extends the current row;
		/// otherwise the row is written and a new one starts.
		/// </summary>
		private void SetRows (string kbz, string lbz, string pfad, ArrayList beginn, ArrayList ende, int intervallbreite)
		{
			DateTime b = new DateTime(0);
			DateTime e = new DateTime(0);
			TimeSpan ts = new System.TimeSpan();

			beginn.Sort();
			ende.Sort();

			if (beginn.Count == ende.Count)
			{
				for (int i = 0; i < beginn.Count; i++)
				{
					if (i == 0)
					{
						b = (DateTime)beginn[i];
						e = (DateTime)ende[i];
					}
					else
						if (i > 0)
						{
							// Example: 01.01–31.01, 01.02–28.02 and 01.04–30.04 give 1 day and
							// then 32 days, so the rows are 01.01–28.02 and 01.04–30.04.
							// Overlapping periods or a gap of zero days also start a new row.
							ts = (DateTime)beginn[i] - e;
							if (ts.Days == 1)
							{
								e = (DateTime)ende[i];
							}
							else
							{
								SetNewRow(kbz, lbz, pfad, b.ToShortDateString(), e.ToShortDateString(), intervallbreite);
								b = (DateTime)beginn[i];
								e = (DateTime)ende[i];
							}
						}
				}
				// Writes the last open row. With two empty lists the loop is skipped and a row
				// with the dates of DateTime(0) is written.
				SetNewRow(kbz, lbz, pfad, b.ToShortDateString(), e.ToShortDateString(), intervallbreite);
			}
		}
		#endregion
		#region private void SetNewRow(string nummer, string name, string pfad, string von, string bis, int intervallbreite)
		/// <summary>
		/// The column names must match those created in Init.
		/// </summary>
		private void SetNewRow(string nummer, string name, string pfad, string von, string bis, int intervallbreite)
		{
			DataRow dr = dt.NewRow();
			dr["Kurzbezeichnung"] = nummer;
			dr["Langtext"] = name;
            dr["Pfad"] = pfad;
            dr["von"] = von;
			dr["bis"] = bis;
			dr["Intervallbreite"] = intervallbreite;
			dt.Rows.Add(dr);
		}
		#endregion
		#region private DataRow GetRow(int rowindex)
		/// <summary>
		/// Gibt ein DataRow-Objekt zum angegebenen Index zurück.
		/// </summary>
		private DataRow GetRow(int rowindex)
		{
			return dt.Rows[rowindex];
		}
		#endregion
		#region private void CheckStation()
		/// <summary>
		/// Picks the first row with the stored station name, which is the earliest period for a
		/// station with several rows; with no match rowselect stays as it was.
		/// </summary>
		private void CheckStation()
		{
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				if (dt.Rows[i]["Kurzbezeichnung"].ToString() == regenstation.Stationsname)
				{
					rowselect = i;
					break;
				}
			}
		}
		#endregion
		#region private void FillDirectoryTree(bool bRelativ)
		/// <summary>
		/// Clears and rebuilds the top level from drive roots such as "C:\". Only drive types 3 and
		/// 4 are listed, and each gets its first folder level at once so it shows an expand mark.
		/// </summary>
		private void FillDirectoryTree(bool bRelativ)
		{
			treeView1.Nodes.Clear();
			string[] logDrives = null;
            if (!bRelativ)
            {
                // Alle im System verfügbaren Laufwerke.
                logDrives = System.Environment.GetLogicalDrives();
            }
            else
            {
                // Laufwerk (Wurzel) des Projektpfades.
                logDrives = new string[] { new DirectoryInfo(strPfadProjekt).Root.FullName };
            }
			
			for (int i = 0; i < logDrives.Length; i++)
			{
				int drivetype = PlatformInvokeKernel32.GetDriveType(logDrives[i]);
				if ((drivetype == 3) | (drivetype == 4)) // 3 = HardDisk // 4 = NetDrive
				{
					DirectoryNode directoryNode = new DirectoryNode(logDrives[i]);
					directoryNode.Name = logDrives[i];
					treeView1.Nodes.Add(directoryNode);
					// Die weitere Füllung der Verzeichnisstruktur erfolgt beim Aufklappen.
					AddDirectories(directoryNode);
				}
			}
			treeView1.Refresh();
		}
		#endregion
		#region private void FindDirectory()
		/// <summary>
		/// Splitting "D:\Projekt\Regen\" gives ["D:", "Projekt", "Regen", ""]. Only the drive node
		/// equal to the folder's root is searched. If the folder is the root itself it is selected
		/// directly; otherwise SetNodeFromPath starts at part 1 because it raises the depth from 0
		/// before use.
		/// </summary>
		private void FindDirectory()
		{
			foreach (DirectoryNode parentNode in treeView1.Nodes)
			{
				int Zaehler = 0;

				DirectoryInfo DirInfo = new DirectoryInfo(strPfadRegen);
				string trenner = "\\";
				string[] folder = DirInfo.FullName.Split(trenner.ToCharArray());
				if (parentNode.FullPath == DirInfo.Root.FullName)
				{
					if (parentNode.FullPath == this.strPfadRegen)
					{
						treeView1.SelectedNode = parentNode;
						txtFolder.Text = strPfadRegen;
						break;
					}
					else
					{
                        if (SetNodeFromPath(DirInfo.FullName, folder, parentNode, Zaehler))
                        {
                            break;
                        }
					}
				}
			}
		}
		#endregion

        #region private void AddDirectories(TreeNode node)
        /// <summary>
        /// Nachladen der Unterknoten (Ordner) eines Verzeichnisknotens.
        /// </summary>
        /// <param name="node">Knoten, dessen Unterordner nachgeladen werden.</param>
        private void AddDirectories(TreeNode node)
        {
            try
            {
                // Subknoten werden beim ersten Zugriff nachgeladen.
                // Hier die Ermittlung, ob Subknoten bereits nachgeladen wurden.
                // Flag 'SubDirectoriesAdded' wird im DirectoryNode-Objekt nachgehalten.
                DirectoryNode dirNode = node as DirectoryNode;
                if (dirNode != null && dirNode.SubDirectoriesAdded)
                {
                    return;
                }
                // Pfad des auf das bezogenen Knoten-Objekts ermittlen.
                // Dies wird für das Metadaten-DirectoryInfo-Objekt benötigt.
                DirectoryInfo di = new DirectoryInfo(GetPathFromNode(node));
                // Liste der Unterverzeichnisse abfragen.
                DirectoryInfo[] subdirs = di.GetDirectories();
                List<DirectoryInfo> dirList = new List<DirectoryInfo>();

                // Alle Unterverzeichnisse aus dem Ordner ermitteln.
                for (int i = 0; i < subdirs.Length; i++)
                {
                    dirList.Add(subdirs[i]);
                }
                // Liste mit den Verzeichnisnamen nach Alphabet sortieren...
                dirList.Sort((x, y) => x.Name.CompareTo(y.Name));

                // Alle Verzeichnisnamen in geordnete Knotenstruktur einhängen... (TreeView-Objekt)
                foreach (DirectoryInfo di2 in dirList)
                {
                    if (!di2.Name.Equals("."))
                    {
                        if (!di2.Name.Equals(".."))
                        {
                            if (!node.Nodes.ContainsKey(di2.Name))
                            {
                                DirectoryNode dnode = new DirectoryNode(di2.Name);
                                dnode.Name = di2.Name;
                                node.Nodes.Add(dnode);
                            }
                        }
                    }
                }

                if (dirNode != null)
                {
                    dirNode.SubDirectoriesAdded = true; // Flag, daß subknoten ermittel wurden...
                }
            }
            catch (Exception e)
            {
                e.GetBaseException();
            }
        }
        #endregion

        #region private void AddSubDirectories(DirectoryNode node)
        /// <summary>
        /// Loads the level below each child, so children that have subfolders show an expand mark;
        /// the node's own flag is then set.
        /// </summary>
        private void AddSubDirectories(DirectoryNode node)
        {
            for (int i = 0; i < node.Nodes.Count; i++)
            {
                AddDirectories(node.Nodes[i]);
            }
            node.SubDirectoriesAdded = true;
        }
        #endregion
        #region private string GetPathFromNode(TreeNode node)
        /// <summary>
        /// Ermittelt inkl. Dateisystemlaufwerk den Pfad eines bestimmten Knotens im Verzeichnisbaum. 
        /// Rekursives Zusammensetzen.
        /// </summary>
        /// <param name="node">Knoten, der abgefahren wird.</param>
        /// <returns>Pfad des Knotens inkl. Dateisystemlaufwerk.</returns>
        private string GetPathFromNode(TreeNode node)
        {
            // Rebuilds the absolute path from node texts. Example: "C:\" + "Daten" + "Regen" gives
            // "C:\Daten\Regen", without a trailing backslash.
            if (node.Parent == null)
            {
                return node.Text;
            }
            return Path.Combine(GetPathFromNode(node.Parent), node.Text);
        }
        #endregion

        #region private bool SetNodeFromPath(string pfad, string[] pfadteile, DirectoryNode parentNode, int pfadtiefe)
        /// <summary>
        /// Depth-first search down the path parts, loading each matching node's children before
        /// going deeper. It returns true once a node whose path plus backslash equals pfad has been
        /// selected, and false if nothing at this level leads there.
        /// </summary>
        private bool SetNodeFromPath(string pfad, string[] pfadteile, DirectoryNode parentNode, int pfadtiefe)
        {
            pfadtiefe++;
            foreach (DirectoryNode dirNode in parentNode.Nodes)
            {
                if (dirNode.Text == pfadteile[pfadtiefe])
                {
                    if (!dirNode.SubDirectoriesAdded)
                    {
                        AddDirectories(dirNode);
                        dirNode.SubDirectoriesAdded = true;
                    }
                    if ((GetPathFromNode(dirNode) + "\\").CompareTo(pfad) == 0)
                    {
                        treeView1.SelectedNode = dirNode;
                        // Shows strPfadRegen, possibly in relative form, rather than the node's
                        // own path.
                        txtFolder.Text = strPfadRegen;
                        return true;
                    }
                    if (SetNodeFromPath(pfad, pfadteile, dirNode, pfadtiefe))
                    {
                        return true;
                    }
                }
            }

            return false;
        }
        #endregion

        // Properties
        #region public string RegenFolder
        public string RegenFolder
        {
            // Holds a relative path when chk_Relativ is checked, otherwise an absolute one.
            get
            {
                return txtFolder.Text;
            }
        }
        #endregion

        // Events
        #region private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        /// <summary>
        /// Event, das das Nachladen von Knoten unterhalb eines aufgeklappten übergeordneten Knotens ermöglicht.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The cast assumes every tree node is a DirectoryNode, which holds for nodes created
            // by FillDirectoryTree and AddDirectories.
            DirectoryNode dirNode = (DirectoryNode)e.Node;
            if (!dirNode.SubDirectoriesAdded)
            {
                AddDirectories(dirNode);
                dirNode.SubDirectoriesAdded = true;
            }
            txtFolder.Text = GetPathFromNode(e.Node).ToString();
            // In relative mode the node's absolute path is converted and shown as, for example,
            // ".\..\Daten\". In both modes the folder is rescanned afterwards.
            if (!this.chk_Relativ.Checked)
            {
                this.strPfadRegen = txtFolder.Text;
            }
            else
            {
                this.strPfadRegen = txtFolder.Text;
                GenerateRelativpfad();
                txtFolder.Text = this.strPfadRegen;
            }
            SearchFilesInFolder();
        }
        #endregion
        #region private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        /// <summary>
        /// Event, das das Nachladen von Knoten beim Einblenden der Unterknoten einer Projektstruktur ermöglicht.
        /// </summary>
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Zugriff auf das Objekt, daß die Unterknoten im Dateisystem beinhaltet.
            DirectoryNode dirNode = (DirectoryNode)e.Node;
            // Falls noch keine Unterknoten nachgeladen wurden, dies hier nachholen...
            {
                // Runs on every expansion; AddDirectories returns early once the node's flag is
                // set, and AddSubDirectories then loads the level below the children.
                AddDirectories(dirNode);
                AddSubDirectories(dirNode);
            }
        }
        #endregion

		#region private void FormRegen_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		private void FormRegen_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only a non-negative Bookmark is read as a row index. The row's values go into the
			// copy on every close; the project period changes only after OK.
			int index = c1TrueDBGrid1.Bookmark;
			if (index >= 0)
			{
				DataRow dr = GetRow(index);
				regenstation.SetPfad(dr["Pfad"].ToString());
				regenstation.SetStation(dr["Kurzbezeichnung"].ToString());
				regenstation.SetIntervallbreite((int)dr["Intervallbreite"]);
				regenstation.Von = (string)dr["von"];
				regenstation.Bis = (string)dr["bis"];

				// When OK was pressed, the chosen row's period is written into the project's simulation period.
				if (save)
					Simulationsgrunddaten.SetSimulationszeitraum(ref KosimProject.inventoryManager, regenstation.Von, regenstation.Bis);
			}
            // Wiederherstellung des ursprünglichen Arbeitsverzeichnisses.
            try
            {
                // Runs after the row has been read; a failed restore is ignored.
                Directory.SetCurrentDirectory(this.strWorkPath_Origin);
            }
            catch { }
        }
		#endregion
		#region private void FormRegen_VisibleChanged(object sender, EventArgs e)
		private void FormRegen_VisibleChanged(object sender, EventArgs e)
		{
		}
		#endregion

		#region public void ThreadProcess()
		/// <summary>
		/// Schedules StartProcess on the UI thread so another thread can trigger a refresh. Any
		/// exception from BeginInvoke, for example when the window handle does not exist yet, is
		/// swallowed and nothing runs.
		/// </summary>
		public void ThreadProcess()
		{
			try
			{
				MethodInvoker del = new MethodInvoker(StartProcess);
				this.BeginInvoke(del);
			}
			catch (ThreadInterruptedException)
			{
			}
			catch (System.Exception)
			{
			}
		}
		#endregion

		#region private void btnOk_Click(object sender, EventArgs e)
		private void btnOk_Click(object sender, EventArgs e)
		{
			// The flag must be set before Close so FormRegen_Closing sees it.
			save = true;
			this.Close();
		}
		#endregion

		#region private void btnCancel_Click(object sender, EventArgs e)
		private void btnCancel_Click(object sender, EventArgs e)
		{
			// Closing without save still copies the selected row into the station copy.
			this.Close();
		}
		#endregion
        #region private void btnHelp_Click(object sender, EventArgs e)
        /// <summary>
        /// Event für Hilfeabruf des Dialogs.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Every help entry point of this dialog opens the same topic.
            KosimHelp.ShowTopic(KosimHelpID.FormRegenstationEditor);
        }
        #endregion

        #region "KOSIM-Hilfe-Methoden"
        #region private void treeView1_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        private void treeView1_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            KosimHelp.ShowTopic(KosimHelpID.FormRegenstationEditor);
        }
        #endregion
        #region private void c1TrueDBGrid1_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        private void c1TrueDBGrid1_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            KosimHelp.ShowTopic(KosimHelpID.FormRegenstationEditor);
        }
        #endregion
        #region private void txtFolder_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        private void txtFolder_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
        {
            KosimHelp.ShowTopic(KosimHelpID.FormRegenstationEditor);
        }
        #endregion
        #endregion

		#region chk_Relativ-Event
		#region private void chk_Relativ_CheckedChanged(object sender, EventArgs e)
		/// <summary>
		/// Relative mode is allowed only when the project and rain folder share a drive root,
		/// compared without regard to case. Otherwise a message is shown and the box is unchecked,
		/// which re-enters this handler to rebuild in absolute mode before the return. Unchecking
		/// converts the path back to absolute, and both ways rebuild the tree and grid.
		/// </summary>
		private void chk_Relativ_CheckedChanged(object sender, EventArgs e)
		{
            // Aktivieren der Datei-Darstellung von ganzem Datenbestand bis Ausgangsordner...
			if (this.chk_Relativ.Checked == true)
			{
				// A relative strPfadRegen resolves against the working directory, which the
				// constructor set to the project folder.
				if (Directory.GetDirectoryRoot(this.strPfadProjekt).ToUpper() == Directory.GetDirectoryRoot(this.strPfadRegen).ToUpper())
				{
					GenerateRelativpfad();
				}
				else
				{
					MessageBox.Show(Resources.RsAndersLwRelativerPfadNichtMoegl, Resources.Hinweis);
					this.chk_Relativ.Checked = false;
					return;
				}
			}
            // ...bzw. Darstellung des relativen Dateiordners zum Ausgangsordner.
            else
			{
				GenerateAbsolutpfad();
            }
            this.StartProcess();
        }
        #endregion
        #region private void GenerateAbsolutpfad()
        /// <summary>
        /// Resolves against the working directory, the project folder, so ".\..\Daten\" with
        /// project "C:\Kosim\Projekt\" gives "C:\Kosim\Daten\".
        /// </summary>
        private void GenerateAbsolutpfad()
		{
			// Zusammensetzen des absoluten Dateipfades. Ergänzung des Ordnerabschlusses "\" stellvertretend für Projektordner.
            this.strPfadRegen = Path.GetFullPath(this.strPfadRegen + "\\");
		}
		#endregion
		#region private void GenerateRelativpfad()
		/// <summary>
		/// Converts an absolute strPfadRegen into a path relative to strPfadProjekt; paths starting
		/// with "." are left as they are. Both paths are split on backslashes with empty parts
		/// dropped, and synctiefe ends at the first differing part, or at the last index both
		/// share.
		/// </summary>
		private void GenerateRelativpfad()
		{
			int pfadtiefe;
			string strPfadRegen_rel = ".\\";
			int synctiefe = 0;
			bool ordnerschleife = false;
            
            // Prüfung auf Relativordnerpfad und hier ohne Bedeung. Sonst: Ermittlung des relativen Pfades.
            if (this.strPfadRegen.StartsWith("."))
            {
                return;
            }
            else
            {
                char[] charSepRelat = { '\\' };
                string[] arrPfadRegen = this.strPfadRegen.Split(charSepRelat, StringSplitOptions.RemoveEmptyEntries);
                string[] arrPfadProjekt = this.strPfadProjekt.Split(charSepRelat, StringSplitOptions.RemoveEmptyEntries);
                
                // Zusammensetzen des relativen Daten-Pfades: 'strPfadRegen', zu Beginn '.\' = FullPath des Projektordners.
                for (int i = 0; i < arrPfadProjekt.Length; i++)
                {
                    if (i < arrPfadRegen.Length)
                    {
                        synctiefe = i;
                        if (!arrPfadProjekt[i].Equals(arrPfadRegen[i]))
                        {
                            // Bei unterschiedlichen Pfadfragmenten hinzufügen.
                            ordnerschleife = true;
                            break;
                        }
                    }
                }

                // Example: project [C:, Kosim, Projekt] and regen [C:, Kosim, Daten] differ at 2,
                // so one "..\" is added and "Daten\" appended, giving ".\..\Daten\".
                if (ordnerschleife)
                {
                    for (int i = synctiefe; i < arrPfadProjekt.Length; i++)
                    {
                        strPfadRegen_rel += @"..\";
                    }
                    pfadtiefe = synctiefe;
                }
                else
                {
                    // Example: regen [C:, Kosim, Projekt, Regen] under the project gives
                    // ".\Regen\", while regen [C:, Kosim] above it gets one "..\" and nothing
                    // appended, giving ".\..\".
                    if (arrPfadRegen.Length < arrPfadProjekt.Length)
                    {
                        // Ermittlung der Anzahl des hinzufügenden Pfad-Fragmentes.
                        int anzahlFragmente = arrPfadProjekt.Length - arrPfadRegen.Length;
                        // Falls Daten im Ausgangsordner selbst: den aktuellen Ordner im resultierenden Pfad mitberücksichtigen!
                        for (int i = 0; i < anzahlFragmente; i++)
                        {
                            strPfadRegen_rel += @"..\";
                        }
                    }
                    pfadtiefe = synctiefe + 1;
                }

                // Restlicher Pfad
                for (int i = pfadtiefe; i < arrPfadRegen.Length; i++)
                {
                    strPfadRegen_rel = strPfadRegen_rel + arrPfadRegen[i] + @"\";
                }
                
                this.strPfadRegen = strPfadRegen_rel;
            }
        }
        #endregion
        #endregion
        #region chk_DirOpenInKosimEUnabhängig...
        /// <summary>
        /// Methode für Datenordnerauswahl eines unabängigen Regenstationsordners per Ordnerauswahldialog.
        /// Darstellung absoluter Regendateipfade.
        /// </summary>
        private void btnDirSelect_Click(object sender, EventArgs e)
        {
            // The folder dialog needs an absolute start folder, so in relative mode strPfadRegen
            // is converted first.
            CommonOpenFileDialog abfrage = new CommonOpenFileDialog();
            abfrage.IsFolderPicker = true;
            if (this.chk_Relativ.Checked)
            {
                GenerateAbsolutpfad();
                abfrage.InitialDirectory = this.strPfadRegen;
            }
            else
            {
                abfrage.InitialDirectory = this.txtFolder.Text;
            }
            abfrage.Multiselect = false;
            
            if (abfrage.ShowDialog() == CommonFileDialogResult.Ok)
            {
                if (this.chk_Relativ.Checked)
                {
                    // Unchecking raises chk_Relativ_CheckedChanged while strPfadRegen still holds
                    // the old folder, so that handler rebuilds once for it.
                    this.chk_Relativ.Checked = false;
                }	// schreibt in chk_Relativ_CheckedChanged false zurueck.
                // The dialog's folder has no trailing backslash; one is added to match the form
                // FindDirectory expects.
                this.strPfadRegen = abfrage.FileName + "\\";
                StartProcess();
			}
        }
        #endregion
    }

	/// <summary>
	/// Tree node for one folder; Name equals the text so Nodes.ContainsKey finds it by folder name.
	/// SubDirectoriesAdded stays false until its children have been loaded.
	/// </summary>
	public class DirectoryNode : TreeNode
	{
		public bool SubDirectoriesAdded;

		public DirectoryNode(string text) : base(text)
		{
			this.Name = text;
		}
	}

	/// <summary>
	/// Win32 GetDriveType from kernel32; FillDirectoryTree keeps drives returning 3 or 4.
	/// </summary>
	public class PlatformInvokeKernel32
	{
		[DllImport("KERNEL32", EntryPoint = "GetDriveType", CharSet=CharSet.Auto)]
		public static extern int GetDriveType(string lpRootPathName);
	}

}
