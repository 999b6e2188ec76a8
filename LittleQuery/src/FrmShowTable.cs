using System;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;

using LittleQuery.Properties;

namespace LittleQuery
{
    /// <summary>
    /// Zeigt den Inhalt einer Tabelle oder View aus dem Schema-Baum in einem eigenen Fenster.
    /// </summary>
    public class FrmShowTable : Form
    {
        private DataGridView grid;

        public FrmShowTable(CDatenbank datenbank, string table)
        {
            Text = table;
            Size = new Size(700, 450);

            grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.ReadOnly = true;
            grid.Font = new Font(grid.Font.FontFamily, Settings.Default.FontSizeGrid);
            Controls.Add(grid);

            DataTable data = new DataTable(table);
            try
            {
                // Der Name kommt aus dem Schema und wird als Bezeichner in Anführungszeichen gesetzt.
                using (DbDataReader reader = datenbank.ReadTable("SELECT * FROM \"" + table.Replace("\"", "\"\"") + "\""))
                {
                    data.Load(reader);
                }
                Text = table + " (" + data.Rows.Count + ")";
            }
            catch (Exception e)
            {
                Text = table + ": " + e.Message;
            }
            grid.DataSource = data;
        }
    }
}
