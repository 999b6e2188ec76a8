using System.Windows.Forms.Design;

namespace Evdania.Kosim.View
{
	/// <summary>Editor für den Pfad zum Logo.<br />
	/// <i>Editor (or "editor service") for the path to the logo.</i></summary>
	internal class LogoEditor : FileNameEditor
	{
		/// <summary>Konfiguriert den Logobewerter in Bezug zum Anwendungsbereich.<br />
		/// <i>Configures logo editor in reference to application scope.</i></summary>
		/// <param name="openFileDialog">The control used to open files with a logo image.</param>
		/// <remarks>Use properties of <see cref="T:System.Windows.Forms.FileDialog"/> to format title, filter, initial directory, etc.</remarks>
		protected override void InitializeDialog(System.Windows.Forms.OpenFileDialog openFileDialog)
		{
			// The base settings are applied first so that the assignments below override them.
			base.InitializeDialog(openFileDialog);

			// A path to a file that does not exist yet can be entered without the dialog rejecting
			// it.
			openFileDialog.CheckFileExists = false;
			openFileDialog.ShowReadOnly = true;
			// The title and filter come from the application resources, so they follow the UI
			// language.
			openFileDialog.Title = MainForm.Rm.GetString("LogoWaehlen");
			openFileDialog.Filter = MainForm.Rm.GetString("DateiAuswahlLogo");
			// The extension is added when the user types a file name without one.
			openFileDialog.DefaultExt = "png";
		}
	}
}
