using System;
using System.Collections;

namespace Evdania.Kosim.Misc.CustomControls.HelperClasses
{
	/// <summary>
	/// The category commands of one object. Adding a command for a category that already has one replaces it.
	/// </summary>
	[Serializable]
	public class CategoryCommandCollection : CollectionBase
	{
		public void Add(CategoryCommand command)
		{
			CategoryCommand old = Find(command.Category);
			if (old == null)
				List.Add(command);
			else
				List[List.IndexOf(old)] = command;
		}

		public void AddRange(CategoryCommand[] commands)
		{
			foreach (CategoryCommand command in commands)
				Add(command);
		}

		/// <summary>The command of that category, or null if none was added.</summary>
		internal CategoryCommand Find(string category)
		{
			foreach (CategoryCommand command in List)
			{
				if (command.Category == category)
					return command;
			}
			return null;
		}
	}
}
