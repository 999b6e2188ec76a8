using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Kosim.View.Licence;
using Evdania.Updater;

namespace Evdania.Kosim.View
{
	/// <summary>
	/// Start des Programms: Startbild, Lizenzprüfung (ohne Lizenz die Demoversion), Sprache, Hauptfenster; eine als
	/// Argument gegebene Datei wird geöffnet, sonst die Starthilfe gezeigt; danach die Suche nach Updates. Am Ende Profil
	/// schreiben, Lizenz freigeben.
	/// </summary>
	internal static class Program
	{
		private static UpdateChecker updateChecker;

		[STAThread]
		private static void Main(string[] args)
		{
			// GlobalSettings.Init reads the temporary folder from TEMP, which is not set on every platform.
			if (Environment.GetEnvironmentVariable("TEMP") == null)
				Environment.SetEnvironmentVariable("TEMP", Path.GetTempPath());

			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			StartForm startForm = new StartForm();
			startForm.Show();
			Application.DoEvents();

			LizenzManager.ITWHPROGRAMM = EvdaniaProgram.Kosim;
			LizenzManager.Instance.ValidateLicence(true);
			HelperClassGeneral.SetCurrentLanguage(ProduktSettings.Instance.Sprache, null);

			MainForm mainForm = CreateMainForm(args);
			startForm.MainFormOpen = true;
			startForm.Close();

			Application.Run(mainForm);

			if (updateChecker != null) updateChecker.Quit();
			LizenzManager.Instance.Dispose();
		}

		/// <summary>Das Hauptfenster, wie der Start es zeigt: Beispiele einmalig kopiert, Datei aus den Argumenten oder Starthilfe.</summary>
		internal static MainForm CreateMainForm(string[] args)
		{
			MainForm mainForm = new MainForm();
			mainForm.Shown += (s, e) =>
			{
				GlobalSettings.CopyExampleFilesOnce(mainForm, false);
				if (args != null && args.Length > 0)
					mainForm.OpenFile(args[0]);
				else if (mainForm.GetCurrentPersistManager().kosimPersistUser.Option.StarthilfeAnzeigen)
					new FormStarthilfe().ShowDialog(mainForm);
				updateChecker = CheckForUpdates();
			};
			return mainForm;
		}

		/// <summary>
		/// Sucht nach Updates (014), wenn die Optionen es einschalten (Neue Version / Patch suchen, in den Einstellungen des
		/// Updaters), an der Adresse der Einstellung UpdateInfoUrl in Kosim.exe.config; ohne Adresse keine Suche.
		/// </summary>
		private static UpdateChecker CheckForUpdates()
		{
			string url = ConfigurationManager.AppSettings["UpdateInfoUrl"];
			if (string.IsNullOrEmpty(url) || !(Einstellungen.Instance.UpdateSuche || Einstellungen.Instance.UpgradeSuche)) return null;
			UpdateChecker checker = new UpdateChecker(url, 10, Assembly.GetExecutingAssembly().GetName().Version);
			checker.CheckForUpdates();
			return checker;
		}
	}
}
