using System;
using System.Collections;

namespace Evdania.Kosim.Misc.CustomControls.HelperClasses
{
	/// <summary>
	/// The property commands of one object, found by property name. Names are compared ignoring case, since the
	/// callers name some properties in another case than they are declared (e.g. "qr" for Qr). Adding a command
	/// for a name that already has one replaces it, so registering a name twice does no harm.
	/// </summary>
	[Serializable]
	public class PropertyCommandCollection : CollectionBase
	{
		/// <summary>The command of that property, or null if none was added.</summary>
		public PropertyCommand this[string propertyName]
		{
			get
			{
				int i = IndexOf(propertyName);
				return i < 0 ? null : (PropertyCommand)List[i];
			}
		}

		public void Add(PropertyCommand command)
		{
			int i = IndexOf(command.Name);
			if (i < 0)
				List.Add(command);
			else
				List[i] = command;
		}

		public void AddRange(PropertyCommand[] commands)
		{
			foreach (PropertyCommand command in commands)
				Add(command);
		}

		private int IndexOf(string propertyName)
		{
			for (int i = 0; i < List.Count; i++)
			{
				if (string.Equals(((PropertyCommand)List[i]).Name, propertyName, StringComparison.OrdinalIgnoreCase))
					return i;
			}
			return -1;
		}
	}
}
