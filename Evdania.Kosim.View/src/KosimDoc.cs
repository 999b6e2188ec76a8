/*
 * Keeps the diagram document of a Kosim project: the graph nodes and transport links shown in the
 * view, plus a separate comment layer, all tied to rows of the project's inventory data set.
 * Insert methods create an inventory record through the data classes and wrap it in a matching
 * node at a computed spot. OnChanged then keeps the inventory in step with later edits: it gives
 * new links a transport record, reconnects links when ports change and deletes records when
 * objects are removed. BuildUpSystem does the reverse on load, rebuilding nodes, comments and
 * links from the stored rows inside one transaction. Store writes comments back before saving.
 */
using Evdania.Kosim.Data;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls.BaseClasses.Progress;
using Evdania.Kosim.View.Node;
using Northwoods.Go;
using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace Evdania.Kosim.View
{
  [Serializable()]
  public class KosimDoc : GoDocument
  {
    /// <summary>
    /// Hint used in ChangeValue to carry the project location through undo and redo; it is public
    /// so callers can raise changes with this hint.
    /// </summary>
    public const int ChangedLocation = 10023;
    /// <summary>
    /// Hint values compared with evt.Hint and evt.SubHint in OnChanged to tell changed, inserted
    /// and removed objects and port changes apart.
    /// </summary>
    private const int ChangedObjectHint = 901;
    private const int InsertedObjectHint = 902;
    private const int RemovedObjectHint = 903;
    private const int FromPortChangedSubHint = 1302;
    private const int ToPortChangedSubHint = 1303;
    /// <summary>
    /// Static and shared by every document; NextDocumentID hands out its value and then increments
    /// it.
    /// </summary>
    private static int myDocCounter = 1;

    /// <summary>
    /// Set to the default layer in the constructor, so nodes added with Add land here, while
    /// comments go to commentLayer.
    /// </summary>
    private GoLayer systemLayer;
    private GoLayer commentLayer;
    /// <summary>
    /// Cursor for NextNodePosition; the value returned is the position before it moves on.
    /// </summary>
    private PointF myNextNodePos = new PointF(30, 30);
    private KosimProject kosimProject;

#region Initialisierung

    /// <summary>
    /// The links layer is created before the default layer and the comment layer after it, giving a
    /// stacking order of links, then nodes, then comments on top. IsModified is reset once setup is
    /// done, and the comment layer's visibility comes from the user option only when the main form
    /// exists.
    /// </summary>
    public KosimDoc(ref KosimProject kosimProject, bool bNew)
      :
      base()
    {
      this.Name = "Kosim";
      LinksLayer = Layers.CreateNewLayerBefore(Layers.Default);

      IsModified = false;
      this.kosimProject = kosimProject;
      this.systemLayer = DefaultLayer;
      commentLayer = Layers.CreateNewLayerAfter(systemLayer);

      if (MainForm.App != null)
      {
        ShowCommentLayer = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.ShowCommentLayer;
      }
    }

    /// <summary>
    /// Maps straight onto the comment layer's AllowView flag, so hiding it hides every comment at
    /// once without removing any.
    /// </summary>
    public Boolean ShowCommentLayer
    {
      get
      {
        return commentLayer.AllowView;
      }
      set
      {
        commentLayer.AllowView = value;
      }
    }

#endregion

#region Elemente erzeugen

    /// <summary>
    /// Derives a point from the current view's display rectangle, dividing by 2.6 for each
    /// coordinate.
    /// </summary>
    private PointF GetInsertLocation()
    {
      GoView view = MainForm.App.GetCurrentGoView();
      float x = (view.DisplayRectangle.Width + view.DisplayRectangle.X) / 2.6f;
      float y = (view.DisplayRectangle.Width + view.DisplayRectangle.Y) / 2.6f;
      return new PointF(x, y);
    }

    /// <summary>
    /// Creates the inventory record first and hands it to the node factory; the node is placed and
    /// added inside a transaction so the insert forms one undoable step.
    /// </summary>
    public void InsertGebiet()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      StartTransaction();

      GebietNode gebiet = GebietNode.Create(Gebiet.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      gebiet.Location = GetInsertLocation();
      Add(gebiet);

      FinishTransaction("Insert Comment");
    }

    /// <summary>
    /// Same pattern as InsertGebiet: make the data record, wrap it in a node, place it and add it
    /// to the default layer.
    /// </summary>
    public void InsertAussengebiet()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      AussengebietNode aussengebiet = AussengebietNode.Create(Aussengebiet.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      aussengebiet.Location = GetInsertLocation();
      Add(aussengebiet);
    }

    public void InsertFlaeche()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      // The extra 0 passed here is the only argument that differs from the other insert methods.
      FlaecheNode flaeche = FlaecheNode.Create(Flaeche.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten, 0));
      flaeche.Location = GetInsertLocation();
      Add(flaeche);
    }

    public void InsertEinzeleinleiter()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      EinzeleinleiterNode einzeleinleiter = EinzeleinleiterNode.Create(Einzeleinleiter.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      einzeleinleiter.Location = GetInsertLocation();
      Add(einzeleinleiter);
    }
    
    public void InsertSchacht()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      SchachtNode schacht = SchachtNode.Create(Schacht.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      schacht.Location = GetInsertLocation();
      Add(schacht);
    }

    public void InsertKnoten()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      KnotenNode knoten = KnotenNode.Create(Knoten.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      knoten.Location = GetInsertLocation();
      Add(knoten);
    }

    public void InsertPumpe()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      PumpeNode pumpe = PumpeNode.Create(Pumpe.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      pumpe.Location = GetInsertLocation();
      Add(pumpe);
    }

    public void InsertVerzweigung()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      VerzweigungNode verzweigung = VerzweigungNode.Create(Verzweigung.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      verzweigung.Location = GetInsertLocation();
      Add(verzweigung);
    }

    public void InsertMulde()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      MuldeNode mulde = MuldeNode.Create(Mulde.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      mulde.Location = GetInsertLocation();
      Add(mulde);
    }

    public void InsertRigole()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      RigoleNode rigole = RigoleNode.Create(Rigole.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      rigole.Location = GetInsertLocation();
      Add(rigole);
    }
    
    public void InsertRWN()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      RegenwassernutzungNode regenwassernutzung = RegenwassernutzungNode.Create(Regenwassernutzung.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      regenwassernutzung.Location = GetInsertLocation();
      Add(regenwassernutzung);
    }

    public void InsertRRB()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      RegenrueckhaltebeckenNode regenrueckhaltebecken = RegenrueckhaltebeckenNode.Create(Regenrueckhaltebecken.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      regenrueckhaltebecken.Location = GetInsertLocation();
      Add(regenrueckhaltebecken);
    }

    public void InsertRWB()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      RegenwasserbehandlungNode regenwasserbehandlung = RegenwasserbehandlungNode.Create(Regenwasserbehandlung.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      regenwasserbehandlung.Location = GetInsertLocation();
      Add(regenwasserbehandlung);
    }
    
    public void InsertMWB()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      MischwasserbauwerkNode mischwasserbauwerk = MischwasserbauwerkNode.Create(Mischwasserbauwerk.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      mischwasserbauwerk.Location = GetInsertLocation();
      Add(mischwasserbauwerk);
    }

    public void InsertKlaeranlage()
    {
      if (!InsertionAllowed())
      {
        return;
      }
      KlaeranlageNode klaeranlage = KlaeranlageNode.Create(Klaeranlage.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten));
      klaeranlage.Location = GetInsertLocation();
      Add(klaeranlage);
    }

    /// <summary>
    /// Places the new comment 5 units right of and below the view's DocPosition, so it appears near
    /// the visible corner. It goes onto the comment layer, not the default layer, inside its own
    /// transaction.
    /// </summary>
    public void InsertComment()
    {
      KosimDoc doc = this;
      GoComment goComment = CommentStandard.Create(ref doc);
      PointF pos = MainForm.App.GetCurrentGoViewKosim().DocPosition;
      pos.X += 5;
      pos.Y += 5;
      goComment.Position = pos;
      StartTransaction();
      commentLayer.Add(goComment);
      FinishTransaction("Insert Comment");
    }

    /// <summary>
    /// Variant for callers that already know the text and document position; no offset is applied
    /// to pos.
    /// </summary>
    public void InsertComment(String Text, PointF pos)
    {
      KosimDoc doc = this;
      GoComment goComment = CommentStandard.Create(ref doc);
      goComment.Position = pos;
      goComment.Label.Text = Text;
      StartTransaction();
      commentLayer.Add(goComment);
      FinishTransaction("Insert Comment");
    }

    /// <summary>
    /// Returns true, so the guards in the insert methods and in OnChanged let every insertion
    /// through.
    /// </summary>
    private Boolean InsertionAllowed()
    {
      return true;
    }

#endregion
    
#region Elemente anordnen 

    /// <summary>
    /// Hands out positions on a grid with a step of 50. Trace: from (30,30) it returns (30,30) and
    /// moves on to (80,30); once X passes 400 it wraps to 40 and Y grows by 50, and once Y passes
    /// 300 it wraps to 40. After the first wrap, rows start at X 40, not 30.
    /// </summary>
    public PointF NextNodePosition()
    {

      PointF tempPos = myNextNodePos;
      myNextNodePos.X += 50;
      if (myNextNodePos.X > 400)
      {
        myNextNodePos.X = 40;
        myNextNodePos.Y += 50;
        if (myNextNodePos.Y > 300)
        {
          myNextNodePos.Y = 40;
        }
      }
      return tempPos;
    }
    
    public void Layout()
    {

    }

#endregion

#region Transaktionen

    /// <summary>
    /// Runs for every document change. A rejected insert is removed again and returns before
    /// base.OnChanged is called. Otherwise the base runs first, then the inventory is brought in
    /// line with the graph.
    /// </summary>
    protected override void OnChanged(GoChangedEventArgs evt)
    {
      if (evt.Hint == InsertedObjectHint && !InsertionAllowed())
      {
        evt.Document.Remove(evt.Object as GoNode);
        return;
      }
      base.OnChanged(evt);

      // A link whose source or target port changed is reconnected, and the project is flagged
      // modified so the form info refreshes.
      if (evt.Hint == ChangedObjectHint && evt.Object is IGoLink)
      {
        if (evt.SubHint == FromPortChangedSubHint ||
          evt.SubHint == ToPortChangedSubHint)
        {
          ((evt.Object as GoLink).AbstractLink as TransportLink).Connect();
          MainForm.App.GetCurrentKosimProject().IsModified = true;
          MainForm.App.GetCurrentKosimProject().UpdateFormInfo();
        }
      }

      if (evt.Hint == InsertedObjectHint)
      {
        // While the project is loading, inserts come from rows that already exist, so no records
        // are created and the modified flag is left alone.
        if (KosimProject.InLoad == false)
        {
          if (evt.Object is IGoLink)
          {
            TransportLink newLink = (TransportLink)evt.Object;
            // A newly drawn link gets a fresh transport record of the user's default type; its ID
            // is kept in UserFlags, which the remove branch below reads back to delete that
            // record.
            int x = Transport.Create(ref KosimProject.inventoryManager, DatenKind.Kosimdaten, MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.DefaultTransporttypKind);
            newLink.UserFlags = x;
            newLink.Connect();
          }
          MainForm.App.GetCurrentKosimProject().IsModified = true;
          MainForm.App.GetCurrentKosimProject().UpdateFormInfo();
        }
      }
      else
        if (evt.Hint == RemovedObjectHint)
        {
          // UserFlags holds the inventory ID for both links and nodes, so either removal deletes
          // the matching KosimSystem record; links are disconnected first.
          int deleteID = -1;
          if (evt.Object is IGoLink)
          {
            TransportLink myLink = (TransportLink)evt.Object;
            myLink.Disconnect();
            deleteID = myLink.UserFlags;
            KosimSystem.Delete(ref KosimProject.inventoryManager, deleteID);
          }
          else if (evt.Object is GoNode)
          {
            deleteID = ((GoNode)evt.Object).UserFlags;
            KosimSystem.Delete(ref KosimProject.inventoryManager, deleteID);
          }
          MainForm.App.GetCurrentKosimProject().IsModified = true;
          MainForm.App.GetCurrentKosimProject().UpdateFormInfo();
        }
    }

    /// <summary>
    /// A change with the ChangedLocation hint is handled fully here: the project location is set to
    /// the old or new value, chosen by undo, and the base is skipped. Every other change refreshes
    /// the form info and then goes to the base.
    /// </summary>
    public override void ChangeValue(GoChangedEventArgs e, bool undo)
    {

      if (e.Hint == ChangedLocation)
      {
        KosimProject.Location = ((string)e.GetValue(undo));
        MainForm.App.GetCurrentKosimProject().UpdateFormInfo(MainForm.App.GetCurrentGoViewKosim());
        return;
      }
      MainForm.App.GetCurrentKosimProject().UpdateFormInfo(MainForm.App.GetCurrentGoViewKosim());
      base.ChangeValue(e, undo);
    }

    /// <summary>
    /// Adds nothing to the result of the base transaction; the return value is passed through
    /// unchanged.
    /// </summary>
    public override bool FinishTransaction(String tname)
    {
      bool finished = base.FinishTransaction(tname);
      if (finished)
      {
        MainForm.App.GetCurrentGoView();
      }
      return finished;
    }

    /// <summary>
    /// With an undo manager, undoing an action named "Delete Selection" is refused and a localized
    /// message is shown instead. Without a manager, the base is always called.
    /// </summary>
    public override void Undo()
    {
      if (this.UndoManager != null)
      {
        if (IsUndoAllowed(UndoManager.UndoPresentationName))
        {
          base.Undo();
        }
        else
        {
          MessageBox.Show(MainForm.Rm.GetString("UndoNotAllowed"), MainForm.Rm.GetString("Fehler"), MessageBoxButtons.OK);
        }
      }
      else
      {
        base.Undo();
      }
    }

    private Boolean IsUndoAllowed(String lastAction)
    {
      if (lastAction == "Delete Selection")
      {
        return false;
      }
      return true;
    }

#endregion

#region Speichern/Laden

    /// <summary>
    /// Clears the stored comment data and writes each GoComment again, skipping FlaecheNode objects
    /// that are also comments. It then visits every transport link and calls each end's port with
    /// the link, skipping any end that has no port.
    /// </summary>
    public void Store()
    {
      KosimDoc doc = this;
      CommentStandard.Clear(ref doc);

      foreach (GoObject go in this)
      {
        if (go is FlaecheNode == false && go is GoComment)
        {
          GoComment goComment = go as GoComment;
          CommentStandard.SetData(ref doc, goComment);
        }
      }

      foreach (GoObject go in this)
      {
        TransportLink Link = go as TransportLink;
        if (Link != null)
        {
          if (Link.FromPort != null)
          {
            ((GoPort)Link.FromPort.GoObject).GetToLinkDir(Link);
          }
          if (Link.ToPort != null)
          {
            ((GoPort)Link.ToPort.GoObject).GetFromLinkDir(Link);
          }
        }
      }
    }

    /// <summary>
    /// Takes the same status object as BuildUpSystem, which treats it as an optional progress
    /// callback.
    /// </summary>
    public void Load(object status)
    {
      BuildUpSystem(status);
    }

    /// <summary>
    /// Rebuilds the whole diagram from the inventory inside one transaction, with updates
    /// suspended. Comments come first, then nodes kind by kind, then transport links, and the nodes
    /// are then shifted so none sits at or left of, or above, the origin.
    /// </summary>
    public void BuildUpSystem(object status)
    {
      StartTransaction();
      KosimDoc doc = this;

      // Start values that any real node position replaces while scanning for the smallest and
      // largest X and Y.
      float docXMin = 9999999; // this xmin, ymin, xmax, ymax store dimensions of the persited document
      float docYMin = 9999999;
      float docXMax = -9999999;
      float docYMax = -9999999;
      Boolean doMove = false;
      float xMove = 0;
      float yMove = 0;

      IProgressCallback progress = status as IProgressCallback;
      SuspendsUpdates = true;
      int max = 0;

      try
      {
        int myNumRestore = 0;
        // The progress range is the KosimSystem row count; each section then steps to the running
        // total of objects restored so far, comments included.
        max = KosimProject.inventoryManager.dsKosimInventory.KosimSystem.Count;

        if (progress != null)
        {
          progress.Begin(0, max);
        }
#region Comment
        foreach (KosimInventory.CommentRow row in KosimProject.inventoryManager.dsKosimInventory.Comment)
        {

          CommentStandard data = CommentStandard.GetData(ref doc, row);
          commentLayer.Add(data.goComment);
          myNumRestore++;
        }
#endregion
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }

#region Flächen

            foreach (KosimInventory.FlaecheRow row in KosimProject.inventoryManager.dsKosimInventory.Flaeche)
            {
                // Only areas with IDGebiet 0 get a node of their own here; the other Flaeche rows
                // are not added in this loop.
                if (row.IDGebiet == 0)
                {
                    FlaecheNode flNode = FlaecheNode.Create(row);
                    Add(flNode);
                    myNumRestore++;
                }
            }
        if (progress != null)  progress.StepTo(myNumRestore);
#endregion
#region Gebiete
        foreach (KosimInventory.GebietRow row in KosimProject.inventoryManager.dsKosimInventory.Gebiet)
        {
          GebietNode gNode = GebietNode.Create(row);
          Add(gNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region Aussengebiete
        foreach (KosimInventory.AussengebietRow row in KosimProject.inventoryManager.dsKosimInventory.Aussengebiet)
        {
          AussengebietNode agNode = AussengebietNode.Create(row);
          Add(agNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region Schächte
        foreach (KosimInventory.SchachtRow row in KosimProject.inventoryManager.dsKosimInventory.Schacht)
        {
          SchachtNode sNode = SchachtNode.Create(row);
          Add(sNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region Knoten
        foreach (KosimInventory.KnotenRow row in KosimProject.inventoryManager.dsKosimInventory.Knoten)
        {
          KnotenNode krNode = KnotenNode.Create(row);
          Add(krNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region Verzweigungen
        foreach (KosimInventory.VerzweigungRow row in KosimProject.inventoryManager.dsKosimInventory.Verzweigung)
        {
          VerzweigungNode vzNode = VerzweigungNode.Create(row);
          Add(vzNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region MWB
        foreach (KosimInventory.MischwasserbauwerkRow row in KosimProject.inventoryManager.dsKosimInventory.Mischwasserbauwerk)
        {
          MischwasserbauwerkNode mwNode = MischwasserbauwerkNode.Create(row);
          Add(mwNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region Mulden
        foreach (KosimInventory.MuldeRow row in KosimProject.inventoryManager.dsKosimInventory.Mulde)
        {
          MuldeNode muNode = MuldeNode.Create(row);
          Add(muNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region Rigolen
        foreach (KosimInventory.RigoleRow row in KosimProject.inventoryManager.dsKosimInventory.Rigole)
        {
          RigoleNode rNode = RigoleNode.Create(row);
          Add(rNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region RRB
        foreach (KosimInventory.RegenrueckhaltebeckenRow row in KosimProject.inventoryManager.dsKosimInventory.Regenrueckhaltebecken)
        {
          RegenrueckhaltebeckenNode rNode = RegenrueckhaltebeckenNode.Create(row);
          Add(rNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region RWB
        foreach (KosimInventory.RegenwasserbehandlungRow row in KosimProject.inventoryManager.dsKosimInventory.Regenwasserbehandlung)
        {
          RegenwasserbehandlungNode rwbNode = RegenwasserbehandlungNode.Create(row);
          Add(rwbNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region RWN
        foreach (KosimInventory.RegenwassernutzungRow row in KosimProject.inventoryManager.dsKosimInventory.Regenwassernutzung)
        {
          RegenwassernutzungNode rwnNode = RegenwassernutzungNode.Create(row);
          Add(rwnNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region Einzeleinleiter
        foreach (KosimInventory.EinzeleinleiterRow row in KosimProject.inventoryManager.dsKosimInventory.Einzeleinleiter)
        {
          EinzeleinleiterNode eeNode = EinzeleinleiterNode.Create(row);
          Add(eeNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region Pumpen
        foreach (KosimInventory.PumpeRow row in KosimProject.inventoryManager.dsKosimInventory.Pumpe)
        {
          PumpeNode pNode = PumpeNode.Create(row);
          Add(pNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
#region KläAnlagen
        foreach (KosimInventory.KlaeranlageRow row in KosimProject.inventoryManager.dsKosimInventory.Klaeranlage)
        {
          KlaeranlageNode kaNode = KlaeranlageNode.Create(row);
          Add(kaNode);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion


        // Runs after every node kind has been added and before any link is created, so the
        // document handed over already holds all restored nodes.
        TransportLink.SetKosimNodeList(doc);
        
#region Transportelemente
        foreach (KosimInventory.TransportRow row in KosimProject.inventoryManager.dsKosimInventory.Transport)
        {
          TransportLink link = TransportLink.Create(row);
          Add(link);
          myNumRestore++;
        }
        if (progress != null)
        {
          progress.StepTo(myNumRestore);
        }
#endregion
        // Scans only KosimNode objects; comments and links don't count toward the bounds.
        foreach (GoObject go in this)
        {
          if (go is KosimNode)
          {
            if (docYMin > go.Location.Y)
            {
              docYMin = go.Location.Y;
            }
            if (docXMin > go.Location.X)
            {
              docXMin = go.Location.X;
            }
            if (docYMax < go.Location.Y)
            {
              docYMax = go.Location.Y;
            }
            if (docXMax < go.Location.X)
            {
              docXMax = go.Location.X;
            }
          }
        }

        // Adds a 50 margin to the far edges. Trace: nodes at X -20 and 100 give docXMin -20, so
        // xMove is 70, every node moves right by 70, and docXMax becomes 100 + 50 + 70 = 220.
        docYMax += 50;
        docXMax += 50;
        if (docXMin <= 0)
        {
          xMove = docXMin * -1 + 50;
          doMove = true;
        }
        if (docYMin <= 0)
        {
          yMove = docYMin * -1 + 50;
          doMove = true;
        }
        if (doMove)
        {
          foreach (GoObject go in this)
          {
            if (go is KosimNode)
            {
              go.Location = new PointF(go.Location.X + xMove, go.Location.Y + yMove);
            }
          }
          docXMax += xMove;
          docYMax += yMove;
        }

        // Reached only when no exception occurs; an aborted or interrupted thread skips it, while
        // the finally block still ends the progress.
        FinishTransaction("Insert Manager");
      }
      catch (ThreadAbortException) { }
      catch (ThreadInterruptedException) { }
      finally
      {
        if (progress != null)
        {
          progress.End();
        }
      }
      SuspendsUpdates = false;
      // The bounds found above, margin and shift included, become the size of the document in the
      // project's NachweisView.
      kosimProject.NachweisView.Document.Size = new SizeF(docXMax, docYMax);
    }

#endregion

#region ReadOnly/Sonstiges

    /// <summary>
    /// Besides answering, the getter reads the file's ReadOnly attribute whenever a location is set
    /// and the file exists, and sets the document's modifiability to match. SkipsUndoManager is
    /// raised around that call and then restored, so the change isn't recorded for undo.
    /// </summary>
    public Boolean IsReadOnly
    {
      get
      {
        bool IsDocReadOnly = false;
        if (KosimProject.Location != "")
        {
          FileInfo fi = new FileInfo(KosimProject.Location);
          if (fi.Exists)
          {
            IsDocReadOnly = ((fi.Attributes & FileAttributes.ReadOnly) != 0);
            bool previousSkipsUndoManager = SkipsUndoManager;
            SkipsUndoManager = true;
            SetModifiable(!IsDocReadOnly);
            SkipsUndoManager = previousSkipsUndoManager;
          }
        }

        // Reports read-only as soon as any of edit, insert or delete is disallowed, whatever the
        // file attribute says.
        if (AllowEdit && AllowInsert && AllowDelete)
        {
          return IsDocReadOnly;
        }
        return true;
      }
    }

    /// <summary>
    /// Post-increment: the first call returns 1 and the second returns 2, counted across all
    /// documents.
    /// </summary>
    public static int NextDocumentID()
    {
      return myDocCounter++;
    }

    /// <summary>
    /// Returns the link count of the first input port on the first Klaeranlage node found, and 0
    /// when there is no such node or port.
    /// </summary>
    public int AnzahlVorgaengerKlaeranlage()
    {
      foreach (GoObject go in this)
      {
        if (go is KlaeranlageNode)
        {
          foreach (KlaeranlageNodePort port in ((KlaeranlageNode)go).Ports)
          {
            if (port.Input == true)
            {
              return port.LinksCount;
            }
          }
        }
      }
      return 0;
    }


#endregion
  }
}
