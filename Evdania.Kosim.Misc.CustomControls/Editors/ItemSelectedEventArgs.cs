using System;

namespace Evdania.Kosim.Misc.CustomControls.Editors
{
	/// <summary>
	/// The type of element an action of <see cref="CustomCollectionEditorForm"/> is about: for Add the type to
	/// create (null when none was picked), for Remove the type of the selected element.
	/// </summary>
	public class ItemSelectedEventArgs : EventArgs
	{
		private readonly Type selectedItem;

		public ItemSelectedEventArgs(Type selectedItem)
		{
			this.selectedItem = selectedItem;
		}

		public Type SelectedItem
		{
			get { return selectedItem; }
		}
	}
}
