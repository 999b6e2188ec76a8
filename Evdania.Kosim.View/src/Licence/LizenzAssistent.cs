/*
 * Shows modal Windows API Code Pack task dialogs for licence problems: wrong program name, a
 * hardware code that does not match, a soon-expiring licence, no free network licence, missing
 * file rights, a blocked licence file, and a missing or empty licence file. Each dialog takes its
 * caption from the program name the licence file reports. It offers command links whose click
 * handlers run while the dialog is open: they copy text to the clipboard, open the FAQ link,
 * restore a backup, clear entries, or start the licence assistant through LizenzManager.Instance.
 * Most handlers close the dialog only when their action reports success, so a failed attempt
 * leaves the dialog open for another choice. CopyTemp separately places a file from the startup
 * folder into a versioned per-machine data folder.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using Microsoft.WindowsAPICodePack.Dialogs;
using Microsoft.Win32;

using Evdania.Kosim.View.Properties;

namespace Evdania.Kosim.View.Licence
{
    /// <summary>
    /// Holds no fields, so each method builds, wires and shows a fresh dialog, and the lambdas
    /// capture only that call's dialog and arguments.
    /// </summary>
    public class LizenzAssistent
    {
        /// <summary>
        /// Zeige Meldung, dass der Programmname in der Lizenzdatei nicht stimmt.
        /// </summary> 
        public static TaskDialogResult ShowLizenzUngueltigFalscherName(string strErforderlicherName, string falscherName, string strProgname)
        {
            TaskDialog td = new TaskDialog();
            td.Caption = string.Format(Resources.LizenzierungProgName, strProgname);
            td.StandardButtons = TaskDialogStandardButtons.Cancel;
            td.Icon = TaskDialogStandardIcon.Error;

            td.InstructionText = Resources.NameLizenzdateiUngueltig;
            td.Text = string.Format(Resources.NameLizenzdateiUngueltigLang, strErforderlicherName, falscherName);
            // Passes null arguments to the assistant; the cast fixes the argument's type as
            // string[].
            TaskDialogCommandLink commandLink = new TaskDialogCommandLink("cmdCallLaMitNeuerizenz", Resources.NeueLizenzAnfordern);
            commandLink.Instruction = Resources.NeueLizenzanfordernAnweisung;
            commandLink.Click += (sender, args) =>
            {
                // Closes the error dialog only when the assistant reports success; otherwise the
                // user stays here and can retry or cancel.
                if(LizenzManager.Instance.StartAssistent((string[])null))
                    td.Close();
            };
            td.Controls.Add(commandLink);

            AddFAQButton(td);

            // Cancelable lets Esc or the close box dismiss the dialog even though Cancel is the
            // only standard button.
            td.Cancelable = true;
            // Blocks until the dialog closes and returns the chosen result; a command link that
            // calls td.Close() without a result ends it with the default result.
            return td.Show();
        }

        /// <summary>
        /// Zeige Meldung, dass der HW-Code in der Lizenzdatei nicht zu diesem Rechner passt.
        /// </summary>
        internal static TaskDialogResult ShowHwCodeUngueltig(LizenzDatei licfile)
        {
            TaskDialog td = new TaskDialog();
            string strProgname = licfile.GetProgramName();
            td.Caption = string.Format(Resources.LizenzierungProgName, strProgname);
            td.StandardButtons = TaskDialogStandardButtons.Cancel;
            td.Icon = TaskDialogStandardIcon.Information;

            td.InstructionText = Resources.HwCodeUngueltig;
            td.Text = string.Format(Resources.HwCodeUngueltigLang, strProgname);

            // Offers to copy the network path only when the licence lives on a network share; the
            // link copies licfile.Pfad, while the footer shows licfile.Datei.
            if (licfile.HasNetzPfad())
            {
                TaskDialogCommandLink commandLinkPfad = new TaskDialogCommandLink("cmdNetzwerkPfadKopieren", Resources.NetzwerkPfadKopieren);
                commandLinkPfad.Instruction = Resources.NetzwerkPfadKopierenLang;
                commandLinkPfad.Click += (sender, args) =>
                {
                    // Clipboard.SetText throws on a null or empty string and needs an STA thread,
                    // as the UI thread of a Windows Forms app normally is.
                    Clipboard.SetText(licfile.Pfad);
                    MessageBox.Show(Resources.TextErfolgreichInClipboardKopiert, 
                        Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
                };
                td.Controls.Add(commandLinkPfad);
            }

            TaskDialogCommandLink commandLink = new TaskDialogCommandLink("cmdCallLaMitNeuerNwLizenz", Resources.NeueLizenzAnfordern);
            commandLink.Instruction = Resources.NeueLizenzAnfordernNachHwWechsel;
            commandLink.Click += (sender, args) =>
            {				
				// Unlike the other entry points, starts the assistant with "/reset", because a new
				// licence is requested after a hardware change.
				if(LizenzManager.Instance.StartAssistent(new string[] { "/reset" }))
                    td.Close();
            };
            td.Controls.Add(commandLink);

            AddFAQButton(td);

            td.Cancelable = true;
            td.FooterIcon = TaskDialogStandardIcon.Information;
            // The footer shows the licence file name so the user can see which file was checked.
            td.FooterText = licfile.Datei;
            return td.Show();
        }

        /// <summary>
        /// Zeige Meldung, dass die Lizenz nach X Tagen ungültig wird.
        /// </summary>
        internal static TaskDialogResult ShowLicenceExpiresSoon(LizenzDatei licfile, int days)
        {
            //Begrenze die Anzeige auf X Sekunden
            int time = (Math.Abs(days - 15)*2);
            // Keeps a floor of 3 seconds, so the auto-close time is |days − 15| · 2 seconds but
            // never less than 3. For example, days = 10 gives 10 s, days = 15 gives 0 and so 3 s,
            // days = 1 gives 28 s, and days = 30 gives 30 s.
            time = Math.Max(time, 3);

            time *= 1000; //Sekunden anzeigen

            TaskDialog td = new TaskDialog();

            // This is the Windows Forms timer, so Tick runs on the UI thread, where closing the
            // dialog is allowed.
            Timer timer = new Timer();
            timer.Interval = time;
            timer.Tick += (sender, args) =>
            {
                // Closes the dialog when the time is up, so the notice does not wait for the user.
                td.Close();
                timer.Stop();
                timer.Dispose();
            };

            string strProgname = licfile.GetProgramName();
            td.Caption = string.Format(Resources.LizenzierungProgName, strProgname);
            td.StandardButtons = TaskDialogStandardButtons.Ok;
            td.Icon = TaskDialogStandardIcon.Information;

            td.InstructionText = Resources.ZeitlLimitLizenz;
            td.Text = string.Format(Resources.ZeitlLimitLizenzEndetTage, days);
            // Stops the timer when the user closes the dialog first, so no Tick fires after the
            // dialog is gone.
            td.Closing += (sender, args) =>
            {
                timer.Stop();
                timer.Dispose();
            };
            // Starts the countdown only once the dialog is visible, so the display time is
            // measured from when the notice appears.
            td.Opened += (sender, args) =>
            {
                timer.Start();
            };


            return td.Show();
        }

        /// <summary>
        /// Zeige Meldung, dass alle Lizenzen der Produktklasse schon genutzt wird
        /// </summary>
        internal static TaskDialogResult ShowUsedNetLic(LizenzDatei licfile)
        {
            TaskDialog td = new TaskDialog();
            string strProgname = licfile.GetProgramName();
            td.Caption = string.Format(Resources.LizenzierungProgName, strProgname);
            td.StandardButtons = TaskDialogStandardButtons.Cancel;
            td.Icon = TaskDialogStandardIcon.Information;

            td.InstructionText = Resources.KeineLizenzFrei;
            td.Text = Resources.KeinFreienLizenzen;

            TaskDialogCommandLink commandLink = new TaskDialogCommandLink("cmdShowLicUser", Resources.ZeigeBenutzteLizenz);
            commandLink.Instruction = Resources.ZeigeBenutzteLizenzNetzLang;

            commandLink.Click += (sender, args) =>
            {
                // Reads the entries of module "CU1000" joined by ';' and splits them again, so
                // each entry gets its own line. For example, "a;b" becomes "a", newline, "b",
                // newline.
                string[] dataArray   = licfile.GetEntriesOfModule("CU1000", true, ";").Split(';');
                string str2          = string.Empty;
                foreach (string str3 in dataArray)
                    str2 += str3 + Environment.NewLine;
    
                // Opens a second modal dialog on top of this one, using the same caption; the
                // outer dialog stays open underneath.
                ShowLicenceUser(str2, td.Caption);

            };
            td.Controls.Add(commandLink);

            AddFAQButton(td);

            td.Cancelable = true;
            td.FooterIcon = TaskDialogStandardIcon.Information;
            td.FooterText = licfile.Datei;
            return td.Show();
        }

        /// <summary>
        /// Lists the given user text and offers to copy exactly that text to the clipboard; it has
        /// no FAQ link and no footer text.
        /// </summary>
        private static TaskDialogResult ShowLicenceUser(string str, string caption)
        {
            TaskDialog task = new TaskDialog
            {
                Caption = caption,
                StandardButtons = TaskDialogStandardButtons.Cancel,
                Icon = TaskDialogStandardIcon.Information,
                InstructionText = Resources.FolgendeeAnwenderVerwenden,
                Text = str
            };
            TaskDialogCommandLink item = new TaskDialogCommandLink("cmdCopyPath2Clipboard", Resources.CopyToClipboard)
            {
                Instruction = Resources.CopyToClipboardLang
            };
            item.Click += delegate (object sender, EventArgs args)
            {
                Clipboard.SetText(str);
                MessageBox.Show(Resources.TextErfolgreichInClipboardKopiert, Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            task.Controls.Add(item);
            task.Cancelable                 = true;
            task.FooterIcon                 = TaskDialogStandardIcon.Information;
            return task.Show();
        }

        /// <summary>
        /// Zeige Meldung, dass die Lizenzdatei reserviert ist und nicht genutzt werden kann.
        /// </summary>
        internal static TaskDialogResult FehlendeDateiBerechtigungen(LizenzDatei licfile)
        {
            TaskDialog td = new TaskDialog();
            string strProgname = licfile.GetProgramName();
            td.Caption = string.Format(Resources.LizenzierungProgName, strProgname);
            td.StandardButtons = TaskDialogStandardButtons.Cancel;
            td.Icon = TaskDialogStandardIcon.Information;

            td.InstructionText = Resources.FehlendeDateiBerechtigungen;
            td.Text = Resources.FehlendeDateiBerechtigungenLang;

            // Despite the link id, this copies licfile.Datei, the licence file shown in the
            // footer, so the user can pass it on to whoever grants file rights.
            TaskDialogCommandLink commandLink = new TaskDialogCommandLink("cmdCopyPath2Clipboard", Resources.ButtonTextCopyPathClipboard);
            commandLink.Instruction = Resources.ButtonTextCopyPathClipboardLang;

            commandLink.Click += (sender, args) =>
            {
                Clipboard.SetText(licfile.Datei);
                MessageBox.Show(Resources.PfadInClipboard, 
                    Resources.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);
            };
            td.Controls.Add(commandLink);

            AddFAQButton(td);

            td.Cancelable = true;
            td.FooterIcon = TaskDialogStandardIcon.Information;
            td.FooterText = licfile.Datei;
            return td.Show();
        }

        /// <summary>
        /// Appends the FAQ command link; the link target comes from application settings, not from
        /// resources.
        /// </summary>
        private static void AddFAQButton(TaskDialog td)
        {
            // Hilfe/FAQ-Button
            TaskDialogCommandLink commandLink2 = new TaskDialogCommandLink("cmdZeigeFAQ", Resources.ButtonTextFAQ);
            commandLink2.Instruction = Resources.OpenFAQLizenz;
            commandLink2.Click += (sender, args) =>
            {
                // Process.Start with a link string opens it in the system's default handler.
                Process.Start(Settings.Default.LinkHilfeFAQ);
            };
            td.Controls.Add(commandLink2);
        }

        /// <summary>
        /// Meldung, dass die Lizenzdatei im Nutzernetz reserviert ist
        /// </summary>
        internal static TaskDialogResult FreeLocalLizenz(LizenzDatei licfile)
        {
            TaskDialog td = new TaskDialog();
            td.StandardButtons = TaskDialogStandardButtons.Cancel;
            td.Icon = TaskDialogStandardIcon.Information;

            td.InstructionText = Resources.LizenzBlockiert;
            string strProgname = licfile.GetProgramName();
            td.Caption = string.Format(Resources.LizenzierungProgName, strProgname);
            td.Text = string.Format(Resources.LizenzBlockiertLang, licfile.GetProgramName());

            TaskDialogCommandLink commandLink = new TaskDialogCommandLink("cmdFreeLicence", Resources.ResetLizenzdatei);
            commandLink.Instruction = Resources.ResetLizenzdateiLang;
            commandLink.Click += (sender, args) =>
            {
                string strEntries = "";
                try
                {
                    // Removes all "G1000" entries from the licence file; the code treats an empty
                    // return as success and any other text as an error report to show.
                    strEntries = licfile.RemoveAllentries("G1000");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                if (strEntries == string.Empty)
                {
                    // Tells the user to restart, then closes the dialog with the Close result so
                    // the caller can tell a reset apart from Cancel.
                    MessageBox.Show(Resources.LizenzZurueckgesetztNeuStarten, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    td.Close(TaskDialogResult.Close);
                }
                else
                {
                    // Adds a hint to check access rights on the licence file below the returned
                    // error text.
                    strEntries += Environment.NewLine + Environment.NewLine+ String.Format(Resources.PruefenZugriffsrechteLizenz, licfile.Datei);
                    MessageBox.Show(strEntries, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Closes with Cancel after a failed reset, so the caller sees the same result
                    // as a plain cancel.
                    td.Close(TaskDialogResult.Cancel);
                }
            };
            td.Controls.Add(commandLink);

            // Hilfe/FAQ-Button
            TaskDialogCommandLink commandLink2 = new TaskDialogCommandLink("cmdZeigeFAQ", Resources.ButtonTextFAQ);
            commandLink2.Instruction = Resources.OpenFAQLizenz;
            commandLink2.Click += (sender, args) =>
            {
                Process.Start(Settings.Default.LinkHilfeFAQ);
            };
            td.Controls.Add(commandLink2);

            td.Cancelable = true;
            return td.Show();
        }

        /// <summary>
        /// Zeige Nachricht, dass die Lizenzdatei fehlt bzw. 0 Byte hat.
        /// </summary>
        internal static bool RestoreLizenzOrGetNew(LizenzDatei licfile)
        {
            string strBackupLic = licfile.BackupDatei;

            TaskDialog td = new TaskDialog();
            td.StandardButtons = TaskDialogStandardButtons.Cancel;
            td.Icon = TaskDialogStandardIcon.Warning;
            td.InstructionText = Resources.LizenzDefektOderNichtVorhanden;
            string strProgname = licfile.GetProgramName();
            td.Caption = string.Format(Resources.LizenzierungProgName, strProgname);
            td.Text = Resources.NeueLizenzAnfordern0ByteLang;
            // Offers the restore option, and adds text mentioning it, only when a backup file
            // exists when the dialog is built.
            if (File.Exists(strBackupLic))
            {
                td.Text += Environment.NewLine + Environment.NewLine + Resources.KannVersuchenWiederherstBackup;

                TaskDialogCommandLink commandLink = new TaskDialogCommandLink("cmdRestoreBackup", Resources.RestoreBackupLizenzdatei);
                commandLink.Instruction = Resources.RestoreBackupLizenzdatei;

                commandLink.Click += (sender, args) =>
                {
                    // Closes the dialog only when the backup was copied; on failure RestoreBackup
                    // has already shown why, and the dialog stays open to request a new licence.
                    if (RestoreBackup(licfile))
                        td.Close();
                };
                td.Controls.Add(commandLink);
            }

            TaskDialogCommandLink commandLink2 = new TaskDialogCommandLink("cmdNeueLizenz", Resources.NeueLizenzAnfordern);
            commandLink2.Instruction = Resources.LeitetDurchAnforderLizenzNeu;

            commandLink2.Click += (sender, args) =>
            {
                if (LizenzManager.Instance.StartAssistent((string[])null))
                    td.Close();
            };
            td.Controls.Add(commandLink2);

            AddFAQButton(td);

            td.Cancelable = true;
            // The dialog's result is not evaluated; the method returns true once the dialog
            // closes.
            td.Show();
            return true;
        }

        /// <summary>
        /// Restore Lizenz
        /// </summary>
        /// <param name="licfile"></param>
        /// <returns></returns>
        private static bool RestoreBackup(LizenzDatei licfile)
        {
            // Checks again because the backup may have vanished between showing the dialog and the
            // click.
            if (File.Exists(licfile.BackupDatei))
            {
                try
                {
                    // Overwrites the current licence file with the backup; overwrite is needed
                    // because a broken or empty licence file may still exist.
                    File.Copy(licfile.BackupDatei, licfile.Datei, true);
                    MessageBox.Show(Resources.LizenzWiederhergestellt);
                    return true;
                }
                catch (Exception ex)
                {
                    // Shows why the copy failed, together with the advice to request a new
                    // licence, and falls through to return false.
                    MessageBox.Show(Resources.BackupLizenzNichtMoeglich + Environment.NewLine + Resources.LizenzNeuanfordern + Environment.NewLine + ex.Message);
                }               
            }
            else
                MessageBox.Show(Resources.BackupLizenzNichtGefunden + Environment.NewLine + Resources.LizenzNeuanfordern);

            return false;
        }

        /// <summary>
        /// Copies demofilename from the startup folder to
        /// CommonApplicationData\CompanyName\produkt\Major.Minor, unless it is already there.
        /// </summary>
        public static void CopyTemp(string produkt, string demofilename)
        {
            Version v = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            string version = string.Format("{0}.{1}", v.Major, v.Minor);
            string strTargetDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                                                  HelperClassGeneral.CompanyName, produkt,version);
            // CreateDirectory also creates the missing parent folders, such as the company and
            // product levels.
            if (!Directory.Exists(strTargetDir))
                Directory.CreateDirectory(strTargetDir);
            // Copies only when the target is absent, so an existing copy is never replaced;
            // File.Copy without overwrite would throw if the file were already there.
            if (!File.Exists(Path.Combine(strTargetDir, demofilename)))
                File.Copy(Path.Combine(HelperClassGeneral.StartupPath, demofilename), Path.Combine(strTargetDir, demofilename));
        }
    } // class LizenzAssistent
} // ns
