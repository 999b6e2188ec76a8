using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Evdania.Kosim.Misc.CustomControls.Editors
{
	/// <summary>
	/// Dialog that edits a collection in place: the elements as a tree on the left (tv_Items), the selected element
	/// in a property grid on the right (pg_PropGrid), buttons to add, remove and move elements, OK and Cancel.
	/// Subclasses set the texts through SetProperties, create elements in btn_Add_ItemSelected and may hide buttons.
	/// </summary>
	public class CustomCollectionEditorForm : Form
	{
		/// <summary>An element was added to or removed from the collection.</summary>
		public delegate void InstanceEventHandler(object sender, object instance);

		public event InstanceEventHandler ItemAdded;
		public event InstanceEventHandler ItemRemoved;

		protected Panel pan_MainPan;
		protected Panel pan_Items;
		protected TreeView tv_Items;
		protected Splitter spl_Splitter;
		protected Panel pan_PropGridPan;
		protected PropertyGrid pg_PropGrid;
		protected Panel pan_ButtonsPan;
		protected Button btn_Add;
		protected Button btn_Remove;
		protected Button btn_Up;
		protected Button btn_Down;
		protected Button btn_Help;
		protected Button btn_OK;
		protected Button btn_Cancel;

		private IList collection;

		public CustomCollectionEditorForm()
		{
			InitializeComponent();
		}

		/// <summary>The edited collection; setting it fills the tree and selects the first element.</summary>
		public IList Collection
		{
			get { return collection; }
			set
			{
				collection = value;
				tv_Items.BeginUpdate();
				tv_Items.Nodes.Clear();
				if (collection != null)
				{
					foreach (object element in collection)
						tv_Items.Nodes.Add(CreateTItem(element));
				}
				tv_Items.EndUpdate();
				tv_Items.SelectedNode = tv_Items.Nodes.Count > 0 ? tv_Items.Nodes[0] : null;
				ShowSelected();
			}
		}

		/// <summary>Creates an element of the given type with its parameterless constructor.</summary>
		protected virtual object CreateInstance(Type type)
		{
			return Activator.CreateInstance(type);
		}

		/// <summary>The tree node of an element (with nodes for its own elements), set up by SetProperties.</summary>
		protected TItem CreateTItem(object element)
		{
			TItem item = new TItem(element);
			SetProperties(item, element);
			if (item.SubItems != null)
			{
				foreach (object child in item.SubItems)
					item.Nodes.Add(CreateTItem(child));
			}
			return item;
		}

		/// <summary>Sets text, colour etc. of an element's node; the node starts with the element's ToString.</summary>
		protected virtual void SetProperties(TItem titem, object reffObject)
		{
		}

		protected virtual void OnItemAdded(object instance)
		{
			if (ItemAdded != null)
				ItemAdded(this, instance);
		}

		protected virtual void OnItemRemoved(object instance)
		{
			if (ItemRemoved != null)
				ItemRemoved(this, instance);
		}

		/// <summary>
		/// Add: creates an element of e.SelectedItem and inserts it after the selected node (in the same list),
		/// or at the end when nothing is selected; does nothing without a type or when CreateInstance gives none.
		/// </summary>
		protected virtual void btn_Add_ItemSelected(object sender, ItemSelectedEventArgs e)
		{
			object element = collection == null || e.SelectedItem == null ? null : CreateInstance(e.SelectedItem);
			if (element == null)
				return;
			TItem item = CreateTItem(element);
			TItem selected = (TItem)tv_Items.SelectedNode;
			if (selected != null)
			{
				int i = selected.Index + 1;
				ListOf(selected).Insert(i, element);
				NodesOf(selected).Insert(i, item);
			}
			else
			{
				collection.Add(element);
				tv_Items.Nodes.Add(item);
			}
			OnItemAdded(element);
			tv_Items.SelectedNode = item;
		}

		/// <summary>Remove: takes the selected element out of its list and selects its neighbour.</summary>
		protected virtual void btn_Remove_Click(object sender, ItemSelectedEventArgs e)
		{
			TItem selected = (TItem)tv_Items.SelectedNode;
			if (selected == null)
				return;
			int i = selected.Index;
			IList list = ListOf(selected);
			TreeNodeCollection nodes = NodesOf(selected);
			list.RemoveAt(i);
			nodes.RemoveAt(i);
			OnItemRemoved(selected.Value);
			if (nodes.Count > 0)
				tv_Items.SelectedNode = nodes[Math.Min(i, nodes.Count - 1)];
			else
				tv_Items.SelectedNode = selected.Parent;
			ShowSelected();
		}

		/// <summary>Moves the selected element one place up (-1) or down (+1) in its list.</summary>
		private void MoveSelected(int step)
		{
			TItem selected = (TItem)tv_Items.SelectedNode;
			if (selected == null)
				return;
			int from = selected.Index;
			int to = from + step;
			IList list = ListOf(selected);
			TreeNodeCollection nodes = NodesOf(selected);
			if (to < 0 || to >= nodes.Count)
				return;
			list.RemoveAt(from);
			list.Insert(to, selected.Value);
			nodes.RemoveAt(from);
			nodes.Insert(to, selected);
			tv_Items.SelectedNode = selected;
		}

		private IList ListOf(TItem item)
		{
			return item.Parent != null ? ((TItem)item.Parent).SubItems : collection;
		}

		private TreeNodeCollection NodesOf(TItem item)
		{
			return item.Parent != null ? item.Parent.Nodes : tv_Items.Nodes;
		}

		/// <summary>Puts the selected element into the property grid and enables the buttons that apply.</summary>
		private void ShowSelected()
		{
			TItem selected = tv_Items.SelectedNode as TItem;
			pg_PropGrid.SelectedObject = selected != null ? selected.Value : null;
			btn_Remove.Enabled = selected != null;
			btn_Up.Enabled = selected != null && selected.Index > 0;
			btn_Down.Enabled = selected != null && selected.Index < NodesOf(selected).Count - 1;
		}

		private void tv_Items_AfterSelect(object sender, TreeViewEventArgs e)
		{
			ShowSelected();
		}

		/// <summary>An edit in the grid may change the element's name: its node is set up again.</summary>
		private void pg_PropGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			TItem selected = tv_Items.SelectedNode as TItem;
			if (selected != null)
			{
				selected.Text = Convert.ToString(selected.Value);
				SetProperties(selected, selected.Value);
			}
		}

		private void AddClicked(object sender, EventArgs e)
		{
			btn_Add_ItemSelected(sender, new ItemSelectedEventArgs(null));
		}

		private void RemoveClicked(object sender, EventArgs e)
		{
			TItem selected = tv_Items.SelectedNode as TItem;
			Type type = selected != null && selected.Value != null ? selected.Value.GetType() : null;
			btn_Remove_Click(sender, new ItemSelectedEventArgs(type));
		}

		private void UpClicked(object sender, EventArgs e)
		{
			MoveSelected(-1);
		}

		private void DownClicked(object sender, EventArgs e)
		{
			MoveSelected(1);
		}

		private void InitializeComponent()
		{
			pan_MainPan = new Panel();
			pan_Items = new Panel();
			tv_Items = new TreeView();
			spl_Splitter = new Splitter();
			pan_PropGridPan = new Panel();
			pg_PropGrid = new PropertyGrid();
			pan_ButtonsPan = new Panel();
			btn_Add = new Button();
			btn_Remove = new Button();
			btn_Up = new Button();
			btn_Down = new Button();
			btn_Help = new Button();
			btn_OK = new Button();
			btn_Cancel = new Button();
			pan_Items.SuspendLayout();
			pan_MainPan.SuspendLayout();
			pan_ButtonsPan.SuspendLayout();
			pan_PropGridPan.SuspendLayout();
			SuspendLayout();

			tv_Items.Name = "tv_Items";
			tv_Items.Dock = DockStyle.Fill;
			tv_Items.HideSelection = false;
			tv_Items.AfterSelect += new TreeViewEventHandler(tv_Items_AfterSelect);
			pan_Items.Name = "pan_Items";
			pan_Items.Dock = DockStyle.Left;
			pan_Items.Width = 200;
			pan_Items.Controls.Add(tv_Items);

			spl_Splitter.Name = "spl_Splitter";
			spl_Splitter.Dock = DockStyle.Left;

			pg_PropGrid.Name = "pg_PropGrid";
			pg_PropGrid.Dock = DockStyle.Fill;
			pg_PropGrid.ToolbarVisible = false;
			pg_PropGrid.PropertyValueChanged += new PropertyValueChangedEventHandler(pg_PropGrid_PropertyValueChanged);
			pan_PropGridPan.Name = "pan_PropGridPan";
			pan_PropGridPan.Dock = DockStyle.Fill;
			pan_PropGridPan.Controls.Add(pg_PropGrid);

			// Docking runs from the last control added: items on the left, then the splitter, the grid fills the rest.
			pan_MainPan.Name = "pan_MainPan";
			pan_MainPan.Dock = DockStyle.Fill;
			pan_MainPan.Controls.Add(pan_PropGridPan);
			pan_MainPan.Controls.Add(spl_Splitter);
			pan_MainPan.Controls.Add(pan_Items);

			SetButton(btn_Add, "btn_Add", "Hinzufügen", 8, AnchorStyles.Left, new EventHandler(AddClicked));
			SetButton(btn_Remove, "btn_Remove", "Entfernen", 91, AnchorStyles.Left, new EventHandler(RemoveClicked));
			SetButton(btn_Up, "btn_Up", "Nach oben", 174, AnchorStyles.Left, new EventHandler(UpClicked));
			SetButton(btn_Down, "btn_Down", "Nach unten", 257, AnchorStyles.Left, new EventHandler(DownClicked));
			SetButton(btn_Help, "btn_Help", "Hilfe", 340, AnchorStyles.Left, null);
			SetButton(btn_OK, "btn_OK", "OK", 446, AnchorStyles.Right, null);
			SetButton(btn_Cancel, "btn_Cancel", "Abbrechen", 529, AnchorStyles.Right, null);
			btn_OK.DialogResult = DialogResult.OK;
			btn_Cancel.DialogResult = DialogResult.Cancel;
			pan_ButtonsPan.Name = "pan_ButtonsPan";
			pan_ButtonsPan.Dock = DockStyle.Bottom;
			// Sized to the dialog's width before the buttons go in, so the right-anchored ones keep their place.
			pan_ButtonsPan.Size = new Size(620, 40);
			pan_ButtonsPan.Controls.AddRange(new Control[] { btn_Add, btn_Remove, btn_Up, btn_Down, btn_Help, btn_OK, btn_Cancel });

			Name = "CustomCollectionEditorForm";
			Text = "Auflistung bearbeiten";
			ClientSize = new Size(620, 400);
			MinimumSize = new Size(480, 300);
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = false;
			MaximizeBox = false;
			AcceptButton = btn_OK;
			CancelButton = btn_Cancel;
			Controls.Add(pan_MainPan);
			Controls.Add(pan_ButtonsPan);

			pan_Items.ResumeLayout(false);
			pan_MainPan.ResumeLayout(false);
			pan_ButtonsPan.ResumeLayout(false);
			pan_PropGridPan.ResumeLayout(false);
			ResumeLayout(false);
		}

		private static void SetButton(Button button, string name, string text, int left, AnchorStyles side, EventHandler click)
		{
			button.Name = name;
			button.Text = text;
			button.SetBounds(left, 8, 75, 24);
			button.Anchor = AnchorStyles.Top | side;
			if (click != null)
				button.Click += click;
		}
	}
}
