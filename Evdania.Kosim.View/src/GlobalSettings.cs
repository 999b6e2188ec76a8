/*
 * Holds application-wide paths and version data in a lazily created single instance, plus static
 * helpers that copy the installed example files into a versioned folder under the user's
 * documents. Init must run before the instance's paths are used. It reads the assembly version
 * first, because every per-user path it builds afterwards embeds Major.Minor. The example-copy
 * helpers leave copying and unzipping to GlobalHelper and only handle the one-time flag in the
 * user settings, the wait cursor and the dialogs. A private nested class wraps license checks
 * through KosimSimulation and maps their integer results onto the private lpStatus codes.
 */
using System;
using Evdania.Kosim.Data.Inventory;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Evdania.Kosim.View.Properties;

namespace Evdania.Kosim.View
{
    /// <summary>
    /// Enthält allgemeine Einstellungen für die Web-Kosim-Applikation (Singleton).
    /// </summary>
    public class GlobalSettings
    {
        /// <summary>
        /// Lock object for Instance, so that concurrent first calls still create only one instance.
        /// </summary>
        private static object syncRoot = new object();

        private DirectoryInfo diTempPath = null;
        private DirectoryInfo diSampleSource = null;
        private DirectoryInfo diSampleRegenSource = null;
        private DirectoryInfo diSampleTarget = null;
        private DirectoryInfo diSampleRegenTarget = null;

        private FileInfo fiDefault;
        private FileInfo fiHelp;
        private FileInfo fiInfoLizenz;
        private FileInfo fiConfigUser;
        private FileInfo fiConfigCommon;

        private const string filenameConfig = "kosim.config";
        private const string filenameDefault = "kosim.default";
        private const string infoZurLizenzierung = @"Info zur Lizenzierung\readme-lizenzierung.htm";
        private const string filenameHelp = "kosim.chm";

        private System.Version version;

        #region Construction
        //Eine geschützte statische Variable ist deklariert und wird sich für die einzelnen Prozesse unterscheiden,
        // da jeder Prozess sein eigenes AppDomain haben wird.
        private static GlobalSettings instance;

        private GlobalSettings()
        {
        }

        public static GlobalSettings Instance
        {
            get
            {
                lock (syncRoot)
                {
                    if(instance == null)
                    {
                        instance = new GlobalSettings();
                    }
                }
                return instance;
            }
        }
        #endregion

        public void Init(string startupPath, string commonAppDataPath, string userAppDataPath)
        {
            // The TEMP variable is used as it is; if it is unset, the DirectoryInfo constructor
            // throws and Init stops here.
            diTempPath = new DirectoryInfo(Environment.GetEnvironmentVariable("TEMP"));
            AssemblyName assName = GetType().Assembly.GetName();
            // version must be set before CreateSampleDirInfos and CreateKosimFileInfo below,
            // because both format version.Major and version.Minor into their paths.
            version = assName.Version;

            CreateSampleDirInfos(startupPath);

            fiHelp = new FileInfo(startupPath + @"\" + filenameHelp);
            fiInfoLizenz = new FileInfo(startupPath + @"\" + infoZurLizenzierung);
            // The defaults file is taken straight from the startup folder, without the version
            // folder used for the config files.
            fiDefault = CreateKosimFileInfo(System.IO.Path.Combine(startupPath, filenameDefault));
            // Example: userAppDataPath C:\Data\Kosim with version 3.1 gives C:\Data\3.1\kosim.config.
            fiConfigUser = CreateKosimFileInfo(userAppDataPath, filenameConfig);
            fiConfigCommon = CreateKosimFileInfo(commonAppDataPath, filenameConfig);
        }

        /// <summary>
        /// Kopiert Dateien in Beispielverzeichnis wenn Update der Kosim-Version durchgeführt wird
        /// </summary>
        /// <param name="frm">Aufrufende Form</param>
        /// <param name="ignoreSettings">Ignoriert Option "Beispielkopiert"</param>
        public static void CopyExampleFilesOnce(Form frm, bool ignoreSettings)
        {
            // nur beim ersten Programmstart
            if (!ignoreSettings && Settings.Default.Option_BeispielKopiert)
                return;
            else
            {
                // The flag is set and saved before copying, so the copy runs only once even if it
                // fails. ignoreSettings skips the flag check but still sets the flag.
                Settings.Default.Option_BeispielKopiert = true;
                Settings.Default.Save();
            }

            string strSrcDirectory = GetDirectoryInstallExampleFiles();

            // When the installed example folder is missing, nothing is copied and no message is
            // shown.
            if (Directory.Exists(strSrcDirectory))
            {
                frm.Cursor = Cursors.WaitCursor;
                string strDstDirectory = GetDirectoryUserExampleFiles();
                GlobalHelper.CopyDirectoryAndUnzipZipFiles(strSrcDirectory, strDstDirectory);
                frm.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Kopiert alle Dateien in Beispielverzeichnis bei ersterInstallation oder manuell vom Benutzer
        /// </summary>
        /// <param name="frm">Aufrufende Form</param>
        public static void CopyExampleFiles(Form frm)
        {
            string strSrcDirectory = GetDirectoryInstallExampleFiles();

            if (Directory.Exists(strSrcDirectory))
            {
                // Only a Yes answer copies, and same-named files in the target are overwritten.
                if (MessageBox.Show(Resources.DateienUberschreiben, Resources.Frage, MessageBoxButtons.YesNo) ==
                    DialogResult.Yes)
                {
                    frm.Cursor = Cursors.WaitCursor;
                    string strDstDirectory = GetDirectoryUserExampleFiles();
                    GlobalHelper.CopyDirectoryAndUnzipZipFiles(strSrcDirectory, strDstDirectory);
                    frm.Cursor = Cursors.Default;

                    MessageBox.Show(Resources.DateienKopiert);
                }
            }
        }

        #region Internals
        internal static string GetDirectoryInstallExampleFiles()
        {
            // Example folder inside the running application's base directory.
            return String.Format(@"{0}\Beispiel",AppDomain.CurrentDomain.BaseDirectory);
        }

        internal static string GetDirectoryUserExampleFiles()
        {
            System.Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            // Example: version 3.1 gives <Documents>\KOSIM 3.1\Beispiel. Build and revision are
            // ignored, so all builds of one minor version share this folder.
            return Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\KOSIM " + version.Major + "." + version.Minor + @"\Beispiel";
        }

        #endregion

        /// <summary>
        /// Kopiert eine Datei, falls diese noch nicht vorhanden ist. Datei ist als Nutzervorgabe angelegt!
        /// </summary>
        /// <param name="fileToCopy">Die Datei</param>
        /// <returns></returns>
        private static bool CheckAndCopy(FileInfo fileToCopy)
        {
            // Writes the embedded resource "Evdania.Kosim.View.Files." plus the file name only
            // when the file is missing; an existing file is kept. Returns false if the directory
            // or the file cannot be created.
            bool ok = true;
            if(!fileToCopy.Exists)
            {
                if(!fileToCopy.Directory.Exists)
                {
                    try
                    {
                        // An error while creating the directory only sets ok to false, which skips
                        // the resource copy.
                        fileToCopy.Directory.Create();
                    }
                    catch(Exception)
                    {
                        ok = false;
                    }
                }

                if (ok)
                {
                    Assembly ass = Assembly.GetExecutingAssembly();

                    try
                    {
                        // The resource name is the namespace prefix plus the bare file name, so
                        // same-named files in different folders map to the same resource.
                        Stream resourceStream = ass.GetManifestResourceStream("Evdania.Kosim.View.Files." + fileToCopy.Name);
                        FileStream fs = new FileStream(fileToCopy.FullName, FileMode.Create);
                        BinaryWriter bw = new BinaryWriter(fs);
                        BinaryReader br = new BinaryReader(resourceStream);
                        Boolean weiterlesen = false;
                        // Copies one byte at a time until ReadByte raises EndOfStreamException,
                        // which ends the loop. Any other exception leaves through the outer catch
                        // and makes the result false.
                        while (weiterlesen == false)
                        {
                            try
                            {
                                bw.Write(br.ReadByte());
                            }
                            catch(EndOfStreamException)
                            {
                                weiterlesen = true;
                            }
                        }
                        br.Close();
                        bw.Close();
                        fs.Close();
                    }
                    catch(Exception)
                    {
                        ok = false;
                    }
                }
            }
            return ok;
         }

        private FileInfo CreateKosimFileInfo(string directory, string filename)
        {
            // Drops the last path segment and puts a Major.Minor folder in its place. A trailing
            // backslash, as in C:\Data\, only removes that backslash, giving
            // C:\Data\3.1\<filename>. A path without any backslash is kept whole.
            int index = directory.LastIndexOf(@"\");

            string parentPath;

            if (index != -1)
            {
                parentPath = directory.Substring(0, index);
            }
            else
            {
                parentPath = directory;
            }

            return new FileInfo(String.Format(@"{0}\{1}.{2}\{3}", parentPath, version.Major, version.Minor, filename));
        }

        /// <summary>
        /// Wraps the path unchanged; unlike the two-argument overload, it adds no version folder.
        /// </summary>
        private FileInfo CreateKosimFileInfo(string filename)
        {
            return new FileInfo(filename);
        }

        private void CreateSampleDirInfos(string startupDir)
        {
            string strMyDocumentsDir = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

            string strM1Files;
            string strRainFiles;

            // If either lookup throws, both names fall back to "sample" and "rain", so the two
            // folder names always come from the same source.
            try
            {
                strM1Files = MainForm.Rm.GetString("FolderBeispiel");
                strRainFiles = MainForm.Rm.GetString("FolderRegen");
            }
            catch(Exception)
            {
                strM1Files = "sample";
                strRainFiles = "rain";
            }

            // Sources lie under the startup folder and targets under <Documents>\KOSIM
            // Major.Minor. On both sides the rain folder sits inside the sample folder, e.g.
            // <startup>\sample\rain and <Documents>\KOSIM 3.1\sample\rain.
            diSampleSource = new DirectoryInfo(String.Format(@"{0}\{1}", startupDir, strM1Files));
            diSampleTarget = new DirectoryInfo(String.Format(@"{0}\KOSIM {1}.{2}\{3}", 
                strMyDocumentsDir, version.Major, version.Minor, strM1Files));

            diSampleRegenSource = new DirectoryInfo(String.Format(@"{0}\{1}\{2}", startupDir, strM1Files, strRainFiles));
            diSampleRegenTarget = new DirectoryInfo(String.Format(@"{0}\KOSIM {1}.{2}\{3}\{4}",
                strMyDocumentsDir, version.Major, version.Minor, strM1Files, strRainFiles));
        }

        #region Properties
        /// <summary>
        /// Throws a NullReferenceException until Init has set fiDefault.
        /// </summary>
        public string Defaultfile { get { return fiDefault.FullName; } }

        #endregion

        /// <summary>
        /// License checks keyed by module names built from a group string and two numbers; every
        /// result comes from KosimSimulation.
        /// </summary>
        private class Lizensierung
        {
            public static bool CheckModul(string group, int subgroup, int subsubgroup, ref lpStatus errorCode, ref string message)
            {
                string strModul = CreateModulname(group, subgroup, subsubgroup);
                bool lizenziert = false;

                // Validate's integer result is cast to lpStatus without a range check, so codes
                // not listed in the enum still pass through. Only lpLicencePassed counts as
                // licensed, and message is filled only on failure.
                errorCode = (lpStatus)(KosimSimulation.Validate(strModul));
                if (errorCode == lpStatus.lpLicencePassed) lizenziert = true;
                else message = KosimSimulation.GetErrorMessage();

                return lizenziert;
            }

            public static bool CheckModul(string group, int subgroup, int subsubgroup, ref lpStatus errorCode)
            {
                string message = string.Empty;
                // Same check as the overload above; the failure message it produces is discarded.
                return CheckModul(group, subgroup, subsubgroup, ref errorCode, ref message);
            }

            public static bool ModuleLicensed(string group, int subgroup, int subsubgroup)
            {
                // Uses ValidatesYes instead of Validate and treats a result of 0 as licensed.
                if (KosimSimulation.ValidatesYes(CreateModulname(group, subgroup, subsubgroup)) == 0)
                    return true;
                return false;
            }

            public static bool ModuleLicensed(ESprache sprache)
            {
                // GetSprachModulCode runs outside the try below, so an unsupported language throws
                // out of this method.
                var modul = GetSprachModulCode(sprache);
                // Starts as lpInvalidLicence, so an exception from Validate ends in false after
                // the message box.
                lpStatus errorCode = lpStatus.lpInvalidLicence;
                try
                {
                    errorCode = (lpStatus)KosimSimulation.Validate(modul);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.GetType() + " " + ex.Message + " " + ex.InnerException?.Message);
                }

                return errorCode == lpStatus.lpLicencePassed;
            }

            private static string CreateModulname(string group, int subgroup, int subsubgroup)
            {
                // Pads to two digits: group "A" with 1 and 2 gives "A0102". Values of 100 or more
                // are written in full, so they take three digits.
                return string.Format("{0}{1:00}{2:00}", group, subgroup, subsubgroup);
            }

            public static ESprache GetFirstLicencedLang()
            {
                ESprache erg = ESprache.german;
                // Enum.GetValues returns the values sorted by numeric value. The first licensed
                // language wins, and german is returned when none is licensed.
                foreach (ESprache sprache in Enum.GetValues(typeof(ESprache)))
                {
                    if (ModuleLicensed(sprache))
                    {
                        erg = sprache;
                        break;
                    }
                }
                return erg;
            }

            private static string GetSprachModulCode(ESprache sprache)
            {
                // Only german and english have module codes; any other value throws.
                switch (sprache)
                {
                    case ESprache.german:
                        return "R0000";
                    case ESprache.english:
                        return "R0001";
                    default:
                        throw new Exception("Language not supported");
                }
            }
        }

        #region constants
        /// <summary>
        /// Statusmeldungen für das Lizenzmodul
        /// </summary>
        private enum lpStatus 
        {
            /// <summary>
            /// Each name is bound to its numeric code because results are cast directly from the
            /// integer Validate returns. lpLicencePassed is the only value the checks above compare
            /// against.
            /// </summary>
            lpLicencePassed = 0,
            lpLicenceDemoMode = 1,
            lpLicFileNotRegistered = 2,
            lpModuleIsNo = 3,
            lpLicenceExpired = 0x10,					//	  16
            lpDemoLicenceExpired = 0x11,				//	  17
            lpNoRegistryAccess = 0x81,					//	 129
            lpTooManyModuleUser = 0x20,				   	//	  32
            lpUserIsDeactivated = 0x40,				    //	  64
            lpNoLicFileAccess = 0x80,					//	 128
            
            lpModuleNotFound = 0x100,				    //	 256
            lpKeyAlreadyUsed = 0x101,				    //	 257
            lpKeyNotReadable = 0x102,				    //	 258
            lpInvalidLicence = 0x200,					//	 512
            lpInvalidInstCode = 0x400,					//	1024
            lpInvalidLicFile = 0x800,					//	2048
            lpNoItem = 0x1001,						    //	4097
            lpNoUser = 0x1000,						    //	4096
            lpUnsupportedVersion = 0x2000,				//	8192
            lpUnknownLanguage = 0x2001,					//	8193
            lpUnhandledError = 0x4000,					//	16384
            lpLicTampered = 0x3fff,						//	16383
            lpSysdateChanged = 0x3ffe,					//	16382
            lpEntryNotFound = 0x1002,					//	__________4098
            lpInvalidType   = 0x1003,					//	__________4099
            lpModuleExists  = 0x1004,					//	__________4100
            lpInvalidParameter = 0x1005,				//	__________4101
            lpInsufficientLicence = 0x1006,				//	__________4102
            lpUserCancel    = 0x1388,					//	__________5000
            lpWebserviceError = 0x0BB9,					//	__________3001
        }
        #endregion
    }
}
