/*
 * Opens a compiled help file or an online help page in the chosen language. Init must run first:
 * it creates the hidden owner form and sets the version string and file-name pattern that the
 * other methods read. Each Show method builds the file name from SPRACHE and calls Help.ShowHelp
 * with a different navigator. After each call, TryIncreaseHelpWindowSize posts MoveHelpWindow to
 * the owner form's thread, and MoveHelpWindow searches every thread of the process for the help
 * viewer window and resizes it. StartBrowser instead fills the online URL pattern and hands it to
 * the shell.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;

using Evdania.Kosim.Data.Inventory;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Reflection;

namespace Evdania.Kosim.Misc
{
    /// <summary>
    /// Diese Klasse wird im Namespace Evdania.Kosim.Misc zur Verfügung gestellt.
    /// Sie ermöglicht des Anzeigen von von der Hilfe, anzwiegend die KOSIM-Hilfe, aber auch
    /// allgemein andere Hilfen
    /// </summary>
    public class KosimHelp
    {
        #region VVVVVV  Dll import  VVVVVV

        /// <summary>
        /// Calls the callback once for each top-level window of the given thread, stopping early as
        /// soon as the callback returns false.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool EnumThreadWindows(int tid, EnumThreadWndProc callback, IntPtr lp);

        /// <summary>
        /// Copies the window's class name into buffer, writing at most buflen characters.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern int GetClassName(IntPtr hWnd, System.Text.StringBuilder buffer, int buflen);

        [DllImport("user32.dll")]
        private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int w, int h, bool repaint);

        #endregion

        #region VVVVVV  Member  VVVVVV

        private static Control ctl = null;
        /// <summary>
        /// Return true to keep enumerating and false to stop at the current window.
        /// </summary>
        private delegate bool EnumThreadWndProc(IntPtr hWnd, IntPtr lp);

        /// <summary>
        /// helpIDText
        /// </summary>
        private static string helpIDText;
        /// <summary>
        /// text
        /// </summary>
        private static string text;
        /// <summary>
        /// exceptionMessage
        /// </summary>
        private static string exceptionMessage;
        /// <summary>
        /// helpfile
        /// </summary>
        private static string helpfile;
        /// <summary>
        /// STRVERSION
        /// </summary>
        private static string STRVERSION;
        /// <summary>
        /// Defaults to German, so the help file without a language suffix is used until SPRACHE is
        /// changed.
        /// </summary>
        private static ESprache m_Sprache = ESprache.german;

        /// <summary>
        /// offline/online
        /// </summary>
        public static HelpType HELPTYPE = HelpType.offline;
        /// <summary>
        /// HELPURL
        /// </summary>
        private static string HELPURL = "https://help.docserver.example/Help/KOSIM/{0}/{1}/index.html?rhmapno={2}";
        /// <summary>
        /// HELPURLINDEX
        /// </summary>
        private static string HELPURLINDEX = "https://help.docserver.example/Help/KOSIM/{0}/{1}/index.html";
        #endregion VVVVVV  Member  VVVVVV

        #region VVVVVV  Properties  VVVVVV
        /// <summary>
        /// Property für die Einstellung der verwendeten Sprache
        /// </summary>
        public static ESprache SPRACHE
        {
            get { return m_Sprache; }
            set { m_Sprache = value; }
        }

        #endregion VVVVVV  Properties  VVVVVV

        #region VVVVVV  Methoden  VVVVVV

        /// <summary>
        /// Konstruktor
        /// </summary>
        public KosimHelp()
        {
        }

        /// <summary>
        /// Initialisierungsmethode
        /// </summary>
        /// <param name="ctl"></param>
        public static void Init(ref Control ctl)
        {
            // KosimHelp.ctl names the static field, which the parameter of the same name would
            // otherwise hide. The hidden form is created only on the first call, so later calls
            // keep the same owner.
            if (KosimHelp.ctl == null)
            {
                KosimHelp.ctl = new Form();
                KosimHelp.ctl.Visible = false;
            }

            // The version comes from the assembly that contains this code. The major and minor
            // numbers are joined without a separator, so version 5.2 gives "52".
            Version curAssembly = Assembly.GetExecutingAssembly().GetName().Version;
            STRVERSION = String.Format("{0}{1}", curAssembly.Major, curAssembly.Minor);
            // The {0} placeholder receives the language suffix each time a help method runs.
            helpfile = "Kosim{0}.chm";
        }



        /// <summary>
        /// Methode zur Erzeugung des Hilfe-Index
        /// </summary>
        /// <param name="id">Hilfe-ID</param>
        public static void ShowIndex(int id)
        {
            try
            {
                // German gives "Kosim.chm"; any other language gives "Kosim.en.chm". Here the id
                // is passed as the parameter of the index navigator.
                Help.ShowHelp(ctl, String.Format(helpfile, SPRACHE == ESprache.german ? String.Empty : ".en"), HelpNavigator.Index, id);
                TryIncreaseHelpWindowSize();
            }
            catch (Exception ex)
            {
                // The message is kept in exceptionMessage and the exception is not rethrown, so a
                // missing or unreadable help file never reaches the caller.
                exceptionMessage = ex.Message;
            }
        }

        /// <summary>
        /// Methode zum Starten des Browsers
        /// </summary>
        /// <param name="seite">Pfad und Dateiname der Seite/URL</param>
        public static void StartBrowser(string seite)
        {
            Process.Start(seite);
        }

        /// <summary>
        /// Methode zum Starten des Browsers
        /// </summary>
        /// <param name="id">Kontextsensitive ID</param>
        public static void StartBrowser(KosimHelpID id)
        {
            // Only German maps to "de"; every other language value falls back to "en".
            String language = SPRACHE == ESprache.german ? "de" : "en";
            // The placeholders receive the version, the language code and the numeric id, in that
            // order. For example, version 5.2, English and id 17 fill them with "52", "en" and
            // "17".
            Process.Start(String.Format(HELPURL, STRVERSION, language, ((int)id).ToString()));
        }
        /// <summary>
        /// Methode zum Anzeigen des Inhaltsverzeichnisse
        /// </summary>
        public static void ShowHelpTableOfContents()
        {
            try
            {
                Help.ShowHelp(ctl, String.Format(helpfile, SPRACHE == ESprache.german ? String.Empty : ".en"), HelpNavigator.TableOfContents, "");
                TryIncreaseHelpWindowSize();
            }
            catch (Exception ex)
            {
                exceptionMessage = ex.Message;
            }
        }

        private static Form secretHelpParentWindow;

        /// <summary>
        /// workaround for WinMessageFilter
        /// </summary>
        public static Form SecretHelpParentWindow
        {
            get
            {
                // The form is created on first access, and later accesses return that same
                // instance.
                if (secretHelpParentWindow == null)
                {
                    secretHelpParentWindow = new Form();
                } 
                return secretHelpParentWindow;
            }
        }

        private static void TryIncreaseHelpWindowSize()
        {
            try
            {
                // BeginInvoke queues the resize on the owner form's thread instead of running it
                // inside ShowHelp. Any exception is swallowed so that a failed resize cannot
                // affect the help display.
                ctl.BeginInvoke(new MethodInvoker(() =>
                {
                    // This places the viewer at the screen's top-left corner with a size of 1100
                    // by 850 pixels.
                    MoveHelpWindow(new Rectangle(0, 0, 1100, 850));
                }));
            }
            catch { }
        }

        /// <summary>
        /// move help window
        /// </summary>
        /// <param name="rc"></param>
        public static void MoveHelpWindow(Rectangle rc)
        {
            // rc is captured by the anonymous method, so every window that matches receives the
            // same bounds.
            EnumThreadWndProc callback = delegate(IntPtr hWnd, IntPtr lp)
            {
                StringBuilder sb = new StringBuilder(260);
                GetClassName(hWnd, sb, sb.Capacity);
                // Windows with any other class name are skipped, and enumeration continues on the
                // same thread.
                if (sb.ToString() != "HH Parent")
                    return true;
                // The last argument, false, skips the immediate repaint. Returning false
                // afterwards ends the enumeration for this thread once its first viewer window is
                // moved.
                MoveWindow(hWnd, rc.Left, rc.Top, rc.Width, rc.Height, false);
                return false;
            };

            // The owning thread of the viewer window is not known, so each thread of the process
            // is searched; each thread can contribute at most one moved window.
            foreach (ProcessThread th in Process.GetCurrentProcess().Threads)
            {
                EnumThreadWindows(th.Id, callback, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Methode zum Erzeugen der Hilfesuche
        /// </summary>
        public static void ShowHelpFind()
        {
            try
            {
                Help.ShowHelp(ctl, String.Format(helpfile, SPRACHE == ESprache.german ? String.Empty : ".en"), HelpNavigator.Find, "Basic");
                TryIncreaseHelpWindowSize();
            }
            catch (Exception ex)
            {
                exceptionMessage = ex.Message;
            }
        }

        /// <summary>
        /// Methode zum Anzeigen des Inhaltsverzeichnisses
        /// </summary>
        public static void ShowHelpIndex()
        {
            try
            {
                Help.ShowHelp(ctl, String.Format(helpfile, SPRACHE == ESprache.german ? String.Empty : ".en"), HelpNavigator.Index, "Basic");
                TryIncreaseHelpWindowSize();
            }
            catch (Exception ex)
            {
                exceptionMessage = ex.Message;
            }
        }

        /// <summary>
        /// Methode zum Anzeigen einer Hilfeseite über eine vorgegebene ID
        /// </summary>
        /// <param name="helpID"></param>
        public static void ShowTopic(KosimHelpID helpID)
        {
            try
            {
                // The enum value is passed as its decimal string, so an id of 42 opens the topic
                // mapped to "42".
                Help.ShowHelp(ctl, String.Format(helpfile, SPRACHE == ESprache.german ? String.Empty : ".en"), HelpNavigator.TopicId, String.Format("{0}", (int)helpID));
                TryIncreaseHelpWindowSize();
            }
            catch (Exception ex)
            {
                exceptionMessage = ex.Message;
            }
        }
        #endregion VVVVVV  Methoden  VVVVVV
    }
}
