/*
 * Presents an inventory transport row as a diagram link between two KosimNode objects. Its look
 * depends on transport type, mode, the backflow flag and the current project mode. Create rebuilds
 * a link from a TransportRow by searching the static node list, so SetKosimNodeList must run for
 * the document first. Connect and Disconnect keep the nodes' target info and the row's IDZiel in
 * step with the link's ports. Every property setter calls TypeProperties to restyle. The
 * context-menu commands need info set through LinkInfo beforehand.
 */
using Evdania.Kosim.Data;
using Evdania.Kosim.Data.Inventory;
using Northwoods.Go;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Evdania.Kosim.View
{
  /// <summary>
  /// UserFlags holds the transport row id and is the key passed to Transport.Get and
  /// Transport.SetLinkType.
  /// </summary>
  [Serializable]
  public class TransportLink : GoLabeledLink
  {
    //
    // Fields
    //
    private TransportLinkInfo info;

    /// <summary>
    /// Type, mode and backflow flag drive TypeProperties; assign them through their properties so
    /// the link is restyled.
    /// </summary>
    private TransporttypKind linkType;
    private TransportmodusKind modus;
    private bool bRueckstau;

    /// <summary>
    /// Remember the last connected source and target so a later port change can detect a new target
    /// or clear the old source node.
    /// </summary>
    int lastTargetUserFlag;
    int lastSourceUserFlag;
    IGoPort lastSourcePort;
    IGoPort lastTargetPort;
    /// <summary>
    /// Pens are built once per link: dark while in NachweisLangzeitsimulation mode, light gray
    /// otherwise, with dashed variants for backflow and a thinner pair for Verknuepfung. The pen
    /// field only holds an intermediate choice inside TypeProperties.
    /// </summary>
    Pen activePen;
    Pen inactivePen;
    Pen activeRueckstauPen;
    Pen inactiveRueckstauPen;
    Pen activeVerknuepfungsPen;
    Pen inactiveVerknuepfungsPen;
    Pen pen;

    /// <summary>
    /// Shared by all links; filled by SetKosimNodeList and read only by Create.
    /// </summary>
    private static List<KosimNode> kosimNodeList = new List<KosimNode>();

    //
    // Constructors
    //
    public TransportLink()
    {
      activePen = new Pen(Color.DarkSlateBlue, 2.0f);
      inactivePen = new Pen(Color.LightGray, 2.0f);
      activeRueckstauPen = new Pen(Color.DarkSlateBlue, 2.0f);
      inactiveRueckstauPen = new Pen(Color.LightGray, 2.0f);
      activeRueckstauPen.DashStyle = DashStyle.Dash;
      inactiveRueckstauPen.DashStyle = DashStyle.Dash;
      activeVerknuepfungsPen = new Pen(Color.DarkSlateBlue, 1.0f);
      inactiveVerknuepfungsPen = new Pen(Color.LightGray, 1.0f);

      GoText midLabel = new GoText();
      midLabel.Alignment = GoObject.Middle;
      midLabel.Selectable = false;
      this.MidLabel = midLabel;
      this.AdjustingStyle = GoLinkAdjustingStyle.Scale;
      RealLink.ToArrow = true;
      this.ToArrow = true;
      // The LinkType setter runs TypeProperties, so the pens and arrow settings above must already
      // exist here.
      LinkType = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.DefaultTransporttypKind;
    }
    //
    // Methods
    //
    public TransportLinkInfo LinkInfo
    {
      // Write-only; the type commands write to info without a null check, so it must be assigned
      // before the menu is used.
      set
      {
        info = value;
      }
    }

    public static void SetKosimNodeList(KosimDoc doc)
    {
      // Cleared first so nodes from a previously loaded document are not matched.
      kosimNodeList.Clear();

      // Fill in the DocObjects collection
      GoLayerCollectionObjectEnumerator goEnum = doc.GetEnumerator();
      GoObject objs;
      KosimNode koNode;
      while (goEnum.MoveNext())
      {
        objs = goEnum.Current;
        if (objs is KosimNode)
        {
          koNode = objs as KosimNode;
          kosimNodeList.Add(koNode);
        }
      }
    }

    public static TransportLink Create(KosimInventory.TransportRow row, KosimDoc doc)
    {
      int idZiel = row.IDZiel;

      TransportLink link = new TransportLink();

      // The LinkType setter forces Drosselnd for Haltung, but Modus is assigned after it, so the
      // row's stored mode wins.
      link.UserFlags = row.id;
      link.LinkType = (TransporttypKind)row.transporttyp;
      link.Rueckstau = row.Rueckstaugefaehrdet;
      link.Modus = (TransportmodusKind)row.transportmodus;

      PortKind fromPort = 0;
      IGoPort port = null;
      IGoPort port2 = null;
      KosimNode koSourceNode = null;
      KosimNode koTargetNode = null;

      int n = 0;
      foreach (KosimNode koNode in kosimNodeList)
      {
        // The loop stops after two matches. Every node is checked as a target, whatever its
        // TargetInfo holds.
        for (int i = 0; i < koNode.TargetInfo.Length; i++)
        {
          if (row.id == koNode.TargetInfo[i].id)
          {
            koSourceNode = koNode;
            // port starts as the link's current FromPort; Connect may replace it through ref, and
            // the result is written back below.
            port = link.FromPort;
            fromPort = koNode.TargetInfo[i].portType;
            n++;
            break;
          }
        }
        if (koNode.UserFlags == idZiel)
        {
          koTargetNode = koNode;
          port2 = link.ToPort;
          n++;
        }
        if (n > 1)
        {
          break;
        }
      }

      // If either end is not found, the link is still returned, but unconnected.
      if (koSourceNode != null && koTargetNode != null)
      {
        koSourceNode.Connect(fromPort, ref port);
        link.FromPort = port;
        // The target end always connects at the XPort, whatever port the row names.
        koTargetNode.Connect(PortKind.XPort, ref port2);
        link.ToPort = port2;
      }

      link.SetLabel();

      return link;
    }

    public override bool OnContextClick(GoInputEventArgs evt, GoView view)
    {
      // Returning false outside this mode leaves the right-click to default handling.
      if (KosimProject.modus != Evdania.Kosim.Data.ModusKind.NachweisLangzeitsimulation)
      {
        return false;
      }

      GoContextMenu cmenu = new GoContextMenu(view);

      int index = 0;
      if (CanDelete())
      {
        cmenu.MenuItems.Add(new MenuItem("Löschen", new EventHandler(Delete_Command)));
      }
      // The separator is added only when a Löschen entry precedes it.
      if (cmenu.MenuItems.Count > 0)
      {
        cmenu.MenuItems.Add(new MenuItem("-"));
      }
      // Add returns the new item's index, which is used to tick the entry for the current type.
      index = cmenu.MenuItems.Add(new MenuItem("Haltung", new EventHandler(Haltung_Command)));
      if (this.LinkType == TransporttypKind.Haltung)
      {
        cmenu.MenuItems[index].Checked = true;
      }
      index = cmenu.MenuItems.Add(new MenuItem("Transportstrecke", new EventHandler(Transportstrecke_Command)));
      if (this.LinkType == TransporttypKind.Transportstrecke)
      {
        cmenu.MenuItems[index].Checked = true;
      }

      cmenu.MenuItems.Add(new MenuItem("-"));
      index = cmenu.MenuItems.Add(new MenuItem("Verknüpfung", new EventHandler(Verknuepfung_Command)));
      if (this.LinkType == TransporttypKind.Verknuepfung)
      {
        cmenu.MenuItems[index].Checked = true;
      }

      cmenu.Show(view, evt.ViewPoint);

      return true;
    }
    public void Delete_Command(System.Object sender, System.EventArgs e)
    {
      GoView view = GoContextMenu.FindView(sender as MenuItem);

      if (view != null)
      {
        view.EditDelete();
      }
    }

    public void Haltung_Command(System.Object sender, System.EventArgs e)
    {
      // The setter restyles the link, but only the type is written to the inventory row; the
      // forced Drosselnd mode is not.
      LinkType = TransporttypKind.Haltung;

      Transport.SetLinkType(ref KosimProject.inventoryManager, UserFlags, (int)TransporttypKind.Haltung);

      info.Transporttyp = LinkType;
    }
    public void Transportstrecke_Command(System.Object sender, System.EventArgs e)
    {
      LinkType = TransporttypKind.Transportstrecke;

      Transport.SetLinkType(ref KosimProject.inventoryManager, UserFlags, (int)TransporttypKind.Transportstrecke);

      info.Transporttyp = LinkType;
    }
    public void Verknuepfung_Command(System.Object sender, System.EventArgs e)
    {

      LinkType = TransporttypKind.Verknuepfung;
      // The table is pushed once unfiltered, then again after the type change with the filter
      // applied. The filter is cleared afterwards so later SetTable calls are not filtered.
      MainForm.App.GetCurrentSyncManager().SetTable( KosimProject.inventoryManager.dsKosimInventory.Transport, false);

      Transport.SetLinkType(ref KosimProject.inventoryManager, UserFlags, (int)TransporttypKind.Verknuepfung);

      MainForm.App.GetCurrentSyncManager().TableFilter = "transporttyp < 2";
      MainForm.App.GetCurrentSyncManager().SetTable(KosimProject.inventoryManager.dsKosimInventory.Transport, false);
      MainForm.App.GetCurrentSyncManager().TableFilter = "";

      info.Transporttyp = LinkType;
    }

    /// <summary>
    /// The source and target halves are independent blocks, and each keeps its own koNode.
    /// </summary>
    public void Connect()
    {
      {
        KosimNode koNode = (KosimNode)FromNode;
        if (koNode != null) 
        {
          koNode.Connect(UserFlags, FromPort);
          lastSourceUserFlag = koNode.UserFlags;
          lastSourcePort = FromPort;
        }
        else
        { // Disconnect
          // With no source node, the node is found again by the remembered id in the current
          // Nachweis view's document, and its entry for the old port is cleared.
          GoLayerCollectionObjectEnumerator goEnum = MainForm.App.GetCurrentNachweisView().Document.GetEnumerator();
          GoObject objs;
          while (goEnum.MoveNext())
          {
            objs = goEnum.Current;
            if (objs is KosimNode)
            {
              koNode = objs as KosimNode;
              if (koNode.UserFlags == lastSourceUserFlag)
              {
                koNode.ClearTargetInfo(ref lastSourcePort);
                break;
              }
            }
          }
          // Resetting the id means the next port change does not repeat this clearing for the same
          // node.
          lastSourceUserFlag = 0;
        }
      }

      {
        KosimNode koNode = (KosimNode)ToNode;
        if (koNode != null)
        {
          // If no row exists, lastTargetUserFlag stays unchanged, so the next OnPortChanged in the
          // active mode tries Connect again.
          KosimInventory.TransportRow row = Transport.Get(ref KosimProject.inventoryManager, UserFlags);
          if (row != null)
          {
            row.IDZiel = koNode.UserFlags;

            AbflussSystem.Connect(UserFlags, koNode.UserFlags);

            lastTargetUserFlag = koNode.UserFlags;
            lastTargetPort = ToPort;
          }
        }
      }
    }

    /// <summary>
    /// Only lastSourceUserFlag is updated here; lastSourcePort keeps the value from the last
    /// Connect.
    /// </summary>
    public void Disconnect()
    {
      KosimNode koNode = (KosimNode)FromNode;
      if (koNode != null)
      {
        IGoPort port = FromPort;
        koNode.ClearTargetInfo(ref port);
        lastSourceUserFlag = koNode.UserFlags;
      }
    }

    public override void OnPortChanged(IGoPort port, int subhint, int oldInt, object oldVal, RectangleF oldRect, int newInt, object newVal, RectangleF newRect)
    {
      base.OnPortChanged (port, subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
      if (KosimProject.modus == Evdania.Kosim.Data.ModusKind.NachweisLangzeitsimulation)
      {

        // Connect runs only when the target node's id differs from the last one recorded, so
        // repeated port notifications for the same target do nothing.
        KosimNode koNode = (KosimNode)ToNode;
        if (koNode != null && koNode.UserFlags != lastTargetUserFlag)
        { // Connect
          Connect();
        }
        bool rueckstau = Simulationsgrunddaten.StatischerRueckstau(ref KosimProject.inventoryManager);
        if (bRueckstau && rueckstau)
        {
          Pen = activeRueckstauPen;
        }
        else
        {
          Pen = activePen;
        }
      }
      else
      {
        bool rueckstau = Simulationsgrunddaten.StatischerRueckstau(ref KosimProject.inventoryManager);
        if (bRueckstau && rueckstau)
        {
          Pen = inactiveRueckstauPen;
        }
        else
        {
          Pen = inactivePen;
        }
      }
      // TypeProperties chooses the pen again, also taking mode into account, so its result
      // replaces the pen set above.
      TypeProperties();
    }

    public void SetLabel()
    {
      TypeProperties();
    }

    /// <summary>
    /// Links can be selected only in NachweisLangzeitsimulation mode.
    /// </summary>
    public virtual void ChangeView()
    {
      ModusKind m = KosimProject.modus;
      switch (m)
      {
        case Evdania.Kosim.Data.ModusKind.NachweisLangzeitsimulation:
          this.Selectable = true;
          break;
        default:
          this.Selectable = false;
          break;
      }
      TypeProperties();
    }

    public TransporttypKind LinkType
    {
      get { return linkType; }
      set 
      { 
        linkType = value;
        // A Haltung always gets Drosselnd mode, which, with backflow set, gives the dashed pen and
        // the hollow arrow.
        if (linkType == TransporttypKind.Haltung)
        {
          modus = TransportmodusKind.Drosselnd;
        }
        TypeProperties();
      }
    }
    public TransportmodusKind Modus
    {
      get { return modus; }
      set 
      { 
        modus = value;
        TypeProperties();
      }
    }
    public bool Rueckstau
    {
      get { return bRueckstau; }
      set 
      { 
        bRueckstau = value;
        TypeProperties();
      }
    }

    /// <summary>
    /// Recomputes pen, highlight and arrowhead from type, mode, backflow flag and project mode.
    /// Updates are suspended during the changes and re-enabled in each branch. Example: backflow
    /// set, StatischerRueckstau true, mode Drosselnd, project in NachweisLangzeitsimulation gives
    /// the dashed dark pen and a 12-wide unfilled arrow. If any of the three conditions is false,
    /// the plain solid pen is used instead.
    /// </summary>
    public void TypeProperties()
    {
      bool gefaehrdet = Simulationsgrunddaten.StatischerRueckstau(ref KosimProject.inventoryManager);

      SuspendsUpdates = true;
      switch (linkType)
      {
        case TransporttypKind.Verknuepfung:
          // A Verknuepfung ignores backflow: it gets a thin pen, no highlight and a small filled
          // arrow.
          Pen = KosimProject.modus == Evdania.Kosim.Data.ModusKind.NachweisLangzeitsimulation ? activeVerknuepfungsPen : inactiveVerknuepfungsPen;
          {
            Highlight = false;
            HighlightPen = null;
            ToArrowWidth = 4.0f;
            ToArrowFilled = true;
          }
          SuspendsUpdates = false;
          break;
        default:
          pen = KosimProject.modus == Evdania.Kosim.Data.ModusKind.NachweisLangzeitsimulation ? activePen : inactivePen;
          Pen = bRueckstau && gefaehrdet && modus == TransportmodusKind.Drosselnd ?
            KosimProject.modus == Evdania.Kosim.Data.ModusKind.NachweisLangzeitsimulation ?
            activeRueckstauPen :
            inactiveRueckstauPen
            :
            pen;
          {
            Highlight = true;
            ToArrowWidth = 12.0f;
            ToArrowFilled = (modus == TransportmodusKind.Drosselnd ? false : true);
          }
          SuspendsUpdates = false;
          break;
      }
    }
  }

}
