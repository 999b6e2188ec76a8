using System;
using System.Resources;
using Evdania.Kosim.Data.Database.Properties;
using Evdania.Kosim.Data.Tools;

namespace Evdania.Kosim.Data.Database
{
	public class FileChecks
	{
		/// <summary>
		/// Static, so the value applies to all callers.
		/// </summary>
		private static bool testing;
		public static bool Testing { get { return testing; } set { testing = value; } }

		/// <summary>
		/// Überprüft ob die Datei, mit der die Version des Programms kompatibel ist.
		/// Ist dies nicht der Fall wird die Datei nicht verwendet.
		/// </summary>
		/// <param name="fileversion">vs.</param>
		/// <param name="programversion">vp.</param>
		/// <param name="rm">Resourcemanager.</param>
		/// <param name="titlename">Der Text der Fehlermeldung.</param>
		/// <param name="filename">Der Name der zu überprüfenden Datei.</param>
		/// <returns>Wahr, wenn die Datei verwendet werden kann.</returns>
		public static bool CreatedByCompatibleVersion(Version fileversion, Version programversion,
			ResourceManager rm, string titlename, string filename)
		{
			return CreatedByCompatibleVersion(fileversion, programversion, GetTitle(rm, titlename), filename);
		}

		/// <summary>
		/// Stellt fest ob die Datei von einer Programmversion erzeugt wurde, die sich in 
		/// der selben Versionsnummer unterscheidet (X.X.X.x Vergleich nur bis X.X.X).
		/// Dies ist nur bei Datenbanken/Datendateien anzuwenden.
		/// </summary>
		/// <param name="fileVersion">Die Versionsnummer der Datei.</param>
		/// <param name="programversion">Die Versionsnummer des Programmes</param>
		/// <param name="rm">Der Resourcemanager, aus dem man Texte holt</param>
		/// <param name="titlename">Eine eventuelle Fehlermeldung, wenn
		/// die Datei nicht von einer eben solchen Version erstellt wurde</param>
		/// <param name="filename">Der Name der Datei</param>
		/// <returns>Wahr, wenn die gleiche Version, dann kann sie verwendet werden.</returns>
		public static bool CreatedBySameVersion(Version fileversion, Version programversion,
			ResourceManager rm, string titlename, string filename)
		{
			return CreatedBySameVersion(fileversion.ToKosimString(), programversion.ToKosimString(),
				GetTitle(rm, titlename), filename);
		}

		/// <summary>
		/// Only major and minor are compared. A file of 3.2.9 with program 3.2.1 is accepted, and
		/// so is any older file. A file of 3.3 with program 3.2 is rejected.
		/// </summary>
		private static bool CreatedByCompatibleVersion(Version fileversion, Version programversion,
			string title, string filename)
		{
			bool createdByCompatibleVersion = true;
			Version fv = new Version(fileversion.Major, fileversion.Minor);
			Version pv = new Version(programversion.Major, programversion.Minor);
			if (fv > pv)
			{
				createdByCompatibleVersion = false;
				ShowError(title, ResourceMessages.NeuereDateiversion, 
					filename, fileversion.Major, fileversion.Minor);
			}
			return createdByCompatibleVersion;
		}

		/// <summary>
		/// The strings must match exactly. A null or empty file version is always rejected.
		/// </summary>
		private static bool CreatedBySameVersion(string fileversion, string programversion,
			string title, string filename)
		{
			bool createdByCompatibleVersion = true;

			//Das soll genau die gleiche Sein
			if (string.IsNullOrEmpty(fileversion) || fileversion != programversion)
			{
				createdByCompatibleVersion = false;
				ShowError(title, ResourceMessages.FalscheDateiversion, filename, fileversion);
			}

			return createdByCompatibleVersion;
		}

		/// <summary>
		/// Returns "Fehler" when the resource lookup throws, so building the title never fails.
		/// </summary>
		private static string GetTitle(ResourceManager rm, string titlename)
		{
			try
			{
				return rm.GetString(titlename);
			}
			catch (Exception)
			{
				//Dieser Fehler wird als einziger nicht weiter propagiert,
				//ansonsten würde eine unendliche Schleife entstehen;
				return "Fehler";
			}
		}

		private static void ShowError(string title, string message, params object[] args)
		{
		}
	}
}
