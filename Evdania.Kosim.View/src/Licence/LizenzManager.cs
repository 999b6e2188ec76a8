/*
 * Loads and checks the program's license file once per process through a lazily created singleton,
 * and exposes the outcome as flags. Init builds a folder under common application data from
 * company, program and major.minor version. It takes the license path from a "liclocation" file
 * there, or else from the default name, copying that file from the startup folder when it is
 * missing. Validate then checks the file name, prepares the file, validates the main module and
 * sets the demo and expiry flags, the customer text and the optional module flags. The license
 * assistant runs either blocking or with an exit callback; both ways, exit code 0 triggers Init
 * and Validate again. ITWHPROGRAMM and, optionally, PROGRAMVERSION must be set before Instance is
 * first read, since Init depends on them.
 */
using System;
using Evdania.Kosim.Data.Inventory;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using Evdania.IO;

namespace Evdania.Kosim.View.Licence
{
    /// <summary>
    /// Behandelt das Laden und Interpretieren der Lizenzdatei.
    /// </summary>
    public sealed class LizenzManager : IDisposable
    {
        /// <summary>
        /// Being private, the constructor makes Instance the only way to get an object.
        /// </summary>
        private LizenzManager() {}
        
        static LizenzManager instance = null;
        static readonly object lockObject = new object();

        public static EvdaniaProgram ITWHPROGRAMM;

        /// <summary>
        /// Getter für die Instanz des Lizenzmanagers.
        /// </summary>
        public static LizenzManager Instance
        {
            get
            {
                // Creation and Init both run inside the lock, so concurrent first callers get one
                // instance and Init runs once.
                lock (lockObject)
                {
                    // Init catches its own exceptions, so an instance is returned even when
                    // loading failed; it then has no license file and is in demo mode.
                    if (instance == null)
                    {
                        instance = new LizenzManager();
                        instance.Init();
                    }
                    return instance;
                }
            }
        }


        /// <summary>
        /// Null means no usable license was loaded; Validate then only sets demo mode.
        /// </summary>
        private LizenzDatei m_LicFile;



        /// <summary>
        /// Ist gesetzt wenn eine Schul-Berechtigung vorliegt.
        /// </summary>
        private bool m_bIsSchullizenz;
        /// <summary>
        /// Ist gesetzt wenn eine Optimierungs-Berechtigung vorliegt.
        /// </summary>
        private bool m_bIsOptimierunglizenz;
        /// <summary>
        /// Ist gesetzt wenn die Demo abgelaufen ist.
        /// </summary>
        private bool m_bIsDemoExpired;	
        
        /// <summary>
        /// Ist gesetzt wenn keine gültiger Lizenz vorliegt und somit nur eine eingeschränkter Zugriff möglich ist.
        /// </summary>
        private bool m_bIsDemo = true; 
        /// <summary>
        /// Zum Debuggen können wir hier auf true setzen - IsDemo bleibt dann immer false
        /// </summary>
        private bool m_bIsDebug = false;     // True für developer
        /// <summary>
        /// Name des Lizenzassistenten.
        /// </summary>
        private const string m_strLizenzAssiName = "FenbeFen.exe";
        /// <summary>
        /// Name der Datei die das lizenzfile vermerkt.
        /// </summary>
        private string m_strLicLocFileName = "liclocation";
        /// <summary>
        /// Name der Datei die der Lizenzmanager einliest.
        /// </summary>
        private string m_strLicFileName;
        /// <summary>
        /// Pfad der Datei die der Lizenzmanager einliest.
        /// </summary>
        private string m_strLicFile = String.Empty;
        /// <summary>
        /// Name der Firma des Programmes
        /// </summary>
        private string m_strFirma;
        /// <summary>
        /// Name des Programmes
        /// </summary>
        private string m_strProgram;

        /// <summary>
        /// Version des Programmes
        /// </summary>
        private static System.Version m_version = null;
        /// <summary>
        /// This version decides the major.minor folder used by GetFullPath. If it is set before the
        /// first Instance access, Init keeps it instead of reading the assembly version.
        /// </summary>
        public static System.Version PROGRAMVERSION { get { return m_version; } set { m_version = value; } }

         /// <summary>
        /// Gibt den Dateinamen der Defuallt-Lizenzdatei aus
        /// </summary>
        public static string DemoLicFileName(Evdania.Kosim.View.Licence.EvdaniaProgram ITWHPROGRAMM)
        {
            // Validate compares the actual license file name with this name, ignoring case. Only
            // Kosim is mapped; any other value throws NotSupportedException.
            switch(ITWHPROGRAMM)
            {
                case EvdaniaProgram.Kosim:
                { 
                    return LizenzDateiKo.LicFile;
                }
            }
            throw new NotSupportedException();
        }

        ///<summary>
        ///Aktuell verfügbare Modul für die Rechnerlizenzkopplung
        ///Siehe Lizenzspezifikation.docx
        ///</summary>
        public const string RECHNERLIZENZMODUL = "G1000";


        public string Kunde
        {
            get { return m_strKunde; }
        }
        /// <summary>
        /// Getter für m_bIsDemo.
        /// </summary>
        public bool IsDemo
        {
            get
            {
                // While m_bIsDebug is set, IsDemo reports false whatever validation decided.
                if (m_bIsDebug) return false;
                else return m_bIsDemo;
            }
            private set { m_bIsDemo = value; }
        }


        /// <summary>
        /// Getter für das Flag m_bIsDemoExpired
        /// </summary>
        public bool IsDemoExpired
        {
            get { return m_bIsDemoExpired; }
        }



        /// <summary>
        /// Initialisiert Instanz mit Hilfe des "liclocation" im AppDir
        /// </summary>
        private void Init()
        {
            try
            {
                string filename = System.AppDomain.CurrentDomain.FriendlyName.ToLower();
                filename = filename.Substring(0, filename.Length - 4);

                // Konstanten setzen
                switch (ITWHPROGRAMM)
                {
                    case EvdaniaProgram.Kosim:
                        {
                            m_strProgram = LizenzDateiKo.ProgramName;
                            m_strLicFileName = LizenzDateiKo.LicFile;
                            break;
                        }
                }
                // The assembly version is only a fallback for when PROGRAMVERSION was not set
                // beforehand.
                if (m_version == null)
                {
                    m_version = Assembly.GetAssembly(typeof(LizenzManager)).GetName().Version;
                }
 
                // If several company attributes were present, the last one would win. An empty
                // company name throws, because it is part of the license folder path, and the
                // catch below then falls back to demo mode.
                foreach (object att in Assembly.GetAssembly(typeof(LizenzManager)).GetCustomAttributes(true))
                {
                    if (att is AssemblyCompanyAttribute)
                    {
                        m_strFirma = (att as AssemblyCompanyAttribute).Company;
                    }
                }
                if (String.IsNullOrEmpty(m_strFirma)) throw new Exception("Der Firmenname konnte nicht ermittelt werden.");

                // The first line of the "liclocation" file holds the full path of the license file
                // to use.
                string strLicLoc = GetFullPath(m_strLicLocFileName);
                if (File.Exists(strLicLoc))
                {
                    m_strLicFile = GetLicFileFromLicLocFile(strLicLoc);
                }
                else
                {
                    // wir gucken mal ins Programmdir
                    m_strLicFile = GetFullPath(m_strLicFileName);
                    // With no location file and no license in the program data folder, the default
                    // file is copied there from the startup folder; if it is missing there too,
                    // FileNotFoundException leads to demo mode.
                    if (!File.Exists(m_strLicFile))
                    {
                        CopyLicFileFromAppDir();
                    }
                }
                switch (ITWHPROGRAMM)
                {
                    case EvdaniaProgram.Kosim:
                        {
                            m_LicFile = new LizenzDateiKo(m_strLicFile);
                            break;
                        }
                }
                // An empty license file is handed to the assistant to restore or replace. If that
                // fails, Init returns without calling m_LicFile.Init, but m_LicFile stays set.
                if (m_LicFile.HasZeroSize())
                {
                    if (!LizenzAssistent.RestoreLizenzOrGetNew(m_LicFile)) return;
                }
                
                m_LicFile.Init();
            }
            catch (Exception e)
            {
                // Every failure in Init is logged and shown, any error from the message box is
                // swallowed, and the manager ends with no license file in demo mode, so Init
                // itself never throws.
                Logger.Log.Message(e);
                
                try
                {
                    MessageBox.Show(String.Format(Properties.Resources.NeuInstallationErforderlich, e.Message,string.Empty,MessageBoxButtons.OK,MessageBoxIcon.Error));
                }
                catch (Exception) { }
                m_LicFile = null;
                m_bIsDemo = true;
            }
        }

        /// <summary>
        /// Maps the language to its module code and asks the license file whether that module
        /// passes. An unsupported language or a missing license file throws inside the try and
        /// yields false.
        /// </summary>
        public bool IsLangAllowed(ESprache sprache)
        {
            try
            {
                string code = GetSprachModulCode(sprache);
                if (m_LicFile.Validate(code) == ELicProtRetVals.lpLicencePassed)
                {
                    return true;
                }

                else return false;

            }
            catch (Exception e)
            {
                Logger.Log.Message(e);

            }
            return false;

        }

        /// <summary>
        /// Languages are tried in enum value order and the first licensed one is returned; when
        /// none is licensed, German is the default.
        /// </summary>
        public ESprache GetFirstLicencedLang()
        {
            Array Values = Enum.GetValues(typeof(ESprache));

            foreach (ESprache regEM in Values.Cast<ESprache>())
            {

                if (IsLangAllowed(regEM))
                {
                    return regEM;
                    
                }

            }
            return ESprache.german;
        }

        /// <summary>
        /// Only German and English have module codes; any other value throws, which IsLangAllowed
        /// turns into false.
        /// </summary>
        private string GetSprachModulCode(ESprache sprache)
        {
            switch (sprache)
            {
                case ESprache.german:
                    {
                        return "R0000";
                    }
                case ESprache.english:
                    {
                        return "R0001";
                    }
                default:
                    {
                        throw new System.Exception("Language not supported");
                    }
            }
        }




        /// <summary>
        /// Getter für m_bIsSchullizenz
        /// </summary>
        public bool IsSchullizenz
        {
            get { return m_bIsSchullizenz; }
        }


        /// <summary>
        /// Getter für das Flag m_bIsOptimierunglizenz
        /// </summary>
        public bool IsOptimierunglizenz
        {
            get { return m_bIsOptimierunglizenz; }
        }

        private string m_strKunde;

        /// <summary>
        /// Kopiert die Lizenzdatei in das Programmenverzeichnis
        /// </summary>
        private void CopyLicFileFromAppDir()
        {
            // The source is the default license file in the startup folder; the target is
            // m_strLicFile, which Init has just set.
            string strFile = Path.Combine(HelperClassGeneral.StartupPath, m_strLicFileName);

            if (!File.Exists(strFile))
            {
                throw new FileNotFoundException(
                    String.Format("File {0} doesn't exist.", strFile));
            }
            // CreateDirectory does nothing when the folder already exists. File.Copy is called
            // with overwrite false, so an existing target file would make it throw.
            Directory.CreateDirectory(GetFullPath(String.Empty));
            File.Copy(strFile, m_strLicFile, false);
        }

        /// <summary>
        /// Only the first line counts. An empty file yields null, which then becomes the license
        /// path.
        /// </summary>
        private string GetLicFileFromLicLocFile(string strFile)
        {
            using (TextReader txtReader = new StreamReader(strFile))
            {
                return txtReader.ReadLine();
            }
        }

        private string GetFullPath(string strFile)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\" +
                   m_strFirma + "\\" + m_strProgram + "\\" + m_version.Major.ToString() + "." + m_version.Minor.ToString();
            if (strFile == String.Empty) return path;
            return Path.Combine(path, strFile);
        }


        /// <summary>
        /// Wird verwendet um bei manipulatoionen die Lizenz zu entwerten.
        /// </summary>
        public void ReValidateLicence()
        {
            // Validates again without asking about the assistant, still showing messages and
            // validating.
            Validate(null, false,true,true);
        }

        public void ValidateLicence(bool bShowLicAssiQuestion, bool bShowMessageBox = true, bool bValidateLZ = true)
        {
            Validate(null, bShowLicAssiQuestion, bShowMessageBox, bValidateLZ);
        }

        /// <summary>
        /// Asks the assistant question in demo mode. A given evtExit makes the assistant run
        /// without blocking and report back through that handler.
        /// </summary>
        public void ValidateLicence(EventHandler evtExit = null)
        {
            Validate(evtExit, true);
        }

        /// <summary>
        /// Validation runs in a fixed order: license present, file name, PrepareLicence, main
        /// module, then customer text and module flags. Each early return leaves m_strKunde and the
        /// module flags at their previous values.
        /// </summary>
        private void Validate(EventHandler evtExit, bool bShowLicAssiQuestion, bool bShowMessageBox = true, bool bValidateLZ = true)
        {
            if (m_LicFile == null)
            {
                m_bIsDemo = true;
                return;
            }

            string name = Path.GetFileName(m_strLicFile);
            if (String.Compare(name, DemoLicFileName(ITWHPROGRAMM), true) != 0)
            {
                if (bShowMessageBox)
                {
                   LizenzAssistent.ShowLizenzUngueltigFalscherName(DemoLicFileName(ITWHPROGRAMM), name, m_strProgram);
                   
                }
                else
                {
                    Logger.Log.Message(String.Format(Properties.Resources.NameLizenzdateiUngueltigLang,name,m_strProgram));
                }

                m_bIsDemo = true;
                return;
            }
            // Both settings are made on the license file before PrepareLicence reads it.
            m_LicFile.SetCheckSysdateChanged(true);
            m_LicFile.SetOpenShareMode(1);

            // Datei einlesen
            ELicProtRetVals eValAnswer = m_LicFile.PrepareLicence();
            // Only lpLicencePassed lets reading go on. An invalid installation code gets a
            // dedicated dialog, while other errors only get the plain message.
            if (eValAnswer != ELicProtRetVals.lpLicencePassed)
            {
                string msg = String.Format(Evdania.Kosim.View.Properties.Resources.LizenzProbleme, m_LicFile.GetErrorMessage(eValAnswer));

                Logger.Log.Message(msg);
                if (bShowMessageBox)
                {
                    // neuinstallation fordern 
                    if (eValAnswer == ELicProtRetVals.lpInvalidInstCode)
                    {
                       LizenzAssistent.ShowHwCodeUngueltig(m_LicFile);
                    }
                    else
                    {
                        MessageBox.Show(msg, Evdania.Kosim.View.Properties.Resources.LizenzManager, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                m_bIsDemo = true;
                return;
            }

           

            //Datei validieren
            eValAnswer = m_LicFile.Validate("D1000");
            switch (eValAnswer)
            {
                // Lizenz ok
                case ELicProtRetVals.lpLicencePassed:
                    {
                        // A warning appears only for 0 to 14 remaining days: 14 warns, while 15
                        // and -1 do not.
                        int remainingDays = m_LicFile.RemainingDays("D1000");
                        m_bIsDemo = false;
                        if (bShowMessageBox)
                        {

                            if (remainingDays > (-1) && remainingDays < 15)
                            {
                                LizenzAssistent.ShowLicenceExpiresSoon(m_LicFile, remainingDays);
                            }
                        }
                        break;
                    }
                case ELicProtRetVals.lpLicenceDemoMode:
                    {
                        // If the user agrees, the method returns at once, without touching the
                        // demo flag, the customer text or the module flags. An assistant exit with
                        // code 0 then runs Init and Validate again; the blocking overload does
                        // this before returning.
                        if (bShowLicAssiQuestion && MessageBox.Show(Evdania.Kosim.View.Properties.Resources.DemoFrageStartenLizenzassistent, Evdania.Kosim.View.Properties.Resources.Lizenzstatus, MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            if (evtExit == null)
                                StartAssistent();
                            else
                                StartAssistent(evtExit);
                            return;
                        }
                        else
                        {
                            m_bIsDemo = true;
                        }
                        break;
                    }
                // With no free license, a network license shows who uses it, while a local one is
                // offered for freeing. Either way this call ends in demo mode.
                case ELicProtRetVals.lpTooManyModuleUser:
                    {
                        Logger.Log.Message(Properties.Resources.KeinFreienLizenzen);
                        if (bShowMessageBox)
                        {
                            if (m_LicFile.IsNetzLizenz())
                            {
                                LizenzAssistent.ShowUsedNetLic(m_LicFile);
                            }
                            else
                            {
                                Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult check = LizenzAssistent.FreeLocalLizenz(m_LicFile);

                                if (check == Microsoft.WindowsAPICodePack.Dialogs.TaskDialogResult.Cancel)
                                {
                                    MessageBox.Show(Properties.Resources.KeinFreienLizenzen, Properties.Resources.Lizenzstatus, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                                }
                            }
                        }
                        m_bIsDemo = true;
                        break;
                    }
                // Tampered, invalid, expired and inaccessible files also set IsDemoExpired; the
                // demo-mode result and unknown results set only IsDemo.
                case ELicProtRetVals.lpLicTampered:
                    {
                        Logger.Log.Message(Properties.Resources.LizenzManipuliert);
                        if (bShowMessageBox)
                        {
                            MessageBox.Show(Properties.Resources.LizenzManipuliert, Evdania.Kosim.View.Properties.Resources.Lizenzstatus, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        m_bIsDemo = true;
                        m_bIsDemoExpired = true;
                        break;
                    }
                case ELicProtRetVals.lpInvalidLicFile:
                    {
                        Logger.Log.Message(Properties.Resources.LizenzUngueltig);
                        if (bShowMessageBox)
                        {
                           LizenzAssistent.ShowHwCodeUngueltig(m_LicFile);
                            
                        }
                        m_bIsDemo = true;
                        m_bIsDemoExpired = true;
                        break;
                    }
                case ELicProtRetVals.lpLicenceExpired:
                    {
                        
                        Logger.Log.Message(Properties.Resources.LizenzAbgelaufen);
                        if (bShowMessageBox)
                        {
                            MessageBox.Show(Properties.Resources.LizenzAbgelaufen, Properties.Resources.Lizenzstatus, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        m_bIsDemo = true;
                        m_bIsDemoExpired = true;
                        break;
                    }
                case ELicProtRetVals.lpNoLicFileAccess:
                    {
                        Logger.Log.Message(Properties.Resources.FehlendeDateiBerechtigungen);
                        if (bShowMessageBox)
                        {
                            LizenzAssistent.FehlendeDateiBerechtigungen(m_LicFile);
                        }
                        m_bIsDemo = true;
                        m_bIsDemoExpired = true;
                        break;
                    }
                default:
                    {
                        Logger.Log.Message("Unknown RetVal " + eValAnswer.ToString() + " switching to DEMO");
                        Logger.Log.Message(m_LicFile.GetErrorMessage(eValAnswer));
                        m_bIsDemo = true;
                        break;
                    }
            }
            // The customer text and module flags are refreshed after every result of the switch,
            // demo results included.
            m_strKunde = m_LicFile.GetVal("I9001", "TLI") + " - " + m_LicFile.GetCustomer();
            ValidateSchullizenz();
            ValidateOptimierunglizenz();
        }

        /// Validiert (falls vorhanden) die M0300: Schullizenz
        /// </summary>
        private void ValidateSchullizenz()
        {
            try
            {
                // An exception is only logged, and the flag keeps its previous value.
                var returnVal = m_LicFile.Validate("M0300");
                m_bIsSchullizenz = (returnVal == ELicProtRetVals.lpLicencePassed);
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
            }
        }

        /// Validiert (falls vorhanden) die M0101: Optimierungsmodul
        private void ValidateOptimierunglizenz()
        {
            try
            {
                var returnVal = m_LicFile.Validate("M0101");
                m_bIsOptimierunglizenz = (returnVal == ELicProtRetVals.lpLicencePassed);
            }
            catch (Exception e)
            {
                Logger.Log.Message(e);
            }
        }

        /// <summary>
        /// Startet den Lizenzassistenten.
        /// </summary>
        private bool StartAssistentPre(string[] args = null)
        {
            try
            {
                // Builds the assistant process in the shared process field without starting it;
                // both StartAssistent overloads and Process_Exited later use that field.
                string licAssiPathFile = m_LicFile.GetLizenzAssiPath(m_strLizenzAssiName);
                
                Logger.Log.Message(licAssiPathFile);
                process = new Process();
                process.StartInfo.UseShellExecute = false;
                process.StartInfo.FileName = licAssiPathFile;
                string workingDirectory = Path.GetDirectoryName(Assembly.GetAssembly(typeof(LizenzManager)).Location);
                // The working directory is the folder of this assembly, except for LizenzDateiKo
                // files, where it is the assistant's own folder.
                if (m_LicFile is LizenzDateiKo)
                {
                    workingDirectory = Path.GetDirectoryName(licAssiPathFile);
                }
                process.StartInfo.WorkingDirectory = workingDirectory;

                // The arguments are the license PKey, the quoted assistant config file and the
                // current language, followed by each extra argument separated by a space and
                // unquoted.
                process.StartInfo.Arguments = String.Format("{0} \"{1}\" {2}", m_LicFile.PKey, 
                                                                               m_LicFile.LizenzAssiConfigFile,
                                                                               HelperClassGeneral.CurrentLanguage);
                if (args != null)
                {
                    foreach (string arg in args)
                    {
                        process.StartInfo.Arguments += " " + arg;
                    }
                }

            }
            catch (System.Exception e)
            {
                // Errors are shown here and false is returned, so the callers do not start a
                // half-prepared process.
                MessageBox.Show(e.Message, String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        

        /// <summary>
        /// Startet den Lizenzassistenten.
        /// </summary>
        public bool StartAssistent(string [] args = null)
        {
            try
            {
                if (!StartAssistentPre(args))
                {
                    return false;
                }

                process.Start();

                // Blocks the calling thread until the assistant ends.
                process.WaitForExit();

                // Wir müssen prüfen ob sich was geändert hat.
                if (process.ExitCode == 0)
                {
                    Logger.Log.Message("Reinit Licence");
                    // The current license is released before Init reads the files again. Validate
                    // then runs without the assistant question, so it cannot start another
                    // assistant.
                    m_LicFile.QuitLicence(false);
                    Init();
                    Validate(null, false);
                }
                return (process.ExitCode == 0);

            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        /// <summary>
        /// Holds the callback for Process_Exited; each non-blocking start overwrites it.
        /// </summary>
        EventHandler evtExit;

       


        Process process;
        /// <summary>
        /// Starts the assistant without waiting and reports its exit through evtExit. If
        /// preparation fails, the callback gets Ok = false right away.
        /// </summary>
        public void StartAssistent(EventHandler evtExit)
        {
            try
            {
                if (!StartAssistentPre())
                {
                    LizenzManagerExitEventArgs e2 = new LizenzManagerExitEventArgs() { Ok = false };
                    evtExit(this, e2);

                    return;
                }

                // EnableRaisingEvents must be true, or Exited never fires.
                process.EnableRaisingEvents = true;
                process.Exited += new EventHandler(Process_Exited);
                this.evtExit = evtExit;

                process.Start();
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// No SynchronizingObject is set, so this runs on a thread-pool thread, including Init,
        /// Validate and the callback. Ok and ExitCode tell the callback how the assistant ended.
        /// </summary>
        void Process_Exited(object sender, EventArgs e)
        {
            if (process.ExitCode == 0)
            {
                Logger.Log.Message("Reinit Licence");
                m_LicFile.QuitLicence(false);
                Init();
                Validate(null, false);
            }
            LizenzManagerExitEventArgs e2 = new LizenzManagerExitEventArgs();

            e2.Ok = (process.ExitCode == 0);
            e2.ExitCode = process.ExitCode;
            evtExit(this, e2);

        }

        /// <summary>
        /// Zeigt den Lizenz-Viewer-Berechtigungsstring
        /// </summary>
        public void ShowLizenzViewer()
        {
            if (m_LicFile != null)
            {
                m_LicFile.ShowLicViewer();
            }
        }

        /// <summary>
        /// Determinator. Entwertet ggf. eine lokale Lizenz.
        /// </summary>
        public bool QuitLicence()
        {
            // A non-demo license is quit with true and a demo one with false. Exceptions are
            // swallowed; true means the call reached the license file.
            try
            {
                if (m_LicFile != null)
                {
                    m_LicFile.QuitLicence(!m_bIsDemo);
                    return true;
                }
            }
            catch
            { }
            return false;
        }

        /// <summary>
        /// Destructor - versucht ggf. eine Lizenz zu entwerten.
        /// </summary>
        ~LizenzManager()
        {
            // The finalizer releases the license if Dispose has not already done so.
            QuitLicence();
        }

        /// <summary>
        /// Dispose quits with false and clears the field, so a later QuitLicence from the finalizer
        /// finds no file and returns false.
        /// </summary>
        public void Dispose()
        {
            if (m_LicFile != null)
            {
                m_LicFile.QuitLicence(false);
                m_LicFile = null;
            }
        }
    }
}
