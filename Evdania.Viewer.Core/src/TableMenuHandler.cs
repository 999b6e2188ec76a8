/*
 * Builds the context menu for a table row from three parts: info entries for the row's object
 * type, the common entries of the base handler and, for a defined type while the HE viewer runs, a
 * zoom entry. Objekttyp, ElementtypNummer, ElementName and NetzansichtOwner must be set before
 * GetContextMenu. ShowItem maps the tags of the info entries back to the info list built there.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Windows.Forms;

using Evdania.Basestructures;
using Evdania.Gui.Controls;
using Evdania.Viewer.Core.Viewer;

namespace Evdania.Viewer.Core
{
	internal class TableMenuHandler : ContextMenuHandler
	{
		/// <summary>
		/// Info nodes kept for the current element type; rebuilt on each GetContextMenu call and
		/// indexed by menu tag minus 1000.
		/// </summary>
		private List<MenuInfoNode> m_InfoNodes;

		/// <param name="db"></param>
		public TableMenuHandler(DatenbankManager db)
		{
			m_Datenbank = db;
			// Without an object type, GetContextMenu adds neither info entries nor the zoom entry.
			Objekttyp = null;
		}
		internal void ShowInfofenster()
		{
			ShowInfofenster(0);
		}
		/// <param name="idx"></param>
		internal void ShowInfofenster(int idx)
		{
			if (m_InfoNodes == null)
				return;
			// An index past the list does nothing, as does a menu built without info nodes.
			if (m_InfoNodes.Count > idx)
			{
				ViewerManager.Manager.AktuelleDatenbank.ShowInfoDialog(base.m_Name, m_InfoNodes[idx].Node);
			}
		}
		/// <param name="item"></param>
		/// <param name="tag"></param>
		protected override void ShowItem(MenuItem item, int tag)
		{
			// Tags from 1000 upward belong to the info entries; tag 1002 opens the third kept info
			// node, and lower tags go to the base handler.
			if (tag >= 1000)
			{
				ShowInfofenster(tag - 1000);
			}
			else
			{
				base.ShowItem(item, tag);
			}
		}
		public ContextMenu GetContextMenu()
		{
			m_InfoNodes = null;
			List<MenuInfoNode> allInfoNodes = null;
			if (Objekttyp != null)
			{
				if (Objekttyp.HasValue)
				{
					switch ((Viewer.TypTabelleObjekttyp)Objekttyp)
					{
						case TypTabelleObjekttyp.Knoten:
							allInfoNodes = m_Datenbank.GetListeAllerKnotenInfos();
							break;
						case TypTabelleObjekttyp.Kante:
							allInfoNodes = m_Datenbank.GetListeAllerKantenInfos();
							break;
						case TypTabelleObjekttyp.Aussengebiet:
							allInfoNodes = m_Datenbank.GetListeAllerAGebietInfos();
							break;
						case TypTabelleObjekttyp.Regenschreiber:
							allInfoNodes = m_Datenbank.GetListeAllerRegenschreiberInfos();
							break;
						case TypTabelleObjekttyp.Einzeleinleiter:
							allInfoNodes = m_Datenbank.GetListeAllerEELInfos();
							break;
						case TypTabelleObjekttyp.Strassenablauf:
							allInfoNodes = m_Datenbank.GetListeAllerStrassenablaufInfos();
							break;
						case TypTabelleObjekttyp.Bauwerk:
							allInfoNodes = m_Datenbank.GetListeAllerBwInfos();
							break;
						case TypTabelleObjekttyp.Regenwasserbehandlung:
							allInfoNodes = m_Datenbank.GetListeAllerRwbInfos();
							break;
						case TypTabelleObjekttyp.Einzelflaeche:
							allInfoNodes = m_Datenbank.GetListeAllerEinzelflaechenInfos();
							break;
						case TypTabelleObjekttyp.Einzugsflaeche:
							allInfoNodes = m_Datenbank.GetListeAllerEinzugsflaechenInfos();
							break;
						case TypTabelleObjekttyp.Flurstueck:
							allInfoNodes = m_Datenbank.GetListeAllerFlurstueckInfos();
							break;

						default:
							break;
					}
				}
			}
			if (allInfoNodes != null)
			{
				// Keeps nodes for the current ElementtypNummer and those marked -1, which apply to
				// every element type.
				m_InfoNodes = allInfoNodes.FindAll(delegate(MenuInfoNode ent)
				{
					return ent.ElementtypNummer == -1
					|| ent.ElementtypNummer == m_ElementtypNummer;
				});
			}

			cm = new ContextMenu();
			//Die bisherigen Infoeinträge auch für externe Dlls freischalten
			addInfoMenuItems();

			addCommonMenuItems(0);


			if (Objekttyp.HasValue)
			{
				if (Objekttyp.Value != TypTabelleObjekttyp.Undefiniert && ViewerManager.Manager.IsHeViewerStarted)
				{
					MenuItem item;
					item = new MenuItem("-");
					item.Tag = EMenuItemTagFlag.SeparatorMenuItem;
					cm.MenuItems.Add(item);

					item = new MenuItem(Properties.Resources.Zoom);
					item.Tag = EMenuItemTagFlag.ZoomToInNetzansicht;
					item.Click += new EventHandler(item_Click);
					cm.MenuItems.Add(item);
				}
			}
			return cm;
		}
		protected void addInfoMenuItems()
		{
			if (cm == null)
			{
				return;
			}
			int i = 0;
			if (m_InfoNodes != null)
			{
				foreach (MenuInfoNode node in m_InfoNodes)
				{
					XmlNode info = node.Info;
					// The menu text is DisplayName from Info if present, otherwise from Node.
					if (info.SelectSingleNode("@DisplayName") == null)
					{
						info = node.Node;
					}
					MenuItem item = new MenuItem(info.SelectSingleNode("@DisplayName").Value);
					// Tags follow the order of m_InfoNodes, which ShowInfofenster relies on when
					// it indexes the list.
					item.Tag = 1000 + i++;
					item.Click += new EventHandler(contextMenuItem_Click);
					cm.MenuItems.Add(item);
				}
			}
		}


		void item_Click(object sender, EventArgs e)
		{
			// Zooms the network view to the element only once a name has been set.
			if (m_Name != null)
			{
				ZoomToName.Zoom(NetzansichtOwner, Objekttyp, m_Name);
			}
		}





		public string ElementName
		{
			get { return m_Name; }
			set { m_Name = value; }
		}
		public TypTabelleObjekttyp? Objekttyp { get; set; }
		public IEvdaniaSucheInNetzansicht NetzansichtOwner { get; set; }
		public int ElementtypNummer
		{
			get { return m_ElementtypNummer; }
			set { m_ElementtypNummer = value; }
		}
	}
}
