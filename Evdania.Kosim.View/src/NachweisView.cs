/*
 * Shows the KOSIM model as a Northwoods GoView diagram and keeps it in step with the rest of the
 * application. Selection, edit and move events go to the current sync manager, and grid, colours
 * and the default link type come from the user's persisted settings. The view also searches named
 * nodes and links, inserts copies of objects dragged from the tree view, and saves and loads node
 * and comment positions as a CSV file. It can also re-lay out nodes after coordinate transforms.
 * Several loops repeat the same list of node classes, so a new node class has to be added to each
 * list to take part in search, position files and label refresh.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Northwoods.Go;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using Evdania.Kosim.View.Node;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Data.Import;
using Evdania.IO;
using Evdania.Kosim.View.Properties;
using System.Linq;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Diagram view derived from GoViewKosim. Editing rights follow focus and DocumentOpen, and the
	/// fields below track the primary selection so it can be restored when the sync manager reports
	/// an error.
	/// </summary>
	public class NachweisView : GoViewKosim
	{
		/// <summary>
		/// Backing field for DocumentOpen; the property setter also applies EditModus, so assign
		/// through the property to keep the Allow flags consistent.
		/// </summary>
		bool documentOpen;
		/// <summary>
		/// Guard for OnObjectGotSelection. It is set before the last accepted object is re-added
		/// after a sync error, and the next call clears it instead of re-adding again.
		/// </summary>
		bool bManuallyAddedObject = false;
		/// <summary>
		/// Primary selection as last handed to the sync manager; it is passed by ref to
		/// NachweisViewChanged.
		/// </summary>
		internal GoObject myPrimarySelection;
		/// <summary>
		/// Last primary selection that was accepted while the sync manager had no error; it is put
		/// back when a new selection is rejected.
		/// </summary>
		internal GoObject myLastPrimarySelection;
		internal KosimObjekt.Objekttyp lastTyp;
		/// <summary>
		/// Marker written as the first line of a positions file. When reading, the trimmed first
		/// field must equal it, or the file is refused.
		/// </summary>
		private const String OBJEKTPOSITIONKENNUNG = "KOSIM 7.6 OBJEKTPOSITIONEN";

		#region --- Konstruktor ---
		/// <summary>
		/// The project and document are passed by ref straight to the base constructor.
		/// </summary>
		public NachweisView(ref KosimProject kp, ref KosimDoc kd)
				: base(ref kp, ref kd)
		{
			// Starting grid values; PropertiesSet at the end overwrites them when persisted grid
			// settings exist.
			GridStyle = GoViewGridStyle.Line;
			GridCellSize = new SizeF(40, 40);
			// Focus and click handlers switch deletion on and off and notify the sync manager.
			Enter += new EventHandler(NachweisView_Enter);
			Leave += new EventHandler(NachweisView_Leave);
			Click += new EventHandler(NachweisView_Click);
			BackgroundSingleClicked += new GoInputEventHandler(NachweisView_BackgroundSingleClicked);
			HelpRequested += new HelpEventHandler(NachweisView_HelpRequested);
			LinkCreated +=new GoSelectionEventHandler(NachweisView_LinkCreated);

			this.AllowDelete = false; // Löschen nur im TreeView, da sonst keine Löschvorgänge nach einem Baumvorgang möglich sind.
			this.AllowCopy = false; // Kopieren und einfügen ebenfalls nur im TreeView.
			this.NoFocusSelectionColor = Color.LawnGreen;

			this.Name = "Nachweis";	// Auch der Name für GoX
			// Links drawn by the user are created as TransportLink, which NachweisView_LinkCreated
			// needs to set their transport type.
			this.NewLinkClass = typeof(TransportLink);
			// Runs last so persisted settings win over the defaults above. It does nothing while
			// MainForm.App or the persisted grid is null.
			this.PropertiesSet();
		}

		#endregion

		#region ### Link zur Standardlink-Implementation 'TransportLink' machen ###
		/// <summary>
		/// Setzt für einen neu erzeugten Link den voreingestellten Transporttyp.
		/// </summary>
		private void NachweisView_LinkCreated(object sender, GoSelectionEventArgs e)
		{
			// The as-cast skips links of any other class, which keep their own type.
			Node.TransportLink linkEdited = e.GoObject as Node.TransportLink ;
			if (linkEdited != null)
			{
				// The transport type comes from the user options of the current persist manager.
				linkEdited.LinkType = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.DefaultTransporttypKind;
			} // if
		} // method

		#endregion

		#region ### Metode für den (Doc-/Edit-/SingleklickI-) Event 'Enter' ###
		private void NachweisView_Enter (object sender, EventArgs e)
		{
			// Entering the view marks it as the active element for the sync manager and enables
			// deletion until Leave disables it again.
			MainForm.App.GetCurrentSyncManager().EnterViewElement();
			this.AllowDelete = true; // Löschen möglich
		} // method

		private void NachweisView_Leave(object sender, EventArgs e)
		{
			this.AllowDelete = false; // Löschen nicht mehr möglich
		} // method

		private void NachweisView_Click(object sender, EventArgs e)
		{
			// A click re-enters the view only while the sync manager has no error pending.
			if (!MainForm.App.GetCurrentSyncManager().IsError)
				MainForm.App.GetCurrentSyncManager().EnterViewElement();
		} // method
		#endregion

		private void NachweisView_BackgroundSingleClicked (object sender, GoInputEventArgs e)
		{
			MainForm.App.GetCurrentSyncManager().BackgroundSingleClicked();
		} // method
		#region GoView Documentmitteilung
		/// <summary>
		/// The project's existing KosimDoc is reused instead of a new document. A fresh undo
		/// manager is attached each time, replacing any earlier undo history on that document.
		/// </summary>
		public override GoDocument CreateDocument()
		{
			KosimDoc gd = KosimProject.KosimDoc;
			gd.UndoManager = new GoUndoManager();
			return gd;
		}

		public KosimDoc Doc
		{
			// Yields null when the current document is not a KosimDoc.
			get { return Document as KosimDoc; }
			set { Document = value; }
		}
		public bool DocumentOpen
		{
			get { return documentOpen; }
			set { documentOpen = value; EditModus(documentOpen); }
		} // NachweisView.DocumentOpen
		/// <summary>
		/// True enables insert, move and delete and applies the persisted background colour if grid
		/// settings exist; otherwise the colour stays as it was. False disables all three and turns
		/// the background light grey.
		/// </summary>
		private void EditModus(bool bEdit)
		{
			if (bEdit)
			{
				AllowInsert = true;
				AllowMove = true;
				AllowDelete = true;
				if (MainForm.App.GetCurrentPersistManager().kosimPersistUser.NachweisGrid != null)
					TrySetBackColor(this, MainForm.App.GetCurrentPersistManager().kosimPersistUser.NachweisGrid.backColor);
			}
			else
			{
				AllowInsert = false;
				AllowMove = false;
				AllowDelete = false;
				this.BackColor = Color.LightGray;
			}
		} // method
		#endregion

		#region GoView Property Changed
		/// <summary>
		/// The base handler runs first. A new Document refreshes the form info, and a DocScale
		/// change updates the zoom shown in the status bar.
		/// </summary>
		protected override void OnPropertyChanged(PropertyChangedEventArgs evt)
		{
            base.OnPropertyChanged (evt);
			if (evt.PropertyName == "Document")
				UpdateFormInfo ();				
			else if (evt.PropertyName == "DocScale")
                MainForm.App.SetStatusZoom(DocScale);
		} // method
		private void InitializeComponent()
		{
			// 
			// NachweisView
			// 
			this.NoFocusSelectionColor = System.Drawing.Color.IndianRed;
		}
		#endregion
		#region ### Setzen der ausgewählten Objekte ###
		/// <summary>
		/// After a text edit, the change is forwarded only when the primary selection is a comment;
		/// text edits on other objects are not reported here.
		/// </summary>
		protected override void OnObjectEdited (GoSelectionEventArgs evt)
		{
			base.OnObjectEdited(evt);
			if ((evt.GoObject is GoText) && (myPrimarySelection != null))
			{
				if (myPrimarySelection is GoComment) // zusätzlich ueberprüfen ob Kommentar geändert wurde
					MainForm.App.GetCurrentSyncManager().NachweisViewChanged (ref myPrimarySelection);
			} // if
		} // method

		/// <summary>
		/// A moved comment is reported again to the sync manager; moves of other objects are not
		/// forwarded from this override.
		/// </summary>
		protected override void OnSelectionMoved (System.EventArgs evt)
		{
            base.OnSelectionMoved(evt);
			if (myPrimarySelection != null)
			{
				// wieder mal zusätzlich ueberprüfen ob Kommentar geändert wurde
				if (myPrimarySelection is GoComment)
					MainForm.App.GetCurrentSyncManager().NachweisViewChanged(ref myPrimarySelection);
			} // if
		} // method

        /// <summary>
        /// Re-reads the current primary selection and pushes it to the sync manager. Any exception
        /// is caught and ignored, leaving the view unchanged.
        /// </summary>
        public void RefreshGrid()
        {
            try
            {
                myPrimarySelection = Selection.Primary;
                MainForm.App.GetCurrentSyncManager().NachweisViewChanged(ref myPrimarySelection);
            }
            catch (Exception)
            { }
        } // method

		/// <summary>
		/// The tree view selection is cleared first, so the tree and the diagram do not both show a
		/// selected object.
		/// </summary>
		protected override void OnObjectGotSelection (GoSelectionEventArgs evt)
		{
            MainForm.App.GetCurrentTreeView().SelectedNode = null;
			// Without a pending sync error, the base handler runs, the new primary selection is
			// reported, and it becomes the object to restore later.
			if (!MainForm.App.GetCurrentSyncManager().IsError)
			{
				base.OnObjectGotSelection (evt);

				myPrimarySelection = Selection.Primary;
				MainForm.App.GetCurrentSyncManager().NachweisViewChanged (ref myPrimarySelection);
				myLastPrimarySelection = myPrimarySelection;
				return;
			}
			// With a pending error, the base handler is skipped. The first call re-enters the
			// view, clears the selection and re-adds the last accepted object. If that re-add
			// raises this handler again, the flag makes the nested call only reset itself.
			if (!bManuallyAddedObject)
			{
				bManuallyAddedObject = true;
				MainForm.App.GetCurrentSyncManager().EnterViewElement();
				Selection.Clear();
				// A failure while re-adding is ignored, which leaves the selection empty.
				try
				{
					Selection.Add(myLastPrimarySelection);
				}
				catch
				{}
			} // if
			else
				bManuallyAddedObject = false;
		} // method
		/// <summary>
		/// Nothing happens while the sync manager reports an error. Otherwise a changed primary
		/// selection is stored, but it is reported only when nothing is selected any more, because
		/// a new selection is already reported in OnObjectGotSelection. The toolbar edit buttons
		/// are refreshed in both cases.
		/// </summary>
		protected override void OnObjectLostSelection (GoSelectionEventArgs evt)
		{
			if (!MainForm.App.GetCurrentSyncManager().IsError)
			{
				base.OnObjectLostSelection (evt);

				if ((myPrimarySelection != Selection.Primary))
				{
					myPrimarySelection = Selection.Primary;
					if (myPrimarySelection == null)
						MainForm.App.GetCurrentSyncManager().NachweisViewChanged(ref myPrimarySelection);
					MainForm.App.EnableToolBarEditButtons(this);

				} // if
			} // if
		} // method
		#endregion

		public override void EditCopy()
		{
			base.EditCopy();
			// Refreshes the toolbar edit buttons once the copy is done.
			MainForm.App.EnableToolBarEditButtons(this);
		} // method

		/// <summary>
		/// While an in-place edit control has the focus, returning false keeps keys such as Delete
		/// from being handled as diagram commands, so they reach the text being edited.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message m, Keys keyData)
		{
			GoControl editControl = EditControl;
			if (editControl != null)
			{
				Control editCtrl = editControl.GetControl(this);
				if (editCtrl != null && editCtrl.Focused)
					return false;
			} // if

			return base.ProcessCmdKey(ref m, keyData);
		} // method

		#region Druckdialog
		/// <summary>
		/// Anzeige des Testdrucks des Speicherdokuments
		/// </summary>
		/// <param name="pd"></param>
		protected override void PrintPreviewShowDialog(PrintDocument pd)
		{
			// Page settings are copied from the persisted user settings, adjusted by ref and
			// written back before the preview opens.
			PageSettings pageSettings = pd.DefaultPageSettings;
			MainForm.App.GetCurrentPersistManager().kosimPersistUser.PageSettings.SetPageSettings(ref pageSettings);
			pd.DefaultPageSettings = pageSettings;
			base.PrintPreviewShowDialog(pd);
		} // method
		protected override DialogResult PrintShowDialog(PrintDocument pd)
		{
			// Applies the persisted page settings in the same way as the preview, so printing and
			// preview use the same page layout.
			PageSettings pageSettings = pd.DefaultPageSettings;
			MainForm.App.GetCurrentPersistManager().kosimPersistUser.PageSettings.SetPageSettings(ref pageSettings);
			pd.DefaultPageSettings = pageSettings;

			// Uses its own PrintDialog with page ranges enabled and returns its result, so the
			// caller decides whether to print.
			PrintDialog pr = new PrintDialog();
			pr.AllowSomePages = true;
			pr.Document = pd;
			return pr.ShowDialog();
		} // method
		#endregion

		#region ### Context-Menü & toggled overrides ###
		protected override void OnBackgroundContextClicked (GoInputEventArgs evt)
		{
			base.OnBackgroundContextClicked (evt);

			// The menu is offered only while a project is open; outside a project a background
			// right-click shows nothing.
			if (kosimProject.InProject)
			{
				
				GoContextMenu aMenu = new GoContextMenu(this);
				aMenu.MenuItems.Add(new MenuItem(Evdania.Kosim.View.Properties.Resources.Hintergrundeigenschaften, new EventHandler(Properties_Command)));

				if (aMenu.MenuItems.Count > 0)
					aMenu.MenuItems.Add(new MenuItem("-"));

				// These entries run mnuContSaveObjPositions and mnuContReadObjPositions below.
				aMenu.MenuItems.Add(new MenuItem(Evdania.Kosim.View.Properties.Resources.ObjektpositionenSpeichern, new EventHandler(mnuContSaveObjPositions)));
				aMenu.MenuItems.Add(new MenuItem(Evdania.Kosim.View.Properties.Resources.ObjektpositionenLesen, new EventHandler(mnuContReadObjPositions)));

                aMenu.Show(this, evt.ViewPoint);
				Update(); //Der ganze Doc wird aktualisiert, um Artefakte des Kontextmenüs zu löschen.
			} // if
		} // method
		#endregion


		/// <summary>
		/// Collects search hits from Flaeche.FindByName plus diagram links and nodes whose name
		/// contains strName. Each item has the name, a type text and an empty third column. An
		/// exception stops the search but returns the hits found so far.
		/// </summary>
		public List<ListViewItem> FindByName (String strName, bool bMatchCase)
		{
			List<ListViewItem> lstFind = new List<ListViewItem>();

			try {
			lstFind.AddRange(Flaeche.FindByName (KosimProject.inventoryManager, strName, bMatchCase));
			foreach(GoObject o in this.Document)
			{
				if (o is Node.TransportLink)
				{
					Node.TransportLink nLink = o as Node.TransportLink ;

					if (nLink != null)
					{
						// Substring test. For example "rb" with bMatchCase false matches "RRB 1"
						// through OrdinalIgnoreCase, and with true it does not.
						if (!(string.IsNullOrEmpty(nLink.Name)) && nLink.Name.IndexOf (strName, bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) >= 0)
						{
							ListViewItem item = new ListViewItem();
							item.Text =  string.IsNullOrEmpty( nLink.Name ) ? "??" : nLink.Name;
							// Links are listed with a fixed type text.
							item.SubItems.Add("Transportstrecke");
							item.SubItems.Add("");

							lstFind.Add(item);
						}
					} // if Clause
				} // if
				else
				if (o is Node.KosimNode)
				{
					Node.KosimNode nNode = o as Node.KosimNode;
					if (nNode != null)
					{
						if (nNode.myLabel != null)
						{
							if (	nNode is Node.MischwasserbauwerkNode
								||	nNode is Node.MuldeNode
								||	nNode is Node.RigoleNode
								||	nNode is Node.RegenrueckhaltebeckenNode
								||	nNode is Node.RegenwasserbehandlungNode
								||	nNode is Node.RegenwassernutzungNode
								||	nNode is Node.EinzeleinleiterNode
								||	nNode is Node.EinleitstelleNode
								||	nNode is Node.VerzweigungNode
								||	nNode is Node.KlaeranlageNode
								||	nNode is Node.GebietNode
								||	nNode is Node.FlaecheNode
								||	nNode is Node.KnotenNode
								||	nNode is Node.AussengebietNode
								||	o is Node.TransportLink
								||	o is Node.SchachtNode
									)
							{
								// The match is tested on the label's Text, while the list item
								// shows the label's Name and the node's ToolTipText as its type.
								if (nNode.myLabel.Text.IndexOf(strName, bMatchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase) >= 0)
								{
									ListViewItem item = new ListViewItem();

									item.Text = string.IsNullOrEmpty( nNode.myLabel.Name ) ? "??" : nNode.myLabel.Name;
									item.SubItems.Add(nNode.ToolTipText);
									item.SubItems.Add("");

									lstFind.Add(item);
								}
							}
						}
					} // if Clause
				} // if
			} // foreach
			} catch (Exception) { }

			return lstFind;
		}

		/// <summary>
		/// Selects the first diagram object that matches and calls AktuellesObjekt, then stops. If
		/// nothing matches, the selection is left unchanged.
		/// </summary>
		public void FindByName(String name, String strTyp, bool bIsGebFlaeche, String strGebiet)
		{
			foreach(GoObject o in this.Document)
			{
				// In area mode, only a GebietNode whose label Name equals strGebiet can match, and
				// every other object is skipped by the continue below.
				if (bIsGebFlaeche)
				{
					if (o is Node.GebietNode)
					{
						Node.KosimNode nNode = o as Node.KosimNode;
						if (nNode != null)
						{
							if (nNode.myLabel != null)
							{
								if (nNode.myLabel.Name == strGebiet)
								{
									this.Selection.Clear();
									this.Selection.Add(o);

									AktuellesObjekt();

									return;
								} // if
							} // if
						} // if Clause
					} // if
					continue;
				} // if

				if (o is Node.MischwasserbauwerkNode
					||	o is Node.MuldeNode
					||	o is Node.RigoleNode
					||	o is Node.RegenrueckhaltebeckenNode
					||	o is Node.RegenwasserbehandlungNode
					||	o is Node.RegenwassernutzungNode
					||	o is Node.EinzeleinleiterNode
					||	o is Node.EinleitstelleNode
					||	o is Node.VerzweigungNode
					||	o is Node.KlaeranlageNode
					||	o is Node.GebietNode
					||	o is Node.FlaecheNode
					||	o is Node.KnotenNode
					||	o is Node.AussengebietNode
					||	o is Node.TransportLink
					||	o is Node.SchachtNode
					)
				{
					if (o is Node.TransportLink)
					{
						Node.TransportLink nLink = o as Node.TransportLink;

						if (nLink != null)
						{
							// Links match on an exact, case-sensitive Name.
							if (nLink.Name == name)
							{
								this.Selection.Clear();
								this.Selection.Add(o);

								AktuellesObjekt();

								return;
							}
						} // if Clause
					}
					else
					if (o is Node.KosimNode)
					{
						Node.KosimNode nNode = o as Node.KosimNode;
						if (nNode != null)
						{
							if (nNode.myLabel != null)
							{
								// Nodes need both the label Name and the ToolTipText to be equal,
								// so two objects with the same name but different type texts are
								// told apart.
								if (nNode.myLabel.Name == name && nNode.ToolTipText == strTyp)
								{
									this.Selection.Clear();
									this.Selection.Add(nNode);

									AktuellesObjekt();

									return;
								}
							}
						} // if Clause
					} // if
				} // if
			} // foreach
		}

		/// <summary>
		/// Methode liest die Objektpositionen für die Hauptobjekte ein.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
        public void mnuContReadObjPositions(object sender, EventArgs e)
        {
            // Reads a positions file written by mnuContSaveObjPositions and applies it to the open
            // diagram.
            OpenFileDialog fd = new OpenFileDialog();
            fd.Filter = "(*.csv)|*.csv";
            fd.RestoreDirectory = true;
            fd.DefaultExt = "csv";
            if (fd.ShowDialog(this) == DialogResult.OK)
            {
                try
                {
                    using (CSVReader csvReader = new CSVReader(fd.FileName, System.Text.Encoding.UTF8))
                    {
                        // The first field must be the marker. Otherwise the exception below ends
                        // the import before anything changes.
                        if (csvReader.ReadString().Trim() != OBJEKTPOSITIONKENNUNG)
                        {
                            throw new Exception(String.Format(Resources.FileNotObjekposition, fd.FileName, OBJEKTPOSITIONKENNUNG)
                                                + Environment.NewLine
                                                + Properties.Resources.KeinImport);
                        }
                        // After the header line the separator is switched to semicolon for the
                        // data rows.
                        csvReader.NextLine();
                        csvReader.Separator = CSVReader.SeparatorType.Semikolon;

                        Dictionary<string,NodeInfoPos> dictNodeLocation = new Dictionary<string,NodeInfoPos>();
                        while (!csvReader.EOF)
                        {
                            String strLabel = csvReader.ReadString();
                            // Rows starting with GoComment carry text and X/Y and are inserted at
                            // once as new comments; existing comments are not matched or removed.
                            if (strLabel == "GoComment")
                            {
                                String strCommentText = csvReader.ReadString();
                                float fCommentDocX = csvReader.ReadSingle();
                                float fCommentDocY = csvReader.ReadSingle();
                                PointF pointfDoc = new PointF(fCommentDocX, fCommentDocY);
                                this.Doc.InsertComment(strCommentText, pointfDoc);
                            } // if
                            else
                            {
                                // Other rows have the form label; X; Y; direction; label position
                                // and are collected by label name.
                                float fDocX = csvReader.ReadSingle();
                                float fDocY = csvReader.ReadSingle();
                                String strPosition = csvReader.ReadString();
                                String strPositionText = csvReader.ReadString();
                                // If a label appears twice, the first row wins.
                                if (!dictNodeLocation.ContainsKey(strLabel))
                                {
                                    dictNodeLocation.Add(strLabel, new NodeInfoPos(fDocX, fDocY, strPosition, strPositionText));
                                } // if
                            } // else

                            csvReader.NextLine();
                        } // while

                        // Only nodes of the listed classes whose label Name appears in the file
                        // are moved. Nodes missing from the file keep their place, and links are
                        // never touched.
                        foreach (GoObject o in this.Document)
                        {
                            if (!(o is Node.TransportLink))
                            {
                                Node.KosimNode nNode = o as Node.KosimNode;
                                if (nNode != null)
                                {
                                    if (nNode.myLabel != null)
                                    {
                                        if (nNode is Node.MischwasserbauwerkNode
                                            || nNode is Node.MuldeNode
                                            || nNode is Node.RigoleNode
                                            || nNode is Node.RegenrueckhaltebeckenNode
                                            || nNode is Node.RegenwasserbehandlungNode
                                            || nNode is Node.RegenwassernutzungNode
                                            || nNode is Node.EinzeleinleiterNode
                                            || nNode is Node.EinleitstelleNode
                                            || nNode is Node.VerzweigungNode
                                            || nNode is Node.KlaeranlageNode
                                            || nNode is Node.GebietNode
                                            || nNode is Node.FlaecheNode
                                            || nNode is Node.KnotenNode
                                            || nNode is Node.AussengebietNode
                                            )
                                        {
                                            if (dictNodeLocation.ContainsKey(nNode.myLabel.Name))
                                            {
                                                NodeInfoPos nodeInfo = dictNodeLocation[nNode.myLabel.Name];
                                                // Location, direction and label position are set
                                                // first; the two Set calls then apply the new
                                                // direction and label placement to the node's parts.
                                                nNode.Location = nodeInfo.Location;
                                                nNode.NodeDirection = nodeInfo.Position;
                                                nNode.LabelPosition = nodeInfo.PositionText;
                                                nNode.SetLabelPosition();
                                                nNode.SetNodeDirection();
                                            } // if
                                        } // if
                                    } // if
                                } // if
                            } // if
                        } // foreach
                    } // using
                }
                catch (Exception ex)
                {
                    // Any failure, such as a wrong header or an unreadable number, is shown as a
                    // message box. Comments inserted before the failure remain in the document.
                    MessageBox.Show(ex.Message);
                } // try
            } // if
        } // method

		
		/// <summary>
		/// Aktualisiert die Ansicht der Hauptobjekte. Der Text wird neu gesetzt.
		/// </summary>
		public void RefreshView()
		{
			// Calls SetLabel on each node of the listed classes so its label text is rebuilt;
			// links and comments are skipped.
			foreach (GoObject o in this.Document)
			{
				if (!(o is Node.TransportLink) && !(o is GoComment))
				{
					Node.KosimNode nNode = o as Node.KosimNode;
					if (nNode != null)
					{
						if (nNode.myLabel != null)
						{
							if (nNode is Node.MischwasserbauwerkNode
								|| nNode is Node.MuldeNode
								|| nNode is Node.RigoleNode
								|| nNode is Node.RegenrueckhaltebeckenNode
								|| nNode is Node.RegenwasserbehandlungNode
								|| nNode is Node.RegenwassernutzungNode
								|| nNode is Node.EinzeleinleiterNode
								|| nNode is Node.EinleitstelleNode
								|| nNode is Node.VerzweigungNode
								|| nNode is Node.KlaeranlageNode
								|| nNode is Node.GebietNode
								|| nNode is Node.FlaecheNode
								|| nNode is Node.KnotenNode
								|| nNode is Node.AussengebietNode
								)
							{
								nNode.SetLabel();
							} // if
						} // if
					} // if
				} // if
			} // foreach
		}
		/// <summary>
		/// Methode schreibt die Objektpositionen für die Hauptobjekte in eine Datei.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void mnuContSaveObjPositions(object sender, EventArgs e)
		{
			// Writes the marker, then one row per comment and per node of the listed classes, in
			// the order the document enumerates them.
			SaveFileDialog fd = new SaveFileDialog();
			fd.Filter = "(*.csv)|*.csv";
			fd.RestoreDirectory = true;
			fd.DefaultExt = "csv";
			if (fd.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					// Clone gives a writable copy of the culture's number format. With "." as
					// decimal separator, an X of 120.5 is written as 120.5 and not as 120,5,
					// whatever UI culture is installed.
					System.Globalization.NumberFormatInfo ni = (System.Globalization.NumberFormatInfo)System.Globalization.CultureInfo.InstalledUICulture.NumberFormat.Clone();
					ni.NumberDecimalSeparator = ".";
					using (CSVWriter csvWriter = new CSVWriter(fd.FileName))
					{
						// The marker line lets mnuContReadObjPositions reject other CSV files.
						csvWriter.WriteLine(OBJEKTPOSITIONKENNUNG);
						foreach (GoObject o in this.Document)
						{
							if (!(o is Node.TransportLink))
							{
								if (o is GoComment)
								{
									GoComment goComment = o as GoComment;

									// Comment rows are GoComment; text; X; Y.
									csvWriter.WriteLine(String.Format(ni, "{0}; {1}; {2}; {3}", "GoComment", goComment.Label.Text, goComment.Location.X, goComment.Location.Y));
								} // if
								else
								{
									Node.KosimNode nNode = o as Node.KosimNode;
									if (nNode != null)
									{
										if (nNode.myLabel != null)
										{
											if (nNode is Node.MischwasserbauwerkNode
												|| nNode is Node.MuldeNode
												|| nNode is Node.RigoleNode
												|| nNode is Node.RegenrueckhaltebeckenNode
												|| nNode is Node.RegenwasserbehandlungNode
												|| nNode is Node.RegenwassernutzungNode
												|| nNode is Node.EinzeleinleiterNode
												|| nNode is Node.EinleitstelleNode
												|| nNode is Node.VerzweigungNode
												|| nNode is Node.KlaeranlageNode
												|| nNode is Node.GebietNode
												|| nNode is Node.FlaecheNode
												|| nNode is Node.KnotenNode
												|| nNode is Node.AussengebietNode
												)
											{
												// Node rows are label name; X; Y; direction; label
												// position. The enums are written by name, for
												// example Top, which NodeInfoPos parses back with
												// Enum.TryParse.
												csvWriter.WriteLine(String.Format(ni, "{0}; {1}; {2}; {3}; {4}", nNode.myLabel.Name, nNode.Location.X, nNode.Location.Y, nNode.NodeDirection, nNode.LabelPosition));
											} // if
										} // if
									} // if
								} // else
							} // if
						} // foreach
					} // using
				}
				catch (Exception ex)
				{
					// Errors such as an unwritable file are shown as a message box.
					MessageBox.Show(ex.Message);
				} // try
			} // if
		}

		// Neu einfügen über das Kontextmenü
		public void Paste_Command(object sender, EventArgs e)
		{
			// The last input point in document coordinates is captured before pasting, because the
			// paste itself changes the selection.
			PointF lastPt = LastInput.DocPoint;
			StartTransaction();
			Selection.Clear();
			EditPaste();
			// Moves the pasted objects so the top-left of their bounding box lands on the click
			// point. For example, a click at (200,150) with bounds at (40,30) gives a delta of
			// (160,120).
			RectangleF b = GoDocument.ComputeBounds(Selection, this);
			SizeF delta = new SizeF(lastPt.X - b.X, lastPt.Y - b.Y);
			MoveSelection(Selection, delta, true);

			// The paste and the move form one undo step named Context Paste.
			FinishTransaction("Context Paste");
		} // method

		#region --- Command & Properties ---
		public void Properties_Command(object sender, EventArgs e)
		{
			// The dialog edits the persisted grid object directly. PropertiesSet then applies it,
			// whatever the dialog returned.
			OptionsForm optionsForm = new OptionsForm (OptionsFormKind.Nachweis) ;
			optionsForm.SelectedObject = MainForm.App.GetCurrentPersistManager().kosimPersistUser.NachweisGrid;
			optionsForm.ShowDialog();
			PropertiesSet();
		}	// method

		/// <summary>
		/// Grid style, cell size and snap are applied whenever grid settings exist. Colours and the
		/// right to insert depend on whether a project is open, and without a project the view is
		/// grey with insertion off.
		/// </summary>
		public void PropertiesSet()
		{
			if ((MainForm.App != null) && (MainForm.App.GetCurrentPersistManager().kosimPersistUser.NachweisGrid != null))
			{
				GridStyle = MainForm.App.GetCurrentPersistManager().kosimPersistUser.NachweisGrid.gridStyle;
				// Zelle bei die Raster- Anzeige anpassen & Zelle bei Maus- Ziehung anpassen:
				GridCellSize = MainForm.App.GetCurrentPersistManager().kosimPersistUser.NachweisGrid.gridCellSize;
				GridSnapDrag = MainForm.App.GetCurrentPersistManager().kosimPersistUser.NachweisGrid.gridSnapDrag;

				if (kosimProject.InProject)
				{
					GridLineColor = MainForm.App.GetCurrentPersistManager().kosimPersistUser.NachweisGrid.gridColor;
					TrySetBackColor(this, MainForm.App.GetCurrentPersistManager().kosimPersistUser.NachweisGrid.backColor);
					AllowInsert = true;
				} // if
				else
				{
					this.BackColor = System.Drawing.Color.Gray;
					GridLineColor = System.Drawing.Color.Gray;
					AllowInsert = false;
				} // else
			} // if
		} // method
		#endregion

		#region --- DND erlauben ---

		/// <summary>
		/// Handles drags from the tree view. A TreeNode whose Tag is a GoObject is copied into the
		/// document at the drop point; anything else is left to the base class.
		/// </summary>
		protected override IGoCollection DoExternalDrop(DragEventArgs evt)
		{
			// für DND:
			object o = evt.Data.GetData(typeof (TreeNode));
			if (o != null && o is TreeNode)
			{
				TreeNode tn = (TreeNode) o;
				// The drag event gives screen coordinates; they are converted to client and then
				// to document coordinates, so the copy appears under the mouse.
				Point dropPoint = new Point(evt.X, evt.Y);
				Point ptsPoint = PointToClient(dropPoint);
				PointF mapPoint = this.ConvertViewToDoc(ptsPoint);

				GoObject goObj = tn.Tag as GoObject;
				if (goObj != null)
				{
					// The insert is one undo step, and the new object is returned in a collection
					// as the drop result.
					StartTransaction();
					GoObject newObj = this.Document.AddCopy(goObj, mapPoint);
					FinishTransaction("Insert from TreeView");
					GoCollection goCol = new GoCollection();
					goCol.Add(newObj);
					return goCol;
				} // if
			} // if

			return base.DoExternalDrop(evt);
		} // method
		#endregion

		#region Trennen
		/// <summary>
		/// Lays out every KosimNode in rows of eight with a spacing of three StdSize. X is
		/// increased before placing, so with StdSize 20 a row holds x = 60, 120, up to 480, and the
		/// next row starts at y = 60.
		/// </summary>
		public virtual void Trennen()
		{
			int anz = 0;
			float x = 0, y = 0;
			foreach (GoObject o in this.Document)
			{
				KosimNode knoten = o as KosimNode;
				if (knoten != null)
				{
					x += (KosimNode.StdSize * 3);
					knoten.Location = new PointF(x, y);
					anz++;
					if (anz == 8)
					{
						y += (KosimNode.StdSize * 3);
						anz = 0;
						x = 0;
					} // if
				} // if
			} // foreach
		} // method
		#endregion

		#region Fließrichtung umrechnen
		/// <summary>
		/// Transforms the inventory data in the given direction without GKK. Then each node reads
		/// back its position and direction by its UserFlags key.
		/// </summary>
		public virtual void TransformFliessrichtung(PositionKind richtung)
		{
			Evdania.Kosim.Data.Inventory.TransformGKK.TransformWithoutGKK(ref KosimProject.inventoryManager, richtung);

			foreach (GoObject o in this.Document)
			{
				KosimNode nNode = o as KosimNode;
				if (nNode != null)
				{
					int userFlag = nNode.UserFlags;
					PointF p = new PointF(0, 0);
					int richtung1 = 0;
					int richtung2 = 0;
					double drehung = 0;
					int FMellipse = 0;
					KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, userFlag, ref p, ref richtung1, ref richtung2, ref drehung, ref FMellipse);
					nNode.Location = p;
					nNode.NodeDirection = (PositionKind)richtung1;
					// The label goes on the side opposite the flow: Top or SONSTIGES puts it at
					// the bottom, and every other direction puts it at the top.
					if (nNode.NodeDirection == PositionKind.Top)
						nNode.LabelPosition = PositionKind.Bottom;
					else
					if (nNode.NodeDirection == PositionKind.SONSTIGES)
						nNode.LabelPosition = PositionKind.Bottom;
					else
						nNode.LabelPosition = PositionKind.Top;
					
					nNode.SetLabelPosition();
					nNode.SetNodeDirection();
				} // if
			} // foreach
		} // method
		#endregion

		#region GKK Umrechnen
		/// <summary>
		/// Same read-back as TransformFliessrichtung after the GKK transform, but only the location
		/// is updated; direction and label position stay as they were.
		/// </summary>
		public virtual void TransformGKK()
		{
			Evdania.Kosim.Data.Inventory.TransformGKK.TransformWithGKK(ref KosimProject.inventoryManager);

			foreach (GoObject o in this.Document)
			{
				KosimNode nNode = o as KosimNode;
				if (nNode != null)
				{
					int userFlag = nNode.UserFlags;
					PointF p = new PointF(0, 0);
					int richtung1 = 0;
					int richtung2 = 0;
					double drehung = 0;
					int FMellipse = 0;
					KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, userFlag, ref p, ref richtung1, ref richtung2, ref drehung, ref FMellipse);
					nNode.Location = p;
				} // if
			} // foreach
		} // method
		#endregion

		/// <summary>
		/// Methodenkommentar: Helpcontrollmethode für das Nachweisfenster
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="hlpevent"></param>
		private void NachweisView_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			// prüft welches Element selektiert wurde und sendet den passenden
			// helpCode
			if (this.Selection.Primary is FlaecheNode)
				KosimHelp.ShowTopic(KosimHelpID.TREE_FLAECHENDATEN);
			else if (this.Selection.Primary is GebietNode)
				KosimHelp.ShowTopic(KosimHelpID.EINLEITEROPTIONEN_GEBIETSDATEN);
			else if (this.Selection.Primary is EinzeleinleiterNode)
				KosimHelp.ShowTopic(KosimHelpID.EINLEITEROPTIONEN_EINZELEINLEITERDATEN);
			else if (this.Selection.Primary is SchachtNode)
				KosimHelp.ShowTopic(KosimHelpID.EINLEITEROPTIONEN_SCHACHTDATEN);
			else if (this.Selection.Primary is KnotenNode)
				KosimHelp.ShowTopic(KosimHelpID.EINLEITEROPTIONEN_KNOTENDATEN);
			else if (this.Selection.Primary is VerzweigungNode)
				KosimHelp.ShowTopic(KosimHelpID.EINLEITEROPTIONEN_VERZWEIGUNGSDATEN);
			else if (this.Selection.Primary is MuldeNode)
				KosimHelp.ShowTopic(KosimHelpID.TREE_MULDE);
			else if (this.Selection.Primary is RigoleNode)
				KosimHelp.ShowTopic(KosimHelpID.TREE_RIGOLE);
			else if (this.Selection.Primary is RegenwassernutzungNode)
				KosimHelp.ShowTopic(KosimHelpID.TREE_REGENWASSERNUTZUNG);
			else if (this.Selection.Primary is RegenrueckhaltebeckenNode)
				KosimHelp.ShowTopic(KosimHelpID.TREE_REGENRUECKHALTEBECKEN);
			else if (this.Selection.Primary is RegenwasserbehandlungNode)
				KosimHelp.ShowTopic(KosimHelpID.TREE_REGENWASSERBEHANDLUNG);
			else if (this.Selection.Primary is MischwasserbauwerkNode)
			{
				// Each pair of Mischwasserbauwerk types shares one help topic; any other type
				// falls back to the general Mischwasserbauwerk topic.
				MischwasserbauwerktypKind mischType = (this.Selection.Primary as Evdania.Kosim.View.Node.MischwasserbauwerkNode).Mischwasserbauwerktyp;
				if (mischType == MischwasserbauwerktypKind.REB || mischType == MischwasserbauwerktypKind.QB)
					KosimHelp.ShowTopic(KosimHelpID.TREE_REGENENTLASTUNGSANLAGE);
				else if (mischType == MischwasserbauwerktypKind.DR || mischType == MischwasserbauwerktypKind.Qd)
					KosimHelp.ShowTopic(KosimHelpID.TREE_DRBAUWERK);
				else if (mischType == MischwasserbauwerktypKind.ZRB || mischType == MischwasserbauwerktypKind.Qzu)
					KosimHelp.ShowTopic(KosimHelpID.TREE_ZUFLUSSREGELBAUWERK);
				else
					KosimHelp.ShowTopic(KosimHelpID.TREE_MISCHWASSERBAUWERK);
			}
			else if (this.Selection.Primary is KlaeranlageNode)
				KosimHelp.ShowTopic(KosimHelpID.TREE_KLAERANLAGE);
			else if (this.Selection.Primary is TransportLink)
				KosimHelp.ShowTopic(KosimHelpID.TREE_TRANSPORTSTRECKE);
			else if (this.Selection.Primary is AussengebietNode)
				KosimHelp.ShowTopic(KosimHelpID.EINLEITEROPTIONEN_AUSSENGEBIETSDATEN);
			else
				KosimHelp.ShowTopic(KosimHelpID.TUTORIAL_BAUWERKSVERWALTUNG);
			
		}

        /// <summary>
        /// Checks each main-object key that has both an object and a label location. It picks
        /// objects at both stored points, counting a picked part through its parent KosimNode. Keys
        /// whose node is found at neither point are collected.
        /// </summary>
        public void CheckObjectLocationDict(InventoryManager man)
        {
            List<int> lstNodeKeys = new List<int>();
            foreach (KeyValuePair<int,PointF> pair in man.MainObjektLocationDict)
            {
                PointF ptObject = pair.Value;
                if (man.NodeLocationDict.ContainsKey(pair.Key))
                {
                    PointF ptLabel = man.NodeLocationDict[pair.Key];

                    bool bHasNode = false;
                    IGoCollection colectionObject = this.PickObjects(true, true, ptObject, false, null, 10);
                    if (colectionObject != null)
                    {
                        foreach (GoObject o in colectionObject)
                        {
                            KosimNode kn = null;
                            if (o is KosimNode)
                            {
                                kn = (KosimNode)o;
                            } // if
                            else
                            {
                                kn = o.Parent as KosimNode;
                            } // else
                            if (kn != null)
                            {
                                // A node counts as found only if its UserFlags equals the
                                // dictionary key.
                                if (kn.UserFlags == pair.Key)
                                {
                                    bHasNode = true;
                                    break;
                                } // if
                            } // if
                        } // foreach
                    } // if

                    if (!bHasNode)
                    {
                        IGoCollection colectionLabel = this.PickObjects(true, true, ptLabel, false, null, 10);
                        if (colectionLabel != null)
                        {
                            foreach (GoObject o in colectionLabel)
                            {
                                KosimNode kn = null;
                                if (o is KosimNode)
                                {
                                    kn = (KosimNode)o;
                                } // if
                                else
                                {
                                    kn = o.Parent as KosimNode;
                                } // else
                                if (kn != null)
                                {
                                    if (kn.UserFlags == pair.Key)
                                    {
                                        bHasNode = true;
                                        break;
                                    } // if
                                } // if
                            } // foreach
                        } // if
                        if (!bHasNode)
                        {
                            lstNodeKeys.Add(pair.Key);
                        } // if
                    } // if
                } // if
            } // foreach

            // For each collected key, the diagram node with that UserFlags is looked up and
            // KosimNode.Create is called with its runtime type and the key.
            foreach (int key in lstNodeKeys)
            {
                foreach (GoObject o in this.Document)
                {
                    KosimNode kn = o as KosimNode;
                    if (kn != null)
                    {
                        if (kn.UserFlags == key)
                        {
                            kn = KosimNode.Create(o.GetType(), key);
                        } // if
                    } // if
                } // foreach
            } // foreach
        } // method

        #region Private Classes
        /// <summary>
        /// One position row from a positions file or a loaded default document: location, node
        /// direction and label position.
        /// </summary>
        class NodeInfoPos
        {
            PointF m_pointf;
            PositionKind m_positionKind;
            PositionKind m_positionKindText;
            /// <summary>
            /// Konstruktor für die Verwendung der csv-Datei.
            /// </summary>
            /// <param name="fX"></param>
            /// <param name="fY"></param>
            /// <param name="strPositionKind"></param>
            /// <param name="strPositionKindText"></param>
            public NodeInfoPos(float fX, float fY, String strPositionKind, String strPositionKindText)
            {
                m_pointf = new PointF(fX, fY);
                // An unknown direction name falls back to SONSTIGES and an unknown label position
                // to Top. Enum.TryParse also accepts numeric strings.
                if (!Enum.TryParse<PositionKind>(strPositionKind, out m_positionKind))
                {
                    m_positionKind = PositionKind.SONSTIGES;
                } // if

                if (!Enum.TryParse<PositionKind>(strPositionKindText, out m_positionKindText))
                {
                    m_positionKindText = PositionKind.Top;
                } // if
            } // constructor

            /// <summary>
            /// Konstruktor für die Verwendung des Vorgabedokumentes, was schon an der Anwendung geladen ist.
            /// </summary>
            /// <param name="fX"></param>
            /// <param name="fY"></param>
            /// <param name="iPositionKind"></param>
            NodeInfoPos(float fX, float fY, int iPositionKind)
            {
                m_pointf = new PointF(fX, fY);
                m_positionKind = (PositionKind)iPositionKind;
            } // constructor

            NodeInfoPos(float fX, float fY, PositionKind positionKind)
            {
                m_pointf = new PointF(fX, fY);
                m_positionKind = positionKind;
            } // constructor

            public PointF Location
            {
                get { return m_pointf; }
            }

            public PositionKind Position
            {
                get { return m_positionKind; }
            }

            public PositionKind PositionText
            {
                get { return m_positionKindText; }
            }
        } // class
        #endregion
    } // class
}
