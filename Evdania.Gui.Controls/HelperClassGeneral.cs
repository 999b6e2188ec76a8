using System;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using C1.Win.C1TrueDBGrid;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Allgemeine Helfer der Viewer-Oberfläche: interne Schalter, Programmpfade, Tabellenlayouts, Anzeigetexte,
    /// Drag and Drop, Bildschirmkoordinaten.
    /// </summary>
    public static class HelperClassGeneral
    {
        private const string Company = "Evdania";

        /// <summary>
        /// Interne Darstellung: die Umgebungsvariable HE7intern ist "1".
        /// </summary>
        public static bool HE7intern()
        {
            return EnvironmentFlag("HE7intern");
        }

        /// <summary>
        /// Die Umgebungsvariable EGLV ist "1": Einträge, die nur für diesen Anwender gelten, werden angezeigt.
        /// </summary>
        public static bool EglvIsTrue()
        {
            return EnvironmentFlag("EGLV");
        }

        private static bool EnvironmentFlag(string name)
        {
            string variable = Environment.GetEnvironmentVariable(name);
            return !string.IsNullOrEmpty(variable) && variable.Trim() == "1";
        }

        /// <summary>
        /// Produktname des gestarteten Programms
        /// </summary>
        public static string ProductName
        {
            get { return Application.ProductName; }
        }

        /// <summary>
        /// Benutzereigenes Verzeichnis des Programms (angelegt, wenn es fehlt)
        /// </summary>
        public static string GetLocalApplicationPath()
        {
            return CreatedFolder(Environment.SpecialFolder.LocalApplicationData);
        }

        /// <summary>
        /// Verzeichnis des Programms für alle Benutzer (angelegt, wenn es fehlt)
        /// </summary>
        public static string GetCommonApplicationPath()
        {
            return CreatedFolder(Environment.SpecialFolder.CommonApplicationData);
        }

        private static string CreatedFolder(Environment.SpecialFolder folder)
        {
            string path = Path.Combine(Environment.GetFolderPath(folder), Company, ProductName);
            try
            {
                Directory.CreateDirectory(path);
            }
            catch (Exception)
            {
                // not writable: the caller gets the path anyway and meets its own error there
            }
            return path;
        }

        /// <summary>
        /// Verzeichnis der Konfigurationsdateien: "config" neben dem Programm
        /// </summary>
        public static string GetConfigFilePath()
        {
            return Path.Combine(Application.StartupPath, "config");
        }

        private static string GridLayoutFile(string name)
        {
            return Path.Combine(GetLocalApplicationPath(), name + ".grid.xml");
        }

        public static void SaveFileGridLayout(C1TrueDBGrid grid, string name)
        {
            grid.SaveLayout(GridLayoutFile(name));
        }

        /// <summary>
        /// Lädt ein gespeichertes Layout; ohne eines bleibt das Gitter, wie es ist.
        /// </summary>
        public static void LoadFileGridLayout(C1TrueDBGrid grid, string name)
        {
            string file = GridLayoutFile(name);
            if (File.Exists(file))
                grid.LoadLayout(file);
        }

        public static void DeleteFileGridLayout(string name)
        {
            string file = GridLayoutFile(name);
            if (File.Exists(file))
                File.Delete(file);
        }

        /// <summary>
        /// Ersetzt jeden Platzhalter "{Schlüssel}" durch den übersetzten Text der Ressource (wie Kosim.Misc.XMLHelper
        /// für die Kosim-Oberfläche); ohne oder mit leerem Text bleibt der Platzhalter stehen.
        /// </summary>
        public static string ReplaceDisplayTexts(string text, ResourceManager resourceManager)
        {
            if (string.IsNullOrEmpty(text) || resourceManager == null)
                return text;
            return Regex.Replace(text, @"\{([^\{]+)\}", match =>
            {
                string value = resourceManager.GetString(match.Groups[1].Value, System.Threading.Thread.CurrentThread.CurrentUICulture);
                return string.IsNullOrEmpty(value) ? match.Value : value;
            });
        }

        /// <summary>
        /// Liegt der Punkt auf einem der Bildschirme?
        /// </summary>
        public static bool IsCoordinateValid(int x, int y)
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.WorkingArea.Contains(x, y))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Abstand des Punktes von der Strecke von–nach; null, wenn sein Lot nicht auf die Strecke fällt.
        /// </summary>
        public static double? CalcAbstandKoordinate2Haltung(Point von, Point nach, Point punkt)
        {
            double dx = nach.X - von.X;
            double dy = nach.Y - von.Y;
            double laenge2 = dx * dx + dy * dy;
            if (laenge2 == 0)
                return null;
            double t = ((punkt.X - von.X) * dx + (punkt.Y - von.Y) * dy) / laenge2;
            if (t < 0 || t > 1)
                return null;
            double fx = von.X + t * dx - punkt.X;
            double fy = von.Y + t * dy - punkt.Y;
            return Math.Sqrt(fx * fx + fy * fy);
        }

        /// <summary>
        /// Die erste gezogene Datei, null ohne
        /// </summary>
        public static string GetDropFile(DragEventArgs e)
        {
            string[] files = e.Data.GetData(DataFormats.FileDrop) as string[];
            return files != null && files.Length > 0 ? files[0] : null;
        }

        /// <summary>
        /// Erlaubt das Ablegen nur für eine Datei mit der Endung.
        /// </summary>
        public static void DragEnterFile(DragEventArgs e, string extension)
        {
            string file = GetDropFile(e);
            e.Effect = file != null && string.Equals(Path.GetExtension(file), extension, StringComparison.OrdinalIgnoreCase)
                ? DragDropEffects.Copy
                : DragDropEffects.None;
        }

        /// <summary>
        /// Ist die zuletzt benutzte Version ("Name, 1.2.3.4") älter als die jetzige? Ohne (lesbare) letzte Version: ja.
        /// </summary>
        public static bool GetIsLastUsedProgramVersionOlder(string lastUsedVersion, string currentVersion)
        {
            Version last = ParseVersion(lastUsedVersion);
            Version current = ParseVersion(currentVersion);
            if (last == null)
                return true;
            return current != null && last < current;
        }

        private static Version ParseVersion(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            int comma = text.LastIndexOf(',');
            Version.TryParse(text.Substring(comma + 1).Trim(), out Version version);
            return version;
        }
    }
}
