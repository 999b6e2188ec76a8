/*
 * The class wraps a licence file path, and most operations forward to static functions of
 * KosimSimulation. Later calls pass only module names, so the loaded licence is held there; the
 * object itself keeps just the path and an open/share mode. The expected order is: Init checks
 * that the file exists, PrepareLicence hands the path over, and then Validate, RemainingDays,
 * GetVal and the other queries work on what was loaded. LizenzDateiKo supplies the program name
 * and the assistant's configuration path. LizenzManagerExitEventArgs carries an ok flag and an
 * exit code.
 */
using System;
using System.IO;

namespace Evdania.Kosim.View.Licence
{
    /// <summary>
    /// Eine Lizenzdatei, geprüft über die Lizenzfunktionen der kosimptc.dll (KosimSimulation).
    /// </summary>
    public abstract class LizenzDatei
    {
        /// <summary>
        /// Stays 0 until SetOpenShareMode is called; only PKey reads it.
        /// </summary>
        private int m_iOpenShareMode;

        protected LizenzDatei(string strDatei)
        {
            Datei = strDatei;
        }

        /// <summary>Pfad und Name der Lizenzdatei.</summary>
        public string Datei { get; private set; }

        /// <summary>Sicherung der Lizenzdatei.</summary>
        public string BackupDatei { get { return Datei + ".bak"; } }

        /// <summary>Verzeichnis der Lizenzdatei.</summary>
        public string Pfad { get { return Path.GetDirectoryName(Datei); } }

        /// <summary>Konfigurationsdatei des Lizenzassistenten.</summary>
        public abstract string LizenzAssiConfigFile { get; }

        public abstract string GetProgramName();

        /// <summary>Produktschlüssel, an den Lizenzassistenten übergeben.</summary>
        public string PKey { get { return KosimSimulation.PSK(m_iOpenShareMode); } }

        /// <summary>
        /// FileInfo.Length throws when the file is missing, so this belongs after Init has passed.
        /// </summary>
        public bool HasZeroSize()
        {
            return new FileInfo(Datei).Length == 0;
        }

        /// <summary>
        /// The base check only tests that the file exists and throws FileNotFoundException carrying
        /// the path. Overrides can add checks.
        /// </summary>
        public virtual void Init()
        {
            if (!File.Exists(Datei)) throw new FileNotFoundException(String.Format("File {0} doesn't exist.", Datei), Datei);
        }

        /// <summary>
        /// A path starting with two backslashes or two forward slashes counts as a network path. A
        /// mapped drive letter does not.
        /// </summary>
        public bool HasNetzPfad()
        {
            return Datei.StartsWith(@"\\") || Datei.StartsWith("//");
        }

        public bool IsNetzLizenz()
        {
            return HasNetzPfad();
        }

        /// <summary>
        /// The flag is passed on as 1 or 0.
        /// </summary>
        public void SetCheckSysdateChanged(bool check)
        {
            KosimSimulation.SetCheckSysdateChanged(check ? 1 : 0);
        }

        public void SetOpenShareMode(int mode)
        {
            m_iOpenShareMode = mode;
        }

        /// <summary>Setzt die Datei in der kosimptc.dll und liest sie ein.</summary>
        public ELicProtRetVals PrepareLicence()
        {
            // The integer return code is cast to ELicProtRetVals. This must run before Validate
            // and the other queries that work on the loaded file.
            return (ELicProtRetVals)KosimSimulation.SetLicFile(Datei);
        }

        public ELicProtRetVals Validate(string module)
        {
            return (ELicProtRetVals)KosimSimulation.Validate(module);
        }

        public int RemainingDays(string module)
        {
            return KosimSimulation.RemainingDays(module);
        }

        public string GetVal(string module, string tag)
        {
            // Module and tag are joined with no separator, so module "A" and tag "B" query "AB".
            return KosimSimulation.GetTagValue(module + tag);
        }

        public string GetCustomer()
        {
            return KosimSimulation.GetCustomer();
        }

        public string GetErrorMessage(ELicProtRetVals val)
        {
            // The result combines the enum name with the message text the licence functions
            // report, for example "lpX: text".
            return val.ToString() + ": " + KosimSimulation.GetErrorMessage();
        }

        public string GetEntriesOfModule(string module, bool bWerte, string separator)
        {
            // Tab separators in the returned list are replaced by the given separator.
            return KosimSimulation.GetEntriesOfModule(module).Replace("\t", separator);
        }

        /// <summary>Hebt alle Einträge eines Moduls auf; leer bei Erfolg, sonst die Fehlermeldung.</summary>
        public string RemoveAllentries(string module)
        {
            ELicProtRetVals ret = (ELicProtRetVals)KosimSimulation.RemoveDeactivated(module);
            // lpLicencePassed is treated as success and gives an empty string. Any other code
            // gives the formatted message.
            return ret == ELicProtRetVals.lpLicencePassed ? String.Empty : GetErrorMessage(ret);
        }

        public void ShowLicViewer()
        {
            KosimSimulation.ShowLicViewer();
        }

        public string GetLizenzAssiPath(string name)
        {
            // The name is resolved against the program's startup directory.
            return Path.Combine(HelperClassGeneral.StartupPath, name);
        }

        /// <summary>Gibt die belegte Lizenz frei (bFreigeben) und beendet die Prüfung.</summary>
        public void QuitLicence(bool bFreigeben)
        {
            // With false nothing happens. With true, the entry for the current Windows user name
            // is deactivated in the RECHNERLIZENZMODUL module.
            if (bFreigeben) KosimSimulation.DeactivateEntry(LizenzManager.RECHNERLIZENZMODUL, Environment.UserName);
        }
    }

    /// <summary>
    /// Die Lizenzdatei von KOSIM.
    /// </summary>
    public class LizenzDateiKo : LizenzDatei
    {
        public const string LicFile = "kosim.lic";
        public const string ProgramName = "KOSIM";

        public LizenzDateiKo(string strDatei) : base(strDatei) { }

        public override string LizenzAssiConfigFile
        {
            // The configuration file sits in the startup directory, next to the program.
            get { return Path.Combine(HelperClassGeneral.StartupPath, "fenbefen.config"); }
        }

        public override string GetProgramName()
        {
            return ProgramName;
        }
    }

    public class LizenzManagerExitEventArgs : EventArgs
    {
        public bool Ok { get; set; }
        public int ExitCode { get; set; }
    }
}
