/*
 * Builds a report preview from a simulation result file and reference data, creates rain files
 * from a KOSTRA XML file, and copies a product table from an Excel sheet to the clipboard as XML.
 * Every input field is loaded from the application settings in the constructor and written back
 * when the form closes, so values carry over between sessions. The report button checks the
 * inputs, builds a KosimProcess data set, loads the "Master" report and its subreports from the
 * template file, and binds each one to a same-named property of that data set. It then fills named
 * report fields from the controls and draws the water-balance pie charts to temporary JPEG files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Evdania.Kosim.Data.Inventory;
using Evdania.Kosim.Data.Process;
using C1.Chart;
using C1.Win.FlexReport;
using C1.Win.Chart;
using System.Reflection;
using C1.Win.C1Document;
using System.Xml;
using Evdania.IO;
using C1.C1Excel;
using System.Data.SqlClient;
using System.Linq;

namespace Evdania.Kosim.FlexReport
{
    public partial class FormBerichtDorrinex : Form
    {
        /// <summary>
        /// Passed by reference to ProcessManager when the result file is read, and used for the XML
        /// template export together with its Filename.
        /// </summary>
        private InventoryManager m_inventoryManager;
        /// <summary>
        /// Path of the binary result file that GetDsKosimProcess reads into the KosimProcess data
        /// set.
        /// </summary>
        private string _ResultFile;
        /// <summary>
        /// Second result path, passed unchanged to ExportXml when the tables are extended and when
        /// the XML template is exported.
        /// </summary>
        private string _ResultFileFb;

        /// <summary>
        /// The controls must exist before ReadSettings fills them, so InitializeComponent runs
        /// first.
        /// </summary>
        public FormBerichtDorrinex(InventoryManager inventoryManager, string ResultFile, string ResultFileFb)
        {
            InitializeComponent();
            m_inventoryManager = inventoryManager;
            _ResultFile = ResultFile;
            _ResultFileFb = ResultFileFb;
            ReadSettings();
            // Setting Checked in ReadSettings raises CheckedChanged only if the value changes.
            // When the stored flag is false, the box stays unchecked, no event fires, and this
            // line is what disables the text box.
            rtfTextNiederschlagLzSim.Enabled = chkLzSimulation.Checked;

        }


        /// <summary>
        /// Copies each persisted setting into its control. The four formatted texts are stored as
        /// RTF strings and assigned through Rtf, so their formatting is kept.
        /// </summary>
        private void ReadSettings()
        {
            txtReferenzTabellen.Text = Properties.Settings.Default.Katalog;
            txtReportTemplate.Text = Properties.Settings.Default.Berichtsvorlage;
            txtLuftbild.Text = Properties.Settings.Default.Luftbild;
            txtPlan.Text = Properties.Settings.Default.Lageplan;
            txtDatei.Text = Properties.Settings.Default.Systemgrafik;
            txtTextZumPlan.Text = Properties.Settings.Default.TextPlan;
            txtUeberflutungsnachweis.Text = Properties.Settings.Default.Ueberflutungsnachweis;
            txtEinleitbegrenzung.Text = Properties.Settings.Default.Einleitbegrenzung;
            txtWbWerteAbflussNachher.Text = Properties.Settings.Default.WbWerteAbflussNachher;
            txtWbWerteVerdNachher.Text = Properties.Settings.Default.WbWerteVerdNachher;
            txtWbWerteVersickNachher.Text = Properties.Settings.Default.WbWerteVersickNachher;
            txtWbWerteAbflussVorher.Text = Properties.Settings.Default.WbWerteAbflussVorher;
            txtWbWerteVerdVorher.Text = Properties.Settings.Default.WbWerteVerdVorher;
            txtWbWerteVersickVorher.Text = Properties.Settings.Default.WbWerteVersickVorher;
            txtWasserbilanzBegleittext.Text = Properties.Settings.Default.WasserbilanzBegleittext;
            rtfTextNiederschlagLzSim.Rtf = Properties.Settings.Default.SynthtischerNiedrschlBeschr;

            txtKostraXml.Text = Properties.Settings.Default.KostraXml;
            // Raises chkLzSimulation_CheckedChanged when the stored value is true, which enables
            // the LZ precipitation text box.
            chkLzSimulation.Checked = Properties.Settings.Default.LzSimulation;

            rtfBestimmungWasserbilanz.Rtf = Evdania.Kosim.FlexReport.Properties.Settings.Default.rtfBestimmungWasserbilanz;
            rtfBaudersysteme.Rtf = Evdania.Kosim.FlexReport.Properties.Settings.Default.ZusammenfDorrinexSysteme;
            rtfPlanungsleistung.Rtf = Evdania.Kosim.FlexReport.Properties.Settings.Default.ZusammenfPlanungsleistung;
            rtfGewaehrleistung.Rtf = Evdania.Kosim.FlexReport.Properties.Settings.Default.ZusammenfGewaehr;


            txtProgramm.Text = Properties.Settings.Default.KostraProgramm;
            txtVersion.Text = Properties.Settings.Default.KostraVersion;
            txtSpalte.Text = Properties.Settings.Default.KostraSpalte;
            txtZeile.Text = Properties.Settings.Default.KostraZeile;
            txtOrt.Text = Properties.Settings.Default.KostraOrt;
            txtxKlassenfaktor.Text = Properties.Settings.Default.KostraKlasse;
            // A stored index outside the combo box's nine entries makes the assignment throw. The
            // empty catch then leaves the selection unchanged.
            try
            {
                cmbWiederkehrzeit.SelectedIndex = Properties.Settings.Default.WiederkehrzeitIndex;
            }
            catch { }
            // Colours are stored as ARGB integers. SaveSettings writes them back with ToArgb, so a
            // colour round-trips unchanged.
            try
            {
                cmdFarbeVerdunstung.BackColor = Color.FromArgb(Properties.Settings.Default.ColVerdunstung);
                cmdFarbeVersickerung.BackColor = Color.FromArgb(Properties.Settings.Default.ColVersickerung);
                cmdFarbeAbfluss.BackColor = Color.FromArgb(Properties.Settings.Default.ColAbfluss);
            }
            catch { }
            txtRegenDirectory.Text = Properties.Settings.Default.RegenVerzeichnis;
        }


        /// <summary>
        /// Writes every input control back to the settings and persists them. Called from
        /// FormClosed, so it runs however the form is closed.
        /// </summary>
        private void SaveSettings()
        {
            Properties.Settings.Default.Katalog = txtReferenzTabellen.Text;
            Properties.Settings.Default.Berichtsvorlage = txtReportTemplate.Text;
            Properties.Settings.Default.Luftbild = txtLuftbild.Text;
            Properties.Settings.Default.Lageplan = txtPlan.Text;
            Properties.Settings.Default.Systemgrafik = txtDatei.Text;
            Properties.Settings.Default.TextPlan = txtTextZumPlan.Text;
            Properties.Settings.Default.Ueberflutungsnachweis = txtUeberflutungsnachweis.Text;
            Properties.Settings.Default.Einleitbegrenzung = txtEinleitbegrenzung.Text;
            Properties.Settings.Default.WbWerteAbflussNachher = txtWbWerteAbflussNachher.Text;
            Properties.Settings.Default.WbWerteVerdNachher = txtWbWerteVerdNachher.Text;
            Properties.Settings.Default.WbWerteVersickNachher = txtWbWerteVersickNachher.Text;
            Properties.Settings.Default.WbWerteAbflussVorher = txtWbWerteAbflussVorher.Text;
            Properties.Settings.Default.WbWerteVerdVorher = txtWbWerteVerdVorher.Text;
            Properties.Settings.Default.WbWerteVersickVorher = txtWbWerteVersickVorher.Text;
            Properties.Settings.Default.WasserbilanzBegleittext = txtWasserbilanzBegleittext.Text;
            Properties.Settings.Default.rtfBestimmungWasserbilanz = rtfBestimmungWasserbilanz.Rtf;
            Properties.Settings.Default.ZusammenfDorrinexSysteme = rtfBaudersysteme.Rtf;
            Properties.Settings.Default.ZusammenfPlanungsleistung = rtfPlanungsleistung.Rtf;
            Properties.Settings.Default.ZusammenfGewaehr = rtfGewaehrleistung.Rtf;
            Properties.Settings.Default.RegenVerzeichnis = txtRegenDirectory.Text;
            // Stores -1 when nothing is selected. At the next start that index makes the
            // assignment in ReadSettings throw, and the exception is swallowed.
            Properties.Settings.Default.WiederkehrzeitIndex = cmbWiederkehrzeit.SelectedIndex;
            Properties.Settings.Default.KostraXml = txtKostraXml.Text;
            Properties.Settings.Default.SynthtischerNiedrschlBeschr = rtfTextNiederschlagLzSim.Rtf;
            Properties.Settings.Default.LzSimulation = chkLzSimulation.Checked;
            Properties.Settings.Default.KostraProgramm = txtProgramm.Text;
            Properties.Settings.Default.KostraVersion = txtVersion.Text;
            Properties.Settings.Default.KostraSpalte = txtSpalte.Text;
            Properties.Settings.Default.KostraZeile = txtZeile.Text;
            Properties.Settings.Default.KostraOrt = txtOrt.Text;
            Properties.Settings.Default.KostraKlasse = txtxKlassenfaktor.Text;
            Properties.Settings.Default.ColVerdunstung = cmdFarbeVerdunstung.BackColor.ToArgb();
            Properties.Settings.Default.ColVersickerung = cmdFarbeVersickerung.BackColor.ToArgb();
            Properties.Settings.Default.ColAbfluss = cmdFarbeAbfluss.BackColor.ToArgb();
            // Only this call persists the values assigned above; without it they would be lost
            // when the application exits.
            Properties.Settings.Default.Save();
        }


        /// <summary>
        /// Closing raises FormClosed, which saves the settings.
        /// </summary>
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }


        /// <summary>
        /// Puts the chosen site-plan image path into txtPlan. The report only checks that the file
        /// exists, so the "All files" filter also allows other image types.
        /// </summary>
        private void cmdSelectPlan_Click(object sender, EventArgs e)
        {

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Bilder (*.jpg)|*.jpg|Alle Dateien (*.*)|*.*";
                ofd.RestoreDirectory = true;

                // Process input if the user clicked OK.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtPlan.Text = ofd.FileName;
                }
            }
        }


        private void cmdAuswahlSystemgrafik_Click(object sender, EventArgs e)
        {

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Bilder (*.jpg)|*.jpg|Alle Dateien (*.*)|*.*";
                ofd.RestoreDirectory = true;

                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtDatei.Text = ofd.FileName;
                }
            }

        }
        /// <summary>
        /// Prüft  ob wasserbilanzwerte nummerisch sind
        /// </summary>
        /// <returns>True wenn alle Wasserbilanzwerte nummerisch sind</returns>
        private bool CheckWbWerte()
        {
            // Checks the three reference-state values, then the three planning-state values, and
            // stops at the first one that fails.
            if (!CheckTextNumeric(txtWbWerteVerdVorher))
                return false;
            if (!CheckTextNumeric(txtWbWerteAbflussVorher))
                return false;
            if (!CheckTextNumeric(txtWbWerteVersickVorher))
                return false;
            if (!CheckTextNumeric(txtWbWerteVerdNachher))
                return false;
            if (!CheckTextNumeric(txtWbWerteAbflussNachher))
                return false;
            if (!CheckTextNumeric(txtWbWerteVersickNachher))
                return false;
            return true;
        }
        /// <summary>
        /// PrüftmTextBox auf nummerische Eingabe
        /// </summary>
        /// <param name="tb"></param>
        /// <returns>true wenn Textbox nummerisch ist</returns>
        private bool CheckTextNumeric(TextBox tb)
        {
            // An empty text counts as not numeric, so a blank water-balance field blocks the
            // report.
            if (string.IsNullOrEmpty(tb.Text))
                return false;
            Double dTest;
            // TryParse uses the current culture. On a German system "12,5" is accepted, and the
            // later double.Parse calls read it the same way.
            if (!double.TryParse(tb.Text, out dTest))
                return false;
            return true;
        }
        /// <summary>
        /// Hier wird das Layout des Berichts mit Daten der Tabellen gefüllt
        /// Bei Subreports wird der entsprechende Report mit Werten gefüllt
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdBerDynZuordSubreport_Click(object sender, EventArgs e)
        {
            // Validates the inputs, builds the data set, binds the master report and each visible
            // subreport, fills their fields, and shows the preview. Any exception is reported in a
            // message box.
            try
            {
                // Checks run in a fixed order: reference database, water-balance values, template,
                // aerial image, plan, and system graphic. The first failure shows a message and
                // returns before the cursor changes or any data is read.
                if (!CheckReferenzTabeFile())
                    return;
                if (!CheckWbWerte())
                {
                    MessageBox.Show("Alle Wasserbilanzwerte müssen Zahlen sein.");
                    return;
                }
                if (txtReportTemplate.Text.Trim() == string.Empty || !File.Exists(txtReportTemplate.Text))
                {
                    MessageBox.Show("Berichsdatei (flxr) fehlt oder existiert nicht.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtLuftbild.Text.Trim() == string.Empty || !File.Exists(txtLuftbild.Text))
                {
                    MessageBox.Show("Luftbild fehlt oder existiert nicht.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtPlan.Text.Trim() == string.Empty || !File.Exists(txtPlan.Text))
                {
                    MessageBox.Show("Plandatei fehlt oder existiert nicht.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (txtDatei.Text.Trim() == string.Empty || !File.Exists(txtDatei.Text))
                {
                    MessageBox.Show("Systemgrafik fehlt oder existiert nicht.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Reading the result file and building the report can take a while; the finally
                // block restores the cursor on every path.
                Cursor = Cursors.WaitCursor;
                // Gets the data set whose properties and tables supply the record sources of the
                // master report and the subreports.
                KosimProcess DsKosimProcess = GetDsKosimProcess();

                // The preview form is given the report object before the report is loaded. It is
                // shown only after all bindings and fields have been set.
                C1FlexReport flxReport1 = new C1FlexReport();
                var fp = new FormPreview(flxReport1);
                fp.DocumentSource = flxReport1;

                string path = txtReportTemplate.Text;
                // Loads the report definition named "Master" from the template file. The
                // subreports are loaded later from the same file under their own names.
                flxReport1.Load(path, "Master");

                string recordSource = flxReport1.DataSource.RecordSource;

                // Binds the report to the KosimProcess property whose name equals the report's
                // RecordSource. If no property has that name, the loop body never runs and the
                // recordset is left as loaded.
                foreach (PropertyInfo p in (DsKosimProcess.GetType()).GetProperties().Where(prop => prop.Name == recordSource))
                {
                    flxReport1.DataSource.Recordset = p.GetValue(DsKosimProcess);
                }

                // The first pass sets only fields of the master report. Image fields take file
                // paths, and an RTF field takes the plan text.
                foreach (FieldBase field in flxReport1.Fields)
                {
                    if (field is ImageField)
                    {
                        ImageField fldBild = field as ImageField;
                        if (field.Name == "Systemgrafik")
                        {
                            // ImageField.Picture is given a file path. The validation at the start
                            // guarantees that this file existed.
                            fldBild.Picture = txtDatei.Text;
                        }
                        if (field.Name == "Plan")
                        {
                            fldBild.Picture = txtPlan.Text;
                        }
                        if (field.Name == "Luftbild")
                        {
                            fldBild.Picture = txtLuftbild.Text;
                        }
                    }
                    else if (field is ParagraphField)
                    {
                        // Absatzfelder bleiben unverändert
                    }
                    else if (field is RtfField)
                    {
                        RtfField fldRtf = field as RtfField;
                        if (field.Name == "fldAnmerkungenLageplan")
                        {
                            // The plain text from the multiline text box is passed as the field's
                            // text.
                            fldRtf.Text = txtTextZumPlan.Text;
                        }

                    }
                }
                //Subreport beschreiben
                foreach (FieldBase field in flxReport1.Fields)
                {
                    // The second pass handles subreport fields. It sets their visibility from the
                    // long-term-simulation flag, then loads, binds and fills each visible one.
                    if (field is SubreportField)
                    {
                        SubreportField fieldSubreport = field as SubreportField;
                        // Each pair is switched in opposite directions. When the box is checked,
                        // FldEinstauLZ and FldNiederschlagLZ are shown and FldEinstau and
                        // FldNiederschlagKOSTRA are hidden; when it is unchecked, the reverse
                        // applies.
                        if (field.Name == "FldEinstauLZ")
                            fieldSubreport.Visible = chkLzSimulation.Checked;
                        if (field.Name == "FldEinstau")
                            fieldSubreport.Visible = !chkLzSimulation.Checked;
                        if (field.Name == "FldNiederschlagLZ")
                            fieldSubreport.Visible = chkLzSimulation.Checked;
                        if (field.Name == "FldNiederschlagKOSTRA")
                            fieldSubreport.Visible = !chkLzSimulation.Checked;

                        // A fresh report object is created for each subreport field. Hidden fields
                        // and fields without a subreport skip the block below and keep their
                        // template content.
                        C1FlexReport subReport = new C1FlexReport();
                        if (fieldSubreport.Visible && fieldSubreport.Subreport != null)
                        {
                            // The subreport in the template is cast to C1DocumentSource to get its
                            // document name, and the definition with that name is loaded from the
                            // same template file.
                            subReport.Load(path, ((C1DocumentSource)(fieldSubreport.Subreport)).DocumentName);
                            // Reads the record source from the template's subreport definition.
                            // This call must come before the field's Subreport is replaced at the
                            // assignment below.
                            recordSource = GetRecordsourceSubreport(fieldSubreport);

                            foreach (PropertyInfo p in (DsKosimProcess.GetType()).GetProperties().Where(prop => prop.Name == recordSource))
                            {
                                subReport.DataSource.Recordset = p.GetValue(DsKosimProcess);
                            }
                            // If no KosimProcess property matches the KOSTRA subreport's record
                            // source, the table "NiederschlagDorrinex" is bound instead.
                            if (field.Name == "FldNiederschlagKOSTRA" && subReport.DataSource.Recordset == null)
                            {
                                // Fallback binding for the KOSTRA subreport. It is used when no
                                // property matched and the recordset is still null, for example
                                // when the template subreport has no data source and the record
                                // source is therefore empty.
                                subReport.DataSource.Recordset = DsKosimProcess.Tables["NiederschlagDorrinex"];
                            }

                            // Replaces the template subreport with the loaded and bound copy, so
                            // the preview renders the bound data.
                            fieldSubreport.Subreport = subReport;

                            // Fills the loaded subreport's fields. Chart images are drawn from the
                            // entered percentages; text and RTF fields take the control contents,
                            // matched by field name.
                            foreach (FieldBase field1 in subReport.Fields)
                            {
                                if (field1 is ImageField)
                                {
                                    ImageField fldBild = field1 as ImageField;
                                    if (field1.Name == "ChartWasserbilanzVorher")
                                    {

                                        // double.Parse cannot fail here because CheckWbWerte
                                        // already tested all six values with TryParse under the
                                        // same culture.
                                        fldBild.Picture = GetWasserbilanzDiagrammBildPfad(double.Parse(txtWbWerteVerdVorher.Text), double.Parse(txtWbWerteVersickVorher.Text), double.Parse(txtWbWerteAbflussVorher.Text));
                                    }
                                    else if (field1.Name == "ChartWasserbilanzNachher")
                                    {
                                        fldBild.Picture = GetWasserbilanzDiagrammBildPfad(double.Parse(txtWbWerteVerdNachher.Text), double.Parse(txtWbWerteVersickNachher.Text), double.Parse(txtWbWerteAbflussNachher.Text));
                                    }
                                }
                                else if (field1 is TextField)
                                {
                                    TextField fldText = field1 as TextField;
                                    if (field1.Name == "fldEinleitbegrenzung")
                                    {
                                        fldText.Text = txtEinleitbegrenzung.Text;
                                    }
                                    else if (field1.Name == "fldUeberflutungsnachweis")
                                    {
                                        fldText.Text = txtUeberflutungsnachweis.Text;
                                    }
                                    else if (field1.Name == "txtWasserbilanzBegleittext")
                                    {
                                        fldText.Text = txtWasserbilanzBegleittext.Text;
                                    }
                                    else if (field1.Name == "fldWiederkehrzeit")
                                    {
                                        // For example, if "10" is selected the field reads
                                        // "Wiederkehrzeit 10 Jahre". If nothing is selected the
                                        // number is empty.
                                        fldText.Text = "Wiederkehrzeit " + cmbWiederkehrzeit.Text + " Jahre";
                                    }
                                }

                                else if (field1 is RtfField)
                                {
                                    RtfField fldRtf = field1 as RtfField;
                                    if (field1.Name == "fldPlanungsleistung")
                                    {
                                        // The RichTextBox's Rtf string, not its plain Text, is
                                        // passed so the formatting pasted from the clipboard
                                        // reaches the report.
                                        fldRtf.Text = rtfPlanungsleistung.Rtf;
                                    }
                                    else if (field1.Name == "fldBaudersysteme")
                                    {
                                        fldRtf.Text = rtfBaudersysteme.Rtf;
                                    }
                                    else if (field1.Name == "fldGewaehrleistung")
                                    {
                                        fldRtf.Text = rtfGewaehrleistung.Rtf;
                                    }
                                    else if (field1.Name == "fldBestimmungWasserbilanz")
                                    {
                                        fldRtf.Text = rtfBestimmungWasserbilanz.Rtf;
                                    }
                                    else if (field1.Name == "fldSynthtischerNiedrschlBeschr")
                                    {
                                        fldRtf.Text = rtfTextNiederschlagLzSim.Rtf;
                                    }
                                }
                            }
                        }
                    }
                }
                // The cursor is reset before the preview opens. The finally block resets it again
                // in case an exception occurred.
                Cursor = Cursors.Default;
                // Show is non-modal, so this form stays usable while the preview is open.
                fp.Show();
            }
            catch (Exception ex)
            {
                // An exception from any step, including loading the template or reading the result
                // file, ends the run with only this message; no preview is shown.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns the record source of a subreport's data source, or an empty string when it has
        /// none. An empty name matches no KosimProcess property, so the property loop binds
        /// nothing.
        /// </summary>
        private string GetRecordsourceSubreport(SubreportField fld)
        {
            if (fld.Subreport.DataSource == null)
                return string.Empty;
            return fld.Subreport.DataSource.RecordSource;
        }


        /// <summary>
        /// Renders the hidden pie chart to a 500×500 JPEG in the temp folder and returns the file
        /// path. The chart is 70×60 and invisible on the tab, but SaveImage renders at the
        /// requested size.
        /// </summary>
        private string GetWasserbilanzDiagrammBildPfad(double dVerdunstung, double dVersickerung, double dAbfluss)
        {

            string sTempfilename =String.Empty;
            try
            {
                // Each row of the data table supplies the slice value from its "Anteil" column and
                // the legend text from its "Name" column.
                flexPie1.Binding = "Anteil";
                flexPie1.BindingName = "Name";
                // The label shows each slice's share of the total with no decimals. For example,
                // values 20, 30 and 50 give 20%, 30% and 50%; values 1, 1 and 2 give 25%, 25% and
                // 50%.
                flexPie1.DataLabel.Content = "{p:0}%";
                flexPie1.BackColor = Color.White;
                flexPie1.DataLabel.Style.Font = new Font("Arial", 14);

                flexPie1.DataLabel.Position = C1.Chart.PieLabelPosition.Radial;
                flexPie1.Header.Content = "";
                // Slices take the brushes in list order: evaporation, infiltration, runoff. These
                // are the colours picked with the three colour buttons.
                flexPie1.CustomPalette = new System.Collections.Generic.List<Brush>
                    { new SolidBrush(cmdFarbeVerdunstung.BackColor),
                        new SolidBrush(cmdFarbeVersickerung.BackColor),
                        new SolidBrush(cmdFarbeAbfluss.BackColor) };
                flexPie1.Palette = C1.Chart.Palette.Custom;
                flexPie1.PlotStyle.Font = new Font("Arial", 8);

                // Rebinding the data source replaces the values from the previous call. The same
                // chart control draws both the before and the after diagram.
                flexPie1.DataSource = ExportXml.GetWasserbilanzTable(dVerdunstung, dVersickerung, dAbfluss);
                // GetTempFileName returns a unique name, and ChangeExtension swaps the extension
                // to .jpg so the report image field gets a JPEG path.
                sTempfilename = Path.ChangeExtension(Path.GetTempFileName(), "jpg");

                using (FileStream TempStream = new FileStream(sTempfilename, FileMode.OpenOrCreate))
                {
                    // The using block closes the stream before the path is returned, so the report
                    // can open the finished file.
                    flexPie1.SaveImage(TempStream, C1.Win.Chart.ImageFormat.Jpeg, 500, 500);
                }
            }
            catch (Exception ex)
            {
                // On an error a message is shown and the method still returns. The return value is
                // empty if the failure came before the path was set.
                MessageBox.Show("Fehler in  GetWasserbilanzDiagrammBildPfad " + Environment.NewLine + " " + ex.Message);
            }
            return sTempfilename;
        }


        /// <summary>
        /// Lädt KosimProcess Tabellen in DS und ergänzt um Produktwerte aus der Referenzdatenbank
        /// </summary>
        /// <returns>KosimProcess DS</returns>
        private KosimProcess GetDsKosimProcess()
        {
            // Reads the result file as a final binary KOSIM proof run, then adds product,
            // precipitation and event data. The fields of the returned data set feed the report
            // bindings.
            ProcessManager process = new ProcessManager(ref m_inventoryManager);
            // Clear runs before the simulation type, format and file names are set, and Read comes
            // last.
            process.Clear();
            process.simtype = Simulationstyp.KOSIM_NACHWEIS;
            process.Format = ProcessManager.Formattyp.BINfinal;
            process.Filename = _ResultFile;
            process.ProcessFile = process.Filename;
            process.Read(false);

            ExportXml exportXml = new ExportXml();
            // Extends the process tables with values from the reference catalog chosen in
            // txtReferenzTabellen and from the second result file.
            exportXml.ExtendKosimProzessTables2(process, txtReferenzTabellen.Text, this._ResultFileFb);
            // Adds a precipitation table built from the KOSTRA metadata fields and the selected
            // return period. These are values from the text boxes, not from the KOSTRA file
            // itself.
            exportXml.AddNiederschlagTable(process.dsKosimProcess, txtProgramm.Text, txtVersion.Text, txtSpalte.Text, txtZeile.Text, txtOrt.Text, txtxKlassenfaktor.Text, cmbWiederkehrzeit.Text);
            // Processes the event table differently for long-term simulation, following the same
            // checkbox that sets subreport visibility.
            exportXml.ProcesEreignisTable(process.dsKosimProcess, chkLzSimulation.Checked);
            return process.dsKosimProcess;

        }


        /// <summary>
        /// Picks the .flxr template. Both the "Master" report and all subreports are loaded from
        /// this one file.
        /// </summary>
        private void cmdSelectBerichtsTemplate_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Berichte (*.flxr)|*.flxr|Alle Dateien (*.*)|*.*";
                ofd.RestoreDirectory = true;

                // Process input if the user clicked OK.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtReportTemplate.Text = ofd.FileName;
                }
            }
        }


        /// <summary>
        /// Picks the product database XML; its path is kept in the Katalog setting.
        /// </summary>
        private void cmdSelectReferenz_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "XML Datei (*.xml)|*.xml|Alle Dateien (*.*)|*.*";
                ofd.RestoreDirectory = true;

                // Process input if the user clicked OK.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtReferenzTabellen.Text = ofd.FileName;
                }
            }
        }
        /// <summary>
        /// prüft Vorhandensein einer Referenzdatenbank
        /// </summary>
        /// <returns></returns>
        private bool CheckReferenzTabeFile()
        {
            // Checks that the path is not blank and that the file exists. A path of spaces counts
            // as blank. Failure shows an error message and returns false.
            if (txtReferenzTabellen.Text.Trim() == string.Empty || !File.Exists(txtReferenzTabellen.Text))
            {
                MessageBox.Show("Referenztabellendatei fehlt oder nicht vorhanden.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Export einer xml-Datei mit Daten für das Bericht Template
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdExportXML_Click(object sender, EventArgs e)
        {
            // Writes the XML data file used when designing the report template. It uses the
            // inventory manager's file name and the same KOSTRA metadata as the report.
            if (!CheckReferenzTabeFile())
                return;
            ExportXml exportXml = new ExportXml();
            exportXml.Export(m_inventoryManager, m_inventoryManager.Filename, txtReferenzTabellen.Text, this._ResultFileFb, txtProgramm.Text, txtVersion.Text, txtSpalte.Text, txtZeile.Text, txtOrt.Text, txtxKlassenfaktor.Text, cmbWiederkehrzeit.Text, chkLzSimulation.Checked);
        }


        /// <summary>
        /// Settings are saved on every close, whether by the close button or the window frame.
        /// </summary>
        private void FormBerichtDorrinex_FormClosed(object sender, FormClosedEventArgs e)
        {
            SaveSettings();
        }

        /// <summary>
        /// Picks the image shown as the second cover page; the report requires this file to exist.
        /// </summary>
        private void cmdLuftbild_Click(object sender, EventArgs e)
        {

            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Bilder (*.jpg)|*.jpg|Alle Dateien (*.*)|*.*";
                ofd.RestoreDirectory = true;

                // Process input if the user clicked OK.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtLuftbild.Text = ofd.FileName;
                }
            }

        }

        /// <summary>
        /// Auswahl der *.xml-Datei Kosta
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdSelectKostraXml_Click(object sender, EventArgs e)
        {
            // Picks the KOSTRA XML file. Both ReadMeta and rain-file creation read this path.
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "XML Datei (*.xml)|*.xml|Alle Dateien (*.*)|*.*";
                ofd.RestoreDirectory = true;

                // Process input if the user clicked OK.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtKostraXml.Text = ofd.FileName;
                }
            }

        }
        /// <summary>
        /// Auswahl des Ausgabeverzeichnis
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdSelectRegenFolder_Click(object sender, EventArgs e)
        {
            // If a folder is already entered, the dialog opens at it. Cancelling leaves the text
            // unchanged.
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            if (!string.IsNullOrEmpty(txtRegenDirectory.Text))
                dialog.SelectedPath = txtRegenDirectory.Text;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                txtRegenDirectory.Text = dialog.SelectedPath;
            }

        }

        /// <summary>
        /// Erstellung der Regendatei
        /// </summary>
        private void cmdErstelleRegen_Click(object sender, EventArgs e)
        {
            // Requires a KOSTRA path and a selected return period. Whether the KOSTRA file exists
            // is not checked here.
            if (string.IsNullOrEmpty(txtKostraXml.Text) || cmbWiederkehrzeit.SelectedIndex < 0)
            {
                MessageBox.Show("Bitte Eingaben vervollständigen.");
                return;
            }
            if (txtRegenDirectory.Text.Trim() == string.Empty || !Directory.Exists(txtRegenDirectory.Text))
            {
                MessageBox.Show("Ausgabeverzeichnis für Regen fehlt oder existiert nicht.", "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The combo box is a DropDownList whose items are all whole numbers, so the parse
            // succeeds once an index is selected. For example, index 4 gives "10" and iWieder 10.
            int iWieder = int.Parse(cmbWiederkehrzeit.Text);
            // The last argument decides whether the 5 and 10 minute durations are included in the
            // exported files.
            ExportRegen exportRegen = new ExportRegen(this.txtKostraXml.Text, this.txtRegenDirectory.Text, iWieder, chkInkl5und10min.Checked);
            if (exportRegen.Write())
                MessageBox.Show("Dateien exportiert.");
            else
                MessageBox.Show("Fehler aufgetreten.");

        }

        /// <summary>
        /// Fills the KOSTRA metadata fields from the selected file; the returned flag is ignored.
        /// </summary>
        private void cmdReadKostraMetaInfos_Click(object sender, EventArgs e)
        {
            ReadMeta();
        }
        /// <summary>
        /// Liest Meta-Informationen aus Kostra-Datei in die Steuerelemente
        /// </summary>
        public bool ReadMeta()
        {
            // Reads the KOSTRA file and copies program name, version, location, column, row and
            // class factor into the text boxes. These values are passed to the data set and the
            // XML export later.
            ImportKostraXml importKostra = new ImportKostraXml();
            importKostra.SetNames(txtKostraXml.Text, "0001");
            KostraDO kostra = new KostraDO();
            try
            {
                // When the read returns false, no exception is thrown and the text boxes keep
                // their previous values.
                if (importKostra.ReadKostraFile(ref kostra,5, chkInkl5und10min.Checked))
                {

                    txtProgramm.Text = kostra.ProgrammName;
                    txtVersion.Text = kostra.ProgrammVersion;
                    txtOrt.Text = kostra.Ort;
                    // Column and row are nullable. A missing value is written as "0", not left
                    // empty.
                    txtSpalte.Text = kostra.Spalte.GetValueOrDefault().ToString();
                    txtZeile.Text = kostra.Zeile.GetValueOrDefault().ToString();
                    txtxKlassenfaktor.Text = kostra.Klassenfaktor;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                return false;
            }
            // Returns true whenever no exception occurred, including when the read itself reported
            // false; only an exception yields false.
            return true;

        }

        /// <summary>
        /// The LZ precipitation text is needed only for long-term results, so the box can be edited
        /// only while the checkbox is ticked.
        /// </summary>
        private void chkLzSimulation_CheckedChanged(object sender, EventArgs e)
        {
            rtfTextNiederschlagLzSim.Enabled = chkLzSimulation.Checked;
        }

        /// <summary>
        /// Picks the .xlsx file whose first sheet the clipboard export reads.
        /// </summary>
        private void cmdSelectExcel_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog ofd = new OpenFileDialog())
            {
                ofd.Filter = "Excel Datei (*.xlsx)|*.xlsx|Alle Dateien (*.*)|*.*";
                ofd.RestoreDirectory = true;

                // Process input if the user clicked OK.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    txtExcel.Text = ofd.FileName;
                }
            }

        }
        /// <summary>
        /// Returns the index of the first header equal to col, ignoring case, or -1 if none
        /// matches. Empty header cells are null and never match.
        /// </summary>
        private int GetColIndex(string[] header, string col)
        {
            for (int i = 0; i < header.Length; i++)
            {
                if (string.Compare(header[i], col, true) == 0)
                    return i;
            }
            return -1;
        }
        /// <summary>
        /// Returns an empty string for a missing cell or a cell without a value, so callers can
        /// test with IsNullOrEmpty.
        /// </summary>
        private string GetCellValue(XLSheet sheet, int rowIndex, int colIndex)
        {
            XLCell cell = sheet.GetCell(rowIndex, colIndex);
            if (cell == null)
                return string.Empty;
            if (cell.Value == null)
                return string.Empty;
            return cell.Value.ToString();
        }
        /// <summary>
        /// Turns the first sheet of the Excel file into XML elements on the clipboard. Row 0 holds
        /// the column names; each following row with a TypDorrinex value becomes a &lt;Typ&gt;
        /// element. The four columns in colNames1 become child elements of the same name. Each
        /// column in colNames2 becomes &lt;KatFeld Typ="..."
        /// name="..."&gt;&lt;Wert&gt;value&lt;/Wert&gt;&lt;/KatFeld&gt;.
        /// </summary>
        private void cmdrReadExcel_Click(object sender, EventArgs e)
        {
            try
            {

                // The XML is built in memory and read back as text, since the result goes to the
                // clipboard rather than to a file.
                MemoryStream memoryStream = new MemoryStream();
                XmlTextWriter ctw = new XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);
                ctw.Formatting = Formatting.Indented;

                C1XLBook book = new C1XLBook();
                book.Load(txtExcel.Text);
                XLSheet sheet = book.Sheets[0];
                // Header names from row 0, by column index. Cells that are empty stay null in the
                // array.
                string[] nameOfCols = new string[sheet.Columns.Count];
                for (int i = 0; i < sheet.Columns.Count; i++)
                {
                    XLCell cell = sheet.GetCell(0, i);
                    if (cell != null && cell.Value != null)
                        nameOfCols[i] = cell.Value.ToString();
                }
                string[] colNames1 = { "TypDorrinex", "Name", "NameDraen", "Drossel" };
                int[] indices1 = new int[colNames1.Length];
                // Finds the column index of each fixed field. A missing header shows a message and
                // the loop moves on to the next name.
                for (int i = 0; i < colNames1.Length; i++)
                {
                    int iIndex = GetColIndex(nameOfCols, colNames1[i]);
                    if (iIndex < 0)
                    {
                        MessageBox.Show("Spalte " + colNames1[i] + " nicht gefunden");
                        continue;
                    }
                    XLColumn col = sheet.Columns[iIndex];
                    indices1[i] = iIndex;
                    
                }
                string[] colNames2 = { "SubstratTyp", "Dicke", "Bild" };
                int[] indices2 = new int[colNames2.Length];
                for (int i = 0; i < colNames2.Length; i++)
                {
                    int iIndex = GetColIndex(nameOfCols, colNames2[i]);
                    if (iIndex < 0)
                    {
                        MessageBox.Show("Spalte " + colNames2[i] + " nicht gefunden");
                        continue;
                    }
                    XLColumn col = sheet.Columns[iIndex];
                    indices2[i] = iIndex;
                   
                }
                // Data starts at row 1 because row 0 holds the headers.
                for (int row = 1; row < sheet.Rows.Count; row++)
                {
                    // Rows without a TypDorrinex value, such as blank trailing rows, are skipped.
                    if (string.IsNullOrEmpty(GetCellValue(sheet, row, indices1[0])))
                        continue;
                    // Example output for one row:
                    // <Typ><TypDorrinex>A</TypDorrinex><Name>N</Name>…</Typ>. Each colNames2
                    // column is followed by a <KatFeld Typ="string"
                    // name="Dicke"><Wert>5</Wert></KatFeld> element.
                    ctw.WriteStartElement("Typ");
                    for (int i = 0; i < colNames1.Length; i++)
                    {
                        string sValue = GetCellValue(sheet, row, indices1[i]);
                        ctw.WriteStartElement(colNames1[i]);
                        ctw.WriteValue(sValue);
                        ctw.WriteEndElement();

                    }
                    for (int i = 0; i < colNames2.Length; i++)
                    {
                        string sValue = GetCellValue(sheet, row, indices2[i]);
                        ctw.WriteStartElement("KatFeld");
                        // Only a column named RelativesVolumen gets the type "double"; every other
                        // column gets "string".
                        if (string.Compare(colNames2[i], "RelativesVolumen") == 0)
                            ctw.WriteAttributeString("Typ", "double");
                        else
                            ctw.WriteAttributeString("Typ", "string");
                        ctw.WriteAttributeString("name", colNames2[i]);
                        ctw.WriteStartElement("Wert");
                        ctw.WriteValue(sValue);
                        ctw.WriteEndElement();
                        ctw.WriteEndElement();
                    }
                    ctw.WriteEndElement();
                }
                // The writer buffers its output, so it must be flushed before the stream is
                // rewound and read.
                ctw.Flush();
                memoryStream.Flush();
                memoryStream.Seek(0, SeekOrigin.Begin);
                // The UTF-8 writer puts a byte order mark at the start of the stream. StreamReader
                // detects it and drops it, so the clipboard text starts with the first element.
                string text = new StreamReader(memoryStream).ReadToEnd();
                memoryStream.Dispose();
                // SetText needs the calling thread to be an STA thread, which the UI thread of
                // this form is.
                Clipboard.SetText(text);
                MessageBox.Show("Fertig");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

        }

        /// <summary>
        /// The dialog opens with the current colour. The button's BackColor holds the chosen
        /// colour, which is used by the pie palette and saved by SaveSettings.
        /// </summary>
        private void cmdFarbeVerdunstung_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = cmdFarbeVerdunstung.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                cmdFarbeVerdunstung.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Same pattern as the evaporation colour; this colour fills the second slice of the pie.
        /// </summary>
        private void cmdFarbeVersickerung_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = cmdFarbeVersickerung.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                cmdFarbeVersickerung.BackColor = colorDialog1.Color;
            }
        }

        /// <summary>
        /// Same pattern as the evaporation colour; this colour fills the third slice of the pie.
        /// </summary>
        private void cmdFarbeAbfluss_Click(object sender, EventArgs e)
        {
            colorDialog1.Color = cmdFarbeAbfluss.BackColor;
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                cmdFarbeAbfluss.BackColor = colorDialog1.Color;
            }
        }
    }
}
