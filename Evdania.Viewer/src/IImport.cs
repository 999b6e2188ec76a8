/*
 * Defines the contract for import plugins: ImportMode tells the caller whether to import into an
 * open database or into a new one.
 */
using Evdania.Extran.Database;

namespace Evdania.Viewer
{
  public enum EImportMode
	{
		Simple,
		InNewDb
	}

	/// <summary>
	/// Zusammenfassung für IImport.
	/// </summary>
	public interface IImport
	{
    object Icon { set; }
    EImportMode ImportMode{ get; }
    string ImportInNewDB();
    string ImportInNewDB(Importdefinition definition);    
		bool SimpleImport(DirectDatabase datenbank);
	}
}
