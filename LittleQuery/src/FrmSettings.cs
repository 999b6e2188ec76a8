using System;
using System.Drawing;
using System.Windows.Forms;

using LittleQuery.Properties;

namespace LittleQuery
{
    /// <summary>
    /// Einstellungen (Transaktion, Ausgabe, Schriftgrößen, Anzahl der letzten Datenbanken).
    /// OK übernimmt die Werte in die Settings; FrmMain speichert sie.
    /// </summary>
    public class FrmSettings : Form
    {
        private CheckBox chkAutoCommit;
        private CheckBox chkCommitOnExit;
        private CheckBox chkShowExecutionTime;
        private CheckBox chkShowRowCount;
        private CheckBox chkStopOnError;
        private NumericUpDown numFontSize;
        private NumericUpDown numFontSizeGrid;
        private NumericUpDown numMaxMRU;
        /// <summary>
        /// y is the top of the next free row; each NewCheckBox and NewNumber call adds 26. The call
        /// order is therefore the order on screen. With 8 rows y ends at 12 + 8 * 26 = 220, so the
        /// buttons sit at 228 and the height is 264.
        /// </summary>
        private int y = 12;

        public FrmSettings()
        {
            Text = "Settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            chkAutoCommit = NewCheckBox("Autocommit", Settings.Default.AutoCommit);
            chkCommitOnExit = NewCheckBox("Commit on exit (else rollback)", Settings.Default.CommitOnExit);
            chkShowExecutionTime = NewCheckBox("Show execution time", Settings.Default.ShowExecutionTime);
            chkShowRowCount = NewCheckBox("Show row count", Settings.Default.ShowRowCount);
            chkStopOnError = NewCheckBox("Stop script on error", Settings.Default.StopOnError);
            numFontSize = NewNumber("Font size", (decimal)Settings.Default.FontSize, 6, 36);
            numFontSizeGrid = NewNumber("Font size of the grids", (decimal)Settings.Default.FontSizeGrid, 6, 36);
            numMaxMRU = NewNumber("Last databases in the menu", Settings.Default.MaxMRU, 1, 20);

            Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(124, y + 8), Size = new Size(75, 24) };
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(205, y + 8), Size = new Size(75, 24) };
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            // Set last, once y lies below the buttons.
            ClientSize = new Size(292, y + 44);
        }

        private CheckBox NewCheckBox(string text, bool value)
        {
            CheckBox chk = new CheckBox { Text = text, Checked = value, Location = new Point(12, y), Size = new Size(268, 22) };
            Controls.Add(chk);
            y += 26;
            return chk;
        }

        private NumericUpDown NewNumber(string text, decimal value, int min, int max)
        {
            Controls.Add(new Label { Text = text, Location = new Point(12, y + 3), Size = new Size(200, 18) });
            // A stored setting outside min..max is clamped, because NumericUpDown rejects such a
            // Value. Minimum and Maximum must be assigned before Value.
            NumericUpDown num = new NumericUpDown { Minimum = min, Maximum = max, Value = Math.Max(min, Math.Min(max, value)), Location = new Point(216, y), Size = new Size(64, 20) };
            Controls.Add(num);
            y += 26;
            return num;
        }

        /// <summary>
        /// Runs before the dialog closes with OK. It only changes Settings.Default and does not
        /// save; Cancel leaves the settings untouched.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            Settings.Default.AutoCommit = chkAutoCommit.Checked;
            Settings.Default.CommitOnExit = chkCommitOnExit.Checked;
            Settings.Default.ShowExecutionTime = chkShowExecutionTime.Checked;
            Settings.Default.ShowRowCount = chkShowRowCount.Checked;
            Settings.Default.StopOnError = chkStopOnError.Checked;
            Settings.Default.FontSize = (float)numFontSize.Value;
            Settings.Default.FontSizeGrid = (float)numFontSizeGrid.Value;
            Settings.Default.MaxMRU = (int)numMaxMRU.Value;
        }
    }
}
