using Evdania.Extran.Database;

namespace Evdania.Viewer
{
	/// <summary>
	/// Zusammenfassung für IExport.
	/// </summary>
	public interface IExport
	{
		/// <summary>
		/// Exports from the given open database; the result reports success.
		/// </summary>
		bool SimpleExport(DirectDatabase datenbank);
	}
}
