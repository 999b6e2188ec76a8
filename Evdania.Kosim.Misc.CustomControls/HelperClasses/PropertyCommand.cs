using System;

namespace Evdania.Kosim.Misc.CustomControls.HelperClasses
{
	/// <summary>
	/// Shows or hides one property of a <see cref="ApplicationBlocks.DynamicTypeDescriptor"/> in the property grid
	/// and locks it against editing. Visible and ReadOnly may be changed at any time; the grid sees the new state
	/// the next time it asks for the properties (Refresh).
	/// </summary>
	[Serializable]
	public class PropertyCommand
	{
		private readonly string name;
		private bool visible;
		private bool readOnly;

		public PropertyCommand(string propertyName, bool visible, bool readOnly)
		{
			this.name = propertyName;
			this.visible = visible;
			this.readOnly = readOnly;
		}

		/// <summary>Name of the property the command applies to.</summary>
		public string Name
		{
			get { return name; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; }
		}

		public bool ReadOnly
		{
			get { return readOnly; }
			set { readOnly = value; }
		}
	}
}
