/*
 * Builds context menu entries for the diagrams that fit an element and opens a graph window for
 * the chosen one. A diagram item's Tag holds its index in m_DiagrammListe, while negative
 * EMenuItemTagFlag values mark the separator, the "show all" item and parents of variable
 * submenus. On click, the diagram's SQL is run with the element name put in for @1 and, for
 * submenu entries, the entry text put in for @2. The result is shown in a UcShowGraph. The fields
 * cm, m_Name, m_ElementtypNummer, m_Datenbank and m_DiagrammListe must be set before the menu is
 * built or clicked.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using Evdania.Extran.Database;
using System.Collections.Generic;
using Evdania.Gui.Controls;
using System.Data;
using System.Data.Common;

namespace Evdania.Viewer.Core
{
    public abstract class ContextMenuHandler
    {
        protected String m_Name;
        protected int m_ElementtypNummer;
        protected ContextMenu cm;
        protected DatenbankManager m_Datenbank;
        public List<XmlNode> m_DiagrammListe;

        protected enum EMenuItemTagFlag
        {
            /// <summary>
            /// Tags of 1000 or more are ignored by ShowItem; the negative flags are filtered out by
            /// the private ShowItem before an index lookup.
            /// </summary>
            ElementInfo = 1000,
            ZeigeAlles = -2,
            SeparatorMenuItem = -3,
            VariableNummer2 = - 4,
            ZoomToInNetzansicht = - 5
        }

        protected void addCommonMenuItems( int i)
        {
            // Nothing is added when there is no menu or for the ViewerMitAbfrageAururale program
            // variant.
            if ( cm == null
                || LizenzManager.ITWHPROGRAMM == EvdaniaProgram.ViewerMitAbfrageAururale )
                return;
            if (m_DiagrammListe != null)
            {
                foreach ( XmlNode node in m_DiagrammListe)
                {
                    if ( !HelperClass.CheckDiagramPassend( node, m_ElementtypNummer, m_Datenbank.CurrentMode) )
                    {
                        // The counter advances for skipped diagrams too, so a tag keeps matching
                        // the diagram's position: starting at 0 with the first diagram unfit, the
                        // second and third get tags 1 and 2.
                        i++;
                        continue;
                    }
                    MenuItem menu_item = new MenuItem(node.SelectSingleNode("@DisplayName").Value);
                    XmlNode variablenode = node.SelectSingleNode("Variable[@Nummer=2]");
                    if (variablenode != null)
                    {
                        // Each first-column value of the Select query becomes a submenu entry
                        // carrying the diagram's index; the parent is tagged VariableNummer2 so
                        // ShowItem fills @2 with the entry text.
                        String sql = variablenode.SelectSingleNode("Select").InnerText;
                        DbDataReader reader = m_Datenbank.DB.ReadSelect(sql);
                        while (reader.Read())
                        {
                            MenuItem subMenuItem = new MenuItem(reader.GetString(0));
                            subMenuItem.Tag = i;
                            //bei _EmenuItemTagFlag handelt  es sich nicht um die Nummer des Diagramms, sondern um Flags, die zur Weiterverarbeitung dienen
                            menu_item.Tag = EMenuItemTagFlag.VariableNummer2;
                            subMenuItem.Click += new EventHandler(contextMenuItem_Click);
                            menu_item.MenuItems.Add(subMenuItem);
                        }

                        
                        i++;
                        reader.Close();
                    }
                    else
                    {
                        menu_item.Click += new EventHandler(contextMenuItem_Click);
                        menu_item.Tag = i++;
                    }
                    cm.MenuItems.Add(menu_item);
                }
            }

            // The separator and the "show all" entry are added only when the menu already has more
            // than one item.
            if (cm.MenuItems.Count > 1)
            {
                MenuItem menu_item = new MenuItem("-");
                menu_item.Tag = EMenuItemTagFlag.SeparatorMenuItem;
                cm.MenuItems.Add(menu_item);

                menu_item = new MenuItem(Properties.Resources.Alles);
                menu_item.Click += new EventHandler(contextMenuItem_Click);
                //bei _EmenuItemTagFlag handelt  es sich nicht um die Nummer des Diagramms, sondern um Flags, die zur Weiterverarbeitung dienen
                menu_item.Tag = EMenuItemTagFlag.ZeigeAlles;
                cm.MenuItems.Add(menu_item);
            }
        }

        private void ShowItem(MenuItem item)
        {
            // Negative flag tags are skipped here, so "show all" never opens the separator, itself
            // or a variable-submenu parent.
            if ( item.Tag != null && (int)item.Tag >= 0 )
            {
                ShowItem( item, (int)item.Tag );
            }
        }

        protected virtual void ShowItem( MenuItem item, int tag )
        {            
            if ( tag >= 1000 ) return;
            XmlNode node = m_DiagrammListe[tag];

            String sql = node.SelectSingleNode("SQL").InnerText;

            string TmpName = "";

            // Single quotes in the element name are doubled, and the name is put into the SQL text
            // in place of @1.
            TmpName = m_Name.Replace("'", "''");

            //Achtung, die Variable ist hier doch statisch, muss aber laut Aufruf in der DB vorhanden sein
            //fuer keine Parameterauswertung ist hier der Name statisch
            sql = sql.Replace("@1", TmpName);
            if ( item.Parent != null && item.Parent is MenuItem && item.Parent.Tag != null && Enum.TryParse<EMenuItemTagFlag>( item.Parent.Tag.ToString(), out var menueItemTagFlagValue ) && menueItemTagFlagValue == EMenuItemTagFlag.VariableNummer2)
            {
                sql = sql.Replace("@2", item.Text.Replace("'", "''"));
            }
            
            DataTable table = new DataTable();
            ViewerManager.Manager.Cursor = Cursors.WaitCursor;
            // The wait cursor is shown while the main query and the optional second query load.
            table.Load(m_Datenbank.DB.ReadSelect(sql));
            

            List<DataTable> tableList = new List<DataTable>();
            tableList.Add(table);

            try
            {
                // The optional SQL2 result is added as a second table only when it has rows; any
                // error in it is ignored.
                if (node.SelectSingleNode("SQL2") != null)
                {
                    String sql2 = node.SelectSingleNode("SQL2").InnerText;
                    sql2 = sql2.Replace("@1", TmpName);
                    if (item.Parent != null && item.Parent is MenuItem && item.Parent.Tag != null && Enum.TryParse<EMenuItemTagFlag>(item.Parent.Tag.ToString(), out var menueItemTagFlagValue2) && menueItemTagFlagValue2 == EMenuItemTagFlag.VariableNummer2 )
                    {
                        sql2 = sql2.Replace("@2", item.Text.Replace("'", "''"));
                    }

                    DataTable table2 = new DataTable();
                    table2.Load(m_Datenbank.DB.ReadSelect(sql2));
                    if (table2 != null && table2.Rows.Count > 0)
                        tableList.Add(table2);
                }
            }
            catch
            {
                //egal, muss nicht vorhanden sein
            }

            //Aufruf des Graphen, wichtig sind: Tabelle[fuer alle], Menge[alle Zubehoerobjsekte], Menge-Name & SQL
            ViewerManager.Manager.Cursor = Cursors.Default;

            // A graph opens only when the main query returned rows; otherwise a no-data message is
            // shown.
            if (table.Rows.Count > 0)
            {
                try
                {
                    UcShowGraph neu = new UcShowGraph(tableList, m_Name, item.Text, m_Datenbank.Basename, ViewerManager.Manager.IsGLmitKonstanten, node, m_ElementtypNummer, m_Datenbank);
                    neu.PlaceUserControl();
                    neu.SetCaption();
                }
                catch ( InvalidOperationException ex )
                {
                    // An InvalidOperationException while creating the graph is shown to the user
                    // with the item text as caption.
                    MessageBox.Show( ex.Message, item.Text );
                }
                
            }
            else
            {
                MessageBox.Show(Properties.Resources.KeineDaten, item.Text);
            }
        }

        public virtual void contextMenuItem_Click(object sender, EventArgs e)
        {
            if ((int)(sender as MenuItem).Tag == (int)ContextMenuHandler.EMenuItemTagFlag.ZeigeAlles)
            {
                if (cm.MenuItems.Count > 0)
                {
                    // Every menu item is passed to ShowItem, which opens only those with diagram
                    // indexes.
                    foreach (MenuItem item in cm.MenuItems)
                    {
                        ShowItem(item);
                    }
                }
                else if ((sender as MenuItem).Parent != null && (sender as MenuItem).Parent is MenuItem && (sender as MenuItem).Parent.MenuItems.Count > 0)
                {
                    foreach (MenuItem item in (sender as MenuItem).Parent.MenuItems)
                    {
                        ShowItem(item);
                    }
                }
            }
            else
            {
                // Any other item is treated as a diagram index and opened directly.
                ShowItem((sender as MenuItem), (int)(sender as MenuItem).Tag);
            }
        }

    }
}
