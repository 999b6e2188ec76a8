/*
 * Displays the project's shared KosimDoc as an editable Northwoods.Go diagram for the optimization
 * view. Focus, click, background and selection events go to the current sync manager. While the
 * sync manager reports an error, selection changes are reverted to the last synced object. Grid,
 * colors and page settings come from the persisted user settings, and DocumentOpen switches the
 * editing permissions. Tree-view items can be dropped in as copies, nodes can be laid out in rows
 * or moved to their inventory coordinates, and F1 opens a help topic chosen by the type of the
 * selected node.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Kosim.Misc;
using Evdania.Kosim.Misc.CustomControls;
using Evdania.Kosim.View.Node;
using Northwoods.Go;

namespace Evdania.Kosim.View
{
    public class OptimierungView : GoViewKosim
    {
        /// <summary>
        /// Backing field for DocumentOpen; the setter also applies the matching edit mode.
        /// </summary>
        private bool documentOpen;
        /// <summary>
        /// Re-entrancy guard for OnObjectGotSelection in the error case. Re-adding the last
        /// selection there can raise this handler again while the error persists, and the flag
        /// sends that nested call to the reset branch instead of restoring the selection once more.
        /// </summary>
        private bool bManuallyAddedObject;

        /// <summary>
        /// Passed by ref to OptimierungViewChanged, so the sync manager may replace it before it is
        /// copied into myLastPrimarySelection.
        /// </summary>
        internal GoObject myPrimarySelection;
        /// <summary>
        /// Last primary selection that was synced without error; it is put back into the selection
        /// when the sync manager reports an error.
        /// </summary>
        internal GoObject myLastPrimarySelection;
        internal Data.Inventory.KosimObjekt.Objekttyp lastTyp;

        /// <summary>
        /// Grid style, cell size and AllowDelete set here are only defaults. PropertiesSet at the
        /// end overrides them from the persisted grid settings when those exist, and setting
        /// DocumentOpen later changes AllowDelete again.
        /// </summary>
        public OptimierungView(ref KosimProject kp, ref KosimDoc kd) : base(ref kp, ref kd)
        {
            GridStyle = GoViewGridStyle.Line;
            GridCellSize = new SizeF(40f, 40f);
            GotFocus += OptimierungView_GotFocus;
            Enter += OptimierungView_Enter;
            Leave += OptimierungView_Leave;
            Click += OptimierungView_Click;
            BackgroundSingleClicked += OptimierungView_BackgroundSingleClicked;
            HelpRequested += OptimierungView_HelpRequested;
            AllowDelete = false;
            AllowCopy = false;
            NoFocusSelectionColor = Color.LawnGreen;
            Name = "Optimierung";
            PropertiesSet();
        }

        private void OptimierungView_GotFocus(object sender, EventArgs e)
        {
            // Tells the sync manager that this view's table set is the active one when the control
            // gains focus.
            MainForm.App.GetCurrentSyncManager().SetTableOptmierungSet();
        }

        private void OptimierungView_Enter(object sender, EventArgs e)
        {
            MainForm.App.GetCurrentSyncManager().EnterViewElement();
        }

        private void OptimierungView_Leave(object sender, EventArgs e) { }

        /// <summary>
        /// Re-entering the view element is skipped while the sync manager is in an error state.
        /// </summary>
        private void OptimierungView_Click(object sender, EventArgs e)
        {
            if (!MainForm.App.GetCurrentSyncManager().IsError)
            {
                MainForm.App.GetCurrentSyncManager().EnterViewElement();
            }
        }

        private void OptimierungView_BackgroundSingleClicked(object sender, GoInputEventArgs e)
        {
            MainForm.App.GetCurrentSyncManager().BackgroundSingleClicked();
        }

        /// <summary>
        /// Returns the project's existing document rather than a new one, so this view and the
        /// project operate on the same KosimDoc.
        /// </summary>
        public override GoDocument CreateDocument()
        {
            return KosimProject.KosimDoc;
        }

        /// <summary>
        /// Yields null when the assigned Document is not a KosimDoc.
        /// </summary>
        public KosimDoc Doc
        {
            get { return Document as KosimDoc; }
            set { Document = value; }
        }

        /// <summary>
        /// EditModus runs on every assignment, including one that repeats the current value.
        /// </summary>
        public bool DocumentOpen
        {
            get
            {
                return documentOpen;
            }
            set
            {
                documentOpen = value;
                EditModus(documentOpen);
            }
        }

        /// <summary>
        /// Editable mode enables insert, move and delete, and it restores the persisted background
        /// color only when grid settings exist; otherwise the current color stays. Read-only mode
        /// disables all three and greys the background.
        /// </summary>
        private void EditModus(bool bEdit)
        {
            if (bEdit)
            {
                AllowInsert = true;
                AllowMove = true;
                AllowDelete = true;
                if (MainForm.App.GetCurrentPersistManager().kosimPersistUser.OptimierungGrid != null)
                {
                    TrySetBackColor(this,
                        MainForm.App.GetCurrentPersistManager().kosimPersistUser.OptimierungGrid.backColor);
                }
            }
            else
            {
                AllowInsert = false;
                AllowMove = false;
                AllowDelete = false;
                BackColor = System.Drawing.Color.LightGray;
            }
        }

        protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs evt)
        {
            base.OnPropertyChanged(evt);
            // A new Document refreshes the form info; a zoom change is shown in the status bar.
            if (evt.PropertyName == "Document")
            {
                UpdateFormInfo();
            }
            else if (evt.PropertyName == "DocScale")
            {
                MainForm.App.SetStatusZoom(DocScale);
            }
        }

        private void InitializeComponent()
        {
            NoFocusSelectionColor = Color.IndianRed;
        }

        /// <summary>
        /// The tree view's selection is cleared first, so both controls never show a selection at
        /// the same time. Without an error, the primary selection is synced. With an error, the
        /// last synced object is reselected once, guarded by bManuallyAddedObject.
        /// </summary>
        protected override void OnObjectGotSelection(GoSelectionEventArgs evt)
        {
            MainForm.App.GetCurrentTreeView().SelectedNode = null;
            if (!MainForm.App.GetCurrentSyncManager().IsError)
            {
                base.OnObjectGotSelection(evt);
                // Selection.Primary is used rather than the event's object, so with several
                // selected objects the sync manager always gets the primary one.
                myPrimarySelection = Selection.Primary;
                MainForm.App.GetCurrentSyncManager().OptimierungViewChanged(ref myPrimarySelection);
                myLastPrimarySelection = myPrimarySelection;
            }
            else if(!bManuallyAddedObject)
            {
                bManuallyAddedObject = true;
                MainForm.App.GetCurrentSyncManager().EnterViewElement();
                // Clearing before adding leaves exactly the last synced object selected,
                // discarding the click that caused the change.
                Selection.Clear();
                Selection.Add(myLastPrimarySelection);
            }
            else
            {
                // Resets the guard so that the next selection attempt during an error restores the
                // selection again.
                bManuallyAddedObject = false;
            }
        }


        /// <summary>
        /// Nothing is done while the sync manager reports an error, not even the base handling.
        /// Otherwise the sync manager is notified only when the primary selection became null; the
        /// toolbar buttons are refreshed whenever the primary selection changed.
        /// </summary>
        protected override void OnObjectLostSelection(GoSelectionEventArgs evt)
        {
            if (!MainForm.App.GetCurrentSyncManager().IsError)
            {
                base.OnObjectLostSelection(evt);
                if (myPrimarySelection != Selection.Primary)
                {
                    myPrimarySelection = Selection.Primary;
                    if (myPrimarySelection == null)
                        MainForm.App.GetCurrentSyncManager().OptimierungViewChanged(ref myPrimarySelection);
                    MainForm.App.EnableToolBarEditButtons(this);
                }
            }
        }

        public override void EditCopy()
        {
            base.EditCopy();
            MainForm.App.EnableToolBarEditButtons(this);
        }

        protected override bool ProcessCmdKey(ref Message m, Keys keyData)
        {
            // EditControl is non-null while an in-place text editor is active in the view.
            GoControl control = EditControl;
            if (control != null)
            {
                // don't do Undo, cancel, etc. while the edit control has the focus
                Control c = control.GetControl(this);
                // Returning false leaves the key unhandled here, so shortcuts such as undo do not
                // act on the diagram while text is being typed.
                if (c != null && c.Focused) return false;
            }
            // let the super class handle all other keys
            return base.ProcessCmdKey(ref m, keyData);
        }

        protected override void PrintPreviewShowDialog(System.Drawing.Printing.PrintDocument pd)
        {
            // Copies the persisted user page settings into the print document before the base
            // preview is shown.
            System.Drawing.Printing.PageSettings pageSettings = pd.DefaultPageSettings;
            MainForm.App.GetCurrentPersistManager().kosimPersistUser.PageSettings.SetPageSettings(ref pageSettings);
            pd.DefaultPageSettings = pageSettings;
            base.PrintPreviewShowDialog(pd);
        }

        /// <summary>
        /// Instead of the base dialog, a PrintDialog with page-range selection is shown on the
        /// prepared document. Only the dialog result is returned, so the caller decides whether to
        /// print.
        /// </summary>
        protected override DialogResult PrintShowDialog(System.Drawing.Printing.PrintDocument pd)
        {
            System.Drawing.Printing.PageSettings pageSettings = pd.DefaultPageSettings;
            MainForm.App.GetCurrentPersistManager().kosimPersistUser.PageSettings.SetPageSettings(ref pageSettings);
            pd.DefaultPageSettings = pageSettings;
            PrintDialog print = new PrintDialog();
            print.AllowSomePages = true;
            print.Document = pd;
            return print.ShowDialog();
        }

        protected override void OnBackgroundContextClicked(GoInputEventArgs evt)
        {
            base.OnBackgroundContextClicked(evt);
            // The background context menu is offered only while a project is open.
            if (kosimProject.InProject)
            {
                GoContextMenu menu = new GoContextMenu(this);
                menu.MenuItems.Add(new MenuItem(Properties.Resources.Hintergrundeigenschaften,
                    new EventHandler(Properties_Command)));
                menu.Show(this, evt.ViewPoint);
                Update();
            }
        }

        /// <summary>
        /// Pastes at the last input point by moving the pasted selection so its bounding box's
        /// top-left lands there. For example, a click at (200,150) with pasted bounds starting at
        /// (40,60) gives a delta of (160,90). The transaction makes paste and move a single
        /// "Context Paste" undo step.
        /// </summary>
        public void Paste_Command(object sender, System.EventArgs e)
        {
            PointF at = LastInput.DocPoint;
            StartTransaction();
            // Clearing first ensures that Selection afterwards holds only the pasted objects,
            // which the bounds and move rely on.
            Selection.Clear();
            EditPaste();
            RectangleF r = GoDocument.ComputeBounds(Selection, this);
            SizeF delta = new SizeF(at.X - r.X, at.Y - r.Y);
            MoveSelection(Selection, delta, true);
            FinishTransaction("Context Paste");
        }


        public void Properties_Command(object sender, System.EventArgs e)
        {
            OptionsForm options = new OptionsForm(OptionsFormKind.Optimierung);
            options.SelectedObject = MainForm.App.GetCurrentPersistManager().kosimPersistUser.OptimierungGrid;
            options.ShowDialog();
            // Settings are reapplied after the dialog closes, whatever its result.
            PropertiesSet();
        }

        /// <summary>
        /// Does nothing when App is null or no grid settings are persisted, leaving the current
        /// grid values in place. Outside a project, the view is greyed out and insertion is
        /// disabled.
        /// </summary>
        public void PropertiesSet()
        {
            if ((MainForm.App != null) && (MainForm.App.GetCurrentPersistManager().kosimPersistUser.OptimierungGrid != null))
            {
                GridStyle = MainForm.App.GetCurrentPersistManager().kosimPersistUser.OptimierungGrid.gridStyle;
                GridCellSize = MainForm.App.GetCurrentPersistManager().kosimPersistUser.OptimierungGrid.gridCellSize;
                GridSnapDrag = MainForm.App.GetCurrentPersistManager().kosimPersistUser.OptimierungGrid.gridSnapDrag;

                if (kosimProject.InProject)
                {
                    GridLineColor = MainForm.App.GetCurrentPersistManager().kosimPersistUser.OptimierungGrid.gridColor;
                    TrySetBackColor(this, MainForm.App.GetCurrentPersistManager().kosimPersistUser.OptimierungGrid.backColor);
                    AllowInsert = true;
                }
                else
                {
                    BackColor = Color.Gray;
                    GridLineColor = Color.Gray;
                    AllowInsert = false;
                }
            }
        }

        /// <summary>
        /// Accepts a dragged TreeNode whose Tag is a GoObject and adds a copy of that object at the
        /// drop point. Any other drop data falls through to the base handling.
        /// </summary>
        protected override IGoCollection DoExternalDrop(DragEventArgs evt)
        {
            object idata = evt.Data.GetData(typeof(TreeNode));
            if (idata != null && idata is TreeNode)
            {
                TreeNode tn = (TreeNode)idata;
                Point screenPt = new Point(evt.X, evt.Y);
                // Converts the drop position from screen to view coordinates and then to document
                // coordinates, so the copy lands under the mouse at any scroll or zoom.
                Point viewPt = PointToClient(screenPt);
                PointF docPt = ConvertViewToDoc(viewPt);
                GoObject tag = tn.Tag as GoObject;
                if (tag != null)
                {
                    StartTransaction();
                    GoObject dup = Document.AddCopy(tag, docPt);
                    FinishTransaction("Insert from TreeView");
                    return new GoCollection { dup };
                }
            }
            return base.DoExternalDrop(evt);
        }
        /// <summary>
        /// Lays out every KosimNode in rows of eight with a spacing of three StdSize, leaving other
        /// objects such as links unchanged. x is advanced before use, so each row starts one step
        /// in. With StdSize 20, the first node goes to (60,0), the eighth to (480,0) and the ninth
        /// to (60,60).
        /// </summary>
        public virtual void Trennen()
        {
            int j = 0;
            float x = 0;
            float y = 0;
            foreach (GoObject obj in Document)
            {
                KosimNode KosimObj = obj as KosimNode;
                if (KosimObj != null)
                {
                    x = x + KosimNode.StdSize * 3;
                    KosimObj.Location = new PointF(x, y);
                    j = j + 1;
                    if (j == 8)
                    {
                        y = y + KosimNode.StdSize * 3;
                        j = 0;
                        x = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Aktualisieren der x, y Position aller Knoten aufgrund von geänderten Fliessrichtungen
        /// </summary>
        public virtual void TransformFliessrichtung()
        {
            // Recomputes the inventory positions in the coordinate-system kind without the
            // Gauss-Krüger correction; the loop below then copies them onto the nodes.
            Data.Inventory.TransformGKK.TransformWithoutGKK(ref KosimProject.inventoryManager, Data.Inventory.PositionKind.Koordinatensystem);

            foreach (GoObject obj in Document)
            {
                KosimNode KosimObj = obj as KosimNode;
                if (KosimObj != null)
                {
                    // UserFlags serves as the key for looking up the node's inventory entry; only
                    // the returned center is used, and the other outputs are discarded.
                    int UsrFlag = KosimObj.UserFlags;
                    PointF center = new PointF(0.0f, 0.0f);
                    int SheetNo = 0;
                    int objID = 0;
                    double elevation = 0;
                    int SheetType = 0;
                    Data.Inventory.KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, UsrFlag, ref center, ref SheetNo, ref objID, ref elevation, ref SheetType);
                    KosimObj.Location = center;
                }
            }
        }

        /// <summary>
        /// Aktualisieren der x, y Position aller Knoten aufgrund von geänderten Gauss-Krüger-Korrekturwerte
        /// </summary>
        public virtual void TransformGKK()
        {
            // Recomputes the inventory positions with the Gauss-Krüger correction; each node's
            // location is then read back from the inventory in the same way as in
            // TransformFliessrichtung.
            Data.Inventory.TransformGKK.TransformWithGKK(ref KosimProject.inventoryManager);

            foreach (GoObject obj in Document)
            {
                KosimNode KosimObj = obj as KosimNode;
                if (KosimObj != null)
                {
                    int UsrFlag = KosimObj.UserFlags;
                    PointF center = new PointF(0.0f, 0.0f);
                    int SheetNo = 0;
                    int objID = 0;
                    double elevation = 0;
                    int SheetType = 0;
                    Data.Inventory.KosimSystemScreen.GetElevationData(ref KosimProject.inventoryManager, UsrFlag, ref center, ref SheetNo, ref objID, ref elevation, ref SheetType);
                    KosimObj.Location = center;
                }
            }
        }

        /// <summary>
        /// Picks the help topic from the primary selection's type. The checks run in order, and the
        /// first match decides. With nothing selected, or an unlisted type, the main screen topic
        /// is shown.
        /// </summary>
        private void OptimierungView_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            if (Selection.Primary is FlaecheNode)
            {
                KosimHelp.ShowTopic(KosimHelpID.Flaeche_bearbeiten);
            }
            else if (Selection.Primary is GebietNode)
            {
                KosimHelp.ShowTopic(KosimHelpID.Gebiet_bearbeiten);
            }
            else if (Selection.Primary is EinzeleinleiterNode)
            {
                KosimHelp.ShowTopic(KosimHelpID.Einzeleinleiter_bearbeiten);
            }
            else if (Selection.Primary is SchachtNode)
            {
                KosimHelp.ShowTopic(KosimHelpID.Schacht_bearbeiten);
            }
            else if (Selection.Primary is KnotenNode)
            {
                KosimHelp.ShowTopic(KosimHelpID.Knoten_bearbeiten);
            }
            else if (Selection.Primary is VerzweigungNode)
            {
                KosimHelp.ShowTopic(KosimHelpID.Verzweigung_bearbeiten);
            }
            else if (Selection.Primary is MuldeNode)
            {
                KosimHelp.ShowTopic(KosimHelpID.Mulde_bearbeiten);
            }
            else if (Selection.Primary is RigoleNode)
            {
                KosimHelp.ShowTopic(KosimHelpID.Rigole_bearbeiten);
            }
            else if (Selection.Primary is RegenwassernutzungNode)
            {
                KosimHelp.ShowTopic(KosimHelpID.Regenwassernutzung_bearbeiten);
            }
            else if (Selection.Primary is RegenrueckhaltebeckenNode)
            {
                KosimHelp.ShowTopic(KosimHelpID.Regenrueckhaltebecken_bearbeiten);
            }
            else if (Selection.Primary is RegenwasserbehandlungNode)
            {
                KosimHelp.ShowTopic(KosimHelpID.Regenwasserbehandlung_bearbeiten);
            }
            else if (Selection.Primary is MischwasserbauwerkNode)
            {
                // For combined-sewer structures, the structure type selects the topic, and every
                // type not listed below falls back to the screens-and-rakes topic.
                Data.Inventory.MischwasserbauwerktypKind type = (Selection.Primary as MischwasserbauwerkNode).Mischwasserbauwerktyp;

                if(type == Data.Inventory.MischwasserbauwerktypKind.Becken
                    || type == Data.Inventory.MischwasserbauwerktypKind.Schlammfang)
                {
                    KosimHelp.ShowTopic(KosimHelpID.MischBecken_Schlamm_bearbeiten);
                }
                else if(type == Data.Inventory.MischwasserbauwerktypKind.Ueberlauf
                    || type == Data.Inventory.MischwasserbauwerktypKind.Entlastung)
                {
                    KosimHelp.ShowTopic(KosimHelpID.MischWs_bearbeiten_Ueberlauf_Entlastung);
                }
                else if(type == Data.Inventory.MischwasserbauwerktypKind.Schmutzwassertank
                    || type == Data.Inventory.MischwasserbauwerktypKind.Schmutzwasserteich)
                {
                    KosimHelp.ShowTopic(KosimHelpID.MischWs_bearbeiten_Schmutzwassertank_Teich);
                }
                else
                {
                    KosimHelp.ShowTopic(KosimHelpID.MischWs_bearbeiten_Rechen_Siebe);
                }
            }
            else if (Selection.Primary is KlaeranlageNode)
            {
                KosimHelp.ShowTopic(KosimHelpID.Klaeranlage_bearbeiten);
            }
            else if (Selection.Primary is TransportLink)
            {
                KosimHelp.ShowTopic(KosimHelpID.Verbindung_bearbeiten);
            }
            else
            {
                KosimHelp.ShowTopic(KosimHelpID.Hauptbildschirm);
            }
        }
    }
}
