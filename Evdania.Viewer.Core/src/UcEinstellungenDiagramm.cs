/*
 * Settings page for diagram appearance: font, line thickness and an optional user-defined
 * clipboard image size. On Load it copies the values from the Einstellungen object into the
 * controls. Save copies them back and also calls Save on the settings object only when
 * saveImmediately was passed. The apply button pushes the current font and thickness straight into
 * the open graph windows of the listed databases without touching the stored settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.Core;
using Evdania.Extran.Database;

namespace Evdania.Viewer.Core
{
    public class UcEinstellungenDiagramm : UserControl, ISettingsUserControl
    {


		private readonly Einstellungen m_settings;
        private readonly string m_strProgramName;
        /// <summary>
        /// Set by the Load handler. Until then the controls hold no settings values, so Save does
        /// nothing rather than overwrite the settings with designer defaults.
        /// </summary>
        private bool m_bWasLoaded;
        /// <summary>
        /// Databases whose open windows the apply button updates; a null or empty list disables
        /// that button.
        /// </summary>
        private List<DatenbankManager> _dbliste;
        /// <summary>
        /// When true, Save also persists the settings object instead of only updating it in memory.
        /// </summary>
        private bool _saveImmediately;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button cmdSetDefault;
        private System.Windows.Forms.GroupBox gb;
        private System.Windows.Forms.Label lblLinienstaerke;
        private Evdania.Gui.Controls.ComboLineThickness cmbLine;
        private System.Windows.Forms.Label lblSchrift;
        private System.Windows.Forms.Button cmdSelectFont;
        private System.Windows.Forms.Label lblFont;
        private System.Windows.Forms.Button cmdAnwenden;
        private System.Windows.Forms.CheckBox chkBenDefGroesseGLinieInClipboard;
        private System.Windows.Forms.Label label1;
        private Evdania.Gui.Controls.NumericTextBox txtClipboardHeight;
        private Evdania.Gui.Controls.NumericTextBox txtClipboardWith;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;

        public UcEinstellungenDiagramm(Einstellungen prodSettings, string strProgramName, List<DatenbankManager> dbliste, bool saveImmediately = false)
        {
            InitializeComponent();
            _dbliste = dbliste;
            m_settings = prodSettings;
            m_strProgramName = strProgramName;
            
            // Disabling the button keeps cmdAnwenden_Click from iterating a null list.
            if (dbliste == null || dbliste.Count == 0)
            {
                cmdAnwenden.Enabled = false;
            }

            _saveImmediately = saveImmediately;
            cmbLine.Fill(10);
        }

        /// <summary>
        /// Copies the control values into m_settings.Diagramme; if any step throws, it logs the
        /// error and returns false.
        /// </summary>
        public bool Save()
        {
            if (!m_bWasLoaded)
                return true;

            try
            {
                m_settings.Diagramme.FontName = lblFont.Font.Name;
                m_settings.Diagramme.FontStyle = (int)lblFont.Font.Style;
                m_settings.Diagramme.FontSize = lblFont.Font.SizeInPoints;
                // The combo index is zero-based while thickness starts at 1, so index 2 stores
                // thickness 3; SetValues reverses this.
                m_settings.Diagramme.LineThickness = cmbLine.SelectedIndex + 1;
                m_settings.Diagramme.UserDefinedClipboardSize = chkBenDefGroesseGLinieInClipboard.Checked;
                m_settings.Diagramme.HeightCopyClipboard = txtClipboardHeight.IntValue;
                m_settings.Diagramme.WidthCopyClipboard = txtClipboardWith.IntValue;
                if (_saveImmediately)
                {
                    m_settings.Save();
                }
            }
            catch (Exception ex)
            {
                Log.Message(ex);
                return false;
            }
            return true;
        }

        public bool Check()
        {
            return true;
        }

        public string GetProgName()
        {
            return Description;
        }

        protected virtual string Description
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Opens the dialog preset to the current label font. Any result other than Cancel adopts
        /// the chosen font, which reaches the settings only on Save.
        /// </summary>
        private void cmdSelectFont_Click(object sender, EventArgs e)
        {
            FontDialog dlg = new FontDialog();
            dlg.AllowScriptChange = false;
            dlg.ShowEffects = false;
            dlg.ShowApply = false;
            dlg.Font = lblFont.Font;
            if (dlg.ShowDialog() != DialogResult.Cancel)
            {
                lblFont.Font = dlg.Font;
                SetButtonText();
            }
        }

        /// <summary>
        /// Marks the page as loaded first, so Save writes back even if the font cannot be built. If
        /// building the font fails, the user sees the message and all diagram settings are reset to
        /// defaults before SetValues fills the controls.
        /// </summary>
        private void UcEinstellungenDiagramm_Load(object sender, System.EventArgs e)
        {
            m_bWasLoaded = true;
            try
            {
                lblFont.Font = new System.Drawing.Font(m_settings.Diagramme.FontName,
                                                   m_settings.Diagramme.FontSize,
                                                    (System.Drawing.FontStyle)m_settings.Diagramme.FontStyle);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message);
                ResetGanglinienDaigrammFont();
            }

            SetValues();
        }

        private void cmdSetDefaultFont_Click(object sender, EventArgs e)
        {
            ResetGanglinienDaigrammFont();
        }

        /// <summary>
        /// Replaces the whole diagram settings object with a default one, so thickness and
        /// clipboard size are reset along with the font; errors while refilling the controls are
        /// ignored.
        /// </summary>
        private void ResetGanglinienDaigrammFont()
        {
            try
            {
                m_settings.Diagramme = new EinstellungenDiagramme();
                SetValues();
            }
            catch { }
        }

        /// <summary>
        /// Fills every control from m_settings.Diagramme, then refreshes the enabled state of the
        /// size boxes and the font label text. A stored thickness outside the combo's item range
        /// makes setting SelectedIndex throw.
        /// </summary>
        private void SetValues()
        {
            lblFont.Font = new System.Drawing.Font(m_settings.Diagramme.FontName,
                                                m_settings.Diagramme.FontSize,
                                                (System.Drawing.FontStyle)m_settings.Diagramme.FontStyle);
            cmbLine.SelectedIndex = m_settings.Diagramme.LineThickness - 1;
            chkBenDefGroesseGLinieInClipboard.Checked = m_settings.Diagramme.UserDefinedClipboardSize;
            txtClipboardHeight.IntValue = m_settings.Diagramme.HeightCopyClipboard;
            txtClipboardWith.IntValue = m_settings.Diagramme.WidthCopyClipboard;
            ToggleDiagrammFields();
            SetButtonText();
            cmbLine.SelectedIndex = m_settings.Diagramme.LineThickness - 1;
        }

        private void SetButtonText()
        {
            // Shows the font name and, on a second line, its point size with two decimals; for
            // example, Arial at 9 gives "Arial" and "9.00 pt", with the decimal separator
            // following the current culture.
            lblFont.Text = lblFont.Font.Name + Environment.NewLine + lblFont.Font.SizeInPoints.ToString("F2") + " pt";
        }

        /// <summary>
        /// Applies the current font and thickness to each UcShowGraph among the open windows of
        /// every listed database; other window types are skipped.
        /// </summary>
        private void cmdAnwenden_Click(object sender, EventArgs e)
        {
            foreach (DatenbankManager db in _dbliste)
            {
                if (db.fensterListe.Count > 0)
                {
                    foreach (HEManagerInterface.IUcManager manager in db.fensterListe)
                    {
                        if (manager is UcShowGraph)
                        {

                            (manager as UcShowGraph).ChangeDiagrammSetting(lblFont.Font, cmbLine.SelectedIndex + 1);
                        }
                    }
                }
            }
        }

        private void chkBenDefGroesseGLinieInClipboard_CheckedChanged(object sender, EventArgs e)
        {
            ToggleDiagrammFields();
        }

        /// <summary>
        /// Width and height are editable only while a user-defined clipboard size is checked.
        /// </summary>
        private void ToggleDiagrammFields()
        {
            txtClipboardWith.Enabled = txtClipboardHeight.Enabled = chkBenDefGroesseGLinieInClipboard.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Besides layout, this wires the Load event that sets m_bWasLoaded, along with the click
        /// and checked-change handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UcEinstellungenDiagramm));
            this.cmdSetDefault = new System.Windows.Forms.Button();
            this.gb = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.chkBenDefGroesseGLinieInClipboard = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtClipboardHeight = new Evdania.Gui.Controls.NumericTextBox();
            this.txtClipboardWith = new Evdania.Gui.Controls.NumericTextBox();
            this.lblFont = new System.Windows.Forms.Label();
            this.lblLinienstaerke = new System.Windows.Forms.Label();
            this.cmbLine = new Evdania.Gui.Controls.ComboLineThickness();
            this.lblSchrift = new System.Windows.Forms.Label();
            this.cmdSelectFont = new System.Windows.Forms.Button();
            this.cmdAnwenden = new System.Windows.Forms.Button();
            this.gb.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdSetDefault
            // 
            resources.ApplyResources(this.cmdSetDefault, "cmdSetDefault");
            this.cmdSetDefault.Name = "cmdSetDefault";
            this.cmdSetDefault.UseVisualStyleBackColor = true;
            this.cmdSetDefault.Click += new System.EventHandler(this.cmdSetDefaultFont_Click);
            // 
            // gb
            // 
            this.gb.Controls.Add(this.label5);
            this.gb.Controls.Add(this.label4);
            this.gb.Controls.Add(this.label3);
            this.gb.Controls.Add(this.label2);
            this.gb.Controls.Add(this.chkBenDefGroesseGLinieInClipboard);
            this.gb.Controls.Add(this.label1);
            this.gb.Controls.Add(this.txtClipboardHeight);
            this.gb.Controls.Add(this.txtClipboardWith);
            this.gb.Controls.Add(this.lblFont);
            this.gb.Controls.Add(this.lblLinienstaerke);
            this.gb.Controls.Add(this.cmdSetDefault);
            this.gb.Controls.Add(this.cmbLine);
            this.gb.Controls.Add(this.lblSchrift);
            this.gb.Controls.Add(this.cmdSelectFont);
            resources.ApplyResources(this.gb, "gb");
            this.gb.Name = "gb";
            this.gb.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // chkBenDefGroesseGLinieInClipboard
            // 
            resources.ApplyResources(this.chkBenDefGroesseGLinieInClipboard, "chkBenDefGroesseGLinieInClipboard");
            this.chkBenDefGroesseGLinieInClipboard.Name = "chkBenDefGroesseGLinieInClipboard";
            this.chkBenDefGroesseGLinieInClipboard.UseVisualStyleBackColor = true;
            this.chkBenDefGroesseGLinieInClipboard.CheckedChanged += new System.EventHandler(this.chkBenDefGroesseGLinieInClipboard_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtClipboardHeight
            // 
            this.txtClipboardHeight.AllowDigits = false;
            this.txtClipboardHeight.AllowGroupSeperator = false;
            this.txtClipboardHeight.AllowNegativ = false;
            this.txtClipboardHeight.FractionalDigits = -1;
            resources.ApplyResources(this.txtClipboardHeight, "txtClipboardHeight");
            this.txtClipboardHeight.Name = "txtClipboardHeight";
            // 
            // txtClipboardWith
            // 
            this.txtClipboardWith.AllowDigits = false;
            this.txtClipboardWith.AllowGroupSeperator = false;
            this.txtClipboardWith.AllowNegativ = false;
            this.txtClipboardWith.FractionalDigits = -1;
            resources.ApplyResources(this.txtClipboardWith, "txtClipboardWith");
            this.txtClipboardWith.Name = "txtClipboardWith";
            // 
            // lblFont
            // 
            this.lblFont.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.lblFont, "lblFont");
            this.lblFont.Name = "lblFont";
            // 
            // lblLinienstaerke
            // 
            resources.ApplyResources(this.lblLinienstaerke, "lblLinienstaerke");
            this.lblLinienstaerke.Name = "lblLinienstaerke";
            // 
            // cmbLine
            // 
            this.cmbLine.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cmbLine.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLine.FormattingEnabled = true;
            this.cmbLine.Items.AddRange(new object[] {
            resources.GetObject("cmbLine.Items"),
            resources.GetObject("cmbLine.Items1"),
            resources.GetObject("cmbLine.Items2"),
            resources.GetObject("cmbLine.Items3"),
            resources.GetObject("cmbLine.Items4"),
            resources.GetObject("cmbLine.Items5"),
            resources.GetObject("cmbLine.Items6"),
            resources.GetObject("cmbLine.Items7"),
            resources.GetObject("cmbLine.Items8"),
            resources.GetObject("cmbLine.Items9")});
            resources.ApplyResources(this.cmbLine, "cmbLine");
            this.cmbLine.Name = "cmbLine";
            // 
            // lblSchrift
            // 
            resources.ApplyResources(this.lblSchrift, "lblSchrift");
            this.lblSchrift.Name = "lblSchrift";
            // 
            // cmdSelectFont
            // 
            resources.ApplyResources(this.cmdSelectFont, "cmdSelectFont");
            this.cmdSelectFont.Name = "cmdSelectFont";
            this.cmdSelectFont.UseVisualStyleBackColor = true;
            this.cmdSelectFont.Click += new System.EventHandler(this.cmdSelectFont_Click);
            // 
            // cmdAnwenden
            // 
            resources.ApplyResources(this.cmdAnwenden, "cmdAnwenden");
            this.cmdAnwenden.Name = "cmdAnwenden";
            this.cmdAnwenden.UseVisualStyleBackColor = true;
            this.cmdAnwenden.Click += new System.EventHandler(this.cmdAnwenden_Click);
            // 
            // UcEinstellungenDiagramm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmdAnwenden);
            this.Controls.Add(this.gb);
            this.Name = "UcEinstellungenDiagramm";
            this.Load += new System.EventHandler(this.UcEinstellungenDiagramm_Load);
            this.gb.ResumeLayout(false);
            this.gb.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
