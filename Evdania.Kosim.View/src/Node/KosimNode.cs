/*
 * Base diagram node for the Kosim network view, built on GoDiagram's GoNode, together with its
 * label text, a port that caps outgoing links, and the TargetInfo record. A node takes its label
 * position and orientation from the user's options for new elements. A right-click builds a
 * context menu whose entries depend on the mode, the node type and whether the view is a palette.
 * Menu choices, moves and bounds changes write position and display settings back to
 * KosimProject.inventoryManager, keyed by the node's UserFlags. Hooks such as Connect, SetLabel,
 * SetNodeDirection and CorrectPositions do nothing here and are filled in by subclasses.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Simulation;
using Evdania.Kosim.View.Licence;
using Evdania.Kosim.View.Properties;
using Northwoods.Go;
using static Evdania.Kosim.Data.Inventory.AbflussSystem;
using static Evdania.Kosim.Data.Inventory.KosimSystem;
using static Evdania.Kosim.Data.Inventory.KosimSystemScreen;

namespace Evdania.Kosim.View.Node
{
	/// <summary>
	/// Base class for the Kosim diagram nodes. It holds per-node display state, offers the shared
	/// context menu and keeps the inventory in step with on-screen changes.
	/// </summary>
	public class KosimNode : GoNode
	{
		#region Instanzvariablen

		/// <summary>
		/// Static, so every KosimNode instance shares one value, read and written through StdSize.
		/// </summary>
		protected static int myStdSize = 40;

		/// <summary>
		/// These menu items are rebuilt on each OnContextClick and kept in fields so the SetCheck*
		/// methods can set their check marks afterwards. An item whose branch is skipped for this
		/// node type stays null, or keeps the item from an earlier menu.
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

		protected PointF loc = new PointF(0, 0);
		protected float faktorSize = 1;

		/// <summary>
		/// One pen per display mode, picked by ChangeViewPen. Only the proof pen is black; the
		/// other three are light gray.
		/// </summary>
		protected Pen nachweisPen;
		protected Pen bemessungPen;
		protected Pen fzbPen;
		protected Pen systemoptimierungPen;
		protected Pen pen;

		/// <summary>
		/// These are read from the current user's options while the fields initialise, so
		/// MainForm.App and its persist manager must exist before any node is constructed.
		/// </summary>
		protected PositionKind labelPosition = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.LabelposNewElements;
		protected PositionKind nodeDirection = MainForm.App.GetCurrentPersistManager().kosimPersistUser.Option.DirectionNewElements;
		protected int nodeOrient;
		protected int labelOrient;
		protected int portOrientUe1;
		protected int portOrientUe2;
		protected double fontSize;
		protected int id;
		protected LabelKind labelType = LabelKind.MinLabel;
		protected int labelTypeA;

		/// <summary>
		/// While true, Changed does not push bounds changes into the inventory.
		/// </summary>
		protected bool bInInitialize;
		protected int sizeTargetInfo = 1;
		protected TargetInfo[] targetInfo;

		/// <summary>
		/// The Location setter syncs the inventory dictionaries only once this object is set.
		/// </summary>
		protected GoObject m_MainObjekt;
		/// <summary>
		/// The label and direction menu handlers and Changed read myLabel.FontSize, so the label
		/// must be assigned before any of them runs.
		/// </summary>
		public KosimNodeLabel myLabel;
		#endregion

		#region Instanzeigenschaften

		/// <summary>
		/// Returns the array itself, not a copy, so callers can change its entries in place.
		/// </summary>
		public TargetInfo[] TargetInfo
		{
			get { return targetInfo; }
		}

		/// <summary>
		/// Zuweisung und Auslesen des 'Hauptobjekt' zum myKosimObj
		/// </summary>
		public GoObject MainObjekt
		{
			get { return m_MainObjekt; }
			protected set { m_MainObjekt = value; }
		}

		/// <summary>
		/// Die Position des KosimNodes
		/// </summary>
		public override PointF Location
		{
			get { return base.Location; }
			// The base class moves the node. Once MainObjekt exists, CorrectPositions lets a
			// subclass realign its parts. Location is then read back and stored with
			// MainObjekt.Location under UserFlags, so both dictionaries hold the positions after
			// any subclass adjustment, inserted or overwritten.
			set
			{
				base.Location = value;
				if (MainObjekt != null)
				{
					CorrectPositions();
					if (KosimProject.inventoryManager.NodeLocationDict.ContainsKey(UserFlags))
					{
						KosimProject.inventoryManager.NodeLocationDict[UserFlags] = this.Location;
					}
					else
					{
						KosimProject.inventoryManager.NodeLocationDict.Add(UserFlags, this.Location);
					}
					if (KosimProject.inventoryManager.MainObjektLocationDict.ContainsKey(UserFlags))
					{
						KosimProject.inventoryManager.MainObjektLocationDict[UserFlags] = MainObjekt.Location;
					}
					else
					{
						KosimProject.inventoryManager.MainObjektLocationDict.Add(UserFlags, MainObjekt.Location);
					}
				}
			}
		}

		/// <summary>
		/// Korrigiert die Position der einzelnen KosimObj zum KosimNode 
		/// </summary>
		public virtual void CorrectPositions() { }

		#endregion

		/// <summary>
		/// InitTargetInfo is a virtual call from the constructor, so a subclass override runs
		/// before that subclass's own constructor body. It can only rely on field initialisers.
		/// </summary>
		public KosimNode()
		{
			this.nachweisPen = new Pen(Color.Black);
			this.bemessungPen = new Pen(Color.LightGray);
			this.fzbPen = new Pen(Color.LightGray);
			this.systemoptimierungPen = new Pen(Color.LightGray);

			InitTargetInfo();
		}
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
		public PositionKind NodeDirection
		{
			get { return nodeDirection; }
			set { nodeDirection = value; }
		}
		public PositionKind LabelPosition
		{
			get { return labelPosition; }
			set { labelPosition = value; }
		}

		/// <summary>
		/// Anlege der zum KosimNode gehörenden KosimObj<br>
		/// z.B. Behälter, Linie, Pumpensteuerung</br> mit deren Porte
		/// </summary>
		/// <param name="id">ID (UserFlags)</param>
		/// <param name="FromPort">Info für den Far Layout-Algorithmus</param>
		public virtual void Connect(int id, IGoPort FromPort) { }

		/// <summary>
		/// Anlege der, zu einem KosimNode gehörenden Porte<br>
		/// z.B. Behälter, Linie, Pumpensteuerung</br> mit deren Porte
		/// </summary>
		/// <param name="typePort"></param>
		/// <param name="FromPort">Info für den Far Layout-Algorithmus</param>
		public virtual void Connect(PortKind typePort, ref IGoPort FromPort) { }

		/// <summary>
		/// Initializiert das TargetInfo objecct
		/// </summary>
		public virtual void InitTargetInfo()
		{
			// The base node has one outlet (Ablauf) target with id 0, meaning no neighbour yet.
			// Subclasses with more ports override this to resize the array.
			sizeTargetInfo = 1;
			// A new array replaces the old one, so a reference taken earlier through the
			// TargetInfo property no longer sees later changes.
			targetInfo = new TargetInfo[sizeTargetInfo];
			targetInfo[0] = new TargetInfo();
			targetInfo[0].id = 0;
			targetInfo[0].portType = PortKind.Ablauf;
		}

		/// <summary>
		/// FromPort is passed by ref, so an override can replace the caller's port variable. The
		/// base does nothing.
		/// </summary>
		public virtual void ClearTargetInfo(ref IGoPort FromPort)
		{

		}

		/// <summary>
		/// Liefert wichtige TargetInfo Informationen
		/// </summary>
		/// <param name="targetInfo">Enthält Informationen zu allen noch nicht verknüpften Ports.<br>
		///							Die ID ist entweder die ID des Nachbarn (Linie, SBW) von der MainForm aus betrachtet,<br>
		///							oder bei Systemobjekten die ID des KosimNode (ausgehender Port des Systemobjektes)</br></br>
		///							Die ID ist 0 wenn der Nachbar-KosimNode noch nicht existiert</param>
		public virtual void GetTargetInfo(ref TargetInfo[] targetInfo)
		{
			// The parameter hides the field of the same name, so this resets the caller's array,
			// not the node's own. Every entry gets id 0 and PortKind.unknown, meaning no known
			// neighbour, and every element must be non-null.
			for (int i = 0; i < targetInfo.Length; i++)
			{
				targetInfo[i].id = 0;
				targetInfo[i].portType = PortKind.unknown;
			}
		}

		/// <summary>
		/// Wird bei einem Selektionswechsel des übergeordneten GoView aufgerufen und ändert u.U. die<br>
		/// Darstellung des ksModelElementes je nach eingestelltem Modus (Nachweiskomponenten, Bemessung, Systemoptimierung).
		/// </summary>
		public virtual void ChangeView()
		{
			// The base only updates selectability. Overrides can add more, for example a pen from
			// ChangeViewPen.
			ChangeViewSelectable();
		}

		/// <summary>
		/// Setzt die Selektierbarkeit entsprechend dem Modus
		/// </summary>
		protected virtual void ChangeViewSelectable()
		{
			// Nodes can be selected only in the long-term simulation proof mode. In every other
			// mode the user cannot select them.
			if (KosimProject.modus == ModusKind.NachweisLangzeitsimulation)
			{
				this.Selectable = true;
			}
			else
			{
				this.Selectable = false;
			}
		}

		/// <summary>
		/// Any mode not listed, including NachweisLangzeitsimulation, gets the black nachweisPen.
		/// The same Pen instance is returned on every call.
		/// </summary>
		protected virtual Pen ChangeViewPen()
		{
			switch (KosimProject.modus)
			{
				case ModusKind.Bemessung:
					return this.bemessungPen;

				case ModusKind.Systemoptimierung:
					return this.systemoptimierungPen;

				case ModusKind.NachweisFiktivesZentralbecken:
					return this.fzbPen;

				default:
					return this.nachweisPen;
			}
		}

		/// <summary>
		/// A fresh menu is built on every right-click. Returning false reports the click as not
		/// handled.
		/// </summary>
		public override bool OnContextClick(GoInputEventArgs evt, GoView view)
		{
			// Kontextmenu nur im Nachweis Langzeitsimulation
			if (KosimProject.modus != ModusKind.NachweisLangzeitsimulation)
				return false;

			// Nodes with a UserFlags of 0 get no menu, which matches the UserFlags check in
			// Changed.
			if (UserFlags == 0)
				return false;

			// On a palette the label kind entries are left out, which is why SetCheckLabelKind is
			// called further down only outside the palette.
			bool IsPalette = (view is GoPalette);

			GoContextMenu contextmenu = new GoContextMenu(view);

			// Delete and the inverse upstream selection are offered only when the view allows
			// deleting. A "-" caption makes a WinForms separator.
			if (view.CanEditDelete())
			{

				contextmenu.MenuItems.Add(
					new MenuItem(general.Loeschen,
						new EventHandler(DeleteMenuItem_Click),
						Shortcut.Del));

				contextmenu.MenuItems.Add(
					new MenuItem(Resources.InverseSelektionAufwaerts,
						new EventHandler(Delete2MenuItem_Click)));

				contextmenu.MenuItems.Add(new MenuItem("-"));
			}

			menuLabel = new MenuItem(general.Label);
			contextmenu.MenuItems.Add(menuLabel);

			menuLabelTop = new MenuItem(
				general.Oben,
				new EventHandler(SetLabelTopMenuItem_Click));
			menuLabel.MenuItems.Add(menuLabelTop);

			menuLabelLeft = new MenuItem(
				general.Links,
				new EventHandler(SetLabelLeftMenuItem_Click));
			menuLabel.MenuItems.Add(menuLabelLeft);

			menuLabelRight = new MenuItem(
				general.Rechts,
				new EventHandler(SetLabelRightMenuItem_Click));
			menuLabel.MenuItems.Add(menuLabelRight);

			menuLabelBottom = new MenuItem(
				general.Unten,
				new EventHandler(SetLabelBottomMenuItem_Click));
			menuLabel.MenuItems.Add(menuLabelBottom);

			if (!IsPalette)
			{
				menuLabel.MenuItems.Add(new MenuItem("-"));

				menuNoLabel = new MenuItem(
					general.NoLabel,
					new EventHandler(SetLabelNoMenuItem_Click));
				menuLabel.MenuItems.Add(menuNoLabel);

				menuMinLabel = new MenuItem(
					general.MinLabel,
					new EventHandler(SetLabelMinMenuItem_Click));
				// Schacht and Einzeleinleiter nodes do not show the minimal label entry, but
				// menuMinLabel is still created so SetCheckLabelKind can set its Checked flag
				// without a null item.
				if (!(this is SchachtNode) && !(this is EinzeleinleiterNode))
					menuLabel.MenuItems.Add(menuMinLabel);

				menuFullLabel = new MenuItem(
					general.FullLabel,
					new EventHandler(SetLabelFullMenuItem_Click));
				menuLabel.MenuItems.Add(menuFullLabel);
			}

			// Schacht nodes get no orientation submenu. menuNodeDir then stays null, and
			// SetCheckDirectionKind checks for that.
			if (!(this is SchachtNode))
			{
				menuNodeDir = new MenuItem(general.Ausrichtung);
				contextmenu.MenuItems.Add(menuNodeDir);

				menuNodeDirTop = new MenuItem(general.Oben,
					new EventHandler(SetTopMenuItem_Click));
				menuNodeDir.MenuItems.Add(menuNodeDirTop);

				menuNodeDirLeft = new MenuItem(general.Links,
					new EventHandler(SetLeftMenuItem_Click));
				menuNodeDir.MenuItems.Add(menuNodeDirLeft);

				menuNodeDirRight = new MenuItem(general.Rechts,
					new EventHandler(SetRightMenuItem_Click));
				menuNodeDir.MenuItems.Add(menuNodeDirRight);

				menuNodeDirBottom = new MenuItem(general.Unten,
					new EventHandler(SetBottomMenuItem_Click));
				menuNodeDir.MenuItems.Add(menuNodeDirBottom);
			}

			bool NodeUeberlauf = false;

			// The overflow submenu appears only for these six node types. Its click handlers are
			// empty here and are overridden by the subclasses.
			if (this is MischwasserbauwerkNode ||
				this is MuldeNode ||
				this is RigoleNode ||
				this is RegenrueckhaltebeckenNode ||
				this is RegenwasserbehandlungNode ||
				this is RegenwassernutzungNode)
			{
				NodeUeberlauf = true;
			}

			if (NodeUeberlauf)
			{
				menuUeberlauf = new MenuItem(general.Ueberlauf);
				contextmenu.MenuItems.Add(menuUeberlauf);

				menuUeberlaufLeft = new MenuItem(general.Links,
					new EventHandler(SetUeberlaufLeftMenuItem_Click));
				menuUeberlauf.MenuItems.Add(menuUeberlaufLeft);

				menuUeberlaufRight = new MenuItem(general.Rechts,
					new EventHandler(SetUeberlaufRightMenuItem_Click));
				menuUeberlauf.MenuItems.Add(menuUeberlaufRight);
			}

			// The GDT import and export entries appear only for KlaeranlageNode when KOSIM7Intern
			// returns true.
			if (HelperClassGeneral.KOSIM7Intern() && this is KlaeranlageNode)
			{
				MenuItem menuItemImport = new MenuItem(general.ImportGdt,
					new EventHandler(ImportGdt_Click));
				contextmenu.MenuItems.Add(menuItemImport);

				MenuItem menuItemExportGdt = new MenuItem(general.ExportGdt,
					new EventHandler(ExportGdt_Click));
				contextmenu.MenuItems.Add(menuItemExportGdt);
			}

			// The longitudinal section entry appears only for these two types, outside the
			// palette, and only when their Rueckstau flag is true.
			if (this is MischwasserbauwerkNode ||
				this is RegenrueckhaltebeckenNode)
			{
				if (!IsPalette)
				{
					if (this is MischwasserbauwerkNode mw)
					{
						if (mw.Rueckstau == true)
						{
							contextmenu.MenuItems.Add(new MenuItem("-"));

							menuLaengsschnitt = new MenuItem(general.Laengsschnitt,
								new EventHandler(SetLaengsschnittMenuItem_Click));
							contextmenu.MenuItems.Add(menuLaengsschnitt);
						}
					}
					else if (this is RegenrueckhaltebeckenNode rb)
					{
						if (rb.Rueckstau == true)
						{
							contextmenu.MenuItems.Add(new MenuItem("-"));

							menuLaengsschnitt = new MenuItem(general.Laengsschnitt,
								new EventHandler(SetLaengsschnittMenuItem_Click));
							contextmenu.MenuItems.Add(menuLaengsschnitt);
						}
					}
				}
			}

			if (!IsPalette)
			{
				SetCheckLabelKind();
			}
			// These run for palette nodes too. The label position items always exist at this
			// point, and the direction items are guarded by the null check inside.
			SetCheckDirectionKind();
			SetCheckLabelposKind();
			SetCheckUeberlauf();

			if (contextmenu.MenuItems.Count > 0)
			{
				contextmenu.Show(view, evt.ViewPoint);
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Hooks called by the menu handlers after they set labelType, labelPosition or
		/// nodeDirection. The base versions do nothing.
		/// </summary>
		public virtual void SetLabel() { }
		public virtual void SetLabelPosition() { }
		public virtual void SetNodeDirection() { }

		/// <summary>
		/// Deletes the view's current selection, found through the menu item that was clicked, not
		/// only this node.
		/// </summary>
		protected virtual void DeleteMenuItem_Click(object sender, EventArgs e)
		{
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				view.EditDelete();
			}
		}

		/// <summary>
		/// Selektiert alle Knoten außer dem gewählten Node und allen seinen Vorgängern.
		/// </summary>
		protected virtual void Delete2MenuItem_Click(object sender, EventArgs e)
		{
			// Gathers this node and all of its upstream predecessors in idList (id to visited
			// flag), then selects every other node. Example: if C's predecessors are [B], B's are
			// [A] and A has none, a right-click on C visits C, then B, then A, and every node
			// except A, B and C gets selected.
			int id = this.UserFlags;
			//  Vollständige Liste holen
			var absys = AbflussSystem.System;
			Dictionary<int, bool> idList = new Dictionary<int, bool>();
			bool bFehler = false;
			List<int> idsNeu = new List<int>();
			List<int> idsMitFehler = new List<int>();

			// If no element exists for this id, idList stays empty and every GoNode in the
			// document gets selected, this one included.
			AbflussElement element = FindElement(id);

			if (element != null)
			{
				idList.Add(id, false);

				// Walks upstream breadth-first. Each pass handles only the first unvisited id,
				// marks it visited and queues its predecessors. The loop ends when every id is
				// visited. Predecessors already in the list are skipped.
				while (idList.ContainsValue(false) && !bFehler)
				{
					int idVarb = -1;
					idsNeu.Clear();
					idsMitFehler.Clear();

					foreach (var varb in idList)
					{
						if (!varb.Value)
						{
							element = FindElement(varb.Key);
							idVarb = varb.Key;
							if (element.IDsVorgaenger.Count > 0)
							{
								foreach (int idVorgaenger in element.IDsVorgaenger)
								{
									// A predecessor that is already listed means a shared upstream
									// branch or a cycle. It is skipped and the walk continues.
									if (idList.ContainsKey(idVorgaenger) || idsNeu.Contains(idVorgaenger))
									{
										continue;
									}
									idsNeu.Add(idVorgaenger);
								}
								idList[idVarb] = true;
								break;
							}
							else
							{
								idList[idVarb] = true;
								break;
							}
						}
					}

					// New ids are added only after the enumeration has finished, because changing
					// a Dictionary while it is being enumerated throws. Checking idsNeu earlier
					// keeps one pass from adding the same id twice, which Add would reject.
					foreach (var item in idsNeu)
					{
						idList.Add(item, false);
					}
					foreach (var item in idsMitFehler)
					{
						idList.Add(item, true);
					}
				}
			}

			GoView view = GoContextMenu.FindView(sender as MenuItem);
			// Nicht in der Liste enthaltene Knoten selektieren
			view.Document.SuspendsUpdates = true;
			// Only this node is removed from the selection. Other nodes that were already
			// selected, its predecessors among them, stay selected.
			view.Selection.Remove(this);
			foreach (GoObject x in view.Document)
			{
				GoNode node = x as GoNode;
				if (node != null)
				{
					int nodeId = node.UserFlags;

					if (!idList.ContainsKey(nodeId))
					{
						view.Selection.Add(node);
					}
				}
			}
			view.Document.SuspendsUpdates = false;
		}

		protected virtual void CopyMenuItem_Click(object sender, EventArgs e)
		{
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				view.EditCopy();
			}
		}

		protected virtual void CutMenuItem_Click(object sender, EventArgs e)
		{
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				view.EditCut();
			}
		}

		/// <summary>
		/// The label position handlers set the field first, so both SetLabelPosition and the stored
		/// data see the new value. They store it through the five-value
		/// KosimSystem.SetElevationData, then refresh the views.
		/// </summary>
		protected virtual void SetLabelTopMenuItem_Click(object sender, EventArgs e)
		{
			this.labelPosition = PositionKind.Top;
			SetLabelPosition();

			KosimSystem.SetElevationData(ref KosimProject.inventoryManager,
				this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition, (double)myLabel.FontSize);
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				view.Document.UpdateViews();
			}
		}

		protected virtual void SetLabelLeftMenuItem_Click(object sender, EventArgs e)
		{
			this.labelPosition = PositionKind.Left;
			SetLabelPosition();

			GoView view = GoContextMenu.FindView(sender as MenuItem);

			KosimSystem.SetElevationData(ref KosimProject.inventoryManager,
				this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition, (double)myLabel.FontSize);
			if (view != null)
			{
				view.Document.UpdateViews();
			}
		}

		protected virtual void SetLabelRightMenuItem_Click(object sender, EventArgs e)
		{
			this.labelPosition = PositionKind.Right;
			SetLabelPosition();

			KosimSystem.SetElevationData(ref KosimProject.inventoryManager,
				this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition, (double)myLabel.FontSize);
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				view.Document.UpdateViews();
			}
		}

		protected virtual void SetLabelBottomMenuItem_Click(object sender, EventArgs e)
		{
			this.labelPosition = PositionKind.Bottom;
			SetLabelPosition();

			KosimSystem.SetElevationData(ref KosimProject.inventoryManager,
				this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition, (double)myLabel.FontSize);
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				view.Document.UpdateViews();
			}
		}

		/// <summary>
		/// The orientation handlers follow the same pattern as the label position handlers, but
		/// call SetNodeDirection and change nodeDirection instead.
		/// </summary>
		protected virtual void SetTopMenuItem_Click(object sender, EventArgs e)
		{
			this.nodeDirection = PositionKind.Top;
			SetNodeDirection();

			KosimSystem.SetElevationData(ref KosimProject.inventoryManager,
				this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition, (double)myLabel.FontSize);
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				view.Document.UpdateViews();
			}
		}

		/// <summary>
		/// The property grid and the proof grid are refreshed only when the import reports success.
		/// The current GoView is cast to NachweisView, so it must be one.
		/// </summary>
		protected virtual void ImportGdt_Click(object sender, EventArgs e)
		{
			if (KosimSystem.ReadKLaeranlageParGdt(KosimProject.inventoryManager, this.UserFlags))
			{
				MainForm.App.GetCurrentPropertyGridManager().GoToLastItemNewSelection();
				((NachweisView)MainForm.App.GetCurrentGoView()).RefreshGrid();
			}
		}
		protected virtual void ExportGdt_Click(object sender, EventArgs e)
		{
			if (KosimSystem.WriteKLaeranlageParGdt(KosimProject.inventoryManager, this.UserFlags))
			{
				MainForm.App.GetCurrentPropertyGridManager().GoToLastItemNewSelection();
				((NachweisView)MainForm.App.GetCurrentGoView()).RefreshGrid();
			}
		}

		/// <summary>
		/// The label kind handlers use the KosimSystemScreen overload, which also stores labelType
		/// as an int next to position, orientation and font size.
		/// </summary>
		protected virtual void SetLabelNoMenuItem_Click(object sender, EventArgs e)
		{
			this.labelType = LabelKind.NoLabel;
			SetLabel();

			GoView view = GoContextMenu.FindView(sender as MenuItem);
			KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags,
				  this.Location, (int)nodeDirection, (int)labelPosition, (double)myLabel.FontSize, (int)this.labelType);
			if (view != null)
			{
				view.Document.UpdateViews();
			}
		}

		protected virtual void SetLabelMinMenuItem_Click(object sender, EventArgs e)
		{
			this.labelType = LabelKind.MinLabel;
			SetLabel();

			GoView view = GoContextMenu.FindView(sender as MenuItem);
			KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags,
				  this.Location, (int)nodeDirection, (int)labelPosition, (double)myLabel.FontSize, (int)this.labelType);
			if (view != null)
			{
				view.Document.UpdateViews();
			}
		}

		protected virtual void SetLabelFullMenuItem_Click(object sender, EventArgs e)
		{
			this.labelType = LabelKind.FullLabel;
			SetLabel();

			GoView view = GoContextMenu.FindView(sender as MenuItem);
			KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags,
				  this.Location, (int)nodeDirection, (int)labelPosition, (double)myLabel.FontSize, (int)this.labelType);
			if (view != null)
			{
				view.Document.UpdateViews();
			}
		}

		protected virtual void SetLeftMenuItem_Click(object sender, EventArgs e)
		{
			this.nodeDirection = PositionKind.Left;
			SetNodeDirection();

			KosimSystem.SetElevationData(ref KosimProject.inventoryManager,
				this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition, (double)myLabel.FontSize);
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				view.Document.UpdateViews();
			}
		}

		protected virtual void SetRightMenuItem_Click(object sender, EventArgs e)
		{
			this.nodeDirection = PositionKind.Right;
			SetNodeDirection();

			KosimSystem.SetElevationData(ref KosimProject.inventoryManager,
				this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition, (double)myLabel.FontSize);
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				view.Document.UpdateViews();
			}
		}

		protected virtual void SetBottomMenuItem_Click(object sender, EventArgs e)
		{
			this.nodeDirection = PositionKind.Bottom;
			SetNodeDirection();

			KosimSystem.SetElevationData(ref KosimProject.inventoryManager,
				this.UserFlags, this.Location, (int)nodeDirection, (int)labelPosition, (double)myLabel.FontSize);
			GoView view = GoContextMenu.FindView(sender as MenuItem);
			if (view != null)
			{
				view.Document.UpdateViews();
			}
		}

		#region Static

		/// <summary>
		/// Activator passes id to the constructor, so nodeTyp needs a public constructor taking an
		/// int. The as-cast returns null when the created object is not a KosimNode.
		/// </summary>
		internal static KosimNode Create(Type nodeTyp, int id)
		{
			return Activator.CreateInstance(nodeTyp, id) as KosimNode;
		}

		#endregion

		/// <summary>
		/// Empty hooks for the overflow side. The node types that show the overflow submenu
		/// override them.
		/// </summary>
		protected virtual void SetUeberlaufLeftMenuItem_Click(object sender, EventArgs e)
		{

		}

		protected virtual void SetUeberlaufRightMenuItem_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Demo licences only get a notice. Otherwise the global Bemessung check must pass before a
		/// new SimulationManager with Memory set runs the longitudinal section calculation for this
		/// node's id.
		/// </summary>
		protected virtual void SetLaengsschnittMenuItem_Click(object sender, EventArgs e)
		{
			if (!LizenzManager.Instance.IsDemo)
			{
				if (MainForm.App.GetCurrentKosimProject().CheckGlobal(true, CheckKind.Bemessung, false))
				{
					SimulationManager simulationsManager = new SimulationManager(ref KosimProject.inventoryManager);
					simulationsManager.Memory = true;
					LaengsschnittEditor.LngtBerechnung(ref simulationsManager, this.UserFlags);
				}
			}
			else
			{
				string title = MainForm.Rm.GetString("HinweisZurDemoversion");
				MessageBox.Show(MainForm.Rm.GetString("DemoBemessung"), title, MessageBoxButtons.OK);
			}
		}

		/// <summary>
		/// Clears all three items, then checks one. Any label kind other than MinLabel or FullLabel
		/// checks the no-label item. The three items must already exist, which holds only after a
		/// non-palette menu has been built.
		/// </summary>
		protected virtual void SetCheckLabelKind()
		{
			menuNoLabel.Checked = false;
			menuMinLabel.Checked = false;
			menuFullLabel.Checked = false;
			switch (labelType)
			{
				case LabelKind.MinLabel:
					menuMinLabel.Checked = true;
					break;
				case LabelKind.FullLabel:
					menuFullLabel.Checked = true;
					break;
				default:
					menuNoLabel.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Any orientation other than Top, Left or Right checks Bottom.
		/// </summary>
		protected virtual void SetCheckDirectionKind()
		{
			if (menuNodeDir != null)
			{
				menuNodeDirTop.Checked = false;
				menuNodeDirLeft.Checked = false;
				menuNodeDirRight.Checked = false;
				menuNodeDirBottom.Checked = false;

				switch (this.NodeDirection)
				{
					case PositionKind.Top:
						menuNodeDirTop.Checked = true;
						break;

					case PositionKind.Left:
						menuNodeDirLeft.Checked = true;
						break;

					case PositionKind.Right:
						menuNodeDirRight.Checked = true;
						break;

					default:
						menuNodeDirBottom.Checked = true;
						break;
				}
			}
		}

		/// <summary>
		/// Empty hook. Node types with an overflow submenu override it to check the current side.
		/// </summary>
		protected virtual void SetCheckUeberlauf() { }

		/// <summary>
		/// Any label position other than Top, Left or Right checks Bottom.
		/// </summary>
		protected virtual void SetCheckLabelposKind()
		{
			menuLabelTop.Checked = false;
			menuLabelLeft.Checked = false;
			menuLabelRight.Checked = false;
			menuLabelBottom.Checked = false;

			switch (this.labelPosition)
			{
				case PositionKind.Top:
					menuLabelTop.Checked = true;
					break;

				case PositionKind.Left:
					menuLabelLeft.Checked = true;
					break;

				case PositionKind.Right:
					menuLabelRight.Checked = true;
					break;

				default:
					menuLabelBottom.Checked = true;
					break;
			}
		}

		/// <summary>
		/// Every GoDiagram change to this node passes through here. Only a bounds change, with
		/// initialisation over, an existing inventory and a nonzero UserFlags, writes location,
		/// orientation, label position, font size and label kind. Dragging therefore stores data
		/// both here and in the Location setter.
		/// </summary>
		public override void Changed(int subhint, int oldInt, object oldVal, RectangleF oldRect,
									 int newInt, object newVal, RectangleF newRect)
		{
			base.Changed(subhint, oldInt, oldVal, oldRect, newInt, newVal, newRect);
			if (subhint == GoObject.ChangedBounds && !bInInitialize && KosimProject.inventoryManager != null
				&& UserFlags != 0)
			{
				KosimSystemScreen.SetElevationData(ref KosimProject.inventoryManager, this.UserFlags,
				this.Location, (int)this.nodeDirection, (int)this.labelPosition, myLabel.FontSize, (int)this.labelType);
			}
		}
	}

	[Serializable] // wg. Clipboard
	public class KosimNodeLabel : GoText
	{
		public string Name;

		public KosimNodeLabel() : base() { }
	}

	#region KosimNodePorts

	/// <summary>
	///     Muss implementiert werden, da die Default-Ports die Größe der aktuell gewählten Skalierung
	///     annehmen.
	/// </summary>
	[Serializable] // wg. Clipboard
	public class KosimNodePort : GoPort
	{
		/// <summary>
		/// Custom subhint codes for this port. ChangedMaxLinks records MaxLinks changes for undo
		/// and redo through ChangeValue. ChangedView triggers the brush refresh in OnLinkChanged.
		/// </summary>
		public const int ChangedMaxLinks = 20011;
		public const int ChangedView = 20012;

		/// <summary>
		/// Static brushes shared by all ports: green means free, red occupied, and gray inactive
		/// outside the proof mode.
		/// </summary>
		protected static Brush FreeBrush = Brushes.LightGreen;
		protected static Brush OccupiedBrush = Brushes.Red;
		protected static Brush InactiveBrush = Brushes.LightGray;

		protected int myMaxLinks = 1;
		/// <summary>
		/// When true, OnLinkChanged paints the port as free even when it has links.
		/// </summary>
		protected bool ap = false;

		#region Construction and Initialization

		public KosimNodePort()
			: base()
		{
			this.AutoRescales = false;	// Portgröße wird nicht skaliert
			Brush = FreeBrush;
			// The size is fixed at 8 by 8 regardless of the node's size.
			Size = new SizeF(8, 8);

			// Angabe zur Orientierung der Knoten-Ports:
			FromSpot = 0;
			ToSpot = 0;
		}

		#endregion

		/// <summary>
		/// Null when the port's parent is not a KosimNode.
		/// </summary>
		public KosimNode KosimNode => this.Parent as KosimNode;
		/// <summary>
		/// Negative values and unchanged values are ignored. A real change records both values, so
		/// for example going from 1 to 3 and then undoing makes ChangeValue read 1 back through
		/// GetInt(true).
		/// </summary>
		public int MaxLinks
		{
			get { return this.myMaxLinks; }
			set
			{
				var oldvalue = this.myMaxLinks;
				if (oldvalue != value && value >= 0)
				{
					this.myMaxLinks = value;
					Changed(ChangedMaxLinks, oldvalue, null, NullRect, value, null, NullRect);
				}
			}
		}

		/// <summary>
		/// Outgoing links are refused once LinksCount reaches MaxLinks. With MaxLinks 1, one
		/// existing link blocks a second, and MaxLinks 0 blocks all of them.
		/// </summary>
		public override bool CanLinkFrom()
		{
			return base.CanLinkFrom() && LinksCount < MaxLinks;
		}

		public override bool CanLinkTo()
		{
			return base.CanLinkTo();    // unlimitiert
		}

		/// <summary>
		/// The brush is recomputed only for the three listed subhints, and any other change keeps
		/// the current colour. Outside NachweisLangzeitsimulation the port is gray. Inside that
		/// mode it is green with no links or when ap is set, and red otherwise.
		/// </summary>
		public override void OnLinkChanged(IGoLink l, int subhint, int oldInt, object oldVal, RectangleF oldRect,
										   int newInt, object newVal, RectangleF newRect)
		{
			if (subhint == 1709 ||
				subhint == 1710 ||
				subhint == ChangedView)
			{
				if (KosimProject.modus != ModusKind.NachweisLangzeitsimulation)
					this.Brush = InactiveBrush;
				else
				{
					if (LinksCount == 0 || ap)
						this.Brush = FreeBrush;
					else
						this.Brush = OccupiedBrush;
				}
			}
		}

		/// <summary>
		/// Undo and redo of a MaxLinks change go back through the property setter. Every other
		/// subhint is left to the base class.
		/// </summary>
		public override void ChangeValue(GoChangedEventArgs e, bool undo)
		{
			if (e.SubHint == ChangedMaxLinks)
				MaxLinks = e.GetInt(undo);
			else
				base.ChangeValue(e, undo);
		}
	}

	#endregion

	#region TargetInfo

	/// <summary>
	/// One entry per port, pairing the neighbour's id, 0 while none exists, with the kind of port.
	/// </summary>
	public class TargetInfo
	{
		public int id;
		public PortKind portType;

		/// <summary>
		/// Starts as id 0 with PortKind.unknown, the same state GetTargetInfo resets entries to.
		/// </summary>
		public TargetInfo()
		{
			id = 0;
			portType = PortKind.unknown;
		}
	}
	#endregion
}
