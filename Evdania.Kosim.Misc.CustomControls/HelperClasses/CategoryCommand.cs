using System;

namespace Evdania.Kosim.Misc.CustomControls.HelperClasses
{
	/// <summary>
	/// Shows or hides every property of one category (the category as the grid shows it) of a
	/// <see cref="ApplicationBlocks.DynamicTypeDescriptor"/>.
	/// </summary>
	[Serializable]
	public class CategoryCommand
	{
		private readonly string category;
		private readonly bool visible;

		public CategoryCommand(string category, bool visible)
		{
			this.category = category;
			this.visible = visible;
		}

		public string Category
		{
			get { return category; }
		}

		public bool Visible
		{
			get { return visible; }
		}
	}
}
