/*
 * A user control shows the manager's Speichereinrichtung table in an editable grid and writes it
 * out in SB format. The constructor only stores the manager. Init must be called before the grid
 * shows data: it rebuilds the art lookup, sets the table key, binds a new view and then styles the
 * columns. From Load on, a RowChanged handler on the table fills empty cells with defaults and
 * sets bRowChanged. Saving goes through the dialog's FileOk, which clears that flag, and
 * CheckSaveChangedData lets the host offer a save while the flag is set.
 */
using System;
using System.Data;
using Evdania.Kosim.Data.ImportISYBAU96;
using C1.Win.C1TrueDBGrid;

namespace Evdania.Kosim.Misc.ImportISYBAU96 {
    /// <summary>
    /// Summary description for UctrlSB.
    /// </summary>
    public class UctrlSB : System.Windows.Forms.UserControl {
        private System.Windows.Forms.Button button_SBspeichern;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.SaveFileDialog saveFileDialog_SB;
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid c1TrueDBGridSB;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown c1TrueDBDropdownName;
        /// <summary>
        /// The field keeps the object reference passed in, so reassigning the caller's variable
        /// after construction does not reach this control.
        /// </summary>
        private Evdania.Kosim.Data.ImportISYBAU96.ImportISYBAU96Manager manager;
        /// <summary>
        /// Replaced on every Init and used as the grid's data source.
        /// </summary>
        private System.Data.DataView dv;
        private C1.Win.C1TrueDBGrid.C1TrueDBDropdown c1TrueDBDropdownArt;
        /// <summary>
        /// Rebuilt on every Init; the art dropdown is pointed at the new table in
        /// AddTrueDBGridStyle.
        /// </summary>
        private System.Data.DataTable dtArten;
        /// <summary>
        /// Set by the RowChanged handler, cleared by Init and by a finished Write, and read by
        /// CheckSaveChangedData.
        /// </summary>
        private bool bRowChanged = false;
        

        public UctrlSB(ref Evdania.Kosim.Data.ImportISYBAU96.ImportISYBAU96Manager manager)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.manager = manager;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if( components != null )
                    components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UctrlSB));
            C1.Win.C1TrueDBGrid.Style style1 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style2 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style3 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style4 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style5 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style6 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style7 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style8 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style9 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style10 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style11 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style12 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style13 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style14 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style15 = new C1.Win.C1TrueDBGrid.Style();
            C1.Win.C1TrueDBGrid.Style style16 = new C1.Win.C1TrueDBGrid.Style();
            this.button_SBspeichern = new System.Windows.Forms.Button();
            this.c1TrueDBGridSB = new C1.Win.C1TrueDBGrid.C1TrueDBGrid();
            this.saveFileDialog_SB = new System.Windows.Forms.SaveFileDialog();
            this.c1TrueDBDropdownName = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            this.c1TrueDBDropdownArt = new C1.Win.C1TrueDBGrid.C1TrueDBDropdown();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridSB)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBDropdownName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBDropdownArt)).BeginInit();
            this.SuspendLayout();
            // 
            // button_SBspeichern
            // 
            resources.ApplyResources(this.button_SBspeichern, "button_SBspeichern");
            this.button_SBspeichern.Name = "button_SBspeichern";
            this.button_SBspeichern.Click += new System.EventHandler(this.button_SBspeichern_Click);
            // 
            // c1TrueDBGridSB
            // 
            resources.ApplyResources(this.c1TrueDBGridSB, "c1TrueDBGridSB");
            this.c1TrueDBGridSB.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBGridSB.Images"))));
            this.c1TrueDBGridSB.Name = "c1TrueDBGridSB";
            this.c1TrueDBGridSB.PreviewInfo.Location = new System.Drawing.Point(0, 0);
            this.c1TrueDBGridSB.PreviewInfo.Size = new System.Drawing.Size(0, 0);
            this.c1TrueDBGridSB.PreviewInfo.ZoomFactor = 75;
            this.c1TrueDBGridSB.PrintInfo.PageSettings = ((System.Drawing.Printing.PageSettings)(resources.GetObject("c1TrueDBGridSB.PrintInfo.PageSettings")));
            this.c1TrueDBGridSB.PropBag = resources.GetString("c1TrueDBGridSB.PropBag");
            this.c1TrueDBGridSB.BeforeInsert += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.c1TrueDBGridSB_BeforeInsert);
            this.c1TrueDBGridSB.BeforeUpdate += new C1.Win.C1TrueDBGrid.CancelEventHandler(this.c1TrueDBGridSB_BeforeUpdate);
            // 
            // saveFileDialog_SB
            // 
            resources.ApplyResources(this.saveFileDialog_SB, "saveFileDialog_SB");
            this.saveFileDialog_SB.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog_SB_FileOk);
            // 
            // c1TrueDBDropdownName
            // 
            this.c1TrueDBDropdownName.AllowColMove = true;
            this.c1TrueDBDropdownName.AllowColSelect = true;
            this.c1TrueDBDropdownName.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.IndividualRows;
            this.c1TrueDBDropdownName.AlternatingRows = false;
            this.c1TrueDBDropdownName.CaptionStyle = style1;
            this.c1TrueDBDropdownName.ColumnCaptionHeight = 17;
            this.c1TrueDBDropdownName.ColumnFooterHeight = 17;
            this.c1TrueDBDropdownName.EvenRowStyle = style2;
            this.c1TrueDBDropdownName.FetchRowStyles = false;
            this.c1TrueDBDropdownName.FooterStyle = style3;
            this.c1TrueDBDropdownName.HeadingStyle = style4;
            this.c1TrueDBDropdownName.HighLightRowStyle = style5;
            this.c1TrueDBDropdownName.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBDropdownName.Images"))));
            resources.ApplyResources(this.c1TrueDBDropdownName, "c1TrueDBDropdownName");
            this.c1TrueDBDropdownName.Name = "c1TrueDBDropdownName";
            this.c1TrueDBDropdownName.OddRowStyle = style6;
            this.c1TrueDBDropdownName.PropBag = resources.GetString("c1TrueDBDropdownName.PropBag");
            this.c1TrueDBDropdownName.RecordSelectorStyle = style7;
            this.c1TrueDBDropdownName.RowDivider.Color = ((System.Drawing.Color)(resources.GetObject("resource.Color")));
            this.c1TrueDBDropdownName.RowDivider.Style = ((C1.Win.C1TrueDBGrid.LineStyleEnum)(resources.GetObject("resource.Style")));
            this.c1TrueDBDropdownName.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1TrueDBDropdownName.ScrollTips = false;
            this.c1TrueDBDropdownName.Style = style8;
            // 
            // c1TrueDBDropdownArt
            // 
            this.c1TrueDBDropdownArt.AllowColMove = true;
            this.c1TrueDBDropdownArt.AllowColSelect = true;
            this.c1TrueDBDropdownArt.AllowRowSizing = C1.Win.C1TrueDBGrid.RowSizingEnum.IndividualRows;
            this.c1TrueDBDropdownArt.AlternatingRows = false;
            this.c1TrueDBDropdownArt.CaptionStyle = style9;
            this.c1TrueDBDropdownArt.ColumnCaptionHeight = 17;
            this.c1TrueDBDropdownArt.ColumnFooterHeight = 17;
            this.c1TrueDBDropdownArt.EvenRowStyle = style10;
            this.c1TrueDBDropdownArt.FetchRowStyles = false;
            this.c1TrueDBDropdownArt.FooterStyle = style11;
            this.c1TrueDBDropdownArt.HeadingStyle = style12;
            this.c1TrueDBDropdownArt.HighLightRowStyle = style13;
            this.c1TrueDBDropdownArt.Images.Add(((System.Drawing.Image)(resources.GetObject("c1TrueDBDropdownArt.Images"))));
            resources.ApplyResources(this.c1TrueDBDropdownArt, "c1TrueDBDropdownArt");
            this.c1TrueDBDropdownArt.Name = "c1TrueDBDropdownArt";
            this.c1TrueDBDropdownArt.OddRowStyle = style14;
            this.c1TrueDBDropdownArt.PropBag = resources.GetString("c1TrueDBDropdownArt.PropBag");
            this.c1TrueDBDropdownArt.RecordSelectorStyle = style15;
            this.c1TrueDBDropdownArt.RowDivider.Color = ((System.Drawing.Color)(resources.GetObject("resource.Color1")));
            this.c1TrueDBDropdownArt.RowDivider.Style = ((C1.Win.C1TrueDBGrid.LineStyleEnum)(resources.GetObject("resource.Style1")));
            this.c1TrueDBDropdownArt.RowSubDividerColor = System.Drawing.Color.DarkGray;
            this.c1TrueDBDropdownArt.ScrollTips = false;
            this.c1TrueDBDropdownArt.Style = style16;
            // 
            // UctrlSB
            // 
            this.Controls.Add(this.c1TrueDBDropdownArt);
            this.Controls.Add(this.c1TrueDBDropdownName);
            this.Controls.Add(this.c1TrueDBGridSB);
            this.Controls.Add(this.button_SBspeichern);
            this.Name = "UctrlSB";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.UctrlSB_Load);
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBGridSB)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBDropdownName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.c1TrueDBDropdownArt)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Call after the manager's dataset holds the data to edit, because every step reads
        /// manager.dsIsybau96.
        /// </summary>
        internal void Init(){
            // Cleared first, because any rows loaded before this call count as unchanged.
            bRowChanged = false;
            InitDTArten();
            // Name and art together form the key, so a second row with the same pair is rejected
            // by the DataTable. Setting the key fails if such duplicates already exist, and both
            // columns then refuse DBNull.
            manager.dsIsybau96.Speichereinrichtung.PrimaryKey = new System.Data.DataColumn[]{ manager.dsIsybau96.Speichereinrichtung.Columns["name"], manager.dsIsybau96.Speichereinrichtung.Columns["art"] };
            // A fresh view is built on every Init so the grid rebinds to the current
            // Speichereinrichtung table.
            dv = new System.Data.DataView(manager.dsIsybau96.Speichereinrichtung);
            // An empty data member binds the view itself, so the grid gets one column per table
            // column.
            c1TrueDBGridSB.SetDataBinding(dv,"");
            // Must run after SetDataBinding, because the grid columns named here only exist once
            // the grid is bound.
            AddTrueDBGridStyle();
        }

        /// <summary>
        /// Lookup for the art column: codes 1 to 5 with their labels. The columns are untyped, so
        /// the codes are stored as the strings "1" to "5".
        /// </summary>
        private void InitDTArten() {
            dtArten = new System.Data.DataTable();
            dtArten.Columns.Add("BW-Bez.");
            dtArten.Columns.Add("Art");
            DataRow row;
            row = dtArten.NewRow();
            row["Art"] = 1;
            row["BW-Bez."] = "RUE";
            dtArten.Rows.Add(row);
            row = dtArten.NewRow();
            row["Art"] = 2;
            row["BW-Bez."] = "RUEB";
            dtArten.Rows.Add(row);
            row = dtArten.NewRow();
            row["Art"] = 3;
            row["BW-Bez."] = "RRB (offen)";
            dtArten.Rows.Add(row);
            row = dtArten.NewRow();
            row["Art"] = 4;
            row["BW-Bez."] = "RRB (zu)";
            dtArten.Rows.Add(row);
            row = dtArten.NewRow();
            row["Art"] = 5;
            row["BW-Bez."] = "RB";
            dtArten.Rows.Add(row);
        }

        // Style hinzufügen
        private void AddTrueDBGridStyle() {
            // Captions are localized strings looked up by key in the manager's shared resource
            // manager.
            c1TrueDBGridSB.Columns["name"].Caption = ImportISYBAU96Manager.rmStr.GetString("Name");
            c1TrueDBGridSB.Columns["art"].Caption = ImportISYBAU96Manager.rmStr.GetString("Art");
            c1TrueDBGridSB.Columns["langtext"].Caption = ImportISYBAU96Manager.rmStr.GetString("Langtext");
            c1TrueDBGridSB.Columns["schwellenhoehe"].Caption = ImportISYBAU96Manager.rmStr.GetString("Schwellenhoehe");
            // The grid uses a single split, so all column layout goes through Splits[0, 0].
            c1TrueDBGridSB.Splits[0, 0].DisplayColumns["art"].Width = 40;
            // These columns stay in the row, although hidden; the RowChanged handler still fills
            // them with an empty string when they hold DBNull.
            c1TrueDBGridSB.Splits[0, 0].DisplayColumns["nameUeberlauf"].Visible=false;
            c1TrueDBGridSB.Splits[0, 0].DisplayColumns["nameEinleitstelle"].Visible = false;
            // The schwellenhoehe column is shown only when Randbedingungen.Rueckstauebenen is set.
            if (Randbedingungen.Rueckstauebenen) {
                c1TrueDBGridSB.Splits[0, 0].DisplayColumns["schwellenhoehe"].Visible=true;
            } else {
                c1TrueDBGridSB.Splits[0, 0].DisplayColumns["schwellenhoehe"].Visible = false;
            }
         
            // The name dropdown offers the manhole names from the Schacht table.
            c1TrueDBDropdownName.DataSource = manager.dsIsybau96.Schacht;
            // Picking an entry copies that row's name value into the grid's name cell.
            c1TrueDBDropdownName.DataField = "name";
            c1TrueDBDropdownName.Height = 100;
            c1TrueDBDropdownName.ColumnHeaders = false;
            c1TrueDBGridSB.Columns["name"].DropDown = c1TrueDBDropdownName;

            c1TrueDBDropdownArt.DataSource = dtArten;
            // Picking an entry writes its code; for example, choosing the row labelled "RRB (zu)"
            // stores "4" in the art cell.
            c1TrueDBDropdownArt.DataField = "Art";
            c1TrueDBDropdownArt.Height = 100;
            // Wider than the name dropdown, and with headers on, so the code and label columns can
            // be read side by side.
            c1TrueDBDropdownArt.Width = 200;
            c1TrueDBDropdownArt.ColumnHeaders = true;
            c1TrueDBGridSB.Columns["art"].DropDown = c1TrueDBDropdownArt;
        }
        
        /// <summary>
        /// This only opens the dialog; the data is written in saveFileDialog_SB_FileOk.
        /// </summary>
        private void button_SBspeichern_Click(object sender, System.EventArgs e) {
            // The result is not checked, because FileOk is raised only when the user confirms a
            // file name; cancelling writes nothing.
            saveFileDialog_SB.ShowDialog();
        }

        /// <summary>
        /// Replaces DBNull with defaults by column position: name, art, langtext, nameUeberlauf,
        /// schwellenhoehe, nameEinleitstelle. Each assignment raises RowChanged again, and the
        /// recursion ends once no DBNull is left. The art default 0 matches none of the codes in
        /// dtArten.
        /// </summary>
        private void Speichereinrichtung_RowChanged(object sender, System.Data.DataRowChangeEventArgs e) {
            // DBNull.Value is a single shared instance, so comparing against it finds the empty
            // cells. For example, a new row holding only name "S1" and art 2 gets langtext,
            // nameUeberlauf and nameEinleitstelle set to "" and schwellenhoehe set to 0, one
            // nested event per assignment.
            if (e.Row.ItemArray[0] == System.DBNull.Value){
                e.Row["name"] = "";
            }
            if (e.Row.ItemArray[1] == System.DBNull.Value) {
                e.Row["art"] = 0;
            }
            if (e.Row.ItemArray[2] == System.DBNull.Value) {
                e.Row["langtext"] = "";
            }
            if (e.Row.ItemArray[3] == System.DBNull.Value) {
                e.Row["nameUeberlauf"] = "";
            }
            if (e.Row.ItemArray[4] == System.DBNull.Value) {
                e.Row["schwellenhoehe"] = 0;
            }
            if (e.Row.ItemArray[5] == System.DBNull.Value) {
                e.Row["nameEinleitstelle"] = "";
            }
            // Set on every RowChanged, including the nested ones the assignments above raise.
            bRowChanged = true;
        }

        /// <summary>
        /// Changes are tracked only from the first Load on, so edits made before that never set
        /// bRowChanged.
        /// </summary>
        private void UctrlSB_Load(object sender, System.EventArgs e) {
            // The handler is attached to the table object, not to the view, so a new view built by
            // a later Init still reports changes made to that same table.
            manager.dsIsybau96.Speichereinrichtung.RowChanged += new System.Data.DataRowChangeEventHandler(this.Speichereinrichtung_RowChanged);
        }

        public void ComboBoxValueChanged(int rowChanging, object newValue) {
        }

        private void c1TrueDBGridSB_BeforeUpdate(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e) {

        }

        private void c1TrueDBGridSB_BeforeInsert(object sender, C1.Win.C1TrueDBGrid.CancelEventArgs e) {

        }

        /// <summary>
        /// The special structures are written as SB XML into the chosen file. The flag is cleared
        /// only after Write returns, so a failed write leaves it set.
        /// </summary>
        private void saveFileDialog_SB_FileOk(object sender, System.ComponentModel.CancelEventArgs e) {
            // The format must be set before Write, because Write takes the output format and
            // target file from the manager's properties.
            manager.Format = ImportISYBAU96Manager.Formattyp.SB;
            manager.Filename = saveFileDialog_SB.FileName;
            // Write takes its data from the manager, not from the grid. Cell edits the grid has
            // not yet committed to the table are therefore not part of the file.
            manager.Write();
            bRowChanged = false;
        }

        /// <summary>
        /// Asks only when rows changed since Init or the last save. Answering No or cancelling the
        /// dialog leaves the flag set.
        /// </summary>
        public void CheckSaveChangedData() {
            if (bRowChanged) {
                if (System.Windows.Forms.MessageBox.Show(
                    ImportISYBAU96Manager.rmStr.GetString("WollenSieDieEditiertenDatenSpeichern"),
                    ImportISYBAU96Manager.rmStr.GetString("Hinweis"),
                    System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes) {

                    // Same path as the save button: the data is written only if the user confirms
                    // a file in the dialog.
                    saveFileDialog_SB.ShowDialog();
                }
            }
        }
    }
}
