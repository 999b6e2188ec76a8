using System;
using System.IO;
using System.Reflection;


namespace Evdania.Business.Framework
{
    /// <summary>
    /// Klasse zum Laden und Speichern der Konfigurationsdateien.
    /// Es handelt sich um ein Singleton.
    /// Konfigurationslader holt ihre Pfad von der Klasse <see cref="ConfigurationLoadInfo"/>. Diese muss auch konfiguriert werden.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// Variable, die die Standard-Konfiguration enthält.
        /// Die sonstigen Properties verweisen darauf bzw. dienen zu Initialisierung.
        /// </summary>
        public static ProgramConfig Cfg;

        /// <summary>
        /// Privater Konstruktor: Es handelt sich um eine Singleton-Klasse, in der nur das einer einzige
        /// Element ist.
        /// </summary>
        private Configuration()
        {
            // The configuration shipped next to the program serves as the template for the
            // per-version copy.
            FileInfo fiNeu = new FileInfo(ConfigurationLoadInfo.StartupPath + "\\ProgramConfig.xml");

            Version v = Assembly.GetExecutingAssembly().GetName().Version;

            // The data folder contains the major and minor version, so each such version keeps its
            // own configuration.
            string pd = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" + ConfigurationLoadInfo.CompanyName + "\\HYSTEM-EXTRAN\\" + v.Major.ToString() + "." + v.Minor.ToString() + "\\";

            if (!Directory.Exists(pd))
                Directory.CreateDirectory(pd);

            datei = pd + "ProgramConfig.xml";


            // Programconfig aktualisieren, falls neuer

            FileInfo fiAlt = new FileInfo(datei);
            // The shipped file replaces the local copy only when the copy is missing or older, so
            // an update brings new settings and user changes remain otherwise.
            if (!fiAlt.Exists || fiNeu.LastWriteTime > fiAlt.LastWriteTime)
            {
                // A failed copy is ignored; loading then uses whatever local file exists.
                try
                {
                    File.Copy(ConfigurationLoadInfo.StartupPath + "\\ProgramConfig.xml", datei, true);
                }
                catch (Exception)
                {
                }
            }


            Exception ex = null;
            ProgramConfig.LoadFromFile(datei, out Cfg, out ex);
            // When loading fails, defaults are used and the error text is kept in Fehlermeldung
            // instead of being thrown.
            if (ex != null)
            {
                Cfg = new ProgramConfig();
                Fehlermeldung = ex.Message;
                // The inner message is appended tab-separated, as it often carries the actual
                // cause.
                if (ex.InnerException != null)
                    Fehlermeldung = Fehlermeldung + "\t" + ex.InnerException.Message;
            }
        }
        /// <summary>
        /// Falls die Konfiguration geändert wurde, kann mit dieser Funktion das neue Ergebnis gespeichert werden.
        /// Dieser wird ein <see cref="Exception"/> geworfen, falls der Schreibzugriff nicht möglich ist.
        /// </summary>
        public static void Save()
        {
            Exception ex = null;
            Cfg.SaveToFile(datei, out ex);
            if (ex != null)
                throw ex;
        }
        /// <summary>
        /// This static instance runs the constructor on first use of the class, so Cfg and datei
        /// are set before Save.
        /// </summary>
        private static Configuration me = new Configuration();
        ///<summary>
        /// In dieser Property wird eine etwaige Fehlermeldung gespeichert, wenn die 
        /// Datei nicht geladen (Standardwerte zugewiesen).
        ///</summary>
        public static string Fehlermeldung;
        /// <summary>
        /// Target path for Save, set only by the constructor.
        /// </summary>
        private static string datei;
    }
}
