using System;
using System.Collections;
using System.Windows.Forms;

namespace Evdania.Kosim.Misc.CustomControls.Editors
{
	/// <summary>
	/// A node of the item tree of <see cref="CustomCollectionEditorForm"/>: holds one element of the edited
	/// collection; an element that is itself a list has its elements as child nodes.
	/// </summary>
	public class TItem : TreeNode
	{
		private readonly object value;

		public TItem(object value)
		{
			this.value = value;
			this.Text = Convert.ToString(value);
		}

		/// <summary>The collection element this node shows.</summary>
		public object Value
		{
			get { return value; }
		}

		/// <summary>The elements under this node (the element as a list), or null.</summary>
		public IList SubItems
		{
			get { return value as IList; }
		}
	}
}
