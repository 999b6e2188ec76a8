/*
 * Collects import messages in one static list shared by every caller; Clear empties it before a
 * new import.
 */
#region

using System.Collections;

#endregion

namespace Evdania.Kosim.Data.Import
{
	internal class ImportProtokoll
	{
		static ArrayList alMsg = new ArrayList();

		internal static void Clear()
		{
			alMsg.Clear();
		}

		internal static void SetMessage( string msg )
		{
			alMsg.Add ( msg );
		}
	}
}
