/*
 * Lets the user pick another open database of the same program to compare the current table
 * against, along with a difference display mode and whether to apply the grid filter. On load the
 * database list is filled and three display modes are offered. On Show the choices are bundled
 * into a TableVergleichWrapper and a comparison window is opened. A master-detail data reader is
 * used when the view configuration defines a MasterDetail entry for this table.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using System.Xml;
using Evdania.Gui.Controls;

namespace Evdania.Viewer.Core
{
	public partial class FrmSelectVergleichsTabelle : FrmStandardFensterBasis
	{
		private string tableName;

		private string fensterTitel;

		private ViewModus viewmode;

		private string art;

		private string dateiname;

		private string filter;

		private Dictionary<string, bool> colsVisibility;

		private Dictionary<string, int> colsIndex;

		private DatenbankManager dbManager;

		public FrmSelectVergleichsTabelle(string tabellenname, string fenstertitel, ViewModus viewModus, string art, string dateiname, string gridFilter, Dictionary<string, bool> columnsVisibility, Dictionary<string, int> colsIndex, DatenbankManager database = null)
		{
			InitializeComponent();
			tableName = tabellenname;
			fensterTitel = fenstertitel;
			viewmode = viewModus;
			this.art = art;
			this.dateiname = dateiname;
			filter = gridFilter;
			colsVisibility = columnsVisibility;
			this.colsIndex = colsIndex;
			// A null database makes the viewer manager's current database the base side of the
			// comparison.
			if (database == null)
			{
				dbManager = ViewerManager.Manager.AktuelleDatenbank;
			}
			else
			{
				dbManager = database;
			}
		}

		private void FrmSelectVergleichsTabelle_Load(object sender, EventArgs e)
		{
			foreach (DatenbankManager datenbank in ViewerManager.Manager.DatenbankListe)
			{
				// Only databases with a different file name but the same program name are offered;
				// the inner loop checks file names so two managers for one file are listed once.
				if (!datenbank.Dateiname.Equals(dbManager.Dateiname) && datenbank.CurrentMode.Programmname.Equals(dbManager.CurrentMode.Programmname))
				{
					bool enthalten = false;
					foreach (object item in cbDatenbankliste.Items)
					{
						if (((DatenbankManager)item).Dateiname.Equals(datenbank.Dateiname))
						{
							enthalten = true;
							break;
						}
					}
					if (!enthalten)
					{
						cbDatenbankliste.Items.Add(datenbank);
					}
				}
			}
			if (cbDatenbankliste.Items.Count > 0)
			{
				cbDatenbankliste.SelectedIndex = 0;
				// The list shows each database's Basename, while the tooltip set on selection
				// change shows the full file name.
				cbDatenbankliste.DisplayMember = "Basename";
			}
			cboxVerglArt.Items.Clear();
			cboxVerglArt.Items.Add(new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.NurAbweichungenKurz));
			cboxVerglArt.Items.Add(new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.NurAbweichungenLang));
			cboxVerglArt.Items.Add(new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.Alles));
			cboxVerglArt.SelectedIndex = 0;
			// The filter checkbox is enabled only when a non-empty grid filter was passed in;
			// otherwise it is disabled.
			cboxFilter.Enabled = ((filter != null && filter.Length > 0) ? true : false);
		}

		private void btnAbort_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void btnShow_Click(object sender, EventArgs e)
		{
			// With an empty database list, SelectedItem is null and the button does nothing.
			if (!(cbDatenbankliste.SelectedItem is DatenbankManager))
			{
				return;
			}
			DatenbankManager comparedbManager = (DatenbankManager)cbDatenbankliste.SelectedItem;
			ReportDiffAnzeigeModus vergleichsart = (ReportDiffAnzeigeModus)cboxVerglArt.SelectedItem;
			// The cast yields null when no mode is selected, so Alles is used as the fallback.
			if (vergleichsart == null)
			{
				vergleichsart = new ReportDiffAnzeigeModus(EReportDiffAnzeigeModus.Alles);
			}
			TableVergleichWrapper wrapper = new TableVergleichWrapper(comparedbManager, vergleichsart, filter, cboxFilter.Checked, colsVisibility, colsIndex, cboxVerglArt.Text, null, onlyHashValue: false, withMandatorFields: false);
			// The view configuration is searched for a MasterDetail entry whose InternerName
			// matches this table.
			string xpath = $"/Viewdefinition/MasterDetail[@InternerName=\"{tableName}\"]";
			XmlNode assoc = viewmode.Config.SelectSingleNode(xpath);
			if (assoc != null)
			{
				XmlNode master = assoc.SelectSingleNode("Master");
				XmlNode detail = assoc.SelectSingleNode("Detail");
				XmlNode mergeBy = detail.SelectSingleNode("@MergeBy");
				// Here the window opens only when Detail carries a non-empty MergeBy. The table,
				// join, merge-view and merge-key attributes of Master and Detail are then passed
				// to the database to build the joined reader.
				if (mergeBy != null && !string.IsNullOrEmpty(mergeBy.Value))
				{
					DbDataReader masterDetailTable = dbManager.DB.GetMasterDetailTable(master.SelectSingleNode("@Tabelle").Value, master.SelectSingleNode("@JoinBy").Value, detail.SelectSingleNode("@Tabelle").Value, detail.SelectSingleNode("@JoinBy").Value, detail.SelectSingleNode("@MergeBy").Value, detail.SelectSingleNode("@MergeView").Value, detail.SelectSingleNode("@MergeKey").Value).CreateDataReader();
					FrmShowTableVergleich frmShowVergleich = new FrmShowTableVergleich(dbManager, wrapper, masterDetailTable, tableName, fensterTitel, viewmode, art, dateiname);
					frmShowVergleich.Show();
				}
			}
			else
			{
				FrmShowTableVergleich frmShowVergleich2 = new FrmShowTableVergleich(dbManager, wrapper, tableName, fensterTitel, viewmode, art, dateiname, null);
				// The plain comparison window is added to the database's alleForms list and shown
				// through that list.
				dbManager.alleForms.Add(frmShowVergleich2);
				dbManager.alleForms[dbManager.alleForms.Count - 1].Show();
			}
		}

		private void btnHelp_Click(object sender, EventArgs e)
		{
			EvdaniaHelp.ShowHelp(EvdaniaHelpTopicId_HEViewer.Vergleichstabelle);
		}

		private void cbDatenbankliste_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (cbDatenbankliste.SelectedItem != null && cbDatenbankliste.SelectedItem is DatenbankManager)
			{
				toolTip1.SetToolTip(cbDatenbankliste, ((DatenbankManager)cbDatenbankliste.SelectedItem).Dateiname);
			}
			else
			{
				toolTip1.SetToolTip(cbDatenbankliste, "");
			}
		}
	}
}
