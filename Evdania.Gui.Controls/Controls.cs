using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Evdania.Gui.Controls
{
    /// <summary>
    /// Textfeld, das nur Zahlen annimmt: Ziffern, wo erlaubt ein Minus, Tausender- und Dezimaltrennzeichen
    /// </summary>
    public class NumericTextBox : TextBox
    {
        /// <summary>
        /// Nachkommastellen erlaubt (das Dezimaltrennzeichen); false: nur ganze Zahlen
        /// </summary>
        public bool AllowDigits { get; set; } = true;

        public bool AllowGroupSeperator { get; set; }

        public bool AllowNegativ { get; set; }

        /// <summary>
        /// Anzahl der Nachkommastellen, wo AllowDigits sie erlaubt; 0: keine, -1: beliebig viele
        /// </summary>
        public int FractionalDigits { get; set; }

        /// <summary>
        /// Der Text als ganze Zahl (0, wenn er keine ist)
        /// </summary>
        public int IntValue
        {
            get
            {
                int.TryParse(Text, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out int value);
                return value;
            }
            set { Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            NumberFormatInfo format = CultureInfo.CurrentCulture.NumberFormat;
            string key = e.KeyChar.ToString();
            bool erlaubt = char.IsControl(e.KeyChar)
                || char.IsDigit(e.KeyChar)
                || (AllowNegativ && key == format.NegativeSign && SelectionStart == 0 && !Text.Contains(format.NegativeSign))
                || (AllowGroupSeperator && key == format.NumberGroupSeparator)
                || (AllowDigits && FractionalDigits != 0 && key == format.NumberDecimalSeparator && !Text.Contains(format.NumberDecimalSeparator));
            if (!erlaubt)
                e.Handled = true;
            base.OnKeyPress(e);
        }
    }

    /// <summary>
    /// Auswahl einer Liniendicke (1 bis n Pixel), jede als Linie gezeichnet
    /// </summary>
    public class ComboLineThickness : ComboBox
    {
        public ComboLineThickness()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Füllt die Auswahl mit den Dicken 1 bis anzahl.
        /// </summary>
        public void Fill(int anzahl)
        {
            Items.Clear();
            for (int i = 1; i <= anzahl; i++)
                Items.Add(i);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                int dicke = (int)Items[e.Index];
                using (Pen pen = new Pen(e.ForeColor, dicke))
                {
                    int y = e.Bounds.Top + e.Bounds.Height / 2;
                    e.Graphics.DrawLine(pen, e.Bounds.Left + 4, y, e.Bounds.Right - 4, y);
                }
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// Suchfeld mit Vorschlägen aus einer Liste; Enter oder die Wahl eines Vorschlags löst SelectEvent aus.
    /// </summary>
    public class AutocompleteTextbox : ToolStripTextBox
    {
        public delegate void SelectEventHandler(object sender, EventArgs e);

        public event SelectEventHandler SelectEvent;

        /// <summary>
        /// Die Netzobjekte der Vorschläge
        /// </summary>
        public List<GefundenesNetzobjekt> AutoCompleteSourceNetzObjekte { get; set; }

        /// <summary>
        /// Zeigt das gewählte Netzobjekt
        /// </summary>
        public Action<GefundenesNetzobjekt> ShowFormAction { get; set; }

        public AutocompleteTextbox()
        {
            AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            AutoCompleteSource = AutoCompleteSource.CustomSource;
        }

        /// <summary>
        /// Die Vorschläge
        /// </summary>
        public void SetValues(IEnumerable<string> values)
        {
            AutoCompleteCustomSource.Clear();
            AutoCompleteCustomSource.AddRange(values.ToArray());
        }

        /// <summary>
        /// So breit wie das Textfeld (Mono gibt einem Textfeld in einer Leiste die bevorzugte Breite 0).
        /// </summary>
        public override Size GetPreferredSize(Size constrainingSize)
        {
            return new Size(TextBox.Width, base.GetPreferredSize(constrainingSize).Height);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                SelectEvent?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// Vorschau einer Messdatendatei: ihre ersten Zeilen, nach der Formatbeschreibung in Spalten geteilt
    /// </summary>
    public class UcMessdatenImportPreview : UserControl
    {
        /// <summary>
        /// Höchstens so viele Spalten werden aus einer Zeile gelesen.
        /// </summary>
        public static int MaxAnzahlCols = 50;

        private const int AnzahlZeilen = 30;

        private readonly DataGridView grid;
        private string quelldatei;
        private TypMessdatenFormatbeschreibung format;
        private int hervorgehoben = -1;

        public UcMessdatenImportPreview()
        {
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                RowHeadersVisible = false,
            };
            Controls.Add(grid);
        }

        public string TrennzeichenKomma { get { return ","; } }

        public string TrennzeichenSemikolon { get { return ";"; } }

        public string TrennzeichenTabulator { get { return "Tab"; } }

        public string TrennzeichenPunkt { get { return "."; } }

        public void SetQuelldateiname(string dateiname)
        {
            quelldatei = dateiname;
            Aktualisieren();
        }

        public string GetQuelldatei()
        {
            return quelldatei;
        }

        /// <summary>
        /// Zeigt die Datei nach dem Format; die Spalte spalte (Quellindex ab 1) wird hervorgehoben.
        /// </summary>
        public void SetMessdatenFormatbeschreibung(TypMessdatenFormatbeschreibung formatbeschreibung, int spalte)
        {
            format = formatbeschreibung;
            hervorgehoben = spalte;
            Aktualisieren();
        }

        public void SetColumnHighlighted(int spalte)
        {
            hervorgehoben = spalte;
            Hervorheben();
        }

        private void Aktualisieren()
        {
            grid.Columns.Clear();
            TypMessdatenCSV csv = format?.Item as TypMessdatenCSV;
            if (csv == null || string.IsNullOrEmpty(quelldatei) || !File.Exists(quelldatei) || string.IsNullOrEmpty(csv.Feldtrennzeichen))
                return;
            string trenner = csv.Feldtrennzeichen == TrennzeichenTabulator ? "\t" : csv.Feldtrennzeichen;
            StringSplitOptions optionen = csv.FeldtrennzeichenZusammen ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None;
            List<string[]> zeilen = File.ReadLines(quelldatei, Encoding.Default).Take(AnzahlZeilen)
                .Select(zeile => zeile.Split(new[] { trenner }, MaxAnzahlCols, optionen)).ToList();
            int spalten = zeilen.Count == 0 ? 0 : zeilen.Max(z => z.Length);
            for (int i = 1; i <= spalten; i++)
                grid.Columns.Add("c" + i, i.ToString());
            foreach (string[] zeile in zeilen)
                grid.Rows.Add(zeile.Cast<object>().ToArray());
            Hervorheben();
        }

        private void Hervorheben()
        {
            foreach (DataGridViewColumn column in grid.Columns)
                column.DefaultCellStyle.BackColor = column.Index + 1 == hervorgehoben ? Color.LightYellow : grid.DefaultCellStyle.BackColor;
        }
    }

    /// <summary>
    /// Sanduhr, solange der Block läuft: using (new WaitCursorHelper()) { … }
    /// </summary>
    public class WaitCursorHelper : Evdania.Kosim.Misc.CustomControls.WaitCursorHelper
    {
    }
}
