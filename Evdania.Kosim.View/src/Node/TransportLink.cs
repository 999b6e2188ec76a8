/*
 * Shows an inventory transport element as a labeled link between two KosimNodes and keeps its
 * endpoints in step with the inventory and AbflussSystem. Create rebuilds a link from a
 * TransportRow by searching a static node list, which SetKosimNodeList must fill from the document
 * first. Connect, which OnPortChanged calls when the target node changes, records the link as its
 * source node's target and writes the target id to the Transport row. It also keeps the last
 * source and target ids so a later call can clear a vanished source. LinkType, Modus and Rueckstau
 * each rerun TypeProperties, which picks pen and arrow.
 */
namespace Evdania.Kosim.View.Node
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;

	using Northwoods.Go;

	using Evdania.Kosim.Data.Inventory;
	using Evdania.Kosim.View.Properties;
	// =======================================================================
	[Serializable()]
	public class TransportLink : GoLabeledLink
	{
		// =========================================================================
		#region Eigenschaften

		public string Name { get; private set; }

		/// <summary>
		/// Write-only. The three type commands update this object, so it must be assigned before
		/// any of them runs.
		/// </summary>
		public TransportLinkInfo LinkInfo
		{
			set
			{
				this.info = value;
			}
		}
		#endregion
		
		// =========================================================================
		#region zusätzliche Member

		private static List<KosimNode> kosimNodeList = new List<KosimNode>();

		private TransportLinkInfo info;
		private TransporttypKind linkType;
		private TransportmodusKind modus;
		private bool bRueckstau;

		/// <summary>
		/// OnPortChanged compares lastTargetUserFlag with the current ToNode. Connect uses
		/// lastSourceUserFlag and lastSourcePort to find and clear the former source once FromNode
		/// is gone.
		/// </summary>
		private int lastTargetUserFlag;
		private int lastSourceUserFlag;

		private IGoPort lastSourcePort;
		private IGoPort lastTargetPort;

		/// <summary>
		/// TypeProperties only switches between these six pens, one per style and active state.
		/// </summary>
		private Pen activePen;
		private Pen inactivePen;
		private Pen activeRueckstauPen;
		private Pen inactiveRueckstauPen;
		private Pen activeVerknuepfungsPen;
		private Pen inactiveVerknuepfungsPen;
		#endregion

		// =========================================================================
		#region Konstruktoren

		public TransportLink()
		{
			GoText label = new GoText();
			label.Alignment = GoText.AlignCenter;
			label.Selectable = false;

			this.MidLabel = label;
			this.AdjustingStyle = GoLinkAdjustingStyle.Scale;
			this.ToArrow = true;
			this.RealLink.ToArrow = true;

			// The pens must exist before LinkType is assigned below, because its setter runs
			// TypeProperties, which reads them.
			this.activePen    = new Pen (Color.DarkSlateBlue, 2);
			this.inactivePen  = new Pen (Color.LightGray, 2);
            this.activeRueckstauPen   = new Pen(Color.DarkSlateBlue, 2);
            this.inactiveRueckstauPen = new Pen(Color.LightGray, 2);
            this.activeRueckstauPen.DashStyle   = DashStyle.Dash;
            this.inactiveRueckstauPen.DashStyle = DashStyle.Dash;
            this.activeVerknuepfungsPen   = new Pen(Color.DarkSlateBlue, 1);
            this.inactiveVerknuepfungsPen = new Pen(Color.LightGray, 1);

            // New links take the user's default type from the persisted options, and Create
            // overrides it from the row.
            this.LinkType = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.DefaultTransporttypKind;
		}
		#endregion

		// =========================================================================
		#region Methoden

		public static void SetKosimNodeList(KosimDoc doc)
		{
			// The list is static and shared by all links. It is replaced on each call, so Create
			// only sees nodes of the last document passed here.
			kosimNodeList.Clear();

			foreach (GoObject thisObject in doc)
			{ 
				if (thisObject is KosimNode)
				{
					KosimNode thisNode = thisObject as KosimNode;
					kosimNodeList.Add(thisNode); 
				}
			}
		}

		public static TransportLink Create(Evdania.Kosim.Data.Inventory.KosimInventory.TransportRow row)
		{
			int targetUserFlag = row.IDZiel;

			TransportLink link = new TransportLink();

			link.UserFlags     = row.id;
			link.LinkType      = (TransporttypKind)row.transporttyp;
			link.Rueckstau     = row.Rueckstaugefaehrdet;
			// Assigned after LinkType, so the stored mode replaces the RetentionMitRueckstau that
			// the Haltung setter forces.
			link.Modus         = (TransportmodusKind)row.transportmodus;
			link.Name          = row.Bezeichnung;

			// FromPort is only the fallback. The source node's matching TargetInfo slot supplies
			// the real port kind.
			PortKind portType  = PortKind.FromPort;
			IGoPort fromPort   = null;
			IGoPort toPort     = null;
			KosimNode fromNode = null;
			KosimNode toNode   = null;


			int counter = 0;

			// A node is the source when a TargetInfo slot holds this link's id, and the target
			// when its UserFlags equals IDZiel. The target test sits in the slot loop, so a target
			// node is recognised at its first non-matching slot. The search stops after two
			// matches. Example: node A with TargetInfo[0].id 7 for link 7 and node B with
			// UserFlags 12 equal to IDZiel give fromNode A and toNode B.
			foreach (KosimNode thisKosimNode in kosimNodeList)
			{
				// Zur Anbindung an die Senke
				for (int i=0; i<thisKosimNode.TargetInfo.Length; i++)
				{
					if (row.id == thisKosimNode.TargetInfo[i].id)
					{
						fromNode = thisKosimNode;
						fromPort = link.FromPort;
						portType = thisKosimNode.TargetInfo[i].portType;
						counter++;
						break;
					}
					else if (thisKosimNode.UserFlags == targetUserFlag)
					{
						toNode = thisKosimNode;
						toPort = link.ToPort;
						counter++;
						break;
					}
				}

				if (counter > 1)
				{
					break;
				}
			} 

			// Ports are bound only when both ends were found. Otherwise the link keeps its own
			// ports but still gets its style.
			if (fromNode != null && toNode != null)
			{
				// The node swaps in its own port for the given kind. A kind the node does not
				// handle leaves the link's port in place.
				fromNode.Connect (portType, ref fromPort);
				link.FromPort = fromPort;

				toNode.Connect (PortKind.Zulauf, ref toPort);
				link.ToPort = toPort;
			}
			link.SetLabel ();

			return link;
		}

		public override bool OnContextClick(GoInputEventArgs evt, GoView view)
		{
			// Outside NachweisLangzeitsimulation the click is reported as not handled.
			if (KosimProject.modus != ModusKind.NachweisLangzeitsimulation)
			{
				return false;
			}

			GoContextMenu menu = new GoContextMenu(view);
			int index          = 0;

			if (this.CanDelete())
			{
				menu.MenuItems.Add(new MenuItem(Resources.MnuLoeschen,    new EventHandler(this.Delete_Command)));
			}
			// The separator is only added after the delete item, so the menu never starts with
			// one.
			if (menu.MenuItems.Count > 0)
			{
				menu.MenuItems.Add("-");
			}

			// Add returns the new item's index, which is used to check the item matching the
			// current LinkType.
			index = menu.MenuItems.Add(new MenuItem(Evdania.Kosim.View.Properties.Resources.MnuHaltung,             new EventHandler(this.Haltung_Command)));
			if (LinkType == TransporttypKind.Haltung)
			{
				menu.MenuItems[index].Checked = true;
			}
			index = menu.MenuItems.Add(new MenuItem(Evdania.Kosim.View.Properties.Resources.MnuTransportstrecke, new EventHandler(this.Transportstrecke_Command)));
			if (LinkType == TransporttypKind.Transportstrecke)
			{
				menu.MenuItems[index].Checked = true;
			}
			menu.MenuItems.Add("-");
			index = menu.MenuItems.Add(new MenuItem(Evdania.Kosim.View.Properties.Resources.MnuVernuepfung,         new EventHandler(this.Verknuepfung_Command)));
			if (LinkType == TransporttypKind.Verknuepfung)
			{
				menu.MenuItems[index].Checked = true;
			}

			menu.Show(view, evt.ViewPoint);

			return true;
		}

		public void Delete_Command(Object sender, EventArgs e)
		{
			// Deletion goes through the view that owns the menu, and nothing happens if that view
			// cannot be found.
			GoView view = GoContextMenu.FindView(sender as MenuItem);

			if (view != null)
			{
				view.EditDelete();
			}
		}

		public void Haltung_Command(Object sender, EventArgs e)
		{
			// The property, the inventory Transport row and LinkInfo are updated in this order,
			// and the setter already restyles the link.
			LinkType = TransporttypKind.Haltung;
			Transport.SetLinkType(ref KosimProject.inventoryManager, this.UserFlags, (int)TransporttypKind.Haltung);
			this.info.Transporttyp = LinkType;
		}

		public void Transportstrecke_Command(Object sender, EventArgs e)
		{
			LinkType = TransporttypKind.Transportstrecke;
			Transport.SetLinkType(ref KosimProject.inventoryManager, this.UserFlags, (int)TransporttypKind.Transportstrecke);
			this.info.Transporttyp = LinkType;
		}

		public void Verknuepfung_Command(Object sender, EventArgs e)
		{
			LinkType = TransporttypKind.Verknuepfung;

			// The Transport table is handed to the sync manager before and after the change, the
			// second time with the filter set. The filter is then cleared, so later calls run
			// unfiltered.
			MainForm.App.GetCurrentSyncManager().SetTable(KosimProject.inventoryManager.dsKosimInventory.Transport, false);
			Transport.SetLinkType(ref KosimProject.inventoryManager, this.UserFlags, (int)TransporttypKind.Verknuepfung);
			MainForm.App.GetCurrentSyncManager().TableFilter = "transporttyp < 2";
			MainForm.App.GetCurrentSyncManager().SetTable(KosimProject.inventoryManager.dsKosimInventory.Transport, false);
			MainForm.App.GetCurrentSyncManager().TableFilter = "";
			this.info.Transporttyp = LinkType;
		}

		public void Connect()
		{
			KosimNode fromNode = (KosimNode)this.FromNode;

			if (fromNode != null)
			{

				fromNode.Connect(this.UserFlags, FromPort);
				lastSourceUserFlag = fromNode.UserFlags;
				lastSourcePort = FromPort;
			}
			else // fromNode == null
			{
				// es war nach dem letzten 'Connect' ein Quellknoten vorhanden
				// dieser muss dadurch inzwischen gelöscht worden sein
				// dadurch wäre auch die Verbindung gelöscht worden und die
				// Verbindung muss neu hergestellt werden
				foreach (GoObject thisObject in MainForm.App.GetCurrentNachweisView().Document)
				{ 
					// The current Nachweis view's document is searched for the node last used as
					// source, and its target info is cleared through the remembered port. Only the
					// first node with that id is handled.
					if (thisObject is KosimNode)
					{
						fromNode = thisObject as KosimNode;

						if (fromNode.UserFlags == lastSourceUserFlag)
						{
							fromNode.ClearTargetInfo(ref lastSourcePort);
							break;
						}
					}
				}
				// Resetting to 0 keeps a second Connect without a source from clearing that node
				// again.
				lastSourceUserFlag = 0;
			}

			KosimNode toNode = (KosimNode)this.ToNode;

			// IDZiel and AbflussSystem are updated only when a Transport row exists. Otherwise
			// lastTargetUserFlag keeps its old value, so the next port change calls Connect again.
			if (toNode != null)
			{
				KosimInventory.TransportRow transportRow = Transport.Get(ref KosimProject.inventoryManager, this.UserFlags);

				if (transportRow != null)
				{
					transportRow.IDZiel = toNode.UserFlags;
					AbflussSystem.Connect(this.UserFlags, toNode.UserFlags);
					lastTargetUserFlag = toNode.UserFlags;
					lastTargetPort = ToPort;
				}
			} 
		}

		public void Disconnect()
		{
			// Only the source side is cleared, and its id is remembered for a later Connect.
			KosimNode fromNode = (KosimNode)this.FromNode;

			if (fromNode != null)
			{
				IGoPort fromPort = this.FromPort;
				fromNode.ClearTargetInfo(ref fromPort);
				lastSourceUserFlag = fromNode.UserFlags;
			}
		}
		#endregion

		#region Darstellung
		// =========================================================================
		public override void OnPortChanged(IGoPort port, int subhint, int oldInt, object oldVal, RectangleF oldRect, int newInt, object newVal, RectangleF newRect) 
		{
			base.OnPortChanged (port, subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
			// Connect runs only when the link now ends at a different node than the last recorded
			// one, for example when it moves from node 12 to node 15. A missing target or an
			// unchanged id does nothing.
			KosimNode toNode = (KosimNode)this.ToNode;

			if (toNode != null && toNode.UserFlags != lastTargetUserFlag)
			{
				Connect();
			}
		}

		// =========================================================================
		public void SetLabel()
		{
			TypeProperties ();
		}

		// =====================================================================
		public virtual void ChangeView()
		{
			// Links are selectable only in the mode that offers the context menu.
			if (KosimProject.modus == ModusKind.NachweisLangzeitsimulation)
			{
				this.Selectable = true;
			}
			else
			{
				this.Selectable = false;
			}

			TypeProperties ();
		}
		#endregion
		
		// =====================================================================
		#region Eigenschaften

		public TransporttypKind LinkType
		{
			get
			{
				return this.linkType;
			}
			set
			{
				this.linkType = value;

				if (this.linkType == TransporttypKind.Haltung)
				{
					// Haltung always forces RetentionMitRueckstau mode; other types keep their current mode.
					this.modus = TransportmodusKind.RetentionMitRueckstau;
				}
				TypeProperties ();
			}
		}

		public TransportmodusKind Modus
		{
			get
			{
				return this.modus;
			}
			set
			{
				this.modus = value;
				TypeProperties ();
			}
		}

		// =====================================================================
		public bool Rueckstau
		{
			get
			{
				return this.bRueckstau;
			}
			set
			{
				this.bRueckstau = value;
				TypeProperties ();
			}
		}
		#endregion

		// =========================================================================
		public void TypeProperties()
		{
			// Static backwater is read from the base data on every call, so the style follows the
			// current inventory setting.
			bool statischerRueckstau = Simulationsgrunddaten.StatischerRueckstau (ref KosimProject.inventoryManager);

			// Updates are suspended while pen, highlight and arrow change, and resumed at the end.
			base.SuspendsUpdates = true;

			// Verknuepfung ignores mode and backwater: it always gets a thin pen, no highlight and
			// a small filled arrow, and only the pen shows whether the mode is active.
			if (this.linkType == TransporttypKind.Verknuepfung)
			{
				this.Pen       = (KosimProject.modus == ModusKind.NachweisLangzeitsimulation) ? activeVerknuepfungsPen : inactiveVerknuepfungsPen;
				this.Highlight = false;
				this.HighlightPen   = null;
				this.ToArrowWidth  = 4;
				this.ToArrowFilled = true;
			}
			else
			{
				if (KosimProject.modus == ModusKind.NachweisLangzeitsimulation)
				{
					// The dashed backwater pen needs all three: the link flag, static backwater in
					// the base data and RetentionMitRueckstau mode.
					if (bRueckstau == true && statischerRueckstau == true && modus == TransportmodusKind.RetentionMitRueckstau)
						this.Pen = activeRueckstauPen;
					else
						this.Pen = activePen;
				}
				else
				{
					if (bRueckstau == true && statischerRueckstau == true && modus == TransportmodusKind.RetentionMitRueckstau)
						this.Pen = inactiveRueckstauPen;
					else
						this.Pen = inactivePen;
				}
				// Other types get a highlight and a wide arrow on top of the pen chosen above.
				this.Highlight = true;
				this.ToArrowWidth  = 12;
				// A filled arrow marks Translation mode; link-type lines always get a small filled
				// arrow instead.
				this.ToArrowFilled = (modus == TransportmodusKind.Translation);
			}

			base.SuspendsUpdates = false;
		}
	}
}
