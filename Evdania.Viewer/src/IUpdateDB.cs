using Evdania.Extran.Database;

namespace Evdania.Viewer
{
	/// <summary>
	/// Zusammenfassung für IUpdateDB.
	/// </summary>
	public interface IUpdateDB
	{
    /// <summary>
    /// Lets the host allow or suppress message boxes during Update.
    /// </summary>
    bool AllowMessageBox { get; set; }
		bool Update(DirectDatabase datenbank);	
	}
}
