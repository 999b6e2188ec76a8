using System;
using System.Windows.Forms;

namespace Evdania.Kosim.Misc.CustomControls
{
	/// <summary>
	/// Shows the wait cursor for the life of the object: <c>using (new WaitCursorHelper()) { … }</c>.
	/// </summary>
	public class WaitCursorHelper : IDisposable
	{
		private readonly Cursor previous;

		public WaitCursorHelper()
		{
			previous = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
		}

		/// <summary>Puts back the cursor that was shown before.</summary>
		public void Dispose()
		{
			Cursor.Current = previous;
		}
	}
}
