using System;
using System.IO;

namespace Evdania.Kosim.Data.ImportISYBAU96
{
	
	/// <summary>
	/// Basisklasse fuer das Einlesen unterschiedlicher (Text-)Datenformate.
	/// </summary>
	public abstract class FormatManager
	{
		protected ImportISYBAU96Manager manager ;							// zugehöriger Manager
		protected FileInfo fiFile ;											// Importfile
		protected string extension		= "";								// Dateiendung
		/// <summary>
		/// Replaces the last occurrence of the current extension in the full path with "." plus
		/// extension. With no extension, LastIndexOf("") points at the end and the new extension is
		/// simply appended.
		/// </summary>
		protected void Extension()
		{
			fiFile = new FileInfo(manager.Filename);
			string alteEndung = fiFile.Extension;
			int i = fiFile.FullName.LastIndexOf(alteEndung);						// Dateiende suchen
			System.Text.StringBuilder builder = new System.Text.StringBuilder(fiFile.FullName.Remove(i, alteEndung.Length));
			builder.Append('.');						
			builder.Append(extension);											// Dateiendung an Dateiname anhaengen
			fiFile = new FileInfo(builder.ToString());							// neues FileInfo anlegen
		}	
	}
}
