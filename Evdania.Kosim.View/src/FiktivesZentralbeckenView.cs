/*
 * Shows the project's shared KosimDoc in a read-only diagram view and runs the A128 calculation
 * for the fictitious central basin (FZB) from it. The constructor turns off all editing and
 * applies grid settings, and selection changes are passed on to the application's sync manager.
 * A128 and A128Synchron check the demo licence, create a fresh SimulationManager and turn off
 * selection. Both then run A128Berechnung: A128 runs it on a thread-pool thread, and A128Synchron
 * runs it on the caller's thread. A128Berechnung writes the simulation input, runs the native FZB
 * simulation, stores its marshalled results and calculates A128 for each plant. It then calls
 * BerechnungBeendet on the UI thread, which turns selection back on.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Northwoods.Go;
using Evdania.Kosim.View.Node;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Simulation;
using Evdania.Kosim.Misc;
using Evdania.Kosim.View.Licence;
using Evdania.Kosim.Data.Process;
using KosimObjekt = Evdania.Kosim.Data.Inventory.KosimObjekt;
using A128Parameter = Evdania.Kosim.Data.Inventory.A128Parameter;

namespace Evdania.Kosim.View
{
	public class FiktivesZentralbeckenView : GoViewKosim
	{
    /// <summary>
    /// Replaced by A128 or A128Synchron before each run; A128Berechnung reads it, so it must not
    /// run before one of them.
    /// </summary>
    private Evdania.Kosim.Data.Simulation.SimulationManager simulationManager;

    /// <summary>
    /// The primary selection last passed to the sync manager. OnObjectLostSelection compares
    /// against it to notice a real change, and the sync manager receives it by ref and can reassign
    /// it.
    /// </summary>
    internal GoObject myPrimarySelection = null;
    internal KosimObjekt.Objekttyp lastTyp = KosimObjekt.Objekttyp.NICHT_DEFINIERT;

    /// <summary>
    /// When false, BerechnungBeendet still turns selection back on but does not select a plant
    /// node.
    /// </summary>
    private bool bViewAktualisierung = true;

    public FiktivesZentralbeckenView(ref KosimProject kp, ref KosimDoc kd)
      : base(ref kp, ref kd)
		{
      // AllowSelect is switched off again while a calculation runs and back on by
      // BerechnungBeendet, and PropertiesSet forces AllowInsert off again.
      AllowLink = false;
      AllowMove = false;
      AllowInsert = false;
      AllowDelete = false;
      AllowEdit = false;
      AllowSelect = false;
      
      this.Name = "FiktivesZentralbecken";

      // Defaults only; PropertiesSet below overwrites them when persisted grid settings exist.
      this.GridStyle = GoViewGridStyle.Line;
      this.GridCellSize = new SizeF(40.0f, 40.0f);
      this.NoFocusSelectionColor = Color.LawnGreen;

      this.HelpRequested += new HelpEventHandler(FiktivesZentralbeckenView_HelpRequested);

      // PropertiesSet reads kosimProject.InProject, so this assignment must come before that call.
      this.kosimProject = kp;

      PropertiesSet();
		}

    public override GoDocument CreateDocument()
    {
      // Returns the project's existing KosimDoc instead of creating a new document.
      return (GoDocument)KosimProject.KosimDoc;
    }

    /// <summary>
    /// Gibt die Datenhaltung der Ansicht zurück bzw. setzt sie.
    /// </summary>
    public KosimDoc Doc
    {
      // Yields null if the current Document is not a KosimDoc.
      get { return this.Document as KosimDoc; }
      set { this.Document = value; }
    }

    public bool ViewAktualisierung
    {
      get { return bViewAktualisierung; }
      set { bViewAktualisierung = value; }
    }

    #region On Change Methods

    protected override void OnPropertyChanged(System.ComponentModel.PropertyChangedEventArgs evt)
    {
      base.OnPropertyChanged(evt);     // enables Undo and Redo
      // Each handled property returns at once: a new document refreshes the form info, and a scale
      // change updates the zoom shown in the status bar.
      if (evt.PropertyName == "Document")
      {
        UpdateFormInfo();
        return;
      }
      if (evt.PropertyName == "DocScale")
      {
        MainForm.App.SetStatusZoom(this.DocScale);
        return;
      }
    }

    #endregion

        #region Designer Code

        private void InitializeComponent()
        {
        }
        #endregion

    public void BerechnungBeendet()
    {
      // Undoes the AllowSelect = false set by A128 and A128Synchron before the calculation.
      AllowSelect = true;             // enable editing of the TcmElements

      if (bViewAktualisierung)
      {
        // Uses the application's current GoView, which need not be this view, and selects only the
        // first KlaeranlageNode found in its document.
        GoView view = MainForm.App.GetCurrentGoView();
        foreach (GoObject obj in view.Document)
          if (obj is KlaeranlageNode)
          {
            view.Selection.Clear();
            view.Selection.Add(obj);
            break;
          }
      }
    }

    protected override void OnObjectGotSelection(GoSelectionEventArgs evt)
    {
      // The tree selection is cleared first. While the sync manager reports an error, the base
      // handler is skipped and nothing is forwarded.
      MainForm.App.GetCurrentTreeView().SelectedNode = null;
      if (MainForm.App.GetCurrentSyncManager().IsError)                    // gibt es da noch einen Fehler zu klaeren?
        return;

      base.OnObjectGotSelection(evt);
      myPrimarySelection = this.Selection.Primary;
      MainForm.App.GetCurrentSyncManager().FiktivesZentralbeckenViewChanged(ref myPrimarySelection);        // mein aktuelles Selection-Object an den SyncManager übergeben
    }

    protected override void OnObjectLostSelection(GoSelectionEventArgs evt)
    {
      if (MainForm.App.GetCurrentSyncManager().IsError)                    // gibt es da noch einen Fehler zu klaeren?
        return;

      base.OnObjectLostSelection(evt);
      // Acts only when the primary has actually changed. The sync manager is told only when the
      // selection became empty, because a new non-null primary is reported by
      // OnObjectGotSelection.
      if (myPrimarySelection != this.Selection.Primary)
      {
        myPrimarySelection = this.Selection.Primary;
        if (myPrimarySelection == null)
          MainForm.App.GetCurrentSyncManager().FiktivesZentralbeckenViewChanged(ref myPrimarySelection);        // mein aktuelles Selection-Object an den SyncManager übergeben

        MainForm.App.EnableToolBarEditButtons(this);
      }
    }

    #region EditCommands

    /// <summary>
    /// Kopiert die Selection und aktualisiert die Bearbeiten-Schaltflächen.
    /// </summary>
    public override void EditCopy()
    {
      base.EditCopy();
      MainForm.App.EnableToolBarEditButtons(this);
    }

    protected override bool ProcessCmdKey(ref System.Windows.Forms.Message m, Keys keyData)
    {
      // While an in-place edit control has focus, returning false leaves the keystroke to that
      // control instead of the view's command keys.
      GoControl ed = this.EditControl;
      if (ed != null)
      {
        Control gc = ed.GetControl(this);
        if (gc != null && gc.Focused)
          return false;
      }
      return base.ProcessCmdKey(ref m, keyData);    
    }
    
    protected override void OnBackgroundContextClicked(GoInputEventArgs evt)
    {
      base.OnBackgroundContextClicked(evt);

      // Outside a project no context menu appears at all.
      if (!kosimProject.InProject)
        return;

      GoContextMenu cm = new GoContextMenu(this);
      if (CanInsertObjects())
        cm.MenuItems.Add(new MenuItem(Evdania.Kosim.View.Properties.Resources.MnuContextEinfuegen, new EventHandler(Paste_Command)));
      // The separator is added only after an insert entry, so the background-properties entry is
      // always last and never preceded by a lone separator.
      if (cm.MenuItems.Count > 0)
        cm.MenuItems.Add(new MenuItem("-"));
      cm.MenuItems.Add(new MenuItem(Evdania.Kosim.View.Properties.Resources.Hintergrundeigenschaften, new EventHandler(Properties_Command)));
      cm.Show(this, evt.ViewPoint);

      this.Update();
    }

    public void Paste_Command(object sender, EventArgs e)
    {
      // Captured before pasting: the document point of the last input, which is where the context
      // click happened.
      PointF p = this.LastInput.DocPoint;
      StartTransaction();
      Selection.Clear();
      EditPaste();

      // Moves the pasted items so their bounding box's top-left lands on the click. Example:
      // bounds at (100, 50) and click at (300, 200) give an offset of (200, 150). Paste and move
      // share one transaction, so a single undo removes both.
      System.Drawing.RectangleF existingBox = GoDocument.ComputeBounds(Selection, this);
      SizeF size = new SizeF(p.X - existingBox.X, p.Y - existingBox.Y);
      MoveSelection(Selection, size, true);

      FinishTransaction("Context Paste");
    }

    public void Properties_Command(object sender, EventArgs e)
    {
      // The dialog edits the persisted grid settings object directly, and PropertiesSet reapplies
      // them whatever the dialog result.
      OptionsForm f = new OptionsForm(OptionsFormKind.FiktivesZentralbecken);
      f.SelectedObject = MainForm.App.GetCurrentPersistManager().kosimPersistUser.FiktivesZentralbeckenGrid;
      f.ShowDialog();
      PropertiesSet();
    }

    public void PropertiesSet()
    {
      // Without the application or persisted grid settings nothing changes. Inside a project the
      // persisted style, cell size and snap are overwritten by application settings (the A102 set
      // or the standard set), so they only take effect outside a project, where background and
      // grid lines are grey.
      if (MainForm.App != null && MainForm.App.GetCurrentPersistManager().kosimPersistUser.FiktivesZentralbeckenGrid != null)
      {
        this.GridStyle = MainForm.App.GetCurrentPersistManager().kosimPersistUser.FiktivesZentralbeckenGrid.gridStyle;
        this.GridCellSize = (SizeF)MainForm.App.GetCurrentPersistManager().kosimPersistUser.FiktivesZentralbeckenGrid.gridCellSize;
        this.GridSnapDrag = MainForm.App.GetCurrentPersistManager().kosimPersistUser.FiktivesZentralbeckenGrid.gridSnapDrag;
        if (kosimProject.InProject)
        {
          if (KosimProject.Is_A102)
          {
            this.GridLineColor = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridColorValueA102;
            TrySetBackColor(this, Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_BackColorValueA102);
            this.GridStyle = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridStyleA102;
            this.GridCellSize = (SizeF)Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridCellSizeA102;
            this.GridSnapDrag = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridSnapDragA102;
          }
          else
          {
            this.GridLineColor = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridColorValue;
            TrySetBackColor(this, Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_BackColorValue);
            this.GridStyle = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridStyle;
            this.GridCellSize = (SizeF)Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridCellSize;
            this.GridSnapDrag = Evdania.Kosim.View.Properties.Settings.Default.FiktivesZentralbeckenGrid_GridSnapDrag;
          }
        }
        else
        {
          this.BackColor = System.Drawing.Color.Gray;
          this.GridLineColor = System.Drawing.Color.Gray;
        }
        // Insertion stays off in every branch.
        this.AllowInsert = false;
      }
    }
    

    #endregion

    /// <summary>
    /// Knoten aus der Baumansicht in die Ansicht einfügen
    /// </summary>
    protected override IGoCollection DoExternalDrop(DragEventArgs evt)
    {
      // Handles only dragged TreeNodes whose Tag is a GoObject; anything else goes to the base
      // handler. The drop point is converted from screen to client to document coordinates, and a
      // copy is added there in its own transaction.
      Object objectData = evt.Data.GetData(typeof(System.Windows.Forms.TreeNode));
      if (objectData is System.Windows.Forms.TreeNode)
      {
        System.Windows.Forms.TreeNode tn = (TreeNode)objectData;
        Point p = new Point(evt.X, evt.Y);
        Point p2 = this.PointToClient(p);
        PointF dp = this.ConvertViewToDoc(p2);
        GoObject myObj = tn.Tag as GoObject;
        if (myObj != null)
        {
          StartTransaction();
          GoObject copy = Document.AddCopy(myObj, dp);
          FinishTransaction("Insert from TreeView");
          return new GoCollection { copy };
        }
      }
      return base.DoExternalDrop(evt);
    }

    /// <summary>
    /// Trennt die Iwasdas-Knoten.
    /// </summary>
    public virtual void Trennen()
    {
      // Arranges every KosimNode in rows of eight with a spacing of 3 × StdSize. x grows before
      // each placement, so rows start at 3 × StdSize: with StdSize 20, nodes sit at x = 60 … 480,
      // and then y grows by 60. No transaction wraps these moves.
      int anzahl = 0;
      float x = 0, y = 0;
      foreach (GoObject obj in Document)
      {
        KosimNode node = obj as KosimNode;
        if (node != null)
        {
          x += KosimNode.StdSize * 3;
          node.Location = new PointF(x, y);
          anzahl++;
          if (anzahl == 8)
          {
            y += (KosimNode.StdSize * 3);
            anzahl = 0;
            x = 0;
          }
        }
      }
    }

    /// <summary>
    /// Fiktives Zentralbecken berechnen wenn Modul A 128 lizenziert ist
    /// und man sich im Projekt A 128 befindet
    /// </summary>
    public void A128Synchron()
    {
      // In the demo licence only a notice is shown and no calculation starts; A128 has the same
      // check.
      if (LizenzManager.Instance.IsDemo)
      {
        string message = MainForm.Rm.GetString("HinweisZurDemoversion");

        MessageBox.Show(MainForm.Rm.GetString("DemoFiktivesZentralbcken"), message, MessageBoxButtons.OK);
        return;
      }

      // Memory set here is overridden inside A128Berechnung by the Option_SimMemory setting.
      simulationManager = new SimulationManager(ref KosimProject.inventoryManager);
      simulationManager.Memory = true;

      AllowSelect = false;          // disable editing of the TcmElements
      // Runs on the caller's thread, so this returns only after the calculation and
      // BerechnungBeendet have finished.
      A128Berechnung();
    }
    
    /// <summary>
    /// Fiktives Zentralbecken berechnen wenn Modul A 128 lizenziert ist
    /// und man sich im Projekt A 128 befindet
    /// </summary>
    public void A128()
    {
      if (LizenzManager.Instance.IsDemo)
      {
        string message = MainForm.Rm.GetString("HinweisZurDemoversion");

        MessageBox.Show(MainForm.Rm.GetString("DemoFiktivesZentralbcken"), message, MessageBoxButtons.OK);
        return;
      }

      simulationManager = new SimulationManager(ref KosimProject.inventoryManager);
      simulationManager.Memory = true;

      AllowSelect = false;          // disable editing of the TcmElements
      SimulierenDelegate a128BerechnungDelegate = new SimulierenDelegate(A128Berechnung);
      // BeginInvoke runs A128Berechnung on a thread-pool thread and returns at once; no callback
      // is passed, and exceptions are caught inside A128Berechnung.
      a128BerechnungDelegate.BeginInvoke(null, null);
    }

    private delegate void SimulierenDelegate();

    /// <summary>
    /// Simuliert und berechnet das Modul A 128
    /// </summary>
    private void A128Berechnung()
    {
      DateTime start = DateTime.Now;
      try
      {
        // Erweiterung Bemessung Durchgangsbauwerk
        // UpdateDaten() muss innerhalb einer Schleife einmalig aufgerufen werden, d.h. anschließend an die KoRR, ...
        ProcessManager.UpdateDaten(this.simulationManager.Inventory);

        // This decides below whether the native side reads the written file or the XML held in
        // memory.
        simulationManager.Memory = Properties.Settings.Default.Option_SimMemory;

        simulationManager.Filename = KosimProject.inventoryManager.Filename;

        simulationManager.Extension();
        simulationManager.Ausgabetyp = Evdania.Mofa.Data.Simulation.TypAusgabeKind.Unbekannt;
        simulationManager.Simulationstyp = Evdania.Mofa.Data.Simulation.SimulationstypKind.Bemessung;
        simulationManager.Simulationsmodus = Evdania.Mofa.Data.Simulation.SimulationsmodusKind.Hauptprogramm;
        simulationManager.WriteXML();                     // ergebnis.sim schreiben
          
        // The order matters: write the XML, Prepare, Read, run, Shutdown. The first argument of
        // Read picks the file or the in-memory XML to match Memory.
        KosimSimulation.Prepare(0, "kosimptc.config", simulationManager.Filename);

        if (!simulationManager.Memory)
          KosimSimulation.Read(0, simulationManager.Filename);
        else
          KosimSimulation.Read(1, simulationManager.XML);

        // Takes the required total volume from the first plant that has an FZB A128 row; it stays
        // 0 if none has one.
        double m128flowFZB = 0;
        foreach (KosimInventory.KlaeranlageRow klaeranlageRow in KosimProject.inventoryManager.dsKosimInventory.Klaeranlage.Rows)
        {
          KosimInventory.A128Row a128Row = Evdania.Kosim.Data.Inventory.A128.Get(ref KosimProject.inventoryManager, klaeranlageRow.id, TypA128Kind.FiktivesZentralbecken);
          if (a128Row != null)
          {
            m128flowFZB = a128Row.GesamtvolumenErforderlich;
            break;
          }
        }

        // The native call returns the storage value and fills ptr and anzahl with an unmanaged
        // array of A128BestandElement.
        int anzahl = 0;
        IntPtr ptr = new IntPtr(0);
        A128BestandElement[] erg = new A128BestandElement[1];

        // FZB-Simulation starten
        // Parameter A128FiktivesZentralbecken: bei -1 wird der Speicher dynamisch bestimmt
        double speicher = KosimSimulation.A128FiktivesZentralbecken((int)KosimProject.inventoryManager.Arbeitsblatt, out ptr, out anzahl, m128flowFZB);

        // FZB-Simulation stoppen
        KosimSimulation.Shutdown();

        // Sized by the returned count, replacing the one-element array. Each element is copied
        // out, its unmanaged fields are released, and the pointer advances by the struct size.
        // FreeCoTaskMem then releases the whole block, which requires the native side to have
        // allocated it with the COM task allocator.
        erg = new A128BestandElement[anzahl];

        IntPtr p = ptr;
        for (int i = 0; i < anzahl; i++)
        {
          erg[i] = new A128BestandElement();
          System.Runtime.InteropServices.Marshal.PtrToStructure(p, erg[i]);
          System.Runtime.InteropServices.Marshal.DestroyStructure(p, typeof(A128BestandElement));
          // The cast through long keeps the pointer arithmetic correct for both 32- and 64-bit
          // pointers.
          p = (IntPtr)((long)p + System.Runtime.InteropServices.Marshal.SizeOf(erg[i]));
        }
        System.Runtime.InteropServices.Marshal.FreeCoTaskMem(ptr);

        // Bestand der Zeitreihe schreiben
        Evdania.Kosim.Data.Inventory.A128.A128Bestand(ref KosimProject.inventoryManager, ref erg);

        KosimInventory.A128ParameterRow a128ParameterRow = A128Parameter.Get(ref KosimProject.inventoryManager);
        // Only when the mean value is not taken from the time series does it get the storage value
        // returned by the simulation.
        if (a128ParameterRow.MittlereHNAAusZeitreihe == 0)        // 0 = 'nicht aus Zeitreihe'
          a128ParameterRow.MittlereHNA = speicher;

        // A128 für alle Anlagen berechnen
        foreach (KosimInventory.KlaeranlageRow klaeranlageRow in KosimProject.inventoryManager.dsKosimInventory.Klaeranlage.Rows)
        {
          // Every plant with an FZB A128 row is recalculated in FZB mode as a retention basin.
          KosimInventory.A128Row a128Row = Evdania.Kosim.Data.Inventory.A128.Get(ref KosimProject.inventoryManager, klaeranlageRow.id, TypA128Kind.FiktivesZentralbecken);
          if (a128Row != null)
          {
            Evdania.Kosim.Misc.Bemessung.A128 a128 = new Evdania.Kosim.Misc.Bemessung.A128();
            a128.ModusFZB = true;
            a128.Calculate(ref KosimProject.inventoryManager, ref a128Row,
                           MischwasserbauwerktypKind.rueckhaltebecken);
          }
        }

        // Asynchron Variablen	
        if (this.InvokeRequired)
        {
          // On the worker thread started by A128, Invoke blocks until BerechnungBeendet has run on
          // the UI thread.
          BerechnungBeendetDelegate delegateBerechnungBeendet = new BerechnungBeendetDelegate(this.BerechnungBeendet);
          this.Invoke(delegateBerechnungBeendet);
        }
        else
          BerechnungBeendet();
      }
      catch (Exception e)
      {
        // On any exception the message is shown with the start-up path as caption, and
        // BerechnungBeendet is skipped, so this run does not turn selection back on.
        MessageBox.Show(e.Message, Application.StartupPath, MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      DateTime ende = DateTime.Now;
      TimeSpan diff = new TimeSpan(ende.Ticks - start.Ticks);
    }

    private delegate void BerechnungBeendetDelegate();

    /// <summary>
    /// Behandelt ein Help Ereignis.
    /// </summary>
    /// <param name="sender">Objekt, dem das Ereignis zuging.</param>
    /// <param name="hlpevent">Argumente.</param>
    private void FiktivesZentralbeckenView_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      // A selected plant node opens its specific help topic; anything else opens the table of
      // contents.
      if (this.Selection.Primary is KlaeranlageNode)
        KosimHelp.ShowTopic(KosimHelpID.FZBArbeitsfensterSchaltskizze);           // Ausgewählte Hilfe-Topic
      else
        KosimHelp.ShowHelpTableOfContents();          // Inhalt Hilfe-Topic
    }
  }
}
