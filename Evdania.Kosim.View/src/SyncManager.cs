/*
 * Keeps the tree, the property grid, the C1TrueDBGrid table and four Go diagram views on the same
 * selected inventory object. A selection in a view or in the tree first writes pending
 * property-grid edits back with SetData. It then shows a matching info object in the grid,
 * rebuilds the table through SetTable only when the object type differs from lastTyp, and moves
 * the table row with SetCursor. Table edits go the other way: the row's "id" value is matched
 * against node UserFlags, and that node is selected and shown in the grid. The bLocked,
 * bAttributesChangedInTable and bFehler flags stop these handlers from feeding back into each
 * other while a selection is being passed on or an error is shown. SetTable also saves and loads
 * persisted column layouts, and the copy/paste methods exchange tab-separated text keyed by the
 * Bezeichnung column.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Linq;

using C1.Win.C1TrueDBGrid;
using Evdania.IO;
using Evdania.Kosim.Data;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Misc.CustomControls;
using Northwoods.Go;
using Evdania.Kosim.View.Node;
using Objekttyp = Evdania.Kosim.Data.Inventory.KosimObjekt.Objekttyp;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Synchronises the selection between the views, the tree, the property grid and the table.
	/// </summary>
	public class SyncManager
	{
		#region properties
		/// <summary>
		/// The four diagram views can be null until their setters run. Unselect checks them for
		/// null, but the change handlers clear the other views' selections without a check, so all
		/// four must be assigned before any selection event arrives.
		/// </summary>
		private NachweisView			myNachweisView			= null;
		private BemessungView			myBemessungView			= null;
		private FiktivesZentralbeckenView myFiktivesZentralbeckenView = null;
		private OptimierungView			myOptimierungView			= null;
		private TreeView				myTreeView			= null;
		private PropertyGrid			myPropertyGrid		= null;
		private C1TrueDBGrid			myTable				= null;
		private KosimDoc				doc					= null;
		private PersistManager			myPersistManager	= null;
		/// <summary>
		/// The DataTable here only provides a TableName. The rows shown come from the dataset table
		/// of the same name, wrapped in a filtered DataView by SetTableDetail.
		/// </summary>
		private DataTable				currentTable		= null;
		/// <summary>
		/// SetTable copies currentTable into this field before replacing it, so TableSaveLayout
		/// stores the outgoing table's column widths under the correct layout name.
		/// </summary>
		private DataTable				lastTable			= null;
		private KosimObjekt.Objekttyp	_lastTyp			= KosimObjekt.Objekttyp.NICHT_DEFINIERT;
		#endregion
		#region Properties and Variables
		/// <summary>
		/// Object type whose table the grid control currently shows. Handlers compare against it so
		/// that selecting another object of the same type only moves the cursor instead of
		/// rebuilding the table. TableChangedAfter and TableChangedBefore also use it to tell which
		/// node class a table row belongs to.
		/// </summary>
		private Objekttyp lastTyp
		{
			get
			{
				return _lastTyp;
			}
			set
			{
				_lastTyp = value;
			}
		}
		/// <summary>
		/// UserFlags value of the node most recently handled by a view handler. It is the same
		/// number as the table's "id" column, which is what SetCursor searches for.
		/// </summary>
		private int		ID					= 0;
		private int		lastID				= 0;
		/// <summary>
		/// Re-entrancy guard. While one handler is passing a selection on, it clears the other
		/// views' selections and moves the table row, and those actions can call back into this
		/// class; the nested calls see the flag and skip the sync part.
		/// </summary>
		private bool	bLocked				= false;
		/// <summary>
		/// True while TableChangedAfter pushes a table row into the views and grid. While it is
		/// set, the view handlers skip SetData, so the grid's previous object cannot overwrite
		/// values just edited in the table, and TableChangedAfter skips its own GetData.
		/// </summary>
		private bool	bAttributesChangedInTable = false;
		/// <summary>
		/// Set by Error and cleared by ErrorClear, Reset and ToggleOnError(..., false). While it is
		/// true, the view, tree and background handlers do nothing, so the selection stays on the
		/// element that reported the error.
		/// </summary>
		private bool	bFehler				= false;
		/// <summary>
		/// Control that reported the current error. EnterViewElement sends the focus back to it.
		/// </summary>
		private LastViewElementKind lastViewElement;
		/// <summary>
		/// Nesting depth of ToggleOnError. Only the outermost call changes control states.
		/// </summary>
		private int		iTiefeInToggleOnError = 0;
		/// <summary>
		/// Set during EnterViewElement so that the Enter event raised by Select() does not start
		/// the refocusing a second time.
		/// </summary>
		private bool	bInEnterViewElement	= false;
		private Icon	ic					= null;
		/// <summary>
		/// Row filter read once by SetTableDetail when it builds the DataView. Handlers set it just
		/// before SetTable and reset it to "" right after, so any later SetTable shows all rows
		/// unless it sets its own filter.
		/// </summary>
		private string	tableFilter			= "";
		/// <summary>
		/// When true, BemessungViewChanged shows an A102Info instead of an A128Info. IsFZB_A102
		/// makes the same choice for FiktivesZentralbeckenViewChanged.
		/// </summary>
		private bool isBemessung_A102 = false;
		private bool isFZB_A102 = false;

		/// <summary>
		/// Liste der Fehler des letzten Inhalts der Zwischenablage, welcher Fehlers enthält.
		/// </summary>
		private List<string> _lstPasteErrors;

		/// <summary>
		/// Resets flags 
		/// </summary>
		public void Reset()
		{
			// Only the flags are reset here. Controls disabled by ToggleOnError or Error stay
			// disabled until ToggleOnError(..., false) or ErrorClear runs.
			bFehler						= false;
			bLocked						= false;		
			lastViewElement				= LastViewElementKind.NichtGesetzt;
		}
		#endregion
		public bool IsBemessung_A102
		{
			get { return isBemessung_A102; }
			set { isBemessung_A102 = value; }
		}
		public bool IsFZB_A102
		{
			get { return isFZB_A102; }
			set { isFZB_A102 = value; }
		}
		#region constructor

		/// <summary>
		/// Default is true. TableLoadLayout overwrites it on every table switch with the read-only
		/// flag given to SetTable.
		/// </summary>
		private bool _tableReadOnly = true;
		public SyncManager()
		{
			// The icon is read once from the "Evdania.Kosim.View.Images" resources embedded in
			// this assembly and kept for the lifetime of the manager.
			ResourceManager resources = new ResourceManager("Evdania.Kosim.View.Images",GetType().Assembly);
			ic = (Icon)resources.GetObject("msgbox03.ico");
		}
		#endregion

		#region Get access to objects of the view
		public TreeView TreeView { get	{ return myTreeView; }	set { myTreeView = value;} }
		public NachweisView NachweisView { get	{ return myNachweisView; }	set { myNachweisView = value;} }
		public BemessungView BemessungView { get	{ return myBemessungView; }	set { myBemessungView = value;} }
		public FiktivesZentralbeckenView FiktivesZentralbeckenView { get	{ return myFiktivesZentralbeckenView; }	set { myFiktivesZentralbeckenView = value;} }
		public OptimierungView OptimierungView { get	{ return myOptimierungView; }	set { myOptimierungView = value;} }
		public PropertyGrid PropertyGrid { get { return myPropertyGrid; } set { myPropertyGrid = value;} }
		public PersistManager PersistManager { get { return myPersistManager; } set { myPersistManager = value;} }
		/// <summary>
		/// The setter dereferences value right away and binds it to the whole inventory dataset, so
		/// it must not receive null. SetTable later replaces that binding with a filtered DataView.
		/// </summary>
		public C1TrueDBGrid TrueDBGrid { get { return myTable; } set { myTable = value; myTable.DataSource = KosimProject.inventoryManager.dsKosimInventory; } }
		public KosimDoc Document { set { doc = value; } }
		/// <summary>
		/// Filter-Ausdruck
		/// </summary>
		public string TableFilter { get { return tableFilter; } set { tableFilter = value; } }
		/// <summary>
		/// If a syncronisation error between the views is detected, we let the user navigate into the functionality of the all views till the user closes the error manuelly.
		/// If no error is detected, these method do noything.
		/// </summary>
		public bool IsError { get { return bFehler; } }

		#endregion

		#region reactions from various gui elements, that point to a KosimObject (a instance of a Kosim Node or a row of the inventory table)
		/// <summary>
		/// A click on empty diagram space empties the table in read-only state. In
		/// Systemoptimierung mode the OptimierungSet table stays bound; lastTyp is reset in both
		/// modes so the next selection rebuilds the table.
		/// </summary>
		public void BackgroundSingleClicked()
		{
			if (!bFehler)
			{
				if (KosimProject.modus != ModusKind.Systemoptimierung)
				{
					SetTable(null, true);
				}
				// 0 is used as "no type" throughout this class and in the tests against
				// Objekttyp.NICHT_DEFINIERT.
				lastTyp = 0;
			}
		}
		#endregion
		#region error handling
		/// <summary>
		/// Depth of the nested calls of ToggleOnError.
		/// </summary>
		public int CountTiefeInToggleOnError { get { return iTiefeInToggleOnError; } }

		public void EnterViewElement()
		{
			// Select() raises the view's Enter, which calls here again (under Mono at once): the
			// view with the error takes the focus back once.
			if (bFehler && !bInEnterViewElement)
			{
				bInEnterViewElement = true;
				// Only a property-grid error and a table error lead to a focus change; other kinds
				// of lastViewElement leave the focus where it is.
				switch (lastViewElement)
				{
					case LastViewElementKind.PropertyGrid:
						myPropertyGrid.Select();
						MainForm.App.GetCurrentPropertyGridManager().GoToLastItemNewSelection();
						break;
					case LastViewElementKind.Tabelle:
						myTable.Select();
						// The loop over the table's siblings finds the table control itself,
						// selects and focuses it, and then lets the table manager put the cursor
						// back on the row that was last selected.
						foreach (Control c in myTable.Parent.Controls)
						{
							if (c.Equals(myTable))
							{
								c.Select(); 
								c.Focus();
								MainForm.App.GetCurrentTableManager().GoToLastSelectedItem();
							}
						}
						break;
				}
				bInEnterViewElement = false;
			}
		}
		
		/// <summary>
		/// The bFehler parameter shadows the field. On an error, only the control named by lve
		/// stays enabled (all four for any other kind), and the field keeps the value set by Error.
		/// Without an error, all four controls are enabled and the field is cleared.
		/// </summary>
		public void ToggleOnError(LastViewElementKind lve, bool bFehler)
		{
			iTiefeInToggleOnError++;
			// Refresh and GoToLastItemNewSelection can call back into this method. A nested call
			// raises the depth to 2, skips the body and lowers it again, so only the outermost
			// call changes Enabled states.
			if (iTiefeInToggleOnError < 2)
			{
				if (bFehler)
				{
					switch (lve)
					{
						case LastViewElementKind.PropertyGrid:
							myNachweisView.Enabled			= false;
							myTable.Enabled					= false;
							myTreeView.Enabled				= false;
							myPropertyGrid.Enabled			= true;
							break;
						case LastViewElementKind.Tabelle:
							myNachweisView.Enabled			= false;
							myTable.Enabled					= true;
							myTreeView.Enabled				= false;
							myPropertyGrid.Enabled			= false;
							break;
						default:
							myNachweisView.Enabled			= true;
							myTable.Enabled					= true;
							myTreeView.Enabled				= true;
							myPropertyGrid.Enabled			= true;
							break;
					}
				}
				else
				{
					myNachweisView.Enabled			= true;
					myTable.Enabled					= true;
					myTreeView.Enabled				= true;
					myPropertyGrid.Enabled			= true;
					this.bFehler					= bFehler;
				}
				myNachweisView.Refresh();
				myTable.Refresh();
				myTreeView.Refresh();
				myPropertyGrid.Refresh();
				MainForm.App.GetCurrentPropertyGridManager().GoToLastItemNewSelection();
			}
			iTiefeInToggleOnError--;

		}
		/// <summary>
		/// Records the error source and notifies the error table. The property grid is disabled
		/// unless it is itself the source, so values cannot be edited there while another control
		/// holds an invalid entry.
		/// </summary>
		public void Error(LastViewElementKind lve)
		{
			MainForm.App.GetErrorTable().SetErrorCheckInfo();
			bFehler						= true;
			lastViewElement				= lve;
			switch (lastViewElement)
			{
				case LastViewElementKind.PropertyGrid:
					break;
				default:
					myPropertyGrid.Enabled			= false;
					break;
			}	
		}

		/// <summary>
		/// Re-enables only the property grid and clears the status text. The diagram view, table
		/// and tree keep whatever Enabled state ToggleOnError gave them.
		/// </summary>
		public void ErrorClear()
		{
			MainForm.App.GetErrorTable().ResetError();
			bFehler						= false;
			myPropertyGrid.Enabled			= true;
			MainForm.App.GetStatusMessagePanel().Text = "";
		}
		#endregion
		#region saving
		/// <summary>
		/// Writes the grid's pending values into the inventory data so that a save includes edits
		/// the grid has not yet committed.
		/// </summary>
		public void DocumentSave()
		{
			if (myPropertyGrid.SelectedObject is BaseInfo)
			{
				((BaseInfo)myPropertyGrid.SelectedObject).SetData();
			}
		}
		#endregion

		/// <summary>
		/// Everything is deselected on a mode change. Systemoptimierung mode then shows the
		/// OptimierungSet table, and SetTableOptmierungSet skips the rebuild if that table is
		/// already bound.
		/// </summary>
		public void ModusChanged()
		{
			Unselect();
			if (KosimProject.modus == ModusKind.Systemoptimierung)
			{
				SetTableOptmierungSet();
			}
		}

		/// <summary>
		/// lastTyp is reset first so that the next selection of any type rebuilds the table. The
		/// grid is emptied with its help panel visible.
		/// </summary>
		private void Unselect()
		{
			lastTyp = 0;
			SetTable (null, false);
			SetPropertyGrid(null, true);
			SetTreeView(null, false);
			if (myNachweisView != null)
			{
				myNachweisView.Selection.Clear();
			}
			if (myBemessungView != null)
			{
				myBemessungView.Selection.Clear();
			}
			if (myFiktivesZentralbeckenView != null)
			{
				myFiktivesZentralbeckenView.Selection.Clear();
			}
			if (myOptimierungView != null)
			{
				myOptimierungView.Selection.Clear();
			}
		}
		
		/// <summary>
		/// Contains the reactions, if the user changes something in the nachweisView
		/// </summary>
		/// <param name="primarySelection"></param>
		public void NachweisViewChanged(ref GoObject primarySelection)
		{
			// With an error active, the whole handler is skipped, including the SetData
			// write-back.
			if (!bFehler)
			{
				// This write-back runs before the lock check, so even a nested call saves the
				// previously shown object's edits. It is skipped while a table edit is being
				// pushed in.
				if (!bAttributesChangedInTable && myPropertyGrid != null && myPropertyGrid.SelectedObject is BaseInfo)
				{
					((BaseInfo)myPropertyGrid.SelectedObject).SetData();
				}
				if (!bLocked)
				{
					bLocked = true;
					// Each branch follows the same pattern: take ID from UserFlags, show a new
					// info object in the grid, switch the table only on a type change, then move
					// the cursor. Example: clicking Flaeche 7 and then Flaeche 9 keeps the table,
					// because lastTyp is already FLAECHE, and SetCursor scans for id 9.
					if (primarySelection is FlaecheNode)
					{
						FlaecheNode fnode = (FlaecheNode)primarySelection;
						ID = fnode.UserFlags;
						SetPropertyGrid (new FlaecheNodeInfo(fnode), true);
						if (lastTyp != KosimObjekt.Objekttyp.FLAECHE)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Flaeche, false);
						}
						SetCursor(Objekttyp.FLAECHE, fnode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.FLAECHE;
					}
					else if (primarySelection is GebietNode)
					{
						GebietNode gnode = (GebietNode)primarySelection;
						ID = gnode.UserFlags;
						SetPropertyGrid (new GebietNodeInfo(gnode), true);
						if (lastTyp != KosimObjekt.Objekttyp.GEBIET)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Gebiet, false);
						}

						SetCursor(Objekttyp.GEBIET, gnode.UserFlags);
						lastID = ID;
					    lastTyp = Objekttyp.GEBIET;
					}
					else if (primarySelection is AussengebietNode)
					{
						AussengebietNode agnode = (AussengebietNode)primarySelection;
						ID = agnode.UserFlags;
						SetPropertyGrid (new AussengebietNodeInfo(agnode), true);
						if (lastTyp != KosimObjekt.Objekttyp.AUSSENGEBIET)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Aussengebiet, false);
						}

						SetCursor(Objekttyp.AUSSENGEBIET, agnode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.AUSSENGEBIET;
					}	
					else if (primarySelection is SchachtNode)
					{
						SchachtNode snode = (SchachtNode)primarySelection;
						ID = snode.UserFlags;
						SetPropertyGrid (new SchachtNodeInfo(snode), true);
						if (lastTyp != KosimObjekt.Objekttyp.SCHACHT)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Schacht, false);
						}

						SetCursor(Objekttyp.SCHACHT, snode.UserFlags);
						lastID = ID;
					    lastTyp = Objekttyp.SCHACHT;
					}	
					else if (primarySelection is KnotenNode)
					{
						KnotenNode knnode = (KnotenNode)primarySelection;
						ID = knnode.UserFlags;
						SetPropertyGrid (new KnotenNodeInfo(knnode), true);
						if (lastTyp != KosimObjekt.Objekttyp.KNOTEN)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Knoten, false);
						}
						SetCursor(Objekttyp.KNOTEN, knnode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.KNOTEN;
					}	
					else if (primarySelection is EinleitstelleNode)
					{
						EinleitstelleNode eiNode = (EinleitstelleNode)primarySelection;
						ID = eiNode.UserFlags;
						SetPropertyGrid (new EinleitstelleNodeInfo(eiNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.EINLEITSTELLE)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Einleitstelle, false);
						}
						SetCursor(Objekttyp.EINLEITSTELLE, eiNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.EINLEITSTELLE;
					}	
					else if (primarySelection is PumpeNode)
					{
						PumpeNode pNode = (PumpeNode)primarySelection;
						ID = pNode.UserFlags;
						SetPropertyGrid (new PumpeNodeInfo(pNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.PUMPE)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Pumpe, false);
						}
						SetCursor(Objekttyp.PUMPE, pNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.PUMPE;
					}	
					else if (primarySelection is VerzweigungNode)
					{
						VerzweigungNode vNode = (VerzweigungNode)primarySelection;
						ID = vNode.UserFlags;
						SetPropertyGrid (new VerzweigungNodeInfo(vNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.VERZWEIGUNG)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Verzweigung, false);
						}
						SetCursor(Objekttyp.VERZWEIGUNG, vNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.VERZWEIGUNG;
					}	
					else if (primarySelection is MischwasserbauwerkNode)
					{
						MischwasserbauwerkNode wNode = (MischwasserbauwerkNode)primarySelection;
						ID = wNode.UserFlags;
						SetPropertyGrid (new MischwasserbauwerkNodeInfo(wNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.MISCHWASSERBAUWERK)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Mischwasserbauwerk, false);
						}
						SetCursor(Objekttyp.MISCHWASSERBAUWERK, wNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.MISCHWASSERBAUWERK;
					}	
					else if (primarySelection is KlaeranlageNode)
					{
						KlaeranlageNode wNode = (KlaeranlageNode)primarySelection;
						ID = wNode.UserFlags;
						SetPropertyGrid (new KlaeranlageNodeInfo(wNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.KLAERANLAGE)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Klaeranlage, false);
						}
						SetCursor(Objekttyp.KLAERANLAGE, wNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.KLAERANLAGE;
					}	

					else if (primarySelection is MuldeNode)
					{
						MuldeNode wNode = (MuldeNode)primarySelection;
						ID = wNode.UserFlags;
						SetPropertyGrid (new MuldeNodeInfo(wNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.MULDE)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Mulde, false);
						}
						SetCursor(Objekttyp.MULDE, wNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.MULDE;
					}	
					else if (primarySelection is RigoleNode)
					{
						RigoleNode wNode = (RigoleNode)primarySelection;
						ID = wNode.UserFlags;
						SetPropertyGrid (new RigoleNodeInfo(wNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.RIGOLE)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Rigole, false);
						}
						SetCursor(Objekttyp.RIGOLE, wNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.RIGOLE;
					}	
					else if (primarySelection is RegenrueckhaltebeckenNode)
					{
						RegenrueckhaltebeckenNode wNode = (RegenrueckhaltebeckenNode)primarySelection;
						ID = wNode.UserFlags;
						SetPropertyGrid (new RegenrueckhaltebeckenNodeInfo(wNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.REGENRUECKHALTEBECKEN)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Regenrueckhaltebecken, false);
						}
						SetCursor(Objekttyp.REGENRUECKHALTEBECKEN, wNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.REGENRUECKHALTEBECKEN;
					}	
					else if (primarySelection is RegenwasserbehandlungNode)
					{
						RegenwasserbehandlungNode wNode = (RegenwasserbehandlungNode)primarySelection;
						ID = wNode.UserFlags;
						SetPropertyGrid (new RegenwasserbehandlungNodeInfo(wNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Regenwasserbehandlung, false);
						}
						SetCursor(Objekttyp.REGENWASSERBEHANDLUNG, wNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.REGENWASSERBEHANDLUNG;
					}	
					else if (primarySelection is RegenwassernutzungNode)
					{
						RegenwassernutzungNode wNode = (RegenwassernutzungNode)primarySelection;
						ID = wNode.UserFlags;
						SetPropertyGrid (new RegenwassernutzungNodeInfo(wNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.REGENWASSERNUTZUNG)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Regenwassernutzung, false);
						}
						SetCursor(Objekttyp.REGENWASSERNUTZUNG, wNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.REGENWASSERNUTZUNG;
					}	
					else if (primarySelection is EinzeleinleiterNode)
					{
						EinzeleinleiterNode wNode = (EinzeleinleiterNode)primarySelection;
						ID = wNode.UserFlags;
						SetPropertyGrid (new EinzeleinleiterNodeInfo(wNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.EINZELEINLEITER)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Einzeleinleiter, false);
						}
						SetCursor(Objekttyp.EINZELEINLEITER, wNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.EINZELEINLEITER;
					}	
					else if (primarySelection is TransportLink)
					{
						TransportLink wNode = (TransportLink)primarySelection;
						ID = wNode.UserFlags;
						SetPropertyGrid (new TransportLinkInfo(wNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.TRANSPORT)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Transport, false);
						}
						SetCursor(Objekttyp.TRANSPORT, wNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.TRANSPORT;
					}
					else if (primarySelection is GoComment)
					{
						MainForm.App.GetCurrentKosimProject().IsModified = true;
					}


					
					// Selections in the tree and the other three views are cleared while bLocked
					// is still set, so any change events they raise return without syncing.
					myTreeView.SelectedNode = null;
					myBemessungView.Selection.Clear();
					myFiktivesZentralbeckenView.Selection.Clear();
					myOptimierungView.Selection.Clear();
					bLocked = false;
				}
			}
		}

		/// <summary>
		/// Handles syncronisation if the bemessungview has changed.
		/// </summary>
		/// <param name="primarySelection">this element is selected in the view</param>
		public void BemessungViewChanged(ref GoObject primarySelection)
		{
			if (!bFehler)
			{
				if (!bAttributesChangedInTable && myPropertyGrid != null && myPropertyGrid.SelectedObject is BaseInfo)
				{
					((BaseInfo)myPropertyGrid.SelectedObject).SetData();
				}
				if (!bLocked)
				{
					bLocked = true;
					// Only Mischwasserbauwerk nodes have data in this view. Both the A102 and the
					// A128 info objects use the A128 table and Objekttyp.A128.
					if (primarySelection is MischwasserbauwerkNode)
					{
						MischwasserbauwerkNode wNode = (MischwasserbauwerkNode)primarySelection;
						ID = wNode.UserFlags;
						if (IsBemessung_A102)
						{
							SetPropertyGrid(new A102Info(ID, wNode), true);
						}
						else {
							SetPropertyGrid(new A128Info(ID, wNode), true);
						}
						// The comparison checks only Objekttyp.A128, and
						// FiktivesZentralbeckenViewChanged sets the same value. The typk filter
						// that stays on the table is therefore the one used by whichever handler
						// last rebuilt it.
						if (lastTyp != KosimObjekt.Objekttyp.A128)
						{
							// Liste im Sicht-Bemessung nach Typk filtern!!!
							tableFilter = "typk = 0";
							SetTable(KosimProject.inventoryManager.dsKosimInventory.A128, false);
							// The filter is cleared straight after SetTable, because
							// SetTableDetail has already copied it into the DataView.
							tableFilter = "";
						}
						SetCursor(Objekttyp.A128, ID);
						lastID = ID;
						lastTyp = Objekttyp.A128;
					}
					else
					{
						// Any other selection, including an empty one, clears the table (unless it
						// is already cleared) and empties the grid.
						if(lastTyp != KosimObjekt.Objekttyp.NICHT_DEFINIERT)
						{
							SetTable (null, false);
						}
						SetPropertyGrid(null, true);
						lastTyp = 0;
					}

					myTreeView.SelectedNode = null;
					myNachweisView.Selection.Clear();
					myFiktivesZentralbeckenView.Selection.Clear();
					myOptimierungView.Selection.Clear();
					bLocked = false;
				}
			}
		}

		/// <summary>
		/// Handles syncronisation if the Fiktives-Zentralbecken-View has changed.
		/// </summary>
		/// <param name="primarySelection"></param>
		public void FiktivesZentralbeckenViewChanged(ref GoObject primarySelection)
		{
			if (!bFehler)
			{
				if (!bAttributesChangedInTable && myPropertyGrid != null && myPropertyGrid.SelectedObject is BaseInfo)
				{
					((BaseInfo)myPropertyGrid.SelectedObject).SetData();
				}
				if (!bLocked)
				{
					bLocked = true;
					// The info object gets the ID from the node's UserFlags but receives null
					// instead of the node itself.
					if (primarySelection is KlaeranlageNode)
					{
						//we only use this case to get typk (usage for a retetnionsbecken)
						KlaeranlageNode wNode = (KlaeranlageNode)primarySelection;
						ID = wNode.UserFlags;
						if (IsFZB_A102)
						{
							SetPropertyGrid(new A102Info(ID, null), true);
						}
						else {
							SetPropertyGrid(new A128Info(ID, null), true);
						}
						if (lastTyp != KosimObjekt.Objekttyp.A128)
						{
							// Liste im Sicht-Fiktives-Zentralbecken nach Typk filtern!!!
							tableFilter = "typk = 1";
							SetTable(KosimProject.inventoryManager.dsKosimInventory.A128, false);
							tableFilter = "";
						}
						SetCursor(Objekttyp.A128, ID);
						lastID = ID;
						lastTyp = Objekttyp.A128;
					}
					else
					{
						if(lastTyp != KosimObjekt.Objekttyp.NICHT_DEFINIERT)
						{
							SetTable (null, false);
						}
						SetPropertyGrid(null, true);
						lastTyp = 0;
					}

					myTreeView.SelectedNode = null;
					myNachweisView.Selection.Clear();
					myBemessungView.Selection.Clear();
					myOptimierungView.Selection.Clear();
					bLocked = false;
				}
			}
		}

		public void OptimierungViewChanged(ref GoObject primarySelection)
		{
			if (!bFehler)
			{
				if (!bAttributesChangedInTable && myPropertyGrid != null && myPropertyGrid.SelectedObject is BaseInfo)
				{
					((BaseInfo)myPropertyGrid.SelectedObject).SetData();
				}
				if (!bLocked)
				{
					bLocked = true;
					// Flaeche through Klaeranlage only refresh the grid and lastTyp in this view,
					// so the table keeps what it shows, such as the OptimierungSet. Mulde, Rigole
					// and the later types switch tables. Types without a branch leave the grid and
					// table unchanged.
					if (primarySelection is FlaecheNode)
					{
						FlaecheNode fnode = (FlaecheNode)primarySelection;
						ID = fnode.UserFlags;
						SetPropertyGrid (new FlaecheNodeInfo(fnode), true);
						lastID = ID;
						lastTyp = Objekttyp.FLAECHE;
					}
					else if (primarySelection is GebietNode)
					{
						GebietNode gnode = (GebietNode)primarySelection;
						ID = gnode.UserFlags;
						SetPropertyGrid (new GebietNodeInfo(gnode), true);
						lastID = ID;
					    lastTyp = Objekttyp.GEBIET;
					}	
					else if (primarySelection is SchachtNode)
					{
						SchachtNode snode = (SchachtNode)primarySelection;
						ID = snode.UserFlags;
						SetPropertyGrid (new SchachtNodeInfo(snode), true);
						lastTyp = Objekttyp.SCHACHT;
					}	
					else if (primarySelection is KnotenNode)
					{
						KnotenNode knnode = (KnotenNode)primarySelection;
						ID = knnode.UserFlags;
						SetPropertyGrid (new KnotenNodeInfo(knnode), true);
						lastID = ID;
						lastTyp = Objekttyp.KNOTEN;
					}	
					else if (primarySelection is EinleitstelleNode)
					{
						EinleitstelleNode eiNode = (EinleitstelleNode)primarySelection;
						ID = eiNode.UserFlags;
						SetPropertyGrid (new EinleitstelleNodeInfo(eiNode), true);
						lastID = ID;
						lastTyp = Objekttyp.EINLEITSTELLE;
					}	
					else if (primarySelection is PumpeNode)
					{
						PumpeNode pNode = (PumpeNode)primarySelection;
						ID = pNode.UserFlags;
						SetPropertyGrid (new PumpeNodeInfo(pNode), true);
						lastID = ID;
						lastTyp = Objekttyp.PUMPE;
					}	
					else if (primarySelection is VerzweigungNode)
					{
						VerzweigungNode vNode = (VerzweigungNode)primarySelection;
						ID = vNode.UserFlags;
						SetPropertyGrid (new VerzweigungNodeInfo(vNode), true);
						lastID = ID;
						lastTyp = Objekttyp.VERZWEIGUNG;
					}	
					else if (primarySelection is MischwasserbauwerkNode)
					{
						MischwasserbauwerkNode wNode = (MischwasserbauwerkNode)primarySelection;
						ID = wNode.UserFlags;
						// Mischwasserbauwerk and Regenrueckhaltebecken use their optimisation info
						// classes here, unlike the plain node infos used in NachweisViewChanged.
						SetPropertyGrid (new MischwasserbauwerkOptimierungInfo(wNode), true);
						lastID = ID;
						lastTyp = Objekttyp.MISCHWASSERBAUWERK;
					}	
					else if (primarySelection is KlaeranlageNode)
					{
						KlaeranlageNode kNode = (KlaeranlageNode)primarySelection;
						ID = kNode.UserFlags;
						SetPropertyGrid (new KlaeranlageNodeInfo(kNode), true);
						lastID = ID;
						lastTyp = Objekttyp.KLAERANLAGE;
					}	
					else if (primarySelection is MuldeNode)
					{
						MuldeNode mNode = (MuldeNode)primarySelection;
						ID = mNode.UserFlags;
						SetPropertyGrid (new MuldeNodeInfo(mNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.MULDE)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Mulde, false);
						}
						SetCursor(Objekttyp.MULDE, mNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.MULDE;
					}	
					else if (primarySelection is RigoleNode)
					{
						RigoleNode rNode = (RigoleNode)primarySelection;
						ID = rNode.UserFlags;
						SetPropertyGrid (new RigoleNodeInfo(rNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.RIGOLE)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Rigole, false);
						}
						SetCursor(Objekttyp.RIGOLE, rNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.RIGOLE;
					}	
					else if (primarySelection is RegenrueckhaltebeckenNode)
					{
						RegenrueckhaltebeckenNode rNode = (RegenrueckhaltebeckenNode)primarySelection;
						ID = rNode.UserFlags;
						SetPropertyGrid (new RegenrueckhaltebeckenOptimierungInfo(rNode), true);
						// No table switch happens here, so the cursor is searched for in whatever
						// table is currently bound.
						SetCursor(Objekttyp.REGENRUECKHALTEBECKEN, rNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.REGENRUECKHALTEBECKEN;
					}	
					else if (primarySelection is RegenwasserbehandlungNode)
					{
						RegenwasserbehandlungNode reNode = (RegenwasserbehandlungNode)primarySelection;
						ID = reNode.UserFlags;
						SetPropertyGrid (new RegenwasserbehandlungNodeInfo(reNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.REGENWASSERBEHANDLUNG)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Regenwasserbehandlung, false);
						}
						SetCursor(Objekttyp.REGENWASSERBEHANDLUNG, reNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.REGENWASSERBEHANDLUNG;
					}	
					else if (primarySelection is RegenwassernutzungNode)
					{
						RegenwassernutzungNode rNode = (RegenwassernutzungNode)primarySelection;
						ID = rNode.UserFlags;
						SetPropertyGrid (new RegenwassernutzungNodeInfo(rNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.REGENWASSERNUTZUNG)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Regenwassernutzung, false);
						}
						SetCursor(Objekttyp.REGENWASSERNUTZUNG, rNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.REGENWASSERNUTZUNG;
					}	
					else if (primarySelection is EinzeleinleiterNode)
					{
						EinzeleinleiterNode eNode = (EinzeleinleiterNode)primarySelection;
						ID = eNode.UserFlags;
						SetPropertyGrid (new EinzeleinleiterNodeInfo(eNode), true);
						if (lastTyp != KosimObjekt.Objekttyp.EINZELEINLEITER)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Einzeleinleiter, false);
						}
						SetCursor(Objekttyp.EINZELEINLEITER, eNode.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.EINZELEINLEITER;
					}	
					else if (primarySelection is TransportLink)
					{
						TransportLink tlink = (TransportLink)primarySelection;
						ID = tlink.UserFlags;
						SetPropertyGrid (new TransportLinkInfo(tlink), true);
						if (lastTyp != KosimObjekt.Objekttyp.TRANSPORT)
						{
							// The transport table is opened with the row filter "transporttyp <
							// 2", and the filter is cleared again once the DataView exists.
							tableFilter = "transporttyp < 2";
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Transport, false);
							tableFilter = "";
						}
						SetCursor(Objekttyp.TRANSPORT, tlink.UserFlags);
						lastID = ID;
						lastTyp = Objekttyp.TRANSPORT;
					}
					myTreeView.SelectedNode = null;
					myBemessungView.Selection.Clear();
					myFiktivesZentralbeckenView.Selection.Clear();
					myNachweisView.Selection.Clear();
					bLocked = false;
				}
			}
		}

		/// <summary>
		/// Used on a change into Systemoptimierung mode. The check keeps column widths and the
		/// current row when the set is already shown.
		/// </summary>
		public void SetTableOptmierungSet()
		{
			if (!IsOptimierungSetShown())
			{
				SetTable(KosimProject.inventoryManager.dsKosimInventory.OptimierungSet, false);
			}
		}
		
		/// <summary>
		/// sets the row cursor in the table to the element with the ID idObjekt.
		/// </summary>
		/// <param name="typ"></param>
		/// <param name="idObjekt"></param>
		private void SetCursor(KosimObjekt.Objekttyp typ, int idObjekt)
		{
			if (MainForm.App.ShowTable)
			{
				if (myTable != null)
				{
					for (int row = 0; row < myTable.Splits[0].Rows.Count; row++)
					{
						if (GetValueColumnID(row) == idObjekt)
						{
							myTable.Row = row;
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Reads the "id" data column at a display row. It returns 0 when there are no columns or
		/// when the read throws (no "id" column, a non-int value, a row out of range). Callers
		/// therefore treat 0 as "no id".
		/// </summary>
		private int GetValueColumnID(int row)
		{
			int colValue = 0;
			try
			{
				if (myTable.Splits[0].DisplayColumns.Count > 0)
					colValue = (int)myTable.Splits[0].DisplayColumns["id"].DataColumn.CellValue(row);
			}
			catch
			{

			}
			return colValue;
		}

		#region Reaction on changes in the property grid

		/// <summary>
		/// Reaction if the users has clicked on a category-name
		/// </summary>
		/// <param name="baseInfo"></param>
		public void PropertyGridChanged(ref BaseInfo baseInfo)
		{
			// Only the label of the edited object is refreshed; the selection and the table are
			// not touched.
			if (!bFehler && baseInfo != null)
			{
				baseInfo.SetLabel();
			}
		}
		//@help:
		//@help: You reached this place while debugging either by clicking in the propertygrid
		//@help: or you wanted to jump to a specific location in the propertie via the kosim menue->edit->goto.
		/// <summary>
		/// A category in the propertygrid has been selected (by clicking or by menu)
		/// </summary>
		/// <param name="baseInfo">Selected category</param>
		/// <param name="idCurrentElement">Specific ID of the selected category</param>
		public void TreeViewChanged(ref BaseInfo baseInfo, int idCurrentElement)
		{
			if (!bFehler)
			{
				if (!bAttributesChangedInTable && myPropertyGrid.SelectedObject is BaseInfo)
				{
					((BaseInfo)myPropertyGrid.SelectedObject).SetData();
				}
				if (!bLocked)
				{
					bLocked = true;
					// True for preset data. It hides the grid's help text through
					// SetPropertyGrid(baseInfo, !vorbelegt) and, for parameter sets, opens the
					// table read-only.
					bool vorbelegt = false;
					// The info types are checked before the group tags, so a known baseInfo takes
					// priority over idCurrentElement. The tag comparisons apply only when baseInfo
					// is none of these types.
					if (baseInfo is RechenlaufdatenInfo)
					{
						if (lastTyp != KosimObjekt.Objekttyp.RECHENLAUFDATEN)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Rechenlaufdaten, false);
						}
						lastTyp = KosimObjekt.Objekttyp.RECHENLAUFDATEN;
					}
					else if (baseInfo is StoffgroessenInfo)
					{
						if (lastTyp != KosimObjekt.Objekttyp.STOFFGROESSEN)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Stoffgroessen, false);
						}
						lastTyp = KosimObjekt.Objekttyp.STOFFGROESSEN;
					}
					else if (baseInfo is SimulationsgrunddatenInfo)
					{
						if (lastTyp != KosimObjekt.Objekttyp.SIMULATIONSGRUNDDATEN)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Simulationsgrunddaten, false);
						}
						lastTyp = KosimObjekt.Objekttyp.SIMULATIONSGRUNDDATEN;
					}
					else if (baseInfo is ProjektdatenInfo)
					{
						if (lastTyp != KosimObjekt.Objekttyp.PROJEKTDATEN)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Projektdaten, false);
						}
						lastTyp = KosimObjekt.Objekttyp.PROJEKTDATEN;
					}
					else if (baseInfo is VerdunstungInfo)
					{
						if (lastTyp != KosimObjekt.Objekttyp.VERDUNSTUNG)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Verdunstung, false);
						}
						lastTyp = KosimObjekt.Objekttyp.VERDUNSTUNG;
					}
					else if (baseInfo is RegenschreiberInfo)
					{
						if (lastTyp != KosimObjekt.Objekttyp.REGENSCHREIBER)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Regenschreiber, false);
						}
						lastTyp = KosimObjekt.Objekttyp.REGENSCHREIBER;
					}

					else if (baseInfo is A128ParameterInfo)
					{
						if (lastTyp != KosimObjekt.Objekttyp.A128_PARAMETER)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.A128Parameter, false);
						}
						lastTyp = KosimObjekt.Objekttyp.A128_PARAMETER;
					}
					else if (baseInfo is ParametersatzAbflussUnbefestigtInfo)
					{
						ParametersatzAbflussUnbefestigtInfo panInfo = baseInfo as ParametersatzAbflussUnbefestigtInfo;
						// The enum's integer value goes straight into the row filter; a value of
						// 1, for example, gives "parametersatztyp = 1".
						int Parametertyp = (int)panInfo.Parametersatztyp;
						vorbelegt = (panInfo.Parametersatztyp == ParametertypKind.vorbelegt);
						Objekttyp panTyp = panInfo.Parametersatztyp == ParametertypKind.vorbelegt ? Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTVORBELEGT : Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTBENUTZERDEFINIERT;

						// Preset and user-defined sets have separate Objekttyp values. Switching
						// between them rebuilds the table with the other filter and read-only
						// state, while moving within one kind only moves the cursor.
						if (lastTyp != panTyp)
						{
							tableFilter = "parametersatztyp = " + Parametertyp;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussUnbefestigt, vorbelegt);
							tableFilter = "";
						}
						SetCursor(panTyp, idCurrentElement);
						lastTyp = panTyp;
					}
					else if (baseInfo is ParametersatzAbflussBefestigtInfo)
					{
						ParametersatzAbflussBefestigtInfo pbfInfo = baseInfo as ParametersatzAbflussBefestigtInfo;
						int Parametertyp = (int)pbfInfo.Parametersatztyp;
						int Flaechentyp = (int)pbfInfo.Flaechentyp;
						vorbelegt = (pbfInfo.Parametersatztyp == ParametertypKind.vorbelegt);
						Objekttyp pbfTyp = pbfInfo.Parametersatztyp == ParametertypKind.vorbelegt ? Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTVORBELEGT : Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTBENUTZERDEFINIERT;

						if (lastTyp != pbfTyp)
						{
							// Filters on two columns, for example "parametersatztyp = 1 AND
							// flaechentyp = 2" for those enum values.
							tableFilter = "parametersatztyp = " + Parametertyp + " AND flaechentyp = " + Flaechentyp;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussBefestigt, vorbelegt);
							tableFilter = "";
						}
						SetCursor(pbfTyp, idCurrentElement);
						lastTyp = pbfTyp;
					}
					else if (baseInfo is ParametersatzAbflussNatuerlichInfo)
					{
						ParametersatzAbflussNatuerlichInfo panInfo = baseInfo as ParametersatzAbflussNatuerlichInfo;
						int Parametertyp = (int)panInfo.Parametersatztyp;
						vorbelegt = (panInfo.Parametersatztyp == ParametertypKind.vorbelegt);
						Objekttyp panTyp = panInfo.Parametersatztyp == ParametertypKind.vorbelegt ? Objekttyp.PARAMETERSATZABFLUSSNATUERLICHVORBELEGT : Objekttyp.PARAMETERSATZABFLUSSNATUERLICHBENUTZERDEFINIERT;

						if (lastTyp != panTyp)
						{
							tableFilter = "parametersatztyp = " + Parametertyp;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussNatuerlich, vorbelegt);
							tableFilter = "";
						}
						SetCursor(panTyp, idCurrentElement);
						lastTyp = panTyp;
					}
					else if (baseInfo is ParametersatzTWAbflussspendeInfo)
					{
						// Both kinds of this parameter set share one unfiltered, editable table.
						// Only lastTyp and the cursor separate them.
						Objekttyp ptwaTyp = (baseInfo as ParametersatzTWAbflussspendeInfo).Parametersatztyp == ParametertypKind.vorbelegt ? Objekttyp.PARAMETERSATZTWABFLUSSSPENDEVORBELEGT : Objekttyp.PARAMETERSATZTWABFLUSSSPENDEBENUTZERDEFINIERT;
						if (lastTyp != ptwaTyp)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzTWAbflussspende, false);
						}
						SetCursor(ptwaTyp, idCurrentElement);
						lastTyp = ptwaTyp;
					}
					else if (baseInfo is PeriodeInfo)
					{
						PeriodeInfo perInfo = baseInfo as PeriodeInfo;
						int Berechnungstyp = (int)perInfo.Berechnungstyp;
						Objekttyp perTyp = perInfo.Berechnungstyp == TypBerechnungPeriodeKind.VorbelegteGanglinen ? Objekttyp.PERIODEVORBELEGT : Objekttyp.PERIODEBENUTZERDEFINIERT;
						// For periods, vorbelegt only controls the grid's help text, because
						// SetTable is called with false here.
						vorbelegt = perInfo.Berechnungstyp == TypBerechnungPeriodeKind.VorbelegteGanglinen;
						if (lastTyp != perTyp)
						{
							tableFilter = "berechnungstyp = " + Berechnungstyp;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Periode, false);
							tableFilter = "";
						}
						SetCursor(perTyp, idCurrentElement);
						lastTyp = perTyp;
					}
					else if (baseInfo is PGanglinieInfo)
					{
						PGanglinieInfo pgInfo = baseInfo as PGanglinieInfo;
						Objekttyp pgTyp = Objekttyp.NICHT_DEFINIERT;
						// pgTyp remains NICHT_DEFINIERT if the type is neither Tagesgang nor
						// Jahresgang. In that case the table is rebuilt on each selection unless
						// lastTyp is already undefined.
						if (pgInfo.PGanglinieTyp == PGanglinieTypKind.Tagesgang && pgInfo.Vorbelegt)
						{
							pgTyp = Objekttyp.TAGESGANGVORBELEGT;
						}
						else if (pgInfo.PGanglinieTyp == PGanglinieTypKind.Tagesgang && !pgInfo.Vorbelegt)
						{
							pgTyp = Objekttyp.TAGESGANGBENUTZERDEFINIERT;
						}
						else if (pgInfo.PGanglinieTyp == PGanglinieTypKind.Jahresgang && pgInfo.Vorbelegt)
						{
							pgTyp = Objekttyp.JAHRESGANGVORBELEGT;
						}
						else if (pgInfo.PGanglinieTyp == PGanglinieTypKind.Jahresgang && !pgInfo.Vorbelegt)
						{
							pgTyp = Objekttyp.JAHRESGANGBENUTZERDEFINIERT;
						}
						
						if (lastTyp != pgTyp)
						{
							// Example: a preset Jahresgang gives "pganglinietyp = 1 AND Vorbelegt
							// = true". vorbelegt is set only inside this rebuild block, so
							// reselecting within the same kind keeps the grid help visible.
							tableFilter = "pganglinietyp = " + (pgInfo.PGanglinieTyp == PGanglinieTypKind.Tagesgang	? "0" : "1"); 
							if (pgInfo.Vorbelegt == false)
							{
								tableFilter += " AND Vorbelegt = false";
							}
							else
							{
								tableFilter += " AND Vorbelegt = true";
								vorbelegt = true;

							}
							SetTable(KosimProject.inventoryManager.dsKosimInventory.PGanglinie, false);
							tableFilter = "";
						}
						SetCursor(pgTyp, idCurrentElement);
						lastTyp = pgTyp;
					}
					else if (baseInfo is ZeitreiheInfo)
					{
						if (lastTyp != KosimObjekt.Objekttyp.ZEITREIHE)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Zeitreihe, false);
						}
						SetCursor(Objekttyp.ZEITREIHE, idCurrentElement);
						lastTyp = Objekttyp.ZEITREIHE;
					}

					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.RegenschreiberGruppe)
					{
						if (lastTyp != KosimObjekt.Objekttyp.REGENSCHREIBER)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Regenschreiber, false);
						}
						SetCursor(Objekttyp.REGENSCHREIBER, 0);
						lastTyp = Objekttyp.REGENSCHREIBER;
					}							
			
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.ParametersatzAbflussBefestigtGruppe)
					{
						if (lastTyp != Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT)
						{
							int iFlaechentyp = 0;
							// Group view of all fixed parameter sets, filtered to flaechentyp 0
							// and opened read-only.
							tableFilter = "flaechentyp = " + iFlaechentyp;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussBefestigt, true);
							tableFilter = "";
						}
						SetCursor(Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT, 0);
						lastTyp = Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.ParametersatzAbflussBefestigtVordefiniertGruppe)
					{
						if (lastTyp != Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTVORBELEGT)
						{
							int iParametertyp = (int)ParametertypKind.vorbelegt; 
							int iFlaechentyp = 0;
							tableFilter = "parametersatztyp = " + iParametertyp + " AND flaechentyp = " + iFlaechentyp;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussBefestigt, true);
							tableFilter = "";
						}
						SetCursor(Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTVORBELEGT, 0);
						lastTyp = Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTVORBELEGT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.ParametersatzAbflussBefestigtBenutzerdefiniertGruppe)
					{
						if (lastTyp != Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTBENUTZERDEFINIERT)
						{
							int iParametertyp = 1; 
							int iFlaechentyp = 0;
							// Gives "parametersatztyp = 1 AND flaechentyp = 0". This table is
							// editable, unlike the preset group above.
							tableFilter = "parametersatztyp = " + iParametertyp + " AND flaechentyp = " + iFlaechentyp;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussBefestigt, false);
							tableFilter = "";
						}
						SetCursor(Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTBENUTZERDEFINIERT, 0);
						lastTyp = Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTBENUTZERDEFINIERT;
					}

					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.ParametersatzAbflussUnbefestigtGruppe)
					{
						if (lastTyp != Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussUnbefestigt, true);
						}
						SetCursor(Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT, 0);
						lastTyp = Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.ParametersatzAbflussUnbefestigtVordefiniertGruppe)
					{
						if (lastTyp != Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTVORBELEGT)
						{
							int iParametertyp = (int)ParametertypKind.vorbelegt;
							tableFilter = "parametersatztyp = " + iParametertyp;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussUnbefestigt, true);
							tableFilter = "";
						}
						SetCursor(Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTVORBELEGT, 0);
						lastTyp = Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTVORBELEGT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.ParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe)
					{
						if (lastTyp != Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTBENUTZERDEFINIERT)
						{
							int iParametertyp = 1;
							tableFilter = "parametersatztyp = " + iParametertyp;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussUnbefestigt, false);
							tableFilter = "";
						}
						SetCursor(Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTBENUTZERDEFINIERT, 0);
						lastTyp = Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTBENUTZERDEFINIERT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.ParametersatzAbflussNatuerlichGruppe)
					{
						if (lastTyp != Objekttyp.PARAMETERSATZABFLUSSNATUERLICH)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussNatuerlich, true);
						}
						SetCursor(Objekttyp.PARAMETERSATZABFLUSSNATUERLICH, 0);
						lastTyp = Objekttyp.PARAMETERSATZABFLUSSNATUERLICH;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.ParametersatzAbflussNatuerlichVordefiniertGruppe)
					{
						if (lastTyp != Objekttyp.PARAMETERSATZABFLUSSNATUERLICHVORBELEGT)
						{
							int iParametertyp = (int)ParametertypKind.vorbelegt;
							tableFilter = "parametersatztyp = " + iParametertyp;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussNatuerlich, true);
							tableFilter = "";
						}
						SetCursor(Objekttyp.PARAMETERSATZABFLUSSNATUERLICHVORBELEGT, 0);
						lastTyp = Objekttyp.PARAMETERSATZABFLUSSNATUERLICHVORBELEGT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.ParametersatzAbflussNatuerlichBenutzerdefiniertGruppe)
					{
						if (lastTyp != Objekttyp.PARAMETERSATZABFLUSSNATUERLICHBENUTZERDEFINIERT)
						{
							int iParametertyp = 1;
							tableFilter = "parametersatztyp = " + iParametertyp;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzAbflussNatuerlich, false);
							tableFilter = "";
						}
						SetCursor(Objekttyp.PARAMETERSATZABFLUSSNATUERLICHBENUTZERDEFINIERT, 0);
						lastTyp = Objekttyp.PARAMETERSATZABFLUSSNATUERLICHBENUTZERDEFINIERT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.ParametersatzTWAbflussspendeGruppe)
					{
						if (lastTyp != Objekttyp.PARAMETERSATZTWABFLUSSSPENDE)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.ParametersatzTWAbflussspende, false);
						}
						SetCursor(Objekttyp.PARAMETERSATZTWABFLUSSSPENDE, 0);
						lastTyp = Objekttyp.PARAMETERSATZTWABFLUSSSPENDE;
					}

					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.PeriodeVorbelegtGruppe)
					{
						if (lastTyp != Objekttyp.PERIODEVORBELEGT)
						{
							int iVordefiniertPeriode = (int)TypBerechnungPeriodeKind.VorbelegteGanglinen;
							tableFilter = "berechnungstyp = " + iVordefiniertPeriode;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Periode, true);
							tableFilter = "";
						}
						SetCursor(Objekttyp.PERIODEVORBELEGT, 0);
						lastTyp = Objekttyp.PERIODEVORBELEGT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.PeriodeBenutzerdefiniertGruppe)
					{
						if (lastTyp != Objekttyp.PERIODEBENUTZERDEFINIERT)
						{
							int iBenutzerdefiniertPeriode = 2;
							// Filters on berechnungstyp 2 and opens the table editable. The preset
							// group above uses the VorbelegteGanglinen value and opens it
							// read-only.
							tableFilter = "berechnungstyp = " + iBenutzerdefiniertPeriode;
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Periode, false);
							tableFilter = "";
						}
						SetCursor(Objekttyp.PERIODEBENUTZERDEFINIERT, 0);
						lastTyp = Objekttyp.PERIODEBENUTZERDEFINIERT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.TagesganglinieVorbelegtGruppe)
					{
						if (lastTyp != Objekttyp.TAGESGANGVORBELEGT)
						{
							tableFilter = "pganglinietyp = 0 AND Vorbelegt = true";
							
							SetTable(KosimProject.inventoryManager.dsKosimInventory.PGanglinie, true);
							tableFilter = "";
						}

						SetCursor(Objekttyp.TAGESGANGVORBELEGT, 0);
						
						lastTyp = Objekttyp.TAGESGANGVORBELEGT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.JahresganglinieVorbelegtGruppe)
					{
						if (lastTyp != Objekttyp.JAHRESGANGVORBELEGT)
						{
							tableFilter = "pganglinietyp = 1 AND Vorbelegt = true";
							SetTable(KosimProject.inventoryManager.dsKosimInventory.PGanglinie, true);
							tableFilter = "";
						}
						SetCursor(Objekttyp.JAHRESGANGVORBELEGT, 0);
						lastTyp = Objekttyp.JAHRESGANGVORBELEGT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.TagesganglinieBenutzerdefiniertGruppe)
					{
						if (lastTyp != Objekttyp.TAGESGANGBENUTZERDEFINIERT)
						{
							tableFilter = "pganglinietyp = 0 AND Vorbelegt = false";
							SetTable(KosimProject.inventoryManager.dsKosimInventory.PGanglinie, false);
							tableFilter = "";
						}
						SetCursor(Objekttyp.TAGESGANGBENUTZERDEFINIERT, 0);
						lastTyp = Objekttyp.TAGESGANGBENUTZERDEFINIERT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.JahresganglinieBenutzerdefiniertGruppe)
					{
						if (lastTyp != Objekttyp.JAHRESGANGBENUTZERDEFINIERT)
						{
							tableFilter = "pganglinietyp = 1 AND Vorbelegt = false";
							SetTable(KosimProject.inventoryManager.dsKosimInventory.PGanglinie, false);
							tableFilter = "";
						}
						SetCursor(Objekttyp.JAHRESGANGBENUTZERDEFINIERT, 0);
						lastTyp = Objekttyp.JAHRESGANGBENUTZERDEFINIERT;
					}
					else if (idCurrentElement == (int)TreeViewManager.TagContextMenue.ZeitreiheGruppe)
					{
						if (lastTyp != KosimObjekt.Objekttyp.ZEITREIHE)
						{
							SetTable(KosimProject.inventoryManager.dsKosimInventory.Zeitreihe, false);
						}
						SetCursor(Objekttyp.ZEITREIHE, 0);
						lastTyp = Objekttyp.ZEITREIHE;
					}
					else if (KosimProject.modus != ModusKind.Systemoptimierung)
					{
						if(lastTyp != KosimObjekt.Objekttyp.NICHT_DEFINIERT)
						{
							SetTable (null, false);
						}
						lastTyp = 0;
					}
					// The grid always receives baseInfo, whichever branch ran, including
					// unrecognised infos and null.
					SetPropertyGrid(baseInfo, !vorbelegt);
					myNachweisView.Selection.Clear();
					myBemessungView.Selection.Clear();
					myFiktivesZentralbeckenView.Selection.Clear();
					myOptimierungView.Selection.Clear();
					bLocked = false;
				}
			}
		}

		/// <summary>
		/// In this place you can react, if the user has changedata in the table-control and the data is saved in the database.
		/// </summary>
		/// <param name="row"></param>
		public void TableChangedAfter(int row, bool bUpdate)
		{
			// Reloads the grid's object from the data so that it shows the value just edited in
			// the table. It runs before the lock check and is skipped while this class is itself
			// pushing a row into the views.
			if (!bAttributesChangedInTable && myPropertyGrid.SelectedObject is BaseInfo)
			{
				((BaseInfo) myPropertyGrid.SelectedObject).GetData();
				myPropertyGrid.Refresh();
			}
			if (!bLocked)
			{
				if (KosimProject.modus == ModusKind.Systemoptimierung)
				{
					bLocked = true;
					bAttributesChangedInTable = true;
					// In this mode the row id is an OptimierungSet id. The linked object id comes
					// from osr.IDObjekt and is matched against node UserFlags in the Nachweis
					// document, while the selection is made in the optimisation view.
					int ID = GetValueColumnID(row);
					KosimInventory.OptimierungSetRow osr = OptimierungSet.Get(ref KosimProject.inventoryManager,ID);
					
					// With no usable set id (0 also comes back from a failed read), the first
					// Mischwasserbauwerk or Regenrueckhaltebecken node in document order is
					// selected.
					if (ID <= 0)
					{
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is KosimNode)
							{
								if (g is MischwasserbauwerkNode)
								{
									MischwasserbauwerkNode wNode = g as MischwasserbauwerkNode;
									myOptimierungView.Selection.Select(wNode);
									SetPropertyGrid(new MischwasserbauwerkOptimierungInfo(wNode), true);
									bLocked							= false;
									bAttributesChangedInTable		= false;
									return;
								}
								else if (g is RegenrueckhaltebeckenNode)
								{
									RegenrueckhaltebeckenNode rNode = g as RegenrueckhaltebeckenNode;
									myOptimierungView.Selection.Select(rNode);
									SetPropertyGrid(new RegenrueckhaltebeckenOptimierungInfo(rNode), true);
									bLocked							= false;
									bAttributesChangedInTable		= false;
									return;
								}
							}
						}
					}
					else
					{
						foreach (GoObject g in myNachweisView.Doc)
						{
							KosimNode kNode = g as KosimNode;
							if (kNode != null && kNode.UserFlags == osr.IDObjekt)
							{
								if (g is MischwasserbauwerkNode)
								{
									MischwasserbauwerkNode wNode = g as MischwasserbauwerkNode;
									myOptimierungView.Selection.Select(wNode);
									SetPropertyGrid(new MischwasserbauwerkOptimierungInfo(wNode), true);
								}
								else if (g is RegenrueckhaltebeckenNode)
								{
									RegenrueckhaltebeckenNode rNode = g as RegenrueckhaltebeckenNode;
									myOptimierungView.Selection.Select(rNode);
									SetPropertyGrid(new RegenrueckhaltebeckenOptimierungInfo(rNode), true);
								}
								bLocked							= false;
								bAttributesChangedInTable		= false;
								return;
							}
						}
					}
				}
				else
				{
					// Both flags are set before Selection.Select, so a selection change reported
					// back into NachweisViewChanged neither writes the grid's old object back nor
					// repeats the table sync. Each branch clears both flags before returning.
					bAttributesChangedInTable	= true;
					if (lastTyp == Objekttyp.FLAECHE)
					{
						bLocked			= true;
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is FlaecheNode)
							{
								FlaecheNode fNode = g as FlaecheNode;
								if (fNode.UserFlags == ID)
								{
									myNachweisView.Selection.Select(fNode);
									SetPropertyGrid (new FlaecheNodeInfo(fNode), true);
									bLocked							= false;
									bAttributesChangedInTable		= false;
									return;
								}
							}
						}
					}
					else if (lastTyp == Objekttyp.GEBIET)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.GEBIET)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is GebietNode)
								{
									GebietNode fNode = g as GebietNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new GebietNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}	
					else if (lastTyp == Objekttyp.SCHACHT)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.SCHACHT)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is SchachtNode)
								{
									SchachtNode fNode = g as SchachtNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new SchachtNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}					
					else if (lastTyp == Objekttyp.KNOTEN)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.KNOTEN)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is KnotenNode)
								{
									KnotenNode fNode = g as KnotenNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new KnotenNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}			
					else if (lastTyp == Objekttyp.EINLEITSTELLE)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.EINLEITSTELLE)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is EinleitstelleNode)
								{
									EinleitstelleNode fNode = g as EinleitstelleNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new EinleitstelleNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}				
					else if (lastTyp == Objekttyp.PUMPE)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.PUMPE)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is PumpeNode)
								{
									PumpeNode fNode = g as PumpeNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new PumpeNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}
					else if (lastTyp == Objekttyp.VERZWEIGUNG)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.VERZWEIGUNG)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is VerzweigungNode)
								{
									VerzweigungNode fNode = g as VerzweigungNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new VerzweigungNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}
					else if (lastTyp == Objekttyp.MISCHWASSERBAUWERK)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.MISCHWASSERBAUWERK)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is MischwasserbauwerkNode)
								{
									MischwasserbauwerkNode fNode = g as MischwasserbauwerkNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new MischwasserbauwerkNodeInfo(fNode), true);
										// For these two node types the Nachweis view is updated
										// and the node's views invalidated, so the diagram redraws
										// with the edited values.
										MainForm.App.GetCurrentNachweisView().UpdateView();
										fNode.InvalidateViews();
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}					
					else if (lastTyp == Objekttyp.KLAERANLAGE)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.KLAERANLAGE)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is KlaeranlageNode)
								{
									KlaeranlageNode fNode = g as KlaeranlageNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new KlaeranlageNodeInfo(fNode), true);
										MainForm.App.GetCurrentNachweisView().UpdateView();
										fNode.InvalidateViews();
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}	
					else if (lastTyp == Objekttyp.MULDE)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.MULDE)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is MuldeNode)
								{
									MuldeNode fNode = g as MuldeNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new MuldeNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}	
					else if (lastTyp == Objekttyp.RIGOLE)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.RIGOLE)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is RigoleNode)
								{
									RigoleNode fNode = g as RigoleNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new RigoleNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}
					else if (lastTyp == Objekttyp.REGENRUECKHALTEBECKEN)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.REGENRUECKHALTEBECKEN)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is RegenrueckhaltebeckenNode)
								{
									RegenrueckhaltebeckenNode fNode = g as RegenrueckhaltebeckenNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new RegenrueckhaltebeckenNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}
					else if (lastTyp == Objekttyp.REGENWASSERBEHANDLUNG)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.REGENWASSERBEHANDLUNG)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is RegenwasserbehandlungNode)
								{
									RegenwasserbehandlungNode fNode = g as RegenwasserbehandlungNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new RegenwasserbehandlungNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}	
					else if (lastTyp == Objekttyp.REGENWASSERNUTZUNG)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.REGENWASSERNUTZUNG)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is RegenwassernutzungNode)
								{
									RegenwassernutzungNode fNode = g as RegenwassernutzungNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new RegenwassernutzungNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}	
					else if (lastTyp == Objekttyp.EINZELEINLEITER)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.EINZELEINLEITER)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is EinzeleinleiterNode)
								{
									EinzeleinleiterNode fNode = g as EinzeleinleiterNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new EinzeleinleiterNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}
					else if (lastTyp == Objekttyp.AUSSENGEBIET)
					{
						bLocked			= true;
						bAttributesChangedInTable	= true;
						if (lastTyp == Objekttyp.AUSSENGEBIET)
						{
							int ID			= GetValueColumnID(row);
							foreach (GoObject g in myNachweisView.Doc)
							{
								if (g is AussengebietNode)
								{
									AussengebietNode fNode = g as AussengebietNode;
									if (fNode.UserFlags == ID)
									{
										myNachweisView.Selection.Select(fNode);
										SetPropertyGrid (new AussengebietNodeInfo(fNode), true);
										bLocked							= false;
										bAttributesChangedInTable		= false;
										return;
									}
								}
							}
						}
					}	

					else if (lastTyp == Objekttyp.TRANSPORT)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is TransportLink)
							{
								TransportLink fNode = g as TransportLink;
								if (fNode.UserFlags == ID)
								{
									myNachweisView.Selection.Select(fNode);
									SetPropertyGrid (new TransportLinkInfo(fNode), true);
									bLocked							= false;
									bAttributesChangedInTable		= false;
									return;
								}
							}
						}
					}	
					else if (lastTyp == Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTVORBELEGT)
					{
						int ID = GetValueColumnID(row);
						// Parameter sets have no diagram node. The info object is built from the
						// row id and the matching child of the tree group node, and no lock is
						// taken.
						SetPropertyGrid(new ParametersatzAbflussBefestigtInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeParametersatzAbflussBefestigtVordefiniertGruppe)), true);
					}
					else if (lastTyp == Objekttyp.PARAMETERSATZABFLUSSBEFESTIGTBENUTZERDEFINIERT)
					{
						int ID = GetValueColumnID(row);
						SetPropertyGrid(new ParametersatzAbflussBefestigtInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeParametersatzAbflussBefestigtBenutzerdefiniertGruppe)), true);
					}
					else if (lastTyp == Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTVORBELEGT)
					{
						int ID = GetValueColumnID(row);
						SetPropertyGrid(new ParametersatzAbflussUnbefestigtInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeParametersatzAbflussUnbefestigtVordefiniertGruppe)), true);
					}
					else if (lastTyp == Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGTBENUTZERDEFINIERT)
					{
						int ID = GetValueColumnID(row);
						SetPropertyGrid(new ParametersatzAbflussUnbefestigtInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeParametersatzAbflussUnbefestigtBenutzerdefiniertGruppe)), true);
					}
					else if (lastTyp == Objekttyp.PARAMETERSATZABFLUSSNATUERLICHVORBELEGT)
					{
						int ID = GetValueColumnID(row);
						SetPropertyGrid(new ParametersatzAbflussNatuerlichInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeParametersatzAbflussNatuerlichVordefiniertGruppe)), true);
					}
					else if (lastTyp == Objekttyp.PARAMETERSATZABFLUSSNATUERLICHBENUTZERDEFINIERT)
					{
						int ID = GetValueColumnID(row);
						SetPropertyGrid(new ParametersatzAbflussNatuerlichInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeParametersatzAbflussNatuerlichBenutzerdefiniertGruppe)), true);
					}
					else if (lastTyp == Objekttyp.PARAMETERSATZABFLUSSBEFESTIGT)
					{
						int ID = GetValueColumnID(row);
						SetPropertyGrid(new ParametersatzAbflussBefestigtInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeParametersatzAbflussBefestigtGruppe)), true);
					}
					else if (lastTyp == Objekttyp.PARAMETERSATZABFLUSSUNBEFESTIGT)
					{
						int ID = GetValueColumnID(row);
						SetPropertyGrid(new ParametersatzAbflussUnbefestigtInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeParametersatzAbflussUnbefestigtGruppe)), true);
					}
					else if (lastTyp == Objekttyp.PARAMETERSATZABFLUSSNATUERLICH)
					{
						int ID = GetValueColumnID(row);
						SetPropertyGrid(new ParametersatzAbflussNatuerlichInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeParametersatzAbflussNatuerlichGruppe)), true);
					}
					else if (lastTyp == Objekttyp.PARAMETERSATZTWABFLUSSSPENDEBENUTZERDEFINIERT)
					{
						int ID = GetValueColumnID(row);
						SetPropertyGrid(new ParametersatzTWAbflussspendeInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeParametersatzTWAbflussspendeGruppe)), true);
					}
					else if (lastTyp == Objekttyp.PERIODEBENUTZERDEFINIERT || lastTyp == Objekttyp.PERIODEVORBELEGT)
					{
						int ID = GetValueColumnID(row);
						// Whether a period is preset is decided per row here, not by lastTyp. That
						// chooses the tree group, and preset rows show no help text.
						if (Periode.IsVorbelegt(ref KosimProject.inventoryManager,ID))
						{
							SetPropertyGrid(new PeriodeInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodePeriodeVorbelegtGruppe)), false);
						}
						else	
						{
							SetPropertyGrid(new PeriodeInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodePeriodeBenutzerdefiniertGruppe)), true);
						}
					}
					else if (lastTyp == Objekttyp.TAGESGANGBENUTZERDEFINIERT || lastTyp == Objekttyp.TAGESGANGVORBELEGT || lastTyp == Objekttyp.JAHRESGANGBENUTZERDEFINIERT || lastTyp == Objekttyp.JAHRESGANGVORBELEGT)
					{
						int ID = GetValueColumnID(row);
						// The row's own curve type and preset flag choose which of the four tree
						// groups provides the child node.
						PGanglinieTypKind pgkind = PGanglinie.GetTyp(ref KosimProject.inventoryManager, ID);
						bool bVorbelegt = PGanglinie.IsVorbelegt(ref KosimProject.inventoryManager,ID);
						if (pgkind == PGanglinieTypKind.Tagesgang)
						{
							if (bVorbelegt )
							{
								SetPropertyGrid(new PGanglinieInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeTagesganglinieVorbelegtGruppe), pgkind, bVorbelegt), false);
							}
							else	
							{
								SetPropertyGrid(new PGanglinieInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeTagesganglinieBenutzerdefiniertGruppe), pgkind, bVorbelegt), true);
							}
						}
						else
						{
							if (bVorbelegt )
							{
								SetPropertyGrid(new PGanglinieInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeJahresganglinieVorbelegtGruppe), pgkind, bVorbelegt), false);
							}
							else	
							{
								SetPropertyGrid(new PGanglinieInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeJahresganglinieBenutzerdefiniertGruppe), pgkind, bVorbelegt), true);
							}
						}
					}
					else if (lastTyp == Objekttyp.ZEITREIHE)
					{
						int ID = GetValueColumnID(row);
						SetPropertyGrid(new ZeitreiheInfo(ID, MainForm.App.GetCurrentTreeViewManager().GetChildNode(ID, MainForm.App.GetCurrentTreeViewManager().NodeZeitreiheGruppe)), true);
					}
				}
				// Reached when no node matched or a branch without a return ran; the flags are
				// cleared on this path as well.
				bLocked								= false;
				bAttributesChangedInTable			= false;
			}
		}
		/// <summary>
		/// In this place you can react, if the user has changedata (but not saved!) in the table-control.
		/// </summary>
		/// <param name="row"></param>
		public void TableChangedBefore(int row)
		{
			// Updates only the label of the matching diagram node while a cell is being edited.
			// Types without a branch here (for example Knoten, Einleitstelle, Aussengebiet,
			// Transport) leave labels as they are.
			if (!bLocked)
			{
				bLocked			= true;
				if (lastTyp == Objekttyp.FLAECHE)
				{
					int ID			= GetValueColumnID(row);
					foreach (GoObject g in myNachweisView.Doc)
					{
						if (g is FlaecheNode)
						{
							FlaecheNode fNode = g as FlaecheNode;
							if (fNode.UserFlags == ID)
							{
								fNode.SetLabel();
								bLocked							= false;
								return;
							}
						}
					}
				} 
				else if (lastTyp == Objekttyp.GEBIET)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is GebietNode)
							{
								GebietNode fNode = g as GebietNode;
								if (fNode.UserFlags == ID)
								{
									fNode.SetLabel();
									bLocked							= false;
									return;
								}
							}
						}
					}
				else if (lastTyp == Objekttyp.SCHACHT)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is SchachtNode)
							{
								SchachtNode fNode = g as SchachtNode;
								if (fNode.UserFlags == ID)
								{
									fNode.SetLabel();
									bLocked							= false;
									return;
								}
							}
						}
					}					
				else if (lastTyp == Objekttyp.PUMPE)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is PumpeNode)
							{
								PumpeNode fNode = g as PumpeNode;
								if (fNode.UserFlags == ID)
								{
									fNode.SetLabel();
									bLocked							= false;
									return;
								}
							}
						}
					}					
				else if (lastTyp == Objekttyp.VERZWEIGUNG)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is VerzweigungNode)
							{
								VerzweigungNode fNode = g as VerzweigungNode;
								if (fNode.UserFlags == ID)
								{
									fNode.SetLabel();
									bLocked							= false;
									return;
								}
							}
						}
					}	
				else if (lastTyp == Objekttyp.MISCHWASSERBAUWERK)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is MischwasserbauwerkNode)
							{
								MischwasserbauwerkNode fNode = g as MischwasserbauwerkNode;
								if (fNode.UserFlags == ID)
								{
									fNode.SetLabel();
									bLocked							= false;
									return;
								}
							}
						}
					}					
				else if (lastTyp == Objekttyp.KLAERANLAGE)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is KlaeranlageNode)
							{
								KlaeranlageNode fNode = g as KlaeranlageNode;
								if (fNode.UserFlags == ID)
								{
									fNode.SetLabel();
									bLocked							= false;
									return;
								}
							}
						}
					}					
				else if (lastTyp == Objekttyp.MULDE)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is MuldeNode)
							{
								MuldeNode fNode = g as MuldeNode;
								if (fNode.UserFlags == ID)
								{
									fNode.SetLabel();
									bLocked							= false;
									return;
								}
							}
						}
					}			
				else if (lastTyp == Objekttyp.RIGOLE)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is RigoleNode)
							{
								RigoleNode fNode = g as RigoleNode;
								if (fNode.UserFlags == ID)
								{
									fNode.SetLabel();
									bLocked							= false;
									return;
								}
							}
						}
					}				
				else if (lastTyp == Objekttyp.REGENRUECKHALTEBECKEN)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is RegenrueckhaltebeckenNode)
							{
								RegenrueckhaltebeckenNode fNode = g as RegenrueckhaltebeckenNode;
								if (fNode.UserFlags == ID)
								{
									fNode.SetLabel();
									bLocked							= false;
									return;
								}
							}
						}
					}
				else if (lastTyp == Objekttyp.REGENWASSERBEHANDLUNG)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is RegenwasserbehandlungNode)
							{
								RegenwasserbehandlungNode fNode = g as RegenwasserbehandlungNode;
								if (fNode.UserFlags == ID)
								{
									fNode.SetLabel();
									bLocked							= false;
									return;
								}
							}
						}
					}			
				else if (lastTyp == Objekttyp.REGENWASSERNUTZUNG)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is RegenwassernutzungNode)
							{
								RegenwassernutzungNode fNode = g as RegenwassernutzungNode;
								if (fNode.UserFlags == ID)
								{
									fNode.SetLabel();
									bLocked							= false;
									return;
								}
							}
						}
					}				
				else if (lastTyp == Objekttyp.EINZELEINLEITER)
					{
						int ID			= GetValueColumnID(row);
						foreach (GoObject g in myNachweisView.Doc)
						{
							if (g is EinzeleinleiterNode)
							{
								EinzeleinleiterNode fNode = g as EinzeleinleiterNode;
								if (fNode.UserFlags == ID)
								{
									fNode.SetLabel();
									bLocked							= false;
									return;
								}
							}
						}
					}			
				bLocked			= false;
			}
		}

		#endregion
		
		#region setting user interface messages

		/// <summary>
		/// Only clears the tree's selected node.
		/// </summary>
		private void SetTreeView (object obj, bool bHelpVisible)
		{
			if (myTreeView != null)
			{
				myTreeView.SelectedNode	= null;
			}
		}

		/// <summary>
		/// HelpVisible is set before SelectedObject. A null obj empties the grid.
		/// </summary>
		private void SetPropertyGrid(object obj, bool bHelpVisible)
		{
			if (myPropertyGrid != null)
			{
				myPropertyGrid.HelpVisible		= bHelpVisible;
				myPropertyGrid.SelectedObject	= obj;
			}
		}

		/// <summary>
		/// Expert-mode state is checked before Toggle, so the toggled display uses the current
		/// mode.
		/// </summary>
		public void TogglePropertyGrid()
		{
			if (myPropertyGrid != null && myPropertyGrid.SelectedObject is BaseInfo)
			{
				((BaseInfo) myPropertyGrid.SelectedObject).CheckExpertenmodus();
				((BaseInfo) myPropertyGrid.SelectedObject).Toggle();
			}
		}



		/// <summary>
		/// The two settings are opposites: a layout with a filter bar (FilterBar true) gets
		/// AllowFilter false, and the other way round.
		/// </summary>
		private void SetFilterBar(TDBGTable tbl)
		{
			myTable.FilterBar = tbl.FilterBar;
			myTable.AllowFilter = ! tbl.FilterBar;
		}

		#region load and save table-layout
		/// <summary>
		/// When the table is hidden nothing happens, and currentTable and lastTable keep their old
		/// values. Layout is suspended while the binding changes, and a wait cursor is shown only
		/// for the rebuild.
		/// </summary>
		internal void SetTable(DataTable dataTable, bool bReadOnly)
		{
			if (MainForm.App.ShowTable)
			{
				lastTable = currentTable;
				currentTable = dataTable;

				myTable.SuspendLayout();

				using (new WaitCursorHelper())
				{
					SetTableDetail(bReadOnly);
				}

				myTable.ResumeLayout();
			}
		}

		/// <summary>
		/// Order matters here: TableSaveLayout reads the outgoing table's widths (through
		/// lastTable) before the fields are cleared, and TableLoadLayout can only run after the new
		/// binding has created the columns.
		/// </summary>
		private void SetTableDetail(bool bReadOnly)
		{
			TableSaveLayout(); 
			myTable.ClearCellStyle(CellStyleFlag.AllCells);
			myTable.ClearFields();

			if (currentTable != null)
			{
				// The view takes tableFilter as RowFilter, no sort, and current rows only. With
				// "typk = 0", for example, only rows whose typk is 0 are shown.
				DataView dv = new DataView(KosimProject.inventoryManager.dsKosimInventory.Tables[currentTable.TableName],tableFilter,"",DataViewRowState.CurrentRows);
				if (myTable != null)
				{
					try
					{
						// A failure while binding or clearing the tab filter is traced, and the
						// method goes on, so the layout is still applied.
						myTable.DataSource					= dv;
						MainForm.TabManager.ClearFilter();
					}
					catch (System.Exception ex)
					{
						KosimProject.TraceException("SetTableDetail", ex);
					}
					try
					{
						// Each column gets a multi-select dropdown filter; selected values are
						// separated by ';'.
						foreach(C1DataColumn dc in myTable.Columns)
						{
							dc.FilterDropdown		= true;
							dc.FilterMultiSelect	= true;
							dc.FilterSeparator		= ';';
						}
					}
					catch (System.Exception ex)
					{
						KosimProject.TraceException("SetTableDetail", ex);
					}
				}
			}
			else if (myTable != null)
			{
				// Without a table, the grid is bound to the whole dataset with an empty member,
				// which shows no table rows.
				myTable.SetDataBinding(KosimProject.inventoryManager.dsKosimInventory, "");
			}
			TableLoadLayout(bReadOnly);
			// The filter bar is switched off after the layout has been loaded, for every table.
			myTable.FilterBar					= false;


		}


		/// <summary>
		/// Any failure while copying is shown to the user as a message box with the exception text.
		/// </summary>
		internal void CopyTable()
		{
			try
			{
				CopyTableIntern();
			}
			catch (Exception e)
			{
				MessageBox.Show(e.Message);
			}
		}

		/// <summary>
		/// The layout is found by the current table name. The header starts with the resource
		/// caption Tabelle, and each row starts with the table name, followed by the visible
		/// fields' captions or values, each with a trailing tab. That first column is what
		/// CheckClipboardTextBeforePaste compares when pasting. With no matching layout the text is
		/// empty, Clipboard.SetText rejects it, and CopyTable shows that error.
		/// </summary>
		private void CopyTableIntern()
		{
			string strLayoutName = "";
			if (this.currentTable != null)
			{
				strLayoutName = this.currentTable.TableName;
			}

			StringBuilder sBuild = new StringBuilder();

			if (this.myPersistManager != null && this.myPersistManager.kosimPersistUser.Layout.Tables != null)
			{
				foreach (TDBGTable tblDef in this.myPersistManager.kosimPersistUser.Layout.Tables)
				{
					if (tblDef.Name == strLayoutName)
					{
						sBuild.Append(Properties.Resources.Tabelle + "\t");
						foreach (TDBGField tblFld in tblDef.Fields)
						{
							if (tblFld.Visible)
							{
								sBuild.Append(tblFld.Caption + "\t");
							}
						}
						sBuild.AppendLine();

						DataView dv = this.myTable.DataSource as DataView;

						foreach (DataRowView drv in dv)
						{
							sBuild.Append(tblDef.Name + "\t");

							foreach (TDBGField tblFld in tblDef.Fields)
							{
								if (tblFld.Visible)
								{
									// ComboBox cells store numbers but are copied as display text,
									// so pasting can map them back through SetWert.
									if (tblFld.Presentation == PresentationEnum.ComboBox)
									{
										int number;
										if (Int32.TryParse(drv[tblFld.Name].ToString(), out number))
										{
											if (tblFld.RelatedTable != null && tblFld.RelatedTable.Length > 0)
											{
												try
												{
													InventoryManager man = InventoryManager.Manager;
													bool written = false;
													// Every related row with a matching key adds a cell,
													// so a key found twice adds two cells.
													foreach (DataRow dr in man.dsKosimInventory.Tables[tblFld.RelatedTable].Rows)
													{
														if ((int)dr[tblFld.RelatedField] == number)
														{
															sBuild.Append(dr[tblFld.DisplayField].ToString() + "\t");
															written = true;
														}
													}
													if (!written) { sBuild.Append("\t"); }
												}
												catch
												{
												}
											}
											else if (tblFld.RelatedTables != null)
											{
												bool written = false;
												InventoryManager man = InventoryManager.Manager;
												foreach (RelatedTable relTbl in tblFld.RelatedTables.Tables)
												{
													if (!written)
													{
														// Only the first related table that has a row with
														// that Id supplies the text.
														DataRow[] dr = man.dsKosimInventory.Tables[relTbl.Name].Select(string.Format("Id={0}", number));
														if (dr != null && dr.Length > 0)
														{
															sBuild.Append(dr[0][relTbl.Description].ToString() + "\t");
															written = true;
														}
													}
												}
												if (!written) { sBuild.Append("\t"); }
											}
											else if (tblFld.ValueItems != null && tblFld.ValueItems.Name.Length >= number)
											{
												// Example: 3 names and number 3 pass the >= test and
												// are clamped to index 2, so the last name is
												// written.
												if (tblFld.ValueItems.Name.Length <= number)
												{
													number = tblFld.ValueItems.Name.Length - 1;
												}
												sBuild.Append(tblFld.ValueItems.Name[number] + "\t");
											}
											else
											{
												sBuild.Append(drv[tblFld.Name].ToString() + "\t");
											}
										}
										else
										{
											sBuild.Append(drv[tblFld.Name].ToString() + "\t");
										}

									}
									else if (tblFld.Presentation == PresentationEnum.CheckBox || tblFld.Presentation == PresentationEnum.RadioButton)
									{
										sBuild.Append(drv[tblFld.Name].ToString() + "\t");
									}
									else
									{
										sBuild.Append(drv[tblFld.Name].ToString() + "\t");
									}
								}
							}

							sBuild.AppendLine();
						}
					}
				}
			}

			Clipboard.SetText(sBuild.ToString());
		}

		/// <summary>
		/// Returns true only if the grid shows a DataView, the clipboard has at least 2 lines, the
		/// header has at least 3 columns including "Bezeichnung", and every data line has at least
		/// 3 cells with the bound table's name first. Any exception, such as a null currentTable in
		/// GetTDBGTable, is logged and returns false.
		/// </summary>
		public bool CheckForPaste()
		{
			try
			{
				if (!(this.myTable.DataSource is DataView))
				{
					return false;
				}

				DataView dv = this.myTable.DataSource as DataView;
				DataTable dt = dv.Table;

				string[] arLines = HelperClassClipboard.PrepareClipboardText();
				if (arLines.Length < 2)
				{
					return false;
				}

				string[] arHeader = arLines[0].Split(new string[] { "\t" }, StringSplitOptions.None);
				if (arHeader.Length < 3)
				{
					return false;
				}

				int iBezeichnungsIndex = GetBezeichnungIndexFromClipboardTable(arHeader, null);

				if (iBezeichnungsIndex < 0)
				{
					return false;
				}


				TDBGTable tbl = GetTDBGTable();

				if (!CheckClipboardTextBeforePaste(dt, tbl, arLines))
				{
					return false;
				}
				else
				{
					return true;
				}
			}
			catch (Exception e)
			{
				Logger.Log.Message(e.Message);
				return false;
			}
		}

		/// <summary>
		/// Returns the persisted layout whose name equals the current table's name, or null if
		/// there is none.
		/// </summary>
		private TDBGTable GetTDBGTable()
		{
			string strLayoutName = this.currentTable.TableName;
			if (string.IsNullOrEmpty(strLayoutName))
			{
				return null;
			}

			if (this.myPersistManager != null && this.myPersistManager.kosimPersistUser.Layout.Tables != null)
			{
				foreach (TDBGTable tblDef in this.myPersistManager.kosimPersistUser.Layout.Tables)
				{

					if (tblDef.Name == strLayoutName)
					{
						return tblDef;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the number of collected errors, so 0 means success. If no layout matches the
		/// current table, the only error is TableNotFound. Messages are shown before returning.
		/// </summary>
		internal int PasteTable(Form parent)
		{
			_lstPasteErrors = new List<string>();

			string strLayoutName = "";
			if (this.currentTable != null)
			{
				strLayoutName = this.currentTable.TableName;
			}

			if (this.myPersistManager != null && this.myPersistManager.kosimPersistUser.Layout.Tables != null)
			{
				foreach (TDBGTable tblDef in this.myPersistManager.kosimPersistUser.Layout.Tables)
				{

					if (tblDef.Name == strLayoutName)
					{


						try
						{
							TakeValuesFromClipboard(tblDef, strLayoutName);
						}
						catch (Exception e)
						{
							_lstPasteErrors.Add(e.Message);
						}

						ShowMeldungenIfRequ(parent);

						return _lstPasteErrors.Count;
					}
				}
			}

			_lstPasteErrors.Add(Properties.Resources.TableNotFound);
			ShowMeldungenIfRequ(parent);

			return _lstPasteErrors.Count;
		}

		/// <summary>
		/// With errors, all messages are listed in one modal dialog; otherwise a single information
		/// box confirms that the values were taken over.
		/// </summary>
		private void ShowMeldungenIfRequ(Form parent)
		{
			if (_lstPasteErrors.Count > 0)
			{
				FormTextMeldungen frm = new FormTextMeldungen();
				frm.SetMessages(_lstPasteErrors);
				frm.ShowDialog(parent);
			}
			else
			{
				MessageBox.Show(parent, Properties.Resources.WerteUebernommen, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Maps each non-empty header caption to its column index. Duplicates keep their first
		/// index and are reported, and the last "Bezeichnung" column wins. Example: "X,
		/// Bezeichnung, A, A" gives {X:0, Bezeichnung:1, A:2}, one duplicate error, and returns 1.
		/// </summary>
		private int GetBezeichnungIndexFromClipboardTable(string[] header, Dictionary<string, int> dict)
		{
			if (dict != null)
			{
				dict.Clear();
			}

			int iBezeichnungsIndex = -1;
			for (int i = 0; i < header.Length; i++)
			{
				if (dict != null && header[i].Length > 0)
				{
					if (!dict.ContainsKey(header[i]))
					{
						dict.Add(header[i], i);
					}
					else
					{
						_lstPasteErrors.Add(string.Format(Properties.Resources.SpalteMehrfachVorhanden, header[i]));
					}
				}

				if (header[i] == "Bezeichnung")
				{
					iBezeichnungsIndex = i;
				}
			}

			return iBezeichnungsIndex;
		}

		/// <summary>
		/// The clipboard is read and checked again, because it may have changed since
		/// CheckForPaste. Each data line is matched to a table row by Bezeichnung (the last equal
		/// row wins) and written field by field. If a line is shorter than a caption's index, the
		/// read throws, PasteTable records it, and the remaining lines are skipped.
		/// </summary>
		private void TakeValuesFromClipboard(TDBGTable tbl, string tableName)
		{
			DataView dv = this.myTable.DataSource as DataView;
			DataTable dt = dv.Table;

			string[] arLines = HelperClassClipboard.PrepareClipboardText();

			if (!CheckClipboardTextBeforePaste(dt, tbl, arLines))
			{
				return;
			}

			string[] arHeader = arLines[0].Split(new string[] { "\t" }, StringSplitOptions.None);

			Dictionary<string, int> dictIndexToCaption = new Dictionary<string, int>();

			int iBezeichnungsIndex = GetBezeichnungIndexFromClipboardTable(arHeader, dictIndexToCaption);

			if (iBezeichnungsIndex == -1)
			{
				_lstPasteErrors.Add(Properties.Resources.BezeichnungSpalteNichtInTabelle);
				return;
			}

			for (int i = 1; i < arLines.Length; i++)
			{
				string[] arLine = arLines[i].Split(new string[] { "\t" }, StringSplitOptions.None);

				string key = arLine[iBezeichnungsIndex];

				DataRow drToRecalc = null;

				foreach (DataRow dr in dt.Rows)
				{
					if ((string)dr["Bezeichnung"] == key)
					{
						drToRecalc = dr;	
					}
				}

				if (drToRecalc == null)
				{
					_lstPasteErrors.Add(string.Format(Properties.Resources.ObjektNichGefunden, key, i));
				}
				else
				{
					// Only visible, unlocked layout fields are pasted, and they are matched to
					// clipboard columns by caption, not by field name.
					foreach (TDBGField tblFld in tbl.Fields)
					{
						if (tblFld.Visible && !tblFld.Locked)
						{
							if (dictIndexToCaption.ContainsKey(tblFld.Caption))
							{
								string cell = arLine[dictIndexToCaption[tblFld.Caption]];
								SetWert(key, drToRecalc, tblFld, cell);
							}
						}
					}
				}
			}
		}

		private void SetWert(string name, DataRow row, TDBGField field, string cell)
		{
			// t is the runtime type of the current cell value. A DBNull cell therefore matches
			// none of the type branches below, and a plain field stays unchanged without an error.
			Type t = row[field.Name].GetType();

			try
			{
				if (field.Presentation == PresentationEnum.ComboBox)
				{
					bool bValueSetted = false;

					if (field.RelatedTable != null)
					{
						InventoryManager man = InventoryManager.Manager;

						if (cell.Trim() == string.Empty)
						{
							// normal ist this.tbl.FldAnzBeziehungNichtGesetzt = 0 => bei paste soll die Methode auf null setzten. Wird fehlt aber -1, so wird trotzdem null gesetzt!
							try
							{
								if (field.RelationNotSetValue != string.Empty)
								{
									row[field.Name] = int.Parse(field.RelationNotSetValue.Trim());
								}
								else
								{
									row[field.Name] = DBNull.Value;
								}
							}
							catch
							{
								row[field.Name] = 0;
							}

							bValueSetted = true;
						}
						else
						{
							// Maps the pasted display text back to the related key by exact
							// comparison; if several rows match, the last one is kept.
							foreach (DataRow dr in man.dsKosimInventory.Tables[field.RelatedTable].Rows)
							{
								if ((string)dr[field.DisplayField] == cell)
								{
									row[field.Name] = dr[field.RelatedField];
									bValueSetted = true;
								}
							}
						}
					}
					else if (field.RelatedTables != null)
					{
						InventoryManager man = InventoryManager.Manager;

						if (cell.Trim() != string.Empty)
						{
							foreach (RelatedTable relTbl in field.RelatedTables.Tables)
							{
								if (!bValueSetted)
								{
									// das hier habe ich gewaehlt statt man.dsKosimInventory.Tables[relTbl.Name].Select($"{relTbl.Description}='{cell}'");, da es zwar moeglich war, aber Probleme mit den Forms der Wehrtabellen waren, die den Filter danach auch setzen, aber die Werten nicht an den Style uebergeben. Daher findet dort ein korrektur bereits nach dem Oeffnen der Wehrtabelle statt.
									DataRow[] dr = man.dsKosimInventory.Tables[relTbl.Name].Select( relTbl.Description + "='" + cell.Replace("'", "''") + "'");
									// Single quotes are doubled for the Select expression, so the
									// cell a'b is searched for as '...='a''b''. The first related
									// table with a match supplies the Id.
									if (dr.Length > 0)
									{
										row[field.Name] = dr[0]["Id"];
										// A DependedValue of "-1" means the related table writes
										// no dependent field; any other value is copied into
										// DependedField as well.
										if (relTbl.DependedValue != "-1")
										{
											row[field.RelatedTables.DependedField] = relTbl.DependedValue;
										}

										bValueSetted = true;
									}
								}
							}
						}
						else
						{
							// An empty cell clears the relation to 0 when the field uses several
							// related tables.
							row[field.Name] = 0;
							bValueSetted = true;
						}
					}
					else
					{
						// The stored value is the index of the matching display name. An exception
						// here, for example when ValueItems is null, becomes a conversion error.
						for (int iValueItem = 0; iValueItem < field.ValueItems.Name.Length; iValueItem++)
						{
							if (field.ValueItems.Name[iValueItem] == cell)
							{
								row[field.Name] = iValueItem;
								bValueSetted = true;
							}
						}
					}

					if (!bValueSetted)
					{
						_lstPasteErrors.Add(string.Format(Properties.Resources.FehlerKonvertierungEnum, name, field.Caption, cell, t.ToString()));
					}
				}
				else if (field.Presentation == PresentationEnum.CheckBox || field.Presentation == PresentationEnum.RadioButton)
				{
					// bool.Parse accepts "True" and "False" in any case, which matches the text
					// CopyTableIntern writes for boolean cells.
					row[field.Name] = bool.Parse(cell);
				}
				else if (t == typeof(string) && field.Name == "Bezeichnung")
				{
					// Bezeichnung wird nicht uebernommen.
				}
				else if (t == typeof(bool))
				{
					row[field.Name] = bool.Parse(cell);
				}
				else if (t == typeof(string))
				{
					row[field.Name] = cell;
				}
				else if (t == typeof(int))
				{
					row[field.Name] = int.Parse(cell);
				}
				else if (t == typeof(double))
				{
					row[field.Name] = double.Parse(cell);
				}
				else if (t == typeof(Single))
				{
					row[field.Name] = Single.Parse(cell);
				}
			}
			catch (Exception)
			{
				// Each failed cell adds one message. Cells of the same row that were written
				// before the failure stay written.
				_lstPasteErrors.Add(string.Format(Properties.Resources.FehlerKonvertierung, name, field.Caption, cell, t.ToString()));
			}
		}

		/// <summary>
		/// Die Methode prueft, ob der in die Zwischentabelle eingegebene Text vor dem Paste vollstaendig ist.
		/// </summary>
		private bool CheckClipboardTextBeforePaste(DataTable dv, TDBGTable tbl, string[] strArr)
		{
			if (strArr.Length < 2)
			{
				return false;
			}

			for (int i = 1; i < strArr.Length; i++)
			{
				string[] arLine = strArr[i].Split(new string[] { "\t" }, StringSplitOptions.None);
				if (arLine.Length < 3)
				{
					return false;
				}

				if (dv.TableName != arLine[0].Trim())
				{
					return false;
				}
			}

			return true;
		}

		public bool TableReadOnly
		{
			set
			{
				_tableReadOnly = value;
			}
			get
			{
				return _tableReadOnly;
			}
		}
		/// <summary>
		/// Applies the persisted layout for currentTable. A Fixed layout gets two splits: split 0
		/// shows only Bezeichnung, and split 1 shows the other fields. If no layout matches, the
		/// columns keep the defaults from binding, and exceptions are traced.
		/// </summary>
		private void TableLoadLayout(bool bReadOnly)
		{
			_tableReadOnly = bReadOnly;

			string strLayoutName	= "";
			if (this.currentTable != null)
			{
				strLayoutName		= this.currentTable.TableName;
			}
			if (myPersistManager != null && myPersistManager.kosimPersistUser.Layout.Tables != null)
			{
				try
				{
					foreach (TDBGTable tblDef in this.myPersistManager.kosimPersistUser.Layout.Tables)
					{
						if (tblDef.Name == strLayoutName)
						{
							//Split 0 is allways the normal table
							if (myTable.Splits.Count == 2)
							{
								// Any existing second split is removed first, so a table switch
								// never leaves more than two splits.
								myTable.RemoveHorizontalSplit(1);
							}

							if (tblDef.Fixed)
							{
								myTable.InsertHorizontalSplit(1);
							}
							
							myTable.AllowColMove				= false;
							// Read-only tables refuse all edits, and their columns are greyed
							// further down.
							myTable.AllowUpdate					= ! bReadOnly;

							// alle Felder zunaechst unsichtbar machen
							foreach (C1DisplayColumn col in myTable.Splits[0].DisplayColumns)
							{
								col.Visible					= false;
							}

							if (tblDef.Fixed)
							{
								ConfigureSplit0(bReadOnly, tblDef, myTable.Splits[0]);

								foreach (C1DisplayColumn fixedCol in myTable.Splits[1].DisplayColumns)
								{
									fixedCol.Visible			= false;
								}

								foreach (TDBGField field in tblDef.Fields)
								{
									myTable.Splits[1].DisplayColumns[field.Name].DataColumn.Caption = field.Caption;
									myTable.Splits[0].DisplayColumns[field.Name].DataColumn.ValueItems.Presentation = field.Presentation;
									if (field.Presentation == PresentationEnum.ComboBox)
									{
										CreateCombobox(field);
									}

									C1DisplayColumn fieldCol = myTable.Splits[1].DisplayColumns[field.Name];
									// Bezeichnung is hidden in split 1 because split 0 already
									// shows it next to the scrolling columns.
									if (field.Name == "Bezeichnung")
									{
										fieldCol.Visible		= false;
										fieldCol.Locked			= true;
									}
									else
									{
										fieldCol.Visible		= field.Visible;
										fieldCol.Locked			= field.Locked;
										fieldCol.Width			= field.Width;
									}

									if (field.Locked || bReadOnly)
									{
										fieldCol.Style.ForeColor = SystemColors.GrayText;
									}
									myTable.Splits[1].RecordSelectors = false;
								}
							}
							else
							{
								ConfigureNotFixedTable(bReadOnly, tblDef);
							}
				
							// Only the split that holds the data fields is auto-sized.
							int iSplitNumber = tblDef.Fixed ? 1 : 0;

							foreach (C1DisplayColumn col in myTable.Splits[iSplitNumber].DisplayColumns)
							{
								col.AutoSize();
							}
					
							foreach (C1DisplayColumn col in myTable.Splits[0].DisplayColumns)
							{
								if (col != null)
								{
									if (col.DataColumn.DataField == "Bezeichnung")
									{
										col.AutoSize();
										myTable.Splits[0].SplitSizeMode = C1.Win.C1TrueDBGrid.SizeModeEnum.Exact;
										// The Bezeichnung split gets an exact width of that column
										// plus 20, so a column 80 wide gives a split 100 wide.
										myTable.Splits[0].SplitSize = col.Width + 20;//set minimal size of bezeichnung
									}
								}
							}

							return;
						}
					}	
				}
				catch (System.Exception ex)
				{
					KosimProject.TraceException("TableLoadLayout", ex);
				}
			}
		}

		/// <summary>
		/// Translate lets the grid store numbers while showing text. Fields with ValueItems use
		/// each item's index as its value; others take their items from related tables.
		/// </summary>
		private void CreateCombobox(TDBGField field)
		{
			myTable.Splits[0].DisplayColumns[field.Name].DataColumn.ValueItems.Translate				= true;
			if (field.ValueItems != null)
			{
				FillComboboxFromValueItems(field);
			}
			else 
			{
				FillComboboxFromRelatedTables(field);
			}
		}

		private void FillComboboxFromValueItems(TDBGField field)
		{
			for (int i = 0; i < field.ValueItems.Name.Length; i++)
			{
				string strValue	= field.ValueItems.Name[i];
				ValueItem item	= new ValueItem();
				item.Value		= i.ToString();
				item.DisplayValue	= strValue;
				myTable.Splits[0].DisplayColumns[field.Name].DataColumn.ValueItems.Values.Add(item);
			}
		}

		private void FillComboboxFromRelatedTables(TDBGField field)
		{
			InventoryManager man = InventoryManager.Manager;
			if (field.RelatedTable != null)
			{
				FillComboboxFromSingleRelatedTable(field, man);
			}
			else if (field.RelatedTables != null)
			{
				FillComboboxFromMultipleRelatedTables(field, man);
			}

			// The "not set" value is added with empty display text, so an unset relation shows as
			// a blank cell.
			if (field.RelationNotSetValue != string.Empty)
			{
				myTable.Splits[0].DisplayColumns[field.Name].DataColumn.ValueItems.Values.Add(new ValueItem(field.RelationNotSetValue, string.Empty));
			}
		}

		private void FillComboboxFromSingleRelatedTable(TDBGField field, InventoryManager manager)
		{
			foreach (DataRow dr in manager.dsKosimInventory.Tables[field.RelatedTable].Rows)
			{
				myTable.Splits[0].DisplayColumns[field.Name].DataColumn.ValueItems.Values.Add(new ValueItem(dr[field.RelatedField].ToString(), dr[field.DisplayField].ToString()));
			}
		}

		private void FillComboboxFromMultipleRelatedTables(TDBGField field, InventoryManager manager)
		{
			// A "0" entry with empty text comes first. Items from every related table use the
			// field's RelatedField and DisplayField column names.
			myTable.Splits[0].DisplayColumns[field.Name].DataColumn.ValueItems.Values.Add(new ValueItem("0", string.Empty));
			foreach (RelatedTable relTbl in field.RelatedTables.Tables)
			{
				foreach (DataRow dr2  in manager.dsKosimInventory.Tables[relTbl.Name].Rows)
				{
					string strRelatedValue = dr2[field.RelatedField].ToString();
					string strDisplayValue = dr2[field.DisplayField].ToString();

					ValueItem itm = new ValueItem(strRelatedValue, strDisplayValue);
					myTable.Splits[0].DisplayColumns[field.Name].DataColumn.ValueItems.Values.Add(itm);
				}
			}
		}

		/// <summary>
		/// Every field except Bezeichnung is hidden and locked in this split. The sizing settings
		/// are assigned again for each field, which leaves split 0 at one column with spring mode
		/// on. A failure setting a caption is shown in a message box, and the loop goes on.
		/// </summary>
		private static void ConfigureSplit0(bool bReadOnly, TDBGTable tbl, Split split0)
		{
			foreach (TDBGField field in tbl.Fields) 
			{
				try
				{
					split0.DisplayColumns[field.Name].DataColumn.Caption = field.Caption;
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message + " ### " + ex.StackTrace);
				}

				C1DisplayColumn col = split0.DisplayColumns[field.Name];
				if (field.Name == "Bezeichnung")
				{
					col.Visible				= true;
					col.Locked				= false;
				}
				else
				{
					col.Visible				= false;
					col.Locked				= true;
				}

				if (field.Locked || bReadOnly)
				{
					col.Style.ForeColor = SystemColors.GrayText;
				}

				split0.SplitSizeMode = SizeModeEnum.NumberOfColumns;
				split0.SplitSize = 1;
				split0.AllowHorizontalSizing = true;
				split0.AllowVerticalSizing = true;
				split0.SpringMode = true;
			}
			split0.AllowFocus			= true;
			split0.Locked				= false;
		}

		/// <summary>
		/// Configures a single split from the layout: captions, presentation, combo items
		/// (ValueItems index as value, otherwise rows of the single RelatedTable), visibility,
		/// locking and width. The "id" column is always hidden.
		/// </summary>
		private void ConfigureNotFixedTable(bool bReadOnly, TDBGTable tbl)
		{
			// Felder nach TableLayout konfigurieren
			foreach (TDBGField field in tbl.Fields) 
			{
				myTable.Splits[0].DisplayColumns[field.Name].DataColumn.Caption = field.Caption;
				myTable.Splits[0].DisplayColumns[field.Name].DataColumn.ValueItems.Presentation = field.Presentation;
				if (field.Presentation == PresentationEnum.ComboBox)
				{
					int iValue = 0;

					myTable.Splits[0].DisplayColumns[field.Name].DataColumn.ValueItems.Translate = true;

					if (field.ValueItems != null && field.ValueItems.Name.Length != 0)
					{
						foreach (string strValue in field.ValueItems.Name)
						{
							ValueItem item		= new ValueItem();
							item.Value			= iValue.ToString();
							iValue++;
							item.DisplayValue	= strValue;
							myTable.Splits[0].DisplayColumns[field.Name].DataColumn.ValueItems.Values.Add(item);
						}
					}
					else
					{
						InventoryManager man = InventoryManager.Manager;
						foreach (DataRow dr in man.dsKosimInventory.Tables[field.RelatedTable].Rows)
						{
							myTable.Splits[0].DisplayColumns[field.Name].DataColumn.ValueItems.Values.Add(new ValueItem(dr[field.RelatedField].ToString(), dr[field.DisplayField].ToString()));
						}
					}
				}

				C1DisplayColumn col = myTable.Splits[0].DisplayColumns[field.Name];
				col.Visible = col.Name != "id" ? field.Visible : false;
				col.Locked			= field.Locked;
				// Locked or read-only columns are drawn with grey text; editable ones get a white
				// background.
				if (field.Locked || bReadOnly)
				{
					col.Style.ForeColor = SystemColors.GrayText;
				}
				else
				{
					col.Style.BackColor = Color.White;
				}

				col.Width = field.Width;
				myTable.Splits[0].AllowHorizontalSizing = true;
			}
		}

		/// <summary>
		/// Copies the current column widths into the layout entry of the outgoing table
		/// (lastTable), so they are used again the next time that table is loaded. Fixed layouts
		/// read the widths from split 1. If lastTable is null, the name "" matches no layout.
		/// </summary>
		private void TableSaveLayout()
		{
			if (myTable != null && myTable.DataSource != null)
			{
				string strLayoutName = "";
				if (this.lastTable != null)
				{
					strLayoutName = this.lastTable.TableName;
				}

				try
				{
					if (this.myPersistManager != null && this.myPersistManager.kosimPersistUser.Layout.Tables != null)
					{
						foreach (TDBGTable tblDef in this.myPersistManager.kosimPersistUser.Layout.Tables)
						{
							if (tblDef.Name == strLayoutName)
							{
								int iSplitNumber = tblDef.Fixed ? 1 : 0;

								foreach (TDBGField tblFld in tblDef.Fields)
								{
									tblFld.Width = myTable.Splits[iSplitNumber].DisplayColumns[tblFld.Name].Width;
								}
								return;
							}
						}
					}
				}
				catch (System.Exception ex)
				{
					KosimProject.TraceException("TableSaveLayout", ex);
				}
			}
		}
		#endregion

		/// <summary>
		/// The grid may be bound to a DataView or directly to a table; both cases are checked for
		/// the OptimierungSet table type.
		/// </summary>
		private bool IsOptimierungSetShown()
		{
			bool bShown = false;
			if (myTable.DataSource != null)
			{
				if (myTable.DataSource is DataView)
				{
					bShown = (myTable.DataSource as DataView).Table is KosimInventory.OptimierungSetDataTable;
				}
				else
				{
					bShown = myTable.DataSource is KosimInventory.OptimierungSetDataTable;
				}

			}
			return bShown;
		}

		#endregion
	}
}
