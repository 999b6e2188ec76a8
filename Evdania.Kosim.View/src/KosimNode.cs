/*
 * Base diagram node for the Kosim network view, built on the GoDiagram GoNode, that keeps a node's
 * display settings (label position, node direction, label kind) and changes its selectability and
 * drawing pen with the global KosimProject.modus. In NachweisLangzeitsimulation mode a right-click
 * builds a context menu. Its handlers change one setting, call an empty virtual hook (SetLabel,
 * SetLabelPosition or SetNodeDirection) for subclasses to re-layout, store location, direction,
 * label position and font size (plus label kind for the label-kind items) in
 * KosimProject.inventoryManager under the node's UserFlags id, and refresh the views. Moving or
 * otherwise changing the node with subhint 1001 writes the same data through Changed. A further
 * menu action selects every node outside this node's upstream chain of predecessors.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Text;
using System.Collections.Generic;
using Northwoods.Go;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Simulation;
using Inventory = Evdania.Kosim.Data.Inventory;

namespace Evdania.Kosim.View
{
	public class KosimNode : GoNode

	{
		#region Members

		protected float faktorSize = 1.0f;

		/// <summary>
		/// These menu items are rebuilt on every context click, and the SetCheck methods set check
		/// marks on whichever items the latest OnContextClick created.
		/// </summary>
		protected MenuItem menuLabel;
		protected MenuItem menuNoLabel;
		protected MenuItem menuMinLabel;
		protected MenuItem menuFullLabel;
		protected MenuItem menuLabelLeft;
		protected MenuItem menuLabelRight;
		protected MenuItem menuLabelBottom;
		protected MenuItem menuLabelTop;

		protected MenuItem menuNodeDir;
		protected MenuItem menuNodeDirLeft;
		protected MenuItem menuNodeDirRight;
		protected MenuItem menuNodeDirBottom;
		protected MenuItem menuNodeDirTop;

		protected MenuItem menuUeberlauf;
		protected MenuItem menuUeberlaufLeft;
		protected MenuItem menuUeberlaufRight;

		protected MenuItem menuLaengsschnitt;

		/// <summary>
		/// The constructor makes the Nachweis pen black and the other three light gray, so
		/// ChangeViewPen gives a black outline only in the Nachweis mode and in any mode it does
		/// not list.
		/// </summary>
		protected Pen nachweisPen;
		protected Pen bemessungPen;
		protected Pen fzbPen;
		protected Pen systemoptimierungPen;
		protected Pen pen;

		protected int nodeOrient;
		protected int labelOrient;
		protected int portOrientUe1;
		protected int portOrientUe2;

		protected PointF loc = new PointF(0.0F, 0.0F);

		protected int sizeTargetInfo = 1;
		protected double fontSize;

		/// <summary>
		/// Both defaults are read from the current user's persisted options when the field
		/// initializers run, so MainForm.App and its persist manager must exist before any node is
		/// constructed.
		/// </summary>
		protected Inventory.PositionKind labelPosition = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.LabelposNewElements;
		protected Inventory.PositionKind nodeDirection = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.DirectionNewElements;
		/// <summary>
		/// New nodes start with the minimal label until a menu choice or subclass code changes it.
		/// </summary>
		protected Inventory.LabelKind labelType = Inventory.LabelKind.MinLabel;
		protected int labelTypeA;
		/// <summary>
		/// While this is true, Changed does not write location changes back to the inventory.
		/// </summary>
		protected bool bInInitialize;

        /// <summary>
        /// Per-port connection data; the base class keeps one entry, and subclasses can resize it
        /// by overriding InitTargetInfo.
        /// </summary>
        protected TargetInfo[] targetInfo;
		public TargetInfo[] TargetInfo
		{
			get {return targetInfo;}
		}

		/// <summary>
		/// Kept apart from UserFlags: the menus, the predecessor walk and the inventory writes all
		/// key on UserFlags, not on this field.
		/// </summary>
		protected int id;

		protected KosimNodeLabel myLabel;

		/// <summary>
		/// Static, so one standard size is shared by every node and every subclass.
		/// </summary>
		protected static int myStdSize = 40;

		#endregion

		#region Constructors
		/// <summary>
		/// Creates the four mode pens and the single-entry target info; the label and direction
		/// defaults come from the field initializers, which run first.
		/// </summary>
		public KosimNode()
		{
			nachweisPen = new Pen(Color.Black);
			bemessungPen = new Pen(Color.LightGray);
			fzbPen = new Pen(Color.LightGray);
			systemoptimierungPen = new Pen(Color.LightGray);

			InitTargetInfo();
		}
		#endregion

		#region Elementfunktionen
		public virtual void Connect(int id, IGoPort FromPort) {}
		public virtual void Connect(Inventory.PortKind typePort, ref IGoPort FromPort) {}

		/// <summary>
		/// Resets to exactly one entry with id 0 and an Undefined port, dropping any earlier array.
		/// </summary>
		public virtual void InitTargetInfo()
		{
			this.sizeTargetInfo = 1;
			this.targetInfo = new TargetInfo[this.sizeTargetInfo];

			this.targetInfo[0] = new TargetInfo();
			this.targetInfo[0].id = 0;
			this.targetInfo[0].portType = Inventory.PortKind.Undefined;
		}

        public virtual void ClearTargetInfo(ref IGoPort FromPort) {}
        /// <summary>
        /// The parameter hides the field of the same name, so the base version writes into the
        /// caller's array (every entry gets id 0 and port kind Start) and leaves this node's own
        /// targetInfo unchanged.
        /// </summary>
        public virtual void GetTargetInfo(ref TargetInfo[] targetInfo)
		{
			for (int i=0; i < targetInfo.Length; i++)
			{
				targetInfo[i].id = 0;
				targetInfo[i].portType = Inventory.PortKind.Start;
			}
		}

        public virtual void ChangeView()
        {
            ChangeViewSelectable();
        }

        /// <summary>
        /// Only the long-term simulation check mode lets the user select nodes; every other mode
        /// makes the node unselectable.
        /// </summary>
        protected virtual void ChangeViewSelectable() 
        {
            ModusKind modus = KosimProject.modus;

            if (modus == ModusKind.NachweisLangzeitsimulation)
            {
                Selectable = true;
            }
            else
            {
                Selectable = false;
            }
        }

        /// <summary>
        /// Maps the global mode to one of the four pens; NachweisLangzeitsimulation and any mode
        /// not listed fall to the default Nachweis pen.
        /// </summary>
        protected virtual Pen ChangeViewPen()
        {
            Pen penView;

            ModusKind myModus = KosimProject.modus;

            switch (myModus)
            {
                case ModusKind.Bemessung :
                    {
                        penView = this.bemessungPen;
                        break;
                    }
                case ModusKind.Systemoptimierung :
                    {
                        penView = this.systemoptimierungPen;
                        break;
                    }
                case ModusKind.NachweisFiktivesZentralbecken :
                    {
                        penView = this.fzbPen;
                        break;
                    }
                default:
                    {
                        penView = this.nachweisPen;
                        break;
                    }
            }

            return penView;
        }

        /// <summary>
        /// Static accessor; setting it changes the size value seen by every node.
        /// </summary>
        public static int StdSize
		{
			get { return myStdSize; }
			set { myStdSize = value; }
		}

		public int ID
		{
			get { return id; }
			set { id = value; }
		}

		public Inventory.PositionKind NodeDirection
		{
			get { return nodeDirection; }
			set { nodeDirection = value; }
		}

		public Inventory.PositionKind LabelPosition
		{
			get { return labelPosition; }
			set { labelPosition = value; }
		}
		#endregion
		#region ContextMenu

		/// <summary>
		/// Returns false without a menu outside NachweisLangzeitsimulation mode or when UserFlags
		/// is 0, the value this code treats as a node with no element id.
		/// </summary>
		public override bool OnContextClick(GoInputEventArgs evt, GoView view) 
		{
			if (KosimProject.modus != ModusKind.NachweisLangzeitsimulation)
			{
				return false;
			}

			if (UserFlags == 0) 
			{
				return false;
			}

			// A GoPalette view gets a reduced menu: no label-kind items and no Laengsschnitt
			// entry.
			bool			bSchacht = (view is GoPalette);
			GoContextMenu	menu = new GoContextMenu(view);

			// The delete entries appear only when the view allows deletion; the second one runs
			// Delete2MenuItem_Click.
			if (view.CanEditDelete()) 
			{
				menu.MenuItems.Add(new MenuItem(MainForm.Rm.GetString("Loeschen"), new EventHandler(this.DeleteMenuItem_Click), Shortcut.Del));
				menu.MenuItems.Add(new MenuItem("Inverse Selektion aufwärts", new EventHandler(this.Delete2MenuItem_Click)));
				menu.MenuItems.Add(new MenuItem("-"));
			}

			// The label-position submenu is added on every call that gets past the early returns,
			// so the menu is never empty when the count check below runs.
			menuLabel = new MenuItem(MainForm.Rm.GetString("Label"));
			menu.MenuItems.Add(this.menuLabel);

			this.menuLabelTop = new MenuItem(MainForm.Rm.GetString("Oben"),new EventHandler(this.SetLabelTopMenuItem_Click));
			this.menuLabel.MenuItems.Add(this.menuLabelTop);
			this.menuLabelLeft = new MenuItem(MainForm.Rm.GetString("Links"),new EventHandler(this.SetLabelLeftMenuItem_Click));
			this.menuLabel.MenuItems.Add(this.menuLabelLeft);
			this.menuLabelRight = new MenuItem(MainForm.Rm.GetString("Rechts"),new EventHandler(this.SetLabelRightMenuItem_Click));
			this.menuLabel.MenuItems.Add(this.menuLabelRight);
			this.menuLabelBottom = new MenuItem(MainForm.Rm.GetString("Unten"),new EventHandler(this.SetLabelBottomMenuItem_Click));
			this.menuLabel.MenuItems.Add(this.menuLabelBottom);
			if (!bSchacht)
			{
				this.menuLabel.MenuItems.Add(new MenuItem("-"));
				this.menuNoLabel = new MenuItem(MainForm.Rm.GetString("NoLabel"),new EventHandler(this.SetLabelNoMenuItem_Click));
				this.menuLabel.MenuItems.Add(this.menuNoLabel);
				// The min-label item is always created outside a palette, even for SchachtNode and
				// EinzeleinleiterNode where it is not added, because SetCheckLabelKind sets its
				// Checked flag without a null check.
				this.menuMinLabel = new MenuItem(MainForm.Rm.GetString("MinLabel"),new EventHandler(this.SetLabelMinMenuItem_Click));				
				if (!(this is SchachtNode) && !(this is EinzeleinleiterNode))
				{
					this.menuLabel.MenuItems.Add(this.menuMinLabel);
				}
				this.menuFullLabel = new MenuItem(MainForm.Rm.GetString("FullLabel"),new EventHandler(this.SetLabelFullMenuItem_Click));
				this.menuLabel.MenuItems.Add(this.menuFullLabel);
			}

			// SchachtNode gets no direction submenu; SetCheckDirectionKind guards against the
			// menuNodeDir field being null for that case.
			if (!(this is SchachtNode))
			{
			this.menuNodeDir = new MenuItem(MainForm.Rm.GetString("Ausrichtung"));
			menu.MenuItems.Add(this.menuNodeDir);

			
			this.menuNodeDirTop = new MenuItem(MainForm.Rm.GetString("Oben"),new EventHandler(this.SetTopMenuItem_Click));
			this.menuNodeDir.MenuItems.Add(this.menuNodeDirTop);
			this.menuNodeDirLeft = new MenuItem(MainForm.Rm.GetString("Links"),new EventHandler(this.SetLeftMenuItem_Click));
			this.menuNodeDir.MenuItems.Add(this.menuNodeDirLeft);
			this.menuNodeDirRight = new MenuItem(MainForm.Rm.GetString("Rechts"),new EventHandler(this.SetRightMenuItem_Click));
			this.menuNodeDir.MenuItems.Add(this.menuNodeDirRight);
			this.menuNodeDirBottom = new MenuItem(MainForm.Rm.GetString("Unten"),new EventHandler(this.SetBottomMenuItem_Click));
			this.menuNodeDir.MenuItems.Add(this.menuNodeDirBottom);
			}

			// The overflow submenu is offered only for these six node types; its handlers are
			// empty here, and subclasses override them.
			bool bmyUeberlauf = false;
			if (this is MischwasserbauwerkNode
				|| this is MuldeNode
				|| this is RigoleNode
				|| this is RegenrueckhaltebeckenNode
				|| this is RegenwasserbehandlungNode
				|| this is RegenwassernutzungNode)
				bmyUeberlauf = true; 
			if (bmyUeberlauf)
			{
				menuUeberlauf = new MenuItem(MainForm.Rm.GetString("Ueberlauf"));
				menu.MenuItems.Add(this.menuUeberlauf);


				this.menuUeberlaufLeft = new MenuItem(MainForm.Rm.GetString("Links"),new EventHandler(this.SetUeberlaufLeftMenuItem_Click));
				this.menuUeberlauf.MenuItems.Add(this.menuUeberlaufLeft);
				this.menuUeberlaufRight = new MenuItem(MainForm.Rm.GetString("Rechts"),new EventHandler(this.SetUeberlaufRightMenuItem_Click));
				this.menuUeberlauf.MenuItems.Add(this.menuUeberlaufRight);
			}

			// The Laengsschnitt entry appears only when the Mischwasserbauwerk or
			// Regenrueckhaltebecken node has Rueckstau set and the view is not a palette.
			if (this is MischwasserbauwerkNode || this is RegenrueckhaltebeckenNode)
			{
				if (!bSchacht)
				{
					MischwasserbauwerkNode mischwasserbauwerkNode = this as MischwasserbauwerkNode;

					if (mischwasserbauwerkNode != null)
					{
						if (mischwasserbauwerkNode.Rueckstau)
						{
							menu.MenuItems.Add(new MenuItem("-"));
							menuLaengsschnitt = new MenuItem(MainForm.Rm.GetString("Laengsschnitt"),new EventHandler(this.SetLaengsschnittMenuItem_Click));
							menu.MenuItems.Add(this.menuLaengsschnitt);
						}
					}
					else
					{
						RegenrueckhaltebeckenNode regenrueckhaltebeckenNode = this as RegenrueckhaltebeckenNode;

						if (regenrueckhaltebeckenNode != null)
						{
							if (regenrueckhaltebeckenNode.Rueckstau)
							{
								menu.MenuItems.Add(new MenuItem("-"));
								menuLaengsschnitt = new MenuItem(MainForm.Rm.GetString("Laengsschnitt"),new EventHandler(this.SetLaengsschnittMenuItem_Click));
								menu.MenuItems.Add(this.menuLaengsschnitt);
							}
						}
					}
				}
			}

			// SetCheckLabelKind reads the label-kind items, which exist only when the menu was
			// built outside a palette, so the call is skipped there.
			if (!bSchacht) {this.SetCheckLabelKind();}

			this.SetCheckDirectionKind();
			this.SetCheckLabelposKind();
			this.SetCheckUeberlauf();

			if (menu.MenuItems.Count > 0) 
			{
				menu.Show(view, evt.ViewPoint);
				return true;
			}
			return false;
		}


		/// <summary>
		/// Empty hooks the menu handlers call after changing a setting, for subclasses to redraw or
		/// re-layout the node.
		/// </summary>
		public virtual void SetLabel() {}
		public virtual void SetLabelPosition() {}
		public virtual void SetNodeDirection() {}

		protected virtual void DeleteMenuItem_Click(object sender, System.EventArgs e) 
		{
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null) view.EditDelete();
		}

		/// <summary>
		/// Collects this node's element id and, transitively, every predecessor id into ids, then
		/// selects every other node in the document. Each pass of the while loop handles only the
		/// first unvisited id (the break), queues its predecessors that are not already seen, and
		/// marks it visited. Example: node 5 with predecessors 3 and 4, and 3 with predecessor 1:
		/// {5} then {5,3,4} then {5,3,4,1}; when no false value remains, nodes 5, 3, 4 and 1 stay
		/// unselected and all others are selected.
		/// </summary>
		protected virtual void Delete2MenuItem_Click(object sender, System.EventArgs e) 
		{
			int id = this.UserFlags;

		    AbflussSystem system = AbflussSystem.System;

		    Dictionary<int, bool> ids = new Dictionary<int, bool>();
		    bool falsch = false;
		    List<int> neueids = new List<int>();
		    List<int> ids2 = new List<int>();

		    // If this node's id has no element, ids stays empty and the selection pass below
		    // selects every node in the document, this one included.
		    AbflussElement ele = AbflussSystem.FindElement(id);
		    if (ele != null)
		    {
		        ids.Add(id, false);
		        while(ids.ContainsValue(false)  && !falsch)        
		        {
		            int myid = -1;
		            neueids.Clear();
		            ids2.Clear();
		            foreach (KeyValuePair<int, bool> item in ids)
		            {
		                if (item.Value == false)
		                {
		                    ele = AbflussSystem.FindElement(item.Key);
		                    myid = item.Key;
		                    if (ele.IDsVorgaenger.Count > 0)
		                    {
		                        foreach (int i in ele.IDsVorgaenger)
		                        {
		                            // A predecessor already in ids means it is shared or part of a
		                            // cycle. Adding it again would make Dictionary.Add throw, so
		                            // it is skipped instead.
		                            if (ids.ContainsKey(i) || neueids.Contains(i))
		                            {
		                                continue;
		                            }
		                            neueids.Add(i);
		                        }
		                        ids[myid] = true;
		                        break;
		                    }
		                    else
		                    {
		                        ids[myid] = true;
		                        break;
		                    }
		                }
		            }

		            foreach (int i in neueids)
		            {
		                ids.Add(i, false);
		            }
		            foreach (int i in ids2)
		            {
		                ids.Add(i, true);
		            }
		        }
		    }

		    // Updates are suspended while the selection is rebuilt node by node and resumed at the
		    // end.
		    GoView view = GoContextMenu.FindView(sender as MenuItem);
		    {
		        view.Document.SuspendsUpdates = true;
		        // This node is removed first; it is only added back when its own id was not
		        // collected.
		        view.Selection.Remove(this);

		        foreach (GoObject item in view.Document)
		        {
		            GoNode goNode = item as GoNode;
		            if (goNode != null)
		            {
		                // Nodes are matched on UserFlags, the same element id used in the
		                // predecessor walk.
		                int i = goNode.UserFlags;
		                if (!ids.ContainsKey(i))
		                {
		                    view.Selection.Add(goNode);
		                }
		            }
		        }
		        view.Document.SuspendsUpdates = false;
		    }
		}

		protected virtual void CopyMenuItem_Click(object sender, System.EventArgs e) {
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null) view.EditCopy();
		}

		protected virtual void CutMenuItem_Click(object sender, System.EventArgs e) {
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null) view.EditCut();
		}
		/// <summary>
		/// Each position handler sets the field first so the stored data carries the new value,
		/// calls the layout hook, writes location, direction, label position and font size through
		/// KosimSystem, then refreshes the views; myLabel must be set, since its FontSize is read.
		/// </summary>
		protected virtual void SetLabelTopMenuItem_Click(object sender, System.EventArgs e)
		{
			labelPosition = Inventory.PositionKind.Top;
			SetLabelPosition();
			Inventory.KosimSystem.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags ,this.Location, (int)nodeDirection, (int)labelPosition,(double)myLabel.FontSize);

			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null) view.Document.UpdateViews();
		}

		protected virtual void SetLabelLeftMenuItem_Click(object sender, System.EventArgs e)
		{
			labelPosition = Inventory.PositionKind.Left;
			SetLabelPosition();
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			Inventory.KosimSystem.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition,(double)myLabel.FontSize);
			if (view != null) view.Document.UpdateViews();
		}

		protected virtual void SetLabelRightMenuItem_Click(object sender, System.EventArgs e)
		{
			labelPosition = Inventory.PositionKind.Right;
			SetLabelPosition();
			Inventory.KosimSystem.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition,(double)myLabel.FontSize);

			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null) view.Document.UpdateViews();
		}

		protected virtual void SetLabelBottomMenuItem_Click(object sender, System.EventArgs e)
		{
			labelPosition = Inventory.PositionKind.Bottom;
			SetLabelPosition();
			Inventory.KosimSystem.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition, (double)myLabel.FontSize);

			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null) view.Document.UpdateViews();
		}

		/// <summary>
		/// Node-direction handlers follow the same order as the label-position ones but set
		/// nodeDirection and call SetNodeDirection.
		/// </summary>
		protected virtual void SetTopMenuItem_Click(object sender, System.EventArgs e)
		{
			nodeDirection = Inventory.PositionKind.Top;
			SetNodeDirection();
			Inventory.KosimSystem.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition,(double)myLabel.FontSize);
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null) view.Document.UpdateViews();
		}

		/// <summary>
		/// Label-kind handlers write through KosimSystemScreen, which also takes the label kind as
		/// an extra argument.
		/// </summary>
		protected virtual void SetLabelNoMenuItem_Click(object sender, System.EventArgs e)
		{
			labelType = LabelKind.NoLabel;
			SetLabel();
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			Inventory.KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition,(double)myLabel.FontSize,  (int)labelType);
			if (view != null) view.Document.UpdateViews();
		}

		protected virtual void SetLabelMinMenuItem_Click(object sender, System.EventArgs e)
		{
			labelType = LabelKind.MinLabel;
			SetLabel();
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			Inventory.KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition,(double)myLabel.FontSize,  (int)labelType);
			if (view != null) view.Document.UpdateViews();
		}

		protected virtual void SetLabelFullMenuItem_Click(object sender, System.EventArgs e)
		{
			labelType = LabelKind.FullLabel;
			SetLabel();
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			Inventory.KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition,(double)myLabel.FontSize, (int)labelType);
			if (view != null) view.Document.UpdateViews();
		}

		protected virtual void SetLeftMenuItem_Click(object sender, System.EventArgs e)
		{
			nodeDirection = Inventory.PositionKind.Left;
			SetNodeDirection();
			Inventory.KosimSystem.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition,(double)myLabel.FontSize);
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null) view.Document.UpdateViews();
		}

		protected virtual void SetRightMenuItem_Click(object sender, System.EventArgs e)
		{
			nodeDirection = Inventory.PositionKind.Right;
			SetNodeDirection();
			Inventory.KosimSystem.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition,(double)myLabel.FontSize);
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null) view.Document.UpdateViews();
		}

		protected virtual void SetBottomMenuItem_Click(object sender, System.EventArgs e)
		{
			nodeDirection = Inventory.PositionKind.Bottom;
			SetNodeDirection();
			Inventory.KosimSystem.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition,(double)myLabel.FontSize);
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null) view.Document.UpdateViews();
		}

		protected virtual void SetUeberlaufLeftMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		protected virtual void SetUeberlaufRightMenuItem_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// With KfWert off, runs the longitudinal-section calculation for this element on a new
		/// SimulationManager over the current inventory with Memory set; with it on, shows a
		/// resource message instead.
		/// </summary>
		protected virtual void SetLaengsschnittMenuItem_Click(object sender, System.EventArgs e)
		{
			if (!MainForm.App.GlobalSettings.KfWert)
			{
				SimulationManager mysimulationManager = new SimulationManager(ref KosimProject.inventoryManager);
				mysimulationManager.Memory = true; 
				LaengsschnittEditor.LngtBerechnung(ref mysimulationManager, this.UserFlags);
			}
			else
			{
				string cap = MainForm.Rm.GetString("HinweisZurDemoversion");
				string mld = MainForm.Rm.GetString("DemoBemessung");

				MessageBox.Show(mld, cap, MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Clears all three label-kind check marks, then checks the one matching labelType; any
		/// value other than FullLabel or MinLabel checks NoLabel.
		/// </summary>
		protected virtual void SetCheckLabelKind()
		{
			this.menuNoLabel.Checked = false;
			this.menuMinLabel.Checked = false;
			this.menuFullLabel.Checked = false;

			switch (labelType)
			{
				case LabelKind.FullLabel :
					this.menuFullLabel.Checked = true;
					break;
				case LabelKind.MinLabel :
					this.menuMinLabel.Checked = true;
					break;
				default :
					this.menuNoLabel.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Same clear-then-check pattern for the direction submenu; any direction other than Top,
		/// Left or Right checks Bottom.
		/// </summary>
		protected virtual void SetCheckDirectionKind()
		{
			if (menuNodeDir != null)
			{
				this.menuNodeDirTop.Checked = false;
				this.menuNodeDirLeft.Checked = false;
				this.menuNodeDirRight.Checked = false;
				this.menuNodeDirBottom.Checked = false;

				switch (this.NodeDirection)
				{
					case Inventory.PositionKind.Top:
						this.menuNodeDirTop.Checked = true;
						break;
					case Inventory.PositionKind.Left:
						this.menuNodeDirLeft.Checked = true;
						break;
					case Inventory.PositionKind.Right:
						this.menuNodeDirRight.Checked = true;
						break;
					default:
						this.menuNodeDirBottom.Checked = true;
						break;
				}
			}
		}

		protected virtual void SetCheckUeberlauf()
		{
		}

		/// <summary>
		/// The label-position items are created on every menu build, so no null check is needed;
		/// unmatched positions check Bottom.
		/// </summary>
		protected virtual void SetCheckLabelposKind()
		{
			this.menuLabelTop.Checked = false;
			this.menuLabelLeft.Checked = false;
			this.menuLabelRight.Checked = false;
			this.menuLabelBottom.Checked = false;

			switch (this.labelPosition)
			{
				case Inventory.PositionKind.Top:
					this.menuLabelTop.Checked = true;
					break;
				case Inventory.PositionKind.Left:
					this.menuLabelLeft.Checked = true;
					break;
				case Inventory.PositionKind.Right:
					this.menuLabelRight.Checked = true;
					break;
				default:
					this.menuLabelBottom.Checked = true;
					break;
			}
		}

		#endregion
		#region ChangingEvents

		/// <summary>
		/// The base handler runs first, then for subhint 1001 the current settings are stored in
		/// the inventory, unless initialization is in progress, no inventory manager exists, or the
		/// node has no element id (UserFlags 0).
		/// </summary>
		public override void Changed(int subhint, int oldInt, object oldVal, RectangleF oldRect, int newInt, object newVal, RectangleF newRect) 
		{
			base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
			if (subhint == 1001)
			{
				if (!bInInitialize)
				{
					if (KosimProject.inventoryManager != null)
					{
						if (this.UserFlags != 0)
						{
							Inventory.KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition,(double)myLabel.FontSize,  (int)labelType);
						}
					}
				}
			}
		}

		#endregion

	}
}
