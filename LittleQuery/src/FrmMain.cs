/*
 * Runs a small SQL query window on top of CDatenbank: a database is opened from a dialog, a start
 * parameter, the recent-files menu or a file dropped on the tree, and its tables, views and system
 * tables with their columns are listed in the tree. Commands are typed in one or more tabs, and
 * currentCommand always points at the text box of the selected tab. The edit, file, print and
 * execute handlers read from or write to that box. Execute passes the text and tabRegister to
 * CDatenbank, then shows its Result() text in txtResult. Properties.Settings.Default supplies font
 * size, window state, auto-commit, the recent-files list and the tab count at start-up. The form
 * writes those settings back when the settings dialog is confirmed and when it closes.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.Collections.Specialized;
using System.Data;

namespace LittleQuery
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Created anew by OpenDB before each open attempt. The handlers that use it sit behind
        /// controls that SetStatus only enables after an open has reported success.
        /// </summary>
        CDatenbank datenbank;
        /// <summary>
        /// Starts as txtSQL1. tabCommand_Selected replaces it, and mnuCommandDelete_Click resets it
        /// to txtSQL1.
        /// </summary>
        TextBox currentCommand;
        /// <summary>
        /// Index in zeilen of the source line where the next printed page starts.
        /// </summary>
        private int abZeile;
        /// <summary>
        /// Index of the wrapped row inside line abZeile where the next page starts; 0 means the
        /// line starts at its beginning.
        /// </summary>
        private int abTeil;
        /// <summary>
        /// The command text split on '\n' by mnuFilePrint_Click and read page by page in
        /// printDocument1_PrintPage.
        /// </summary>
        private string[] zeilen;
        /// <summary>
        /// Becomes true after the first print dialog that returns OK and stays true, so later print
        /// runs skip the dialog.
        /// </summary>
        private bool hasPrinterSettings;

        public FrmMain()
        {
            InitializeComponent();

            // With false, OpenDatabase shows no dialog and only disables the database-dependent
            // controls. This must run before OpenDB, which re-enables them when the open succeeds.
            OpenDatabase(false);
            // Datenbank mittels Startparameter
            if (Program.Datenbank.Length > 0)
                OpenDB(Program.Datenbank);

            // The result and first command boxes share a monospace font at the configured size;
            // mnuFileSettings_Click reapplies it after a change.
            txtResult.Font = new Font(FontFamily.GenericMonospace, Properties.Settings.Default.FontSize);
            currentCommand = txtSQL1;
            txtSQL1.Font = new Font(FontFamily.GenericMonospace, Properties.Settings.Default.FontSize);

            if (Properties.Settings.Default.Maximized)
                WindowState = FormWindowState.Maximized;
            else
                WindowState = FormWindowState.Normal;

            // txtCommit is read-only and only mirrors the AutoCommit setting.
            txtCommit.Text = Properties.Settings.Default.AutoCommit ? "ON" : "OFF";

            SetLastFiles();
        }

        private void mnuFileExit_Click(object sender, EventArgs e)
        {
            Cursor = Cursors.WaitCursor;
            if (datenbank != null)
                datenbank.Close();

            Close();
        }

        /// <summary>
        /// Opens a database and treats an empty Result() text as success. On success it fills in
        /// the user name, title, schema tree and recent-files list, then enables the controls. A
        /// non-empty Result() is shown in txtResult and leaves the control state as it was.
        /// Exceptions from Open are not caught here; OpenDatabase and tree_DragDrop wrap the call
        /// in try/catch.
        /// </summary>
        private void OpenDB(string datenbankname)
        {
            datenbank = new CDatenbank();
            datenbank.Open(datenbankname, null);

            this.txtResult.Text = datenbank.Result();
            if (txtResult.Text.Length == 0)
            {
                txtUser.Text = datenbank.UserName;
                this.Text = "Little Query - " + datenbankname;
                DisplaySchema();
                UpdateLastUsedFiles(datenbankname);
                SetStatus(true);
            }

        }

        /// <summary>
        /// Keeps MRU ordered most recent first. Example with MaxMRU 4 and [a,b,c,d]: opening e
        /// gives [e,a,b,c,d], and since the count of 5 exceeds 4, index 4 is removed, leaving
        /// [e,a,b,c]. Reopening c moves it to the front without changing the length. The list is
        /// only persisted when Settings.Save runs later.
        /// </summary>
        private void UpdateLastUsedFiles(string dateiname)
        {
            if (Properties.Settings.Default.MRU == null)
                Properties.Settings.Default.MRU = new StringCollection();

            if (dateiname.Length > 0)
            {
                if (!Properties.Settings.Default.MRU.Contains(dateiname))
                {
                    Properties.Settings.Default.MRU.Insert(0, dateiname);
                    if (Properties.Settings.Default.MRU.Count > Properties.Settings.Default.MaxMRU)
                        Properties.Settings.Default.MRU.RemoveAt(Properties.Settings.Default.MaxMRU);
                }
                else
                {
                    // Datei auf den ersten Platz verschieben
                    Properties.Settings.Default.MRU.Remove(dateiname);
                    Properties.Settings.Default.MRU.Insert(0, dateiname);
                }
            }

            SetLastFiles();
        }

        /// <summary>
        /// Rebuilds the submenu from scratch on every call, so stale entries never remain. The
        /// submenu stays disabled when MRU is null or empty.
        /// </summary>
        private void SetLastFiles()
        {
            mnuFileLast.Enabled = false;
            mnuFileLast.DropDownItems.Clear();

            if ((Properties.Settings.Default.MRU != null) && (Properties.Settings.Default.MRU.Count > 0))
            {
                mnuFileLast.Enabled = true;

                foreach (string itm in Properties.Settings.Default.MRU)
                {
                    ToolStripMenuItem mnu = new ToolStripMenuItem(itm);
                    // Each item's text is the full path, which mnuFileLast_Click passes straight
                    // to OpenDB.
                    mnu.Click += mnuFileLast_Click;

                    mnuFileLast.DropDownItems.Add(mnu);
                }
            }
        }

        private void mnuFileLast_Click(object sender, EventArgs e)
        {
            ToolStripMenuItem mnu = sender as ToolStripMenuItem;
            if (mnu != null)
            {
                OpenDB(mnu.Text);
            }
        }

        /// <summary>
        /// Switches only the controls that need an open database. Open Database, Settings, Print,
        /// Printer Setup and Exit stay usable.
        /// </summary>
        private void SetStatus(bool status)
        {
            mnuEdit.Enabled = status;
            mnuCommand.Enabled = status;
            mnuHistory.Enabled = status;

            mnuFileOpen.Enabled = status;
            mnuFileSaveCommand.Enabled = status;
            mnuFileSaveResult.Enabled = status;

            btnExecute.Enabled = status;
            btnKopieren.Enabled  = status;
            btnShow.Enabled  = status;
            btnRefresh.Enabled  = status;
        }

        private void OpenDatabase(bool status)
        {
            // In the true case, status ends true only if the dialog returned OK and OpenDB did not
            // throw. When it is true, SetStatus is left to OpenDB. A cancelled dialog or an
            // exception disables the database-dependent controls.
            if (status)
            {
                status = false;
                this.Text = "Little Query";
                try
                {
                    if (openDatabaseDialog.ShowDialog() == DialogResult.OK)
                    {
                        OpenDB(openDatabaseDialog.FileName);
                        status = true; // Sonst wird falsches gemeldet
                    }
                }
                catch (Exception)
                {
                    status = false;
                }
            }

            if (!status)
                SetStatus(status);
        }

        private void mnuFileOpen_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "Open SQL files";
            openFileDialog1.Filter = "SQL Files (*.sql)|*.sql|All Files (*.*)|*.*";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // Reads with the system default code page. AppendLine rewrites every line ending
                // as Environment.NewLine and adds one after the last line.
                using (StreamReader sr = new StreamReader(openFileDialog1.FileName, Encoding.Default))
                {
                    currentCommand.Clear();
                    StringBuilder stb = new StringBuilder();
                    while (!sr.EndOfStream)
                    {
                        string s = sr.ReadLine();
                        stb.AppendLine(s);
                    }
                    // Replaces the whole text of the selected command tab, not just the selection.
                    currentCommand.Text = stb.ToString();
                }
            }
        }
     
        /// <summary>
        /// Also wired to mnuCommandExecute, so the Enabled check stops execution from the menu
        /// while no database is open.
        /// </summary>
        private void btnExecute_Click(object sender, EventArgs e)
        {
            if (!btnExecute.Enabled)
                return;

            string batchStatement = "";
            this.Cursor = Cursors.WaitCursor;
            txtResult.Clear();
            
            // A non-empty selection is run on its own; otherwise the whole tab text is run.
            if (currentCommand.SelectionLength > 0)
                batchStatement = currentCommand.SelectedText;
            else
                batchStatement = currentCommand.Text;
            try
            {
                ClearResult();
                // The history entry is only added when Execute does not throw. Result() is shown
                // in both paths, so error text from CDatenbank still appears.
                datenbank.Execute(batchStatement, this.tabRegister);

                // History
                cbHistory.Items.Add(batchStatement);
                txtResult.Text = datenbank.Result();
            }
            catch (Exception)
            {
                txtResult.Text = datenbank.Result();
            }
            currentCommand.Focus();
            this.Cursor = Cursors.Default;

            txtUser.Text = datenbank.UserName;
        }

        /// <summary>
        /// Keeps only the first result page. tabPage1 is fetched by name before Clear so it can be
        /// added back after the extra pages from the previous run are gone.
        /// </summary>
        private void ClearResult()
        {
            txtResult.Clear();
            TabPage tab1 = tabRegister.TabPages["tabPage1"];
            tabRegister.TabPages.Clear();
            tabRegister.TabPages.Add(tab1);
        }

        private void mnuCommandClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Delete Command and Result?", "Little Query Clear", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                currentCommand.Clear();
                ClearResult();
                currentCommand.Focus();
            }
        }

        /// <summary>
        /// Also bound to mnuHistoryCopy. It does nothing unless a history entry is selected and the
        /// user confirms, then it replaces the command text and clears the results.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            // History
            if (cbHistory.Items.Count > 0 && cbHistory.SelectedItem != null)
                if (MessageBox.Show("Replace Command with History?",
                                    "Little Query Copy", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ClearResult();
                    currentCommand.Text = cbHistory.SelectedItem.ToString();
                }
        }

        private void mnuFileSettings_Click(object sender, EventArgs e)
        {
            // Captured before the dialog so that a change to AutoCommit can be detected from the
            // values FrmSettings leaves in Properties.Settings.Default.
            bool autoCommitBefore = Properties.Settings.Default.AutoCommit;
            FrmSettings frm = new FrmSettings();

            if (frm.ShowDialog() == DialogResult.OK)
            {
                // Übernehmen der Schriftart
                txtResult.Font = new Font(FontFamily.GenericMonospace, Properties.Settings.Default.FontSize);
                txtSQL1.Font = new Font(FontFamily.GenericMonospace, Properties.Settings.Default.FontSize);
                Properties.Settings.Default.Save();

                // When auto-commit was toggled, the open database gets a Commit before the display
                // is updated.
                if (autoCommitBefore != Properties.Settings.Default.AutoCommit)
                {
                    if (datenbank != null)
                        datenbank.Commit();
                    txtCommit.Text = Properties.Settings.Default.AutoCommit ? "ON" : "OFF";
                }
            }
        }

        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (datenbank != null)
                datenbank.Close();

            // Only the Maximized and Normal states update the setting; closing while minimized
            // keeps the previous value.
            if ((WindowState == FormWindowState.Maximized) && !Properties.Settings.Default.Maximized)
                Properties.Settings.Default.Maximized = true;

            if ((WindowState == FormWindowState.Normal) && Properties.Settings.Default.Maximized)
                Properties.Settings.Default.Maximized = false;

            // Stored so that FrmMain_Load recreates the same number of command tabs next time.
            Properties.Settings.Default.Tabs = tabCommand.TabCount;
            Properties.Settings.Default.Save();
        }

        private void mnuEditSelect_Click(object sender, EventArgs e)
        {
            TextBox ctl = SelectTextControl();
            ctl.SelectAll();
        }

        /// <summary>
        /// Chooses the target for the edit menu. If the active control is the result box or current
        /// command box, that box is used. If focus lies inside splitContainer1, its active child is
        /// used when it is one of those two boxes. In every other case currentCommand is used, so
        /// the result is never null while currentCommand is set.
        /// </summary>
        private TextBox SelectTextControl()
        {
            TextBox ctl = null;
            if ((ActiveControl == txtResult) || (ActiveControl == currentCommand))
                ctl = (TextBox)ActiveControl;
            else if (ActiveControl == splitContainer1)
            {
                if ((splitContainer1.ActiveControl == txtResult) || (splitContainer1.ActiveControl == currentCommand))
                    ctl = (TextBox)splitContainer1.ActiveControl;
                else
                    ctl = currentCommand;
            }
            else
                ctl = currentCommand;

            return ctl;
        }
      
        private void mnuEditCut_Click(object sender, EventArgs e)
        {
            TextBox ctl = SelectTextControl();
            if (ctl.SelectedText.Length > 0)
                ctl.Cut();
        }

        private void mnuEditCopy_Click(object sender, EventArgs e)
        {
            TextBox ctl = SelectTextControl();
            if (ctl.SelectedText.Length > 0)
                ctl.Copy();
        }

        private void mnuEditPaste_Click(object sender, EventArgs e)
        {
            TextBox ctl = SelectTextControl();
            ctl.Paste();
        }

        private void mnuEditUndo_Click(object sender, EventArgs e)
        {
            TextBox ctl = SelectTextControl();
            ctl.Undo();
        }

        private void mnuFileSaveCommand_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Title = "Save Command to file";
            saveFileDialog1.Filter = "SQL Files (*.sql)|*.sql|All Files (*.*)|*.*";
            saveFileDialog1.DefaultExt = "sql";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // The existing file is deleted first, so AppendAllText writes a fresh file instead
                // of adding to the old content.
                if (File.Exists(saveFileDialog1.FileName))
                    File.Delete(saveFileDialog1.FileName);

                File.AppendAllText(saveFileDialog1.FileName, currentCommand.Text, Encoding.Default);
            }
        }

        private void txtSQL_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Only the first dropped file is read, and it replaces the text of currentCommand,
                // the box on the visible tab.
                string[] filenames = e.Data.GetData(DataFormats.FileDrop) as string[];

                if (filenames != null)
                    currentCommand.Text = File.ReadAllText(filenames[0], Encoding.Default);
            }
        }

        /// <summary>
        /// Offers a copy effect only for a dropped list of files; any other data is refused.
        /// </summary>
        private void txtSQL_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] filenames = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (filenames == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                e.Effect = DragDropEffects.Copy;
            }
            else
                e.Effect = DragDropEffects.None;
        }

        private void mnuHelpAbout_Click(object sender, EventArgs e)
        {
            // Passes the current datenbank, which is null until a database has been opened.
            FrmAbout frm = new FrmAbout(datenbank);
            frm.ShowDialog();
        }

        private void mnuFileSaveResult_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Title = "Save Result to file";
            saveFileDialog1.Filter = "Text Files (*.txt)|*.txt|All Files (*.*)|*.*";
            saveFileDialog1.DefaultExt = "txt";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(saveFileDialog1.FileName))
                    File.Delete(saveFileDialog1.FileName);

                File.AppendAllText(saveFileDialog1.FileName, txtResult.Text, Encoding.Default);
            }
        }

        private void mnuHistoryClear_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Delete  History?", "Little Query Clear", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                cbHistory.Items.Clear();
        }

        private void mnuHistorySave_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Title = "Save History to file";
            saveFileDialog1.Filter = "SQL Files (*.sql)|*.sql|All Files (*.*)|*.*";
            saveFileDialog1.DefaultExt = "sql";

            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                if (File.Exists(saveFileDialog1.FileName))
                    File.Delete(saveFileDialog1.FileName);

                StringBuilder sb = new StringBuilder();
                // One history entry per line. Entries that span several lines keep their inner
                // line breaks, so the file does not map one line to one entry.
                for (int i = 0; i < cbHistory.Items.Count; i++)
                    sb = sb.AppendLine(cbHistory.Items[i].ToString());

                File.AppendAllText(saveFileDialog1.FileName, sb.ToString(), Encoding.Default);
            }
        }

        /// <summary>
        /// Runs a file directly without putting it into a command box or the history. Exceptions
        /// are discarded, and the finally block shows Result(), so any failure text still reaches
        /// txtResult.
        /// </summary>
        private void mnuCommandBatch_Click(object sender, EventArgs e)
        {
            openFileDialog1.Title = "Open SQL-Batch file";
            openFileDialog1.Filter = "SQL Files (*.sql)|*.sql|All Files (*.*)|*.*";

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                using (StreamReader sr = new StreamReader(openFileDialog1.FileName, Encoding.Default))
                {
                    StringBuilder stb = new StringBuilder();
                    while (!sr.EndOfStream)
                    {
                        string s = sr.ReadLine();
                        stb.AppendLine(s);
                    }
                    try
                    {
                        ClearResult();
                        datenbank.Execute(stb.ToString(), this.tabRegister);
                    }
                    catch (Exception)
                    {
                    }
                    finally
                    {
                        txtResult.Text = datenbank.Result();
                    }
                }

            }
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            txtSQL1.Focus();

            // txtSQL1 already forms tab 1, so the loop starts at 2. With Tabs = 3 it adds "SQL
            // Command 2" and "SQL Command 3"; with 0 or 1 it adds none.
            for (int i = 2; i <= Properties.Settings.Default.Tabs; i++)
            {
                NeuerCommandTab();
            }
        }

        private void NeuerCommandTab()
        {
            // The caption number comes from the current tab count. After a deletion a name can
            // repeat: deleting tab 2 of three and then adding gives a second "SQL Command 3".
            int i = tabCommand.TabCount + 1;
            CCommandPage tabPage = new CCommandPage("SQL Command " + i.ToString());

            tabCommand.TabPages.Add(tabPage);
            // The designer only wires drag handlers for txtSQL1, so each new page's first control,
            // its text box, is hooked up here.
            tabPage.Controls[0].DragDrop += new DragEventHandler(txtSQL_DragDrop);
            tabPage.Controls[0].DragEnter += new DragEventHandler(txtSQL_DragEnter);
        }

        private void mnuCommandNew_Click(object sender, EventArgs e)
        {
            NeuerCommandTab();
        }

        /// <summary>
        /// Inserts at the caret of currentCommand, replacing any selection. It goes through the
        /// clipboard, so the previous clipboard contents are lost.
        /// </summary>
        private void InsertText(string text)
        {
            if (currentCommand != null)
            {
                Clipboard.Clear();
                Clipboard.SetText(text);
                currentCommand.Paste();
            }
        }

        private void tabCommand_Selected(object sender, TabControlEventArgs e)
        {
            // Every command page must hold its TextBox as Controls[0]; otherwise this cast fails.
            currentCommand = (TextBox)e.TabPage.Controls[0];
        }

        private void mnuCommand_DropDownOpening(object sender, EventArgs e)
        {
            // The first tab, txtSQL1, can never be deleted, so the menu item is disabled while it
            // is selected.
            if (currentCommand != null && currentCommand != txtSQL1)
                mnuCommandDelete.Enabled = true;
            else
                mnuCommandDelete.Enabled = false;
        }

        private void mnuCommandDelete_Click(object sender, EventArgs e)
        {
            if (currentCommand != null && currentCommand != txtSQL1)
                if (MessageBox.Show("Delete current SQL Command?",
                                    "Delete Command", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The index is captured before switching to tab 0, so the page is removed
                    // while it is no longer the selected one. currentCommand is then set
                    // explicitly.
                    int index = tabCommand.SelectedIndex;
                    tabCommand.SelectedIndex = 0;
                    tabCommand.TabPages.Remove(tabCommand.TabPages[index]);
                    currentCommand = txtSQL1;
                }
        }

        private void mnuEditToUpper_Click(object sender, EventArgs e)
        {
            if (currentCommand != null)
                if (currentCommand.SelectionLength > 0)
                {
                    string s = currentCommand.SelectedText;
                    // Uses the current culture's casing and replaces only the selected text.
                    currentCommand.SelectedText = s.ToUpper();
                }
        }

        private void mnuEditToLower_Click(object sender, EventArgs e)
        {
            if (currentCommand != null)
                if (currentCommand.SelectionLength > 0)
                {
                    string s = currentCommand.SelectedText;
                    currentCommand.SelectedText = s.ToLower();
                }
        }

        private void tabCommand_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Selecting fires before Selected, so at this point currentCommand still refers to the
            // page being left.
            currentCommand.Focus();
        }

        private void mnuCommandRename_Click(object sender, EventArgs e)
        {
            if (currentCommand != null)
            {
                FrmRename frm = new FrmRename();
                frm.txtOld.Text = tabCommand.SelectedTab.Text;
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    // The new caption from FrmRename is taken as typed, without checks.
                    tabCommand.SelectedTab.Text = frm.txtNew.Text;
                }
            }
        }

        private void mnuFilePrint_Click(object sender, EventArgs e)
        {
            // Splitting on '\n' alone leaves any '\r' at the end of each line. The paging position
            // is reset so the preview starts at the first line.
            zeilen = currentCommand.Text.Split(new char[] {'\n'});
            abZeile = 0;
            abTeil = 0;

            // Falls noch keine Drucker-Einstellung vorhanden, feststellen lassen
            if (!hasPrinterSettings)
                if(printDialog1.ShowDialog() == DialogResult.OK)
                    hasPrinterSettings = true;

            // If the first printer dialog is cancelled, nothing is previewed; the preview calls
            // printDocument1_PrintPage for each page.
            if(hasPrinterSettings)
                this.printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// Draws one page, starting at abZeile/abTeil. Each line is cut into divider rows of width
        /// characters. Example: a 150-character line measuring 1500 units on a page 850 wide has
        /// 790 available, so divider = ceil(1.9) = 2 and width = ceil(150/2) = 75, giving rows 0–74
        /// and 75–149. Rows start at y = 40 and advance 18 each.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            Font TextFont = new Font("Arial", 11, FontStyle.Regular);
            float y = 40;

            for (int i = abZeile; i < zeilen.Length; i++)
            {
                // The split is by character count derived from the measured total width, not by
                // measuring each row.
                int divider = (int)Math.Ceiling((double)(e.Graphics.MeasureString(zeilen[i], TextFont).Width / (e.PageSettings.Bounds.Width - 60)));
                int width = (int)Math.Ceiling((double)zeilen[i].Length / divider);

                for (int j = (i == abZeile) ? abTeil : 0; j < divider; j++)
                {
                    int breite = width;
                    // Skips a row that would start past the end of the line, which can happen
                    // after rounding width up.
                    if (j * width <= zeilen[i].Length)
                    {
                        // The last row of a line is shortened to the characters that remain.
                        if (j * width + width > zeilen[i].Length)
                            breite = zeilen[i].Length - (j * width);

                        e.Graphics.DrawString(zeilen[i].Substring(j * width, breite), TextFont, Brushes.Black, 30F, y);
                        
                        y += 18;
                        // Once the bottom margin is passed, the position after the row just drawn
                        // is saved, and HasMorePages asks for another call.
                        if (y > (e.PageSettings.Bounds.Height - 80))
                        {
                            // The next page continues with the row after j, or with the source line after i.
                            if (j + 1 < divider)
                            {
                                abZeile = i;
                                abTeil = j + 1;
                            }
                            else
                            {
                                abZeile = i + 1;
                                abTeil = 0;
                            }
                            e.HasMorePages = true;
                            return;
                        }
                    }
                }
            }

            // All lines were drawn, so the document ends with this page.
            e.HasMorePages = false;
        }

        private void mnuFilePrinterSetup_Click(object sender, EventArgs e)
        {
            if (printDialog1.ShowDialog() == DialogResult.OK)
                hasPrinterSettings = true;
        }

        private void mnuFileOpenDatabase_Click(object sender, EventArgs e)
        {
            OpenDatabase(true);
        }

        // Schema
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            DisplaySchema();
        }

        /// <summary>
        /// Level 1 nodes are tables or views, and level 2 nodes are columns. Their tags hold bare
        /// names. With the checkbox set, a column becomes "table.column", for example "ORDERS.ID".
        /// Root nodes at level 0 are ignored.
        /// </summary>
        private void btnKopieren_Click(object sender, EventArgs e)
        {
            TreeNode nd = tree.SelectedNode;

            if (nd == null)
                return;
            if ((nd.Level == 1) || (nd.Level == 2))
            {
                string name = "";
                if ((nd.Level == 2) && chkIncludeTableName.Checked )
                    name = nd.Parent.Tag.ToString() + "." + nd.Tag.ToString();
                else
                    name = nd.Tag.ToString();

                InsertText(name);
            }
        }

        /// <summary>
        /// Also runs on a tree double-click. Only table and view nodes open the non-modal
        /// FrmShowTable for that name.
        /// </summary>
        private void btnShow_Click(object sender, EventArgs e)
        {
            TreeNode nd = tree.SelectedNode;

            if (nd == null)
                return;
            if (nd.Level != 1)
                return;

            FrmShowTable frm = new FrmShowTable(datenbank, nd.Tag.ToString());
            frm.Show();
        }

        /// <summary>
        /// Rebuilds the tree from the "Tables" and "Columns" schema tables. Only the three
        /// TABLE_TYPE values listed are mapped to a root node.
        /// </summary>
        private void DisplaySchema()
        {
            datenbank.GetSchema();
            DataTable dt_tbl = datenbank.GetSchema("Tables");
            DataTable dt_cols = datenbank.GetSchema("Columns");

            this.tree.Nodes.Clear();
            TreeNode tables = this.tree.Nodes.Add("Tables");
            TreeNode views = this.tree.Nodes.Add("Views");
            TreeNode systables = this.tree.Nodes.Add("System tables");

            foreach (DataRow row in dt_tbl.Rows)
            {
                TreeNode parent = null;
                string tabletype =  row["TABLE_TYPE"].ToString();
                switch (tabletype)
                {
                    case "TABLE":
                        parent = tables;
                        break;
                    case "VIEW":
                        parent = views;
                        break;
                    case "SYSTEM_TABLE":
                        parent = systables;
                        break;
                }

                TreeNode nd_tbl = parent.Nodes.Add(row["TABLE_NAME"].ToString());
                nd_tbl.Tag = row["TABLE_NAME"].ToString();
                // Spalten
                foreach (DataRow col in dt_cols.Select("TABLE_NAME='" + row["TABLE_NAME"].ToString().Replace("'", "''") + "'"))
                {
                    string sDatentyp = col["COLUMN_DATA_TYPE"].ToString();
                    // Only char and varchar show their size, for example "NAME: varchar(40)"; the
                    // tag keeps the bare column name for btnKopieren_Click.
                    if ((sDatentyp == "char") || (sDatentyp == "varchar"))
                        sDatentyp = sDatentyp + "(" + col["COLUMN_SIZE"].ToString() + ")";

                    string node_tbl = col["COLUMN_NAME"].ToString() + ": " + sDatentyp;
                    TreeNode node_col = nd_tbl.Nodes.Add(node_tbl);
                    node_col.Tag = col["COLUMN_NAME"].ToString();
                }
            }
        }

        private void tree_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] filenames = e.Data.GetData(DataFormats.FileDrop) as string[];
                if (filenames == null)
                {
                    e.Effect = DragDropEffects.None;
                    return;
                }
                e.Effect = DragDropEffects.Copy;
            }
            else
                e.Effect = DragDropEffects.None;

        }

        /// <summary>
        /// A file dropped on the tree is opened as a database; only the first file is used. If
        /// OpenDB throws, the database-dependent controls are disabled.
        /// </summary>
        private void tree_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] filenames = e.Data.GetData(DataFormats.FileDrop) as string[];

                if (filenames != null)
                {
                    this.Text = "Little Query";
                    try
                    {
                        OpenDB(filenames[0]);
                    }
                    catch (Exception)
                    {
                        SetStatus(false);
                    }
                }
            }
        }

    }
}
