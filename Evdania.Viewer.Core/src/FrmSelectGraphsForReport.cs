/*
 * A dialog that edits which TypDiagrammausgabe entries a Bericht uses as its own list, or switches
 * it to the predefined list. The constructor copies the Bericht's list into a separate working
 * list, so nothing changes on the Bericht until OK; Abort puts back the original reference.
 * Picking a type in cbTyp finds the matching Diagramm definition in the XML config, runs that
 * definition's Select SQL and caches the resulting table per SQL text. refreshListboxUnselected
 * copies that table, removes rows already chosen for the current type, and applies the name and
 * group filters. Every edit to the working list goes through a refresh, because a bound List<T>
 * does not tell the ListBox that it changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Evdania.Extran.Database;
using Evdania.Gui.Controls;
using Evdania.IO.Logger;
using Evdania.Viewer.Core.Properties;
using Evdania.Viewer.Core.Report;

namespace Evdania.Viewer.Core
{
	public class FrmSelectGraphsForReport : FrmBaseWithViewerLogo
	{
		#region fieldsP

		/// <summary>
		/// Diagramm nodes from the config, read again on each type change.
		/// </summary>
		private XmlNodeList definitionen;
		/// <summary>
		/// Cache keyed by the Select SQL text, so each distinct query reads the database only once
		/// while the dialog is open.
		/// </summary>
		private Dictionary<string, DataTable> auswahlisten;
		Bericht bericht;
		/// <summary>
		/// Working list that the select, remove and clear actions change; it is copied back to the
		/// Bericht only in btnOk_Click and set to null on Abort.
		/// </summary>
		private List<TypDiagrammausgabe> tmpListSelectedGLs;
		/// <summary>
		/// The Bericht's original list reference, kept to restore on Abort; it stays null if the
		/// Bericht had no own list.
		/// </summary>
		private List<TypDiagrammausgabe> listSelectedGLs;
		private List<TypDiagrammausgabe> listVordefGLs;
		/// <summary>
		/// Result of the most recent successful query; it is never changed directly and only serves
		/// as the source for copies.
		/// </summary>
		private DataTable allGLs;
		/// <summary>
		/// Copy of allGLs without the rows already chosen for the current type.
		/// </summary>
		private DataTable allGLsUnselected;
		/// <summary>
		/// Copy of allGLsUnselected after the name and group filters; it is shown only while a
		/// filter text or a real group is set.
		/// </summary>
		private DataTable allGLsFiltered;
		private XmlDocument docConfigFile;
		/// <summary>
		/// The last selected index and the selection count, saved by listenPositionMerken; -2 and 0
		/// mean nothing was selected.
		/// </summary>
		private int selectionIdxAlt;
		private int selectionRange;
		/// <summary>
		/// Loaded lazily the first time own-list mode is entered; the radio handler uses null here
		/// to mean "not loaded yet".
		/// </summary>
		private DataTable tblDiagramme;
		/// <summary>
		/// Variable node with Nummer 2 of the current type's definition; null empties the
		/// unselected list and disables the selection controls.
		/// </summary>
		private XmlNode glVariable;

		#endregion

		#region Controls

		private IContainer components;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel lblDateiname;
		private Button btnHelp;
		private Button btnOk;
		private GroupBox groupBox1;
		private RadioButton rbtnGLsDefinieren;
		private RadioButton rbtnVordefinierteGLs;
		private ComboBox cbTyp;
		private Label label1;
		private Button btnAbort;
		private Button btnSelect;
		private ListBox lboxUnselectedItems;
		private Label label3;
		private ToolTip toolTip1;
		private GroupBox groupBox2;
		private Button btnSortGLTyp;
		private Button btnSortElemName;
		private Button btnEintragEntfernen;
		private Button btnClear;
		private ListBox lboxSelectedItems;
		private Label label2;
		private TextBox tbFilter;
		private Label lbFilter;
		private Label lbAnzUnsel;
		private Label lbAnzSel;
		private Button btnSelectAll;
		private Label lbInfo;
		private Label lbInfoImg;
		private ComboBox cbGruppe;
		private Label lblGruppe;

		#endregion

		public FrmSelectGraphsForReport(Bericht bericht, XmlDocument docConfigFile)
		{
			// The designer leaves rbtnVordefinierteGLs checked, so predefined mode is the starting
			// state.
			InitializeComponent();

			this.lblDateiname.Text = ViewerManager.Manager.AktuelleDatenbank.Basename;
			this.auswahlisten = new Dictionary<string, DataTable>();

			this.bericht = bericht;
			this.docConfigFile = docConfigFile;

			// Init Combobox Gruppen with default
			this.cbGruppe.Items.Add(string.Format("({0})", Evdania.Viewer.Core.Properties.Resources.Alle));

			// Get existing gruppe and add them to combobox
			List<string> arrGruppen = ViewerManager.Manager.AktuelleDatenbank.DB.Gruppen.GetList();
			// Index 0 is "(Alle)", so real groups start at index 1; the filter code relies on
			// that.
			this.cbGruppe.Items.AddRange(arrGruppen.ToArray());

			if (bericht.MitEigenerGanglinienliste)
			{
				// Checking this radio unchecks its sibling in the same group box, which fires
				// rbtnVordefinierteGLs_CheckedChanged and loads the type combobox.
				this.rbtnGLsDefinieren.Checked = true;
			}
			else
			{
				// Own-list mode is unchecked by default, so this raises no CheckedChanged event.
				this.rbtnGLsDefinieren.Checked = false;
			}

			this.listVordefGLs = new List<TypDiagrammausgabe>();
			this.tmpListSelectedGLs = new List<TypDiagrammausgabe>();

			// Listen für Vordefinierte Reportgraphen ermitteln
			this.listVordefGLs = bericht.GetListVordefinierteGanglinien(ViewerManager.Manager.AktuelleDatenbank.DB);

			// Listen für Eigene Reportgraphen ermitteln
			if (bericht.ListeEigeneGanglinien != null && bericht.ListeEigeneGanglinien.Count > 0)
			{
				// Keeps the Bericht's own reference for Abort; the loop below fills the separate
				// working list, so dialog edits do not touch it.
				this.listSelectedGLs = bericht.ListeEigeneGanglinien;
				foreach (TypDiagrammausgabe gl in listSelectedGLs)
				{
					this.tmpListSelectedGLs.Add(gl);
				}
			}

			// Binds the selected list for the current mode and sets both counters before the
			// control states are computed.
			refreshListboxUnselected();
			SetControlsProperties();
		}

		/// <summary>
		/// Verfügbare Ganglinientypen in Combobox einfügen
		/// </summary>
		private void fillComboboxGanglinientypen()
		{
			// Without a config file tblDiagramme stays null, and the combobox remains empty.
			if (this.docConfigFile != null)
			{
				// Achtung BUG-Fix: Die Methode darf nur aufgerufen werden, wenn die Datasource
				// notwendig ist und gesetzt ist !!!!
				this.tblDiagramme = this.bericht.HoleGanglinienTypen(this.docConfigFile);
			}

			if (tblDiagramme != null && this.tblDiagramme.Rows.Count > 0)
			{
				// SelectedValue then yields the Abschnittsname, which refreshListboxUnselected
				// compares against each entry's Abschnittsname.
				cbTyp.DataSource = this.tblDiagramme;
				cbTyp.ValueMember = "Abschnittsname";		//einmal Typ laden, der Wert wird nicht angezeigt, sondern in den Klassenvariablen gespeichert
				cbTyp.DisplayMember = "Diagrammname";		//in die Combo kommen die Diagrammnamen
			}
		}

		#region ControlEvents

		private void btnOk_Click(object sender, EventArgs e)
		{
			// The mode flag is saved regardless of list content; an empty working list is stored
			// as null.
			this.bericht.MitEigenerGanglinienliste = this.rbtnGLsDefinieren.Checked;

			if (tmpListSelectedGLs != null && tmpListSelectedGLs.Count > 0)
			{
				bericht.ListeEigeneGanglinien = tmpListSelectedGLs;
			}
			else
			{
				bericht.ListeEigeneGanglinien = null;
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		private void btnAbort_Click(object sender, EventArgs e)
		{
			// The working list was a separate copy, so putting back the original reference
			// discards every edit.
			this.tmpListSelectedGLs = null;
			bericht.ListeEigeneGanglinien = listSelectedGLs;

			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.BerichtsganglinienDef);
		}

		private void cbTyp_SelectedValueChanged(object sender, EventArgs e)
		{
			// ComboSelectedValue nicht empty --> Auswahl hat stattgefunden --> Ganglinien der Selektion ausgeben
			this.tbFilter.Text = "";
			this.glVariable = null;
			XmlNode definitionNode = null;

			// Column 1 of the type row is the name matched against the DisplayName attribute; it
			// is also stored as Ganglinientyp on new entries.
			string shortVariableName = ((System.Data.DataRowView)cbTyp.SelectedItem).Row.ItemArray[1].ToString();

			//Variablendefinition für Ganglinien suchen (erster höchster Knoten für Ganglinien, es können mehrere sein...)
			this.definitionen = docConfigFile.SelectNodes("/Bericht/Abschnitt/Diagramm");   //alle Diagramme im Konfigfile
			foreach (XmlNode definition in this.definitionen)
			{
				//Gibt es den übergebenen Diagrammnamen im Konfigfile?
				if (definition.Attributes["DisplayName"].Value == shortVariableName)
				{
					// The first Diagramm with a matching DisplayName wins; if none matches, the
					// method returns without refreshing the lists.
					definitionNode = definition;
					break;
				}
			}
			if (definitionNode == null)
			{
				return;
			}

			Cursor = Cursors.WaitCursor;

			//die Variable für das Sollwertdiagramm (2. Diagramm im Konfigfile) holen
			this.glVariable = definitionNode.SelectSingleNode("Variable[@Nummer=\"2\"]");
			//in der Variablendefinition liegt der Akkumulieren-Wert (Akkk aus den HE5 und SMUSI-Projekten 
			if (glVariable != null)
			{
				//der Select-SQLNode; darin liegt auch der Akkk
				string mySelect = glVariable.SelectSingleNode("Select").InnerText;
				// A cache hit reuses the earlier table; a miss loads the reader into a new table
				// and caches it under the SQL text.
				try
				{
					//es wird eine IDataReader-Screen zurückgegeben
					if (!this.auswahlisten.ContainsKey(mySelect))
					{
						this.allGLs = new DataTable();
						this.allGLs.Load(ViewerManager.Manager.AktuelleDatenbank.DB.ReadSelect(mySelect));
						this.auswahlisten.Add(mySelect, this.allGLs);
					}
					else
					{
						this.allGLs = (DataTable)this.auswahlisten[mySelect];
					}
				}
				catch (Exception ex)
				{
					// On failure glVariable is cleared, so the unselected list is disconnected and
					// the selection controls are disabled; allGLs still holds the previous table.
					this.glVariable = null;
					MessageBox.Show(ex.Message);
					Log.Message(ex);
				}
				finally
				{
					// If no Nummer 2 variable exists, the wait cursor stays on until
					// refreshListboxUnselected resets it.
					Cursor = Cursors.Default;
				}
			}
			this.refreshListboxUnselected();
			SetControlsProperties();
		}
		#endregion

		/// <summary>
		/// Rebuilds allGLsUnselected and allGLsFiltered from allGLs, then rebinds both lists; every
		/// change to the working list ends here.
		/// </summary>
		private void refreshListboxUnselected()
		{
			Cursor = Cursors.WaitCursor;
			this.lboxUnselectedItems.BeginUpdate();
			// Unbinding before the rebind forces both lists to show the current contents of their
			// List<T> and DataTable sources.
			this.disconnectListboxesFromDataSources();
			if (this.allGLs != null) //allGLs: die Originalauswahlliste zu Beginn der Auswahlvarianten
			{
				//alle Ganglinien
				this.allGLsUnselected = new DataTable();
				this.allGLsUnselected = this.allGLs.Copy();

				if (this.tmpListSelectedGLs != null)
				{
					//alle nicht ausgewählten Ganglinien zusammenstellen; Ganglinien aus allen Ganglinien löschen, falls sie
					//in der anderen Liste der vordefinierten Ganglinien vorhanden sind: Diese sind bereits im ReportGenerator ausgegeben
					foreach (object zeile in tmpListSelectedGLs)
					{
						// Each chosen entry removes at most one row: the first one whose column 0
						// equals the entry's name, and only if the entry belongs to the current
						// type. Example: entries {A, X} and {B, Y} with type X selected remove
						// only row A.
						foreach (DataRow row in this.allGLsUnselected.Rows)
						{
							if ((row[0].ToString().Equals(((TypDiagrammausgabe)zeile).Name))
								&& ((TypDiagrammausgabe)zeile).Abschnittsname.Equals(this.cbTyp.SelectedValue))
							{
								row.Delete();
								break;
							}
						}
						// Deleted rows are purged after each entry, so the next scan never reads
						// column 0 of a Deleted row, which DataRow would reject.
						this.allGLsUnselected.AcceptChanges();
					}
					// Builds allGLsFiltered without touching the listbox; the reconnect below
					// decides which table to show.
					executeFilter(false);

				}
			}
			this.reconnectListboxesToDataSource();
			this.lboxUnselectedItems.EndUpdate();
			Cursor = Cursors.Default;
		}

		#region DataSourcesControl

		private void reconnectListboxesToDataSource()
		{
			if (this.rbtnVordefinierteGLs.Checked)
			{
				// In predefined mode the right-hand list shows the predefined entries instead of
				// the working list.
				this.lboxSelectedItems.DataSource = this.listVordefGLs;
			}
			else
			{
				this.lboxSelectedItems.DataSource = this.tmpListSelectedGLs;
			}

			this.lbAnzSel.Text = Evdania.Viewer.Core.Properties.Resources.Anzahl2 + this.lboxSelectedItems.Items.Count.ToString("N00");

			reconnectListboxUnselectedToDataSource();
		}

		private void reconnectListboxUnselectedToDataSource()
		{
			if (this.glVariable != null)
			{
				// SelectedIndex 0 is "(Alle)", so only a real group or a non-empty filter text
				// switches to the filtered table.
				if (tbFilter.Text.Length > 0 || cbGruppe.SelectedIndex > 0)
				{
					this.lboxUnselectedItems.DataSource = this.allGLsFiltered;
					// Column 0 holds the element name, the same value used for matching and stored
					// as Name.
					this.lboxUnselectedItems.DisplayMember = this.allGLsFiltered.Columns[0].ColumnName;
					this.lbAnzUnsel.Text = Evdania.Viewer.Core.Properties.Resources.AnzahlGefiltert + this.lboxUnselectedItems.Items.Count.ToString("N00");
				}
				else
				{
					this.lboxUnselectedItems.DataSource = null;
					if (this.allGLsUnselected != null)
					{
						this.lboxUnselectedItems.DataSource = this.allGLsUnselected;
						this.lboxUnselectedItems.DisplayMember = this.allGLsUnselected.Columns[0].ColumnName;
					}
					this.lbAnzUnsel.Text = Evdania.Viewer.Core.Properties.Resources.Anzahl2 + this.lboxUnselectedItems.Items.Count.ToString("N00");
				}
			}
			else
			{
				this.lboxUnselectedItems.DataSource = null;
				this.lbAnzUnsel.Text = Evdania.Viewer.Core.Properties.Resources.Anzahl2 + this.lboxUnselectedItems.Items.Count.ToString("N00");
			}
		}

		private void disconnectListboxesFromDataSources()
		{
			this.lboxSelectedItems.DataSource = null;
			this.lboxUnselectedItems.DataSource = null;
		}

		#endregion

		private void SetControlsProperties()
		{
			bool mitEigeneGLs = rbtnGLsDefinieren.Checked;
			// The selection controls need both a loaded type and at least one row in the
			// unselected list.
			bool vorhanden = glVariable != null && this.lboxUnselectedItems.Items.Count > 0;

			this.rbtnVordefinierteGLs.Enabled = ViewerManager.Manager.AktuelleDatenbank.HatGanglinien;
			this.rbtnGLsDefinieren.Enabled = ViewerManager.Manager.AktuelleDatenbank.HatGanglinien;

			this.lbInfo.Visible = !ViewerManager.Manager.AktuelleDatenbank.HatGanglinien;
			this.lbInfoImg.Visible = !ViewerManager.Manager.AktuelleDatenbank.HatGanglinien;

			bool enableGLSelection = mitEigeneGLs && ViewerManager.Manager.AktuelleDatenbank.HatGanglinien;
			
			this.label1.Enabled = enableGLSelection;
			this.cbTyp.Enabled = enableGLSelection;
			
			this.lblGruppe.Enabled = enableGLSelection;
			this.cbGruppe.Enabled = enableGLSelection;
			
			// A group combobox holding only "(Alle)" offers nothing to filter by.
			if (this.cbGruppe.Enabled && this.cbGruppe.Items.Count <= 1)
			{
				this.lblGruppe.Enabled = false;
				this.cbGruppe.Enabled = false;
			}

			// Wert im Control setzen: anfangs "(Alle)", eine gewählte Gruppe bleibt bei Typ- oder Moduswechsel
			if (this.cbGruppe.SelectedIndex < 0) this.cbGruppe.SelectedIndex = 0;

			this.label3.Enabled = enableGLSelection;
			this.lboxUnselectedItems.Enabled = enableGLSelection && vorhanden;
			this.btnSelect.Enabled = enableGLSelection && vorhanden;
			this.btnSelectAll.Enabled = enableGLSelection && vorhanden;
			this.btnEintragEntfernen.Enabled = enableGLSelection;
			this.btnClear.Enabled = enableGLSelection;
			this.lbFilter.Enabled = enableGLSelection && vorhanden;
			this.tbFilter.Enabled = enableGLSelection && vorhanden;
			this.lbAnzUnsel.Enabled = enableGLSelection && vorhanden;
		}

		private void btnSelect_Click(object sender, EventArgs e)
		{
			if (lboxUnselectedItems.SelectedItems.Count < 1)
			{
				return;
			}
			executeSelect();
		}

		/// <summary>
		/// Adds every row currently shown, so with an active filter only the filtered rows are
		/// added.
		/// </summary>
		private void btnSelectAll_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < lboxUnselectedItems.Items.Count; i++)
			{
				object zeile = lboxUnselectedItems.Items[i];
				TypDiagrammausgabe ausgabe = new TypDiagrammausgabe();
				ausgabe.Name = ((DataRowView)zeile).Row[0].ToString();
				ausgabe.Abschnittsname = cbTyp.SelectedValue.ToString();
				ausgabe.Ganglinientyp = ((DataRowView)cbTyp.SelectedItem).Row.ItemArray[1].ToString();
				this.tmpListSelectedGLs.Add(ausgabe);
			}
			this.listenPositionMerken(lboxUnselectedItems);
			refreshListboxUnselected();
			this.listenPositionSetzen(lboxUnselectedItems);
		}

		/// <summary>
		/// Turns each selected row into a new entry for the current type, refreshes so those rows
		/// leave the list, and moves the selection to the row after the block.
		/// </summary>
		private void executeSelect()
		{
			for (int i = 0; i < lboxUnselectedItems.SelectedItems.Count; i++)
			{
				object zeile = lboxUnselectedItems.SelectedItems[i];
				TypDiagrammausgabe ausgabe = new TypDiagrammausgabe();
				ausgabe.Name = ((DataRowView)zeile).Row[0].ToString();
				ausgabe.Abschnittsname = cbTyp.SelectedValue.ToString();
				ausgabe.Ganglinientyp = ((DataRowView)cbTyp.SelectedItem).Row.ItemArray[1].ToString();
				this.tmpListSelectedGLs.Add(ausgabe);
			}

			this.listenPositionMerken(lboxUnselectedItems);
			refreshListboxUnselected();
			this.listenPositionSetzen(lboxUnselectedItems);
		}

		private void listenPositionMerken(ListBox listbox)
		{
			if (listbox.SelectedIndices.Count < 1)
			{
				this.selectionIdxAlt = -2;
				this.selectionRange = 0;
			}
			else
			{
				this.selectionIdxAlt = listbox.SelectedIndices[listbox.SelectedIndices.Count - 1];
				this.selectionRange = listbox.SelectedIndices.Count;
			}

		}

		/// <summary>
		/// Index of the row that followed the old selection once the selected rows are gone.
		/// Example: rows 3, 4 and 5 selected gives 5 + 1 - 3 = 3. With no selection, -2 + 1 - 0 =
		/// -1 is skipped.
		/// </summary>
		private void listenPositionSetzen(ListBox listbox)
		{
			int neuePosition = this.selectionIdxAlt + 1 - this.selectionRange;

			if (neuePosition > -1 && neuePosition < listbox.Items.Count)
			{
				// The range check above ensures the list has items, so index 0 exists.
				listbox.SetSelected(0, false);
				listbox.SetSelected(neuePosition, true);
			}

		}
		private void btnEintragEntfernen_Click(object sender, EventArgs e)
		{
			// Removed entries show up again in the unselected list on the refresh when they belong
			// to the current type.
			foreach (TypDiagrammausgabe item in lboxSelectedItems.SelectedItems)
			{
				this.tmpListSelectedGLs.Remove(item);
			}

			listenPositionMerken(lboxSelectedItems);
			refreshListboxUnselected();
			listenPositionSetzen(lboxSelectedItems);
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			this.tmpListSelectedGLs.Clear();
			refreshListboxUnselected();
		}

		private void rbtnVordefinierteGLs_CheckedChanged(object sender, EventArgs e)
		{
			// Only one radio is wired, so this handler runs on both checking and unchecking; types
			// are loaded once, on the first entry into own-list mode.
			if (this.rbtnGLsDefinieren.Checked && this.tblDiagramme == null && ViewerManager.Manager.AktuelleDatenbank.HatGanglinien)
			{
				fillComboboxGanglinientypen();
			}
			reconnectListboxesToDataSource();
			SetControlsProperties();
		}

		private void btnSortElemName_Click(object sender, EventArgs e)
		{
			List<TypDiagrammausgabe> dataList = this.lboxSelectedItems.DataSource as List<Evdania.Viewer.Core.Report.TypDiagrammausgabe>;
			if (dataList == null) return;

			// Sorts the bound list in place; in own-list mode this is the working list, so the new
			// order reaches the Bericht on OK. Rebinding is needed to display it.
			dataList.Sort(TypDiagrammausgabe.CompareByElementname);
			this.lboxSelectedItems.DataSource = null;
			this.lboxSelectedItems.DataSource = dataList;
		}

		private void btnSortGLTyp_Click(object sender, EventArgs e)
		{
			List<TypDiagrammausgabe> dataList = this.lboxSelectedItems.DataSource as List<Evdania.Viewer.Core.Report.TypDiagrammausgabe>;
			if (dataList == null) return;

			dataList.Sort(Evdania.Viewer.Core.Report.TypDiagrammausgabe.CompareByGLTyp);
			this.lboxSelectedItems.DataSource = null;
			this.lboxSelectedItems.DataSource = dataList;
		}

		private void lboxUnselectedItems_DoubleClick(object sender, EventArgs e)
		{
			if (lboxUnselectedItems.SelectedItems.Count > 0)
			{
				executeSelect();
			}
		}

		private void tbFilter_TextChanged(object sender, EventArgs e)
		{
			executeFilter(true);
		}

		/// <summary>
		/// Recomputes allGLsFiltered from allGLsUnselected; pass true to also unbind and rebind the
		/// unselected list and manage the cursor.
		/// </summary>
		private void executeFilter(bool mitReconnectDataSource)
		{
			string filter = tbFilter.Text;
			this.allGLsFiltered = this.allGLsUnselected.Copy();

			if (mitReconnectDataSource)
			{
				Cursor = Cursors.WaitCursor;
				this.lboxUnselectedItems.DataSource = null;	// Frühzeitiges Entkoppeln der Datenquelle, damit erst dann die Liste aktualisiert wird,
															// wenn die neuen Daten fertig sind (Perfomance)
			}

			// A group with no members leaves this set empty, and then no group filter is applied.
			HashSet<string> keysGruppe = new HashSet<string>();
			if (cbGruppe.Enabled)
			{
				// Get filter by group
				if (cbGruppe.SelectedIndex > 0)
				{
					List<Gruppenzuordnung> gruppenzuordnungList = ViewerManager.Manager.AktuelleDatenbank.DB.Gruppen.GetGruppe(cbGruppe.SelectedItem.ToString());
					foreach (var item in gruppenzuordnungList)
					{
						keysGruppe.Add(item.ElementName);
					}
				}
			}

			// Delete on rows loaded from the reader only marks them Deleted, so indices stay valid
			// until AcceptChanges removes them.
			for (int i = 0; i < allGLsFiltered.Rows.Count; i++)
			{
				DataRow zeile = allGLsFiltered.Rows[i];

				// Filter By Name (contains)
				if (! zeile[0].ToString().ToUpper().Contains(filter.ToUpper()))
				{
					zeile.Delete();
				}
				// Filter By Gruppe
				else if (keysGruppe.Count > 0 &&  (! keysGruppe.Contains(zeile[0].ToString())))
				{
					zeile.Delete();
				}
			}
			allGLsFiltered.AcceptChanges();

			if (mitReconnectDataSource)
			{
				reconnectListboxUnselectedToDataSource();
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Setting SelectedIndex to 0 in SetControlsProperties also lands here and triggers a
		/// refresh.
		/// </summary>
		private void cbGruppe_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Any chosen entry, including "(Alle)", refreshes the list.
			if (cbGruppe.SelectedIndex >= 0)
			{
				refreshListboxUnselected();
			}
		}

		#region Designer

		/// <summary>
		/// Disposes the designer container that owns the tooltip component.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: both lists use MultiExtended selection, which the select and remove
		/// loops depend on, and the control events are wired here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSelectGraphsForReport));
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.lblDateiname = new System.Windows.Forms.ToolStripStatusLabel();
			this.btnHelp = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.cbGruppe = new System.Windows.Forms.ComboBox();
			this.lblGruppe = new System.Windows.Forms.Label();
			this.btnSelectAll = new System.Windows.Forms.Button();
			this.lbAnzUnsel = new System.Windows.Forms.Label();
			this.lbFilter = new System.Windows.Forms.Label();
			this.tbFilter = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.lboxUnselectedItems = new System.Windows.Forms.ListBox();
			this.btnSelect = new System.Windows.Forms.Button();
			this.cbTyp = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.rbtnGLsDefinieren = new System.Windows.Forms.RadioButton();
			this.rbtnVordefinierteGLs = new System.Windows.Forms.RadioButton();
			this.btnAbort = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.btnSortGLTyp = new System.Windows.Forms.Button();
			this.btnSortElemName = new System.Windows.Forms.Button();
			this.btnEintragEntfernen = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.lbInfoImg = new System.Windows.Forms.Label();
			this.lbInfo = new System.Windows.Forms.Label();
			this.lbAnzSel = new System.Windows.Forms.Label();
			this.lboxSelectedItems = new System.Windows.Forms.ListBox();
			this.label2 = new System.Windows.Forms.Label();
			this.statusStrip1.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// statusStrip1
			// 
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.lblDateiname});
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.SizingGrip = false;
			// 
			// lblDateiname
			// 
			this.lblDateiname.Name = "lblDateiname";
			resources.ApplyResources(this.lblDateiname, "lblDateiname");
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Name = "btnHelp";
			this.btnHelp.UseVisualStyleBackColor = true;
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// btnOk
			// 
			resources.ApplyResources(this.btnOk, "btnOk");
			this.btnOk.Name = "btnOk";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.cbGruppe);
			this.groupBox1.Controls.Add(this.lblGruppe);
			this.groupBox1.Controls.Add(this.btnSelectAll);
			this.groupBox1.Controls.Add(this.lbAnzUnsel);
			this.groupBox1.Controls.Add(this.lbFilter);
			this.groupBox1.Controls.Add(this.tbFilter);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.lboxUnselectedItems);
			this.groupBox1.Controls.Add(this.btnSelect);
			this.groupBox1.Controls.Add(this.cbTyp);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.rbtnGLsDefinieren);
			this.groupBox1.Controls.Add(this.rbtnVordefinierteGLs);
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.TabStop = false;
			// 
			// cbGruppe
			// 
			this.cbGruppe.FormattingEnabled = true;
			resources.ApplyResources(this.cbGruppe, "cbGruppe");
			this.cbGruppe.Name = "cbGruppe";
			this.cbGruppe.SelectedIndexChanged += new System.EventHandler(this.cbGruppe_SelectedIndexChanged);
			// 
			// lblGruppe
			// 
			resources.ApplyResources(this.lblGruppe, "lblGruppe");
			this.lblGruppe.Name = "lblGruppe";
			// 
			// btnSelectAll
			// 
			resources.ApplyResources(this.btnSelectAll, "btnSelectAll");
			this.btnSelectAll.Name = "btnSelectAll";
			this.toolTip1.SetToolTip(this.btnSelectAll, resources.GetString("btnSelectAll.ToolTip"));
			this.btnSelectAll.UseVisualStyleBackColor = true;
			this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
			// 
			// lbAnzUnsel
			// 
			resources.ApplyResources(this.lbAnzUnsel, "lbAnzUnsel");
			this.lbAnzUnsel.Name = "lbAnzUnsel";
			// 
			// lbFilter
			// 
			resources.ApplyResources(this.lbFilter, "lbFilter");
			this.lbFilter.Name = "lbFilter";
			// 
			// tbFilter
			// 
			resources.ApplyResources(this.tbFilter, "tbFilter");
			this.tbFilter.Name = "tbFilter";
			this.toolTip1.SetToolTip(this.tbFilter, resources.GetString("tbFilter.ToolTip"));
			this.tbFilter.TextChanged += new System.EventHandler(this.tbFilter_TextChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// lboxUnselectedItems
			// 
			this.lboxUnselectedItems.FormattingEnabled = true;
			resources.ApplyResources(this.lboxUnselectedItems, "lboxUnselectedItems");
			this.lboxUnselectedItems.Name = "lboxUnselectedItems";
			this.lboxUnselectedItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lboxUnselectedItems.DoubleClick += new System.EventHandler(this.lboxUnselectedItems_DoubleClick);
			// 
			// btnSelect
			// 
			resources.ApplyResources(this.btnSelect, "btnSelect");
			this.btnSelect.Name = "btnSelect";
			this.toolTip1.SetToolTip(this.btnSelect, resources.GetString("btnSelect.ToolTip"));
			this.btnSelect.UseVisualStyleBackColor = true;
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// cbTyp
			// 
			this.cbTyp.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.cbTyp.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this.cbTyp.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbTyp.FormattingEnabled = true;
			resources.ApplyResources(this.cbTyp, "cbTyp");
			this.cbTyp.Name = "cbTyp";
			this.cbTyp.SelectedValueChanged += new System.EventHandler(this.cbTyp_SelectedValueChanged);
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// rbtnGLsDefinieren
			// 
			resources.ApplyResources(this.rbtnGLsDefinieren, "rbtnGLsDefinieren");
			this.rbtnGLsDefinieren.Name = "rbtnGLsDefinieren";
			this.rbtnGLsDefinieren.UseVisualStyleBackColor = true;
			// 
			// rbtnVordefinierteGLs
			// 
			resources.ApplyResources(this.rbtnVordefinierteGLs, "rbtnVordefinierteGLs");
			this.rbtnVordefinierteGLs.Checked = true;
			this.rbtnVordefinierteGLs.Name = "rbtnVordefinierteGLs";
			this.rbtnVordefinierteGLs.TabStop = true;
			this.rbtnVordefinierteGLs.UseVisualStyleBackColor = true;
			this.rbtnVordefinierteGLs.CheckedChanged += new System.EventHandler(this.rbtnVordefinierteGLs_CheckedChanged);
			// 
			// btnAbort
			// 
			resources.ApplyResources(this.btnAbort, "btnAbort");
			this.btnAbort.Name = "btnAbort";
			this.btnAbort.UseVisualStyleBackColor = true;
			this.btnAbort.Click += new System.EventHandler(this.btnAbort_Click);
			// 
			// btnSortGLTyp
			// 
			resources.ApplyResources(this.btnSortGLTyp, "btnSortGLTyp");
			this.btnSortGLTyp.Name = "btnSortGLTyp";
			this.toolTip1.SetToolTip(this.btnSortGLTyp, resources.GetString("btnSortGLTyp.ToolTip"));
			this.btnSortGLTyp.UseVisualStyleBackColor = true;
			this.btnSortGLTyp.Click += new System.EventHandler(this.btnSortGLTyp_Click);
			// 
			// btnSortElemName
			// 
			resources.ApplyResources(this.btnSortElemName, "btnSortElemName");
			this.btnSortElemName.Name = "btnSortElemName";
			this.toolTip1.SetToolTip(this.btnSortElemName, resources.GetString("btnSortElemName.ToolTip"));
			this.btnSortElemName.UseVisualStyleBackColor = true;
			this.btnSortElemName.Click += new System.EventHandler(this.btnSortElemName_Click);
			// 
			// btnEintragEntfernen
			// 
			resources.ApplyResources(this.btnEintragEntfernen, "btnEintragEntfernen");
			this.btnEintragEntfernen.Name = "btnEintragEntfernen";
			this.toolTip1.SetToolTip(this.btnEintragEntfernen, resources.GetString("btnEintragEntfernen.ToolTip"));
			this.btnEintragEntfernen.UseVisualStyleBackColor = true;
			this.btnEintragEntfernen.Click += new System.EventHandler(this.btnEintragEntfernen_Click);
			// 
			// btnClear
			// 
			resources.ApplyResources(this.btnClear, "btnClear");
			this.btnClear.Name = "btnClear";
			this.toolTip1.SetToolTip(this.btnClear, resources.GetString("btnClear.ToolTip"));
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.lbInfoImg);
			this.groupBox2.Controls.Add(this.lbInfo);
			this.groupBox2.Controls.Add(this.lbAnzSel);
			this.groupBox2.Controls.Add(this.btnSortGLTyp);
			this.groupBox2.Controls.Add(this.btnSortElemName);
			this.groupBox2.Controls.Add(this.btnEintragEntfernen);
			this.groupBox2.Controls.Add(this.btnClear);
			this.groupBox2.Controls.Add(this.lboxSelectedItems);
			this.groupBox2.Controls.Add(this.label2);
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.TabStop = false;
			// 
			// lbInfoImg
			// 
			resources.ApplyResources(this.lbInfoImg, "lbInfoImg");
			this.lbInfoImg.Name = "lbInfoImg";
			// 
			// lbInfo
			// 
			resources.ApplyResources(this.lbInfo, "lbInfo");
			this.lbInfo.Name = "lbInfo";
			// 
			// lbAnzSel
			// 
			resources.ApplyResources(this.lbAnzSel, "lbAnzSel");
			this.lbAnzSel.Name = "lbAnzSel";
			// 
			// lboxSelectedItems
			// 
			this.lboxSelectedItems.FormattingEnabled = true;
			resources.ApplyResources(this.lboxSelectedItems, "lboxSelectedItems");
			this.lboxSelectedItems.Name = "lboxSelectedItems";
			this.lboxSelectedItems.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// FrmSelectGraphsForReport
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnHelp);
			this.Controls.Add(this.btnAbort);
			this.Controls.Add(this.statusStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FrmSelectGraphsForReport";
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}
