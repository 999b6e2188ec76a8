/*
 * Holds the settings for one import into a new database, passed to IImport.ImportInNewDB. An unset
 * Typ reads as None because that is the first enum value.
 */
using Evdania.Viewer;

namespace Evdania.Viewer
{
	public enum EImportTyp {None, ExtranMDB, ExtranEXTPAR, ExtranCSV, HystemHYSPAR, HystemMDB, NetzDatei, NetzMDB, NetzIsybau, ZebevMDB, ZebevZEBPAR, Messdaten};

	/// <summary>
	/// Zusammenfassung für Importdefinition.
	/// </summary>
	public class Importdefinition
	{
		public string Dateiname;
		public string Parametersatz;
		public string Datenbank;
		public string Projektbezeichnung;
		public EImportTyp Typ;
		public bool closeWhenDone;
		/// <summary>
		/// Used when the source is a delimited text file.
		/// </summary>
		public string Feldtrennzeichen;
	}
}
