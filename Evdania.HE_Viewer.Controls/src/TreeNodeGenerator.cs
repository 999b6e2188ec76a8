/*
 * Builds the tree below one database root node from the database's tables and views and from the
 * XML view definition of the current view mode. DisplayTables finds that root, clears it, and
 * creates a tables group and a views group. It fills them in schema order or, when ObserveRank is
 * set, in configuration order, then adds master-detail, external and Ganglinie entries, drops
 * empty groups and optionally sorts. Every entry passes through AddTabelleView, which places it
 * under its backslash-separated group path, tags it and records it in the caller's dictionary of
 * TableInfo keyed by internal name. Schema-based and ad-hoc entries are only added when their row
 * count is above zero.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Evdania.Gui.Controls;
using Evdania.HE_Viewer.Controls.Properties;

namespace Evdania.HE_Viewer.Controls
{
    public class TreeNodeGenerator
    {
        /// <summary>
        /// Supplies the TreeViewControl holding the database root nodes and the interneDarstellung
        /// flag, which decides whether tables and views without a configuration entry are listed.
        /// </summary>
        private UcTreeView _ucTreeView;
        /// <summary>
        /// Splits a Gruppierung path into levels: "A\B" nests the entry under group A, then under
        /// group B.
        /// </summary>
        private const char Seperator = '\\';

        public TreeNodeGenerator(UcTreeView ucTreeView)
        {
            _ucTreeView = ucTreeView;
        }

        /// <summary>
        /// Searches only the top-level nodes, comparing the manager by reference. On a match the
        /// ref argument is replaced with that node. Otherwise it is left as passed and false is
        /// returned.
        /// </summary>
        private bool FindCurrentNodeRoot(ref TreeNode currentNodeRoot, IDatenbankManager dbManager)
        {
            bool nodeExists = false;
            foreach (TreeNode node in _ucTreeView.TreeViewControl.Nodes)
            {
                if (NodeTag.GetTag(node).DbManager == dbManager)
                {
                    nodeExists = true;
                    currentNodeRoot = node;
                    break;
                }
            }
            return nodeExists;
        }

        public void DisplayTables(ref TreeNode currentNodeRoot, IDatenbankManager dbManager, IViewModus currentViewMode, ref Dictionary<string, TableInfo> tabellenUebersicht)
        {
            // Nothing is rebuilt when no root node belongs to this manager or when its tables are
            // already open.
            if (!FindCurrentNodeRoot(ref currentNodeRoot, dbManager)) { return; }
            if (dbManager.TablesAlreadyOpen) { return; }

            // Runs before any of the row counts that the Add methods below take through
            // RowCountTable and RowCountSql.
            dbManager.DB.CreateRowCountTable();

            DataTable dtTables = dbManager.DB.GetTablesAndViews();

            // Redrawing stays suspended until EndUpdate further down. Clearing first makes a
            // repeated call rebuild the children instead of appending a second set.
            _ucTreeView.TreeViewControl.BeginUpdate();
            currentNodeRoot.Nodes.Clear();

            // Each group node gets its text as Name so that AddToGruppierung and node lookups by
            // key can find it.
            var nodeTables = currentNodeRoot.Nodes.Add(Resources.NodeTables);
            NodeTag.CreateGroup(nodeTables);
            nodeTables.Name = Resources.NodeTables;
            var nodeViews = currentNodeRoot.Nodes.Add(Resources.NodeViews);
            NodeTag.CreateGroup(nodeViews);
            nodeViews.Name = Resources.NodeViews;

            XmlNode observeRank = null;
            if (currentViewMode.Config != null)
            {
                observeRank = currentViewMode.Config.SelectSingleNode("/Viewdefinition/@ObserveRank");
            }
            // In ObserveRank mode, ad-hoc views are handled inside the configuration-order loop,
            // which is why AddAdHocViews runs only in the other branch.
            if (observeRank != null && observeRank.Value.ToLower() == "true")
            {
                AddTabellenViewsObserveRank(dtTables, currentNodeRoot, nodeTables, nodeViews, dbManager, currentViewMode, ref tabellenUebersicht);
            }
            else
            {
                AddTabellenViews(dtTables, currentNodeRoot, nodeTables, nodeViews, dbManager, currentViewMode, ref tabellenUebersicht);
                AddAdHocViews(currentNodeRoot, nodeViews, dbManager, currentViewMode, ref tabellenUebersicht);
            }
            // These three run in both modes and each does nothing without a configuration.
            AddMasterDetail(currentNodeRoot, nodeViews, dbManager, currentViewMode, ref tabellenUebersicht);
            AddExternal(currentNodeRoot, nodeViews, dbManager, currentViewMode, ref tabellenUebersicht);
            AddGanglinie(currentNodeRoot, nodeViews, dbManager, currentViewMode, ref tabellenUebersicht);

            //Unterknoten der Ansichten löschen, wenn nichts vorhanden ist
            if (nodeViews.Nodes.Count == 0)
            {
                currentNodeRoot.Nodes.Remove(nodeViews);
            }
            //Unterknoten der Tabellen löschen, wenn nichts vorhanden ist
            if (nodeTables.Nodes.Count == 0)
            {
                currentNodeRoot.Nodes.Remove(nodeTables);
            }

            // BaumansichtSortiert takes precedence over UsePriority, so at most one of the two
            // sorts is applied, and it runs before EndUpdate repaints the tree.
            if (currentViewMode != null && currentViewMode.Config != null)
            {
                var sort = currentViewMode.Config.SelectSingleNode("/Viewdefinition/@BaumansichtSortiert");
                if(sort != null && sort.Value.ToLower() == "true")
                {
                    SortChildNodes(currentNodeRoot);
                }
                else
                {
                    var priority = currentViewMode.Config.SelectSingleNode("/Viewdefinition/@UsePriority");
                    if (priority != null && priority.Value.ToLower() == "true")
                    {
                        SortPriority(currentNodeRoot);
                    }
                }
            }

            _ucTreeView.TreeViewControl.EndUpdate();

            // Only nodes below the top level are expanded, and only when they are still collapsed.
            if (!currentNodeRoot.IsExpanded && currentNodeRoot.Level > 0)
            {
                currentNodeRoot.ExpandAll();
            }
        }

        /// <summary>
        /// A TreeNodeCollection cannot be sorted in place, so the children are copied to an array,
        /// sorted by Text with string.CompareTo, and re-added. The method then recurses so every
        /// level ends up alphabetical.
        /// </summary>
        private void SortChildNodes(TreeNode root)
        {
            TreeNode[] nodes = new TreeNode[root.Nodes.Count];
            (root.Nodes as ICollection).CopyTo(nodes, 0);
            Array.Sort(nodes, delegate (TreeNode x, TreeNode y) { return x.Text.CompareTo(y.Text); });
            root.Nodes.Clear();
            root.Nodes.AddRange(nodes);

            foreach (TreeNode child in root.Nodes)
            {
                SortChildNodes(child);
            }
        }


        /// <summary>
        /// The database node itself keeps its order and only passes the call to its children. Any
        /// other node has its children sorted ascending by GetPrioritiy: priorities 5, unset and 2
        /// become 2, 5, unset. Array.Sort is not stable, so entries with equal priority may change
        /// places.
        /// </summary>
        private void SortPriority(TreeNode root)
        {
            if (NodeTag.GetTag(root).Art != NodeTag.ENodeArt.Database)
            {
                TreeNode[] nodes = new TreeNode[root.Nodes.Count];
                (root.Nodes as ICollection).CopyTo(nodes, 0);
                Array.Sort(nodes, delegate (TreeNode x, TreeNode y) { return NodeTag.GetPrioritiy(x).CompareTo(NodeTag.GetPrioritiy(y)); });
                root.Nodes.Clear();
                root.Nodes.AddRange(nodes);

                foreach (TreeNode child in root.Nodes)
                {
                    // The recursion continues only while the node being sorted is a group, so
                    // entries below table-like nodes are not reordered.
                    if (NodeTag.GetTag(root).Art == NodeTag.ENodeArt.Group)
                    {
                        SortPriority(child);
                    }
                }
            }
            else
            {
                foreach (TreeNode child in root.Nodes)
                {
                    SortPriority(child);
                }
            }
        }

        /// <summary>
        /// Reads the schema row's TABLE_TYPE: "TABLE" maps to Table and "VIEW" maps to View. Any
        /// other type returns false with art left as Table and tableName null.
        /// </summary>
        private bool CheckTabelleView(DataRow schemaRow, out NodeTag.ENodeArt art, out string tableName)
        {
            art = NodeTag.ENodeArt.Table;
            tableName = null;

            string tableType = schemaRow["TABLE_TYPE"].ToString();
            if (tableType == "TABLE")
            {
                art = NodeTag.ENodeArt.Table;
            }
            else if(tableType == "VIEW")
            {
                art = NodeTag.ENodeArt.View;
            }
            else
            {
                return false;
            }

            tableName = schemaRow["TABLE_NAME"].ToString();
            //Der Viewer soll temporäre Tabellen vom Standardreader nicht anzeigen (Tabelle nicht auflisten).
            if (tableName.Contains('$')) { return false; }
            return true;
        }

        /// <summary>
        /// Decides whether a configured table or view is shown and fills in its display overrides.
        /// The ref values keep the caller's defaults whenever an attribute is absent, and they are
        /// only read when the entry is visible in the first place.
        /// </summary>
        private bool ReadTabellenViewsNode(XmlNode xmlNode, string xpath, IViewModus currentViewMode, ref string displayName, ref string tooltip, ref string gruppierung, IDatenbankManager dbManager)
        {
            bool display = true;
            
            bool sqlVisible = true;
            // A SQLVisible child takes precedence over the Visible attribute. Its text is run as a
            // query, and the single result is parsed as a boolean. A value that does not parse
            // makes TryParse yield false, which hides the entry.
            XmlNode xmlSqlVisible = xmlNode.SelectSingleNode(xpath + "/SQLVisible");
            if (xmlSqlVisible != null)
            {
                bool.TryParse((string)dbManager.DB.ReadSingleValue(xmlSqlVisible.InnerText), out sqlVisible);
            }
            else
            {
                XmlNode xmlVisible = xmlNode.SelectSingleNode(xpath + "/@Visible");
                if (xmlVisible != null)
                {
                    // bool.Parse throws a FormatException on text other than true or false, in any
                    // casing.
                    if (bool.Parse(xmlVisible.Value) == false)
                    {
                        sqlVisible = false;
                    }
                }
            }
            if (!sqlVisible)
            {
                display = false;
            }
            else
            {
                XmlNode xmlInternalUse = xmlNode.SelectSingleNode(xpath + "/@InternalUse");
                // An entry marked InternalUse is hidden unless HelperClassGeneral.HE7intern
                // reports true.
                if (xmlInternalUse != null && bool.Parse(xmlInternalUse.Value) == true && !HelperClassGeneral.HE7intern())
                {
                    display = false;
                }

                XmlNode xmlAbVersion = currentViewMode.Config.SelectSingleNode(xpath + "/@AbVersion");
                // The entry is hidden when the program version compares below the AbVersion value.
                if (xmlAbVersion != null && currentViewMode.Programmversion.CompareTo(xmlAbVersion.Value) < 0)
                {
                    display = false;
                }

                XmlNode xmlInVisibleKlasse = currentViewMode.Config.SelectSingleNode(xpath + "/@InvisibleKlasse");
                if(xmlInVisibleKlasse != null && !string.IsNullOrEmpty(xmlInVisibleKlasse.Value) && currentViewMode.IsInVisible(xmlInVisibleKlasse.Value))
                {
                    display = false;
                }

                XmlNode xmlAbEglv = currentViewMode.Config.SelectSingleNode(xpath + "/@EGLV");
                if(xmlAbEglv != null)
                {
                    // This is an assignment, not a combination, so a present EGLV attribute
                    // replaces the result of the InternalUse, AbVersion and InvisibleKlasse checks
                    // above.
                    display = bool.Parse(xmlAbEglv.Value) && HelperClassGeneral.EglvIsTrue();
                }

                XmlNode xmlGruppierung = xmlNode.SelectSingleNode(xpath + "/@Gruppierung");
                if (xmlGruppierung != null)
                {
                    gruppierung = xmlGruppierung.Value;
                }

                XmlNode xmlDisplayNeuerer = xmlNode.SelectSingleNode(xpath + "/@DisplayName");
                if (xmlDisplayNeuerer != null)
                {
                    displayName = xmlDisplayNeuerer.Value;
                    
                }

                XmlNode xmlTooltip = xmlNode.SelectSingleNode(xpath + "/@Tooltip");
                if(xmlTooltip != null)
                {
                    tooltip = xmlTooltip.Value;
                }
            }

            return display;
        }

        /// <summary>
        /// The node's Name is set to the internal table name, not the display text, so later
        /// lookups use the database name. The TableInfo starts with no dialog. When a name is
        /// already in the dictionary, the first entry is kept, but a second tree node is still
        /// created.
        /// </summary>
        private void AddTabelleView(string strGruppierung, string displayName, NodeTag.ENodeArt art, string tooltip, string tabelle, int anzahl, TreeNode currentNodeRoot, TreeNode current, ref Dictionary<string, TableInfo> tabellenUebersicht, uint priority)
        {
            TreeNode node = AddToGruppierung(strGruppierung, displayName, currentNodeRoot, current);
            NodeTag.CreateTable(node, art, tooltip, priority);
            node.Name = tabelle;

            TableInfo tabINfo = new TableInfo(tabelle, null, anzahl);
            if (!tabellenUebersicht.ContainsKey(tabelle))
            {
                tabellenUebersicht.Add(tabelle, tabINfo);
            }
        }

        /// <summary>
        /// Walks the schema list in database order. Without a configuration, every table or view
        /// with rows is listed under its own name. With a configuration, a matching entry decides
        /// visibility through ReadTabellenViewsNode. A table or view without an entry is listed
        /// only when interneDarstellung is set.
        /// </summary>
        private void AddTabellenViews(DataTable dtTables, TreeNode currentNodeRoot, TreeNode nodeTables, TreeNode nodeViews, IDatenbankManager dbManager, IViewModus currentViewMode, ref Dictionary<string, TableInfo> tabellenUebersicht)
        {
            foreach (DataRow row in dtTables.Rows)
            {
                if (CheckTabelleView(row, out NodeTag.ENodeArt art, out string tabelle))
                {
                    string strGruppierung = null;
                    // Tables go under the tables group and views under the views group, unless a
                    // Gruppierung moves them.
                    TreeNode currentNodeParent = (art == NodeTag.ENodeArt.Table) ? nodeTables : nodeViews;
                    string displayName = tabelle;
                    string tooltip = string.Empty;
                    uint priority = uint.MinValue;
                    int anzahl;

                    if (currentViewMode != null && currentViewMode.Config != null)
                    {
                        string xpath;
                        if (currentNodeParent == nodeTables)
                        {
                            xpath = string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", tabelle);
                        }
                        else
                        {
                            xpath = string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", tabelle);
                        }

                        XmlNode xmlTabelle = currentViewMode.Config.SelectSingleNode(xpath + "/@Name");
                        if (xmlTabelle != null)
                        {
                            if (!ReadTabellenViewsNode(xmlTabelle, xpath, currentViewMode, ref displayName, ref tooltip, ref strGruppierung, dbManager))
                            {
                                continue;
                            }
                        }
                        else if (!_ucTreeView.interneDarstellung)
                        {
                            continue;
                        }

                        xmlTabelle = currentViewMode.Config.SelectSingleNode(xpath + "/@Priority");
                        if (xmlTabelle != null)
                        {
                            // A value that does not parse leaves priority at 0, which counts as
                            // unset.
                            uint.TryParse(xmlTabelle.Value, out priority);
                        }
                    }

                    // Tables and views with no rows are left out of the tree.
                    anzahl = GetAnzahl(dbManager, null, tabelle, false);
                    if (anzahl > 0)
                    {
                        AddTabelleView(strGruppierung, displayName, art, tooltip, tabelle, anzahl, currentNodeRoot, currentNodeParent, ref tabellenUebersicht, priority);
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new node for displayName. An empty Gruppierung, or one made only of
        /// separators, puts the node directly under current. Otherwise the path is resolved from
        /// currentNodeRoot, falling back to current, so grouped entries sit beside the tables and
        /// views groups rather than inside them.
        /// </summary>
        private TreeNode AddToGruppierung(string gruppierung, string displayName, TreeNode currentNodeRoot, TreeNode current)
        {
            TreeNode node = null;
            TreeNode childnode = null;
            TreeNode root = currentNodeRoot ?? current;
            if (!string.IsNullOrEmpty(gruppierung?.Replace(Seperator.ToString(), String.Empty)))
            {
                // Empty segments are skipped, so "\A\\B\" resolves like "A\B". Each level is
                // looked up by Name and created as a tagged group if it is missing.
                string[] strGruppierungen = gruppierung.Split(Seperator);
                for (int i = 0; i < strGruppierungen.Count(); i++)
                {
                    if (!string.IsNullOrEmpty(strGruppierungen[i]))
                    {
                        childnode = root.Nodes[strGruppierungen[i]];
                        if (childnode == null)
                        {
                            childnode = root.Nodes.Add(strGruppierungen[i]);
                            childnode.Name = strGruppierungen[i];
                            NodeTag.CreateGroup(childnode);
                        }
                        root = childnode;
                    }
                }
                // The guard above ensures at least one non-empty segment, so childnode is set
                // here.
                node = childnode.Nodes.Add(displayName);
            }
            else
            {
                node = current.Nodes.Add(displayName);
            }

            return node;
        }

        /// <summary>
        /// Walks the direct children of Viewdefinition in document order, so the tree follows the
        /// order of the configuration rather than the schema. Only Tabelle and Ansicht elements
        /// with a Name are used. The priority is always left unset, and the tooltip defaults to
        /// null instead of empty.
        /// </summary>
        private void AddTabellenViewsObserveRank(DataTable dtTables, TreeNode currentNodeRoot, TreeNode nodeTables, TreeNode nodeViews, IDatenbankManager dbManager, IViewModus currentViewMode, ref Dictionary<string, TableInfo> tabellenUebersicht)
        {
            if (currentViewMode != null && currentViewMode.Config != null)
            {
                var viewDefinition = currentViewMode.Config.SelectSingleNode("/Viewdefinition");
                foreach (XmlNode childNode in viewDefinition.ChildNodes)
                {
                    // nur Tabellen und Ansichten berücksichtigen
                    if (childNode.Name != "Tabelle" && childNode.Name != "Ansicht")
                        continue;

                    var attrName = childNode.Attributes["Name"];
                    if (attrName == null)
                        continue;   // Knoten ohne Name überspringen

                    string tabelle = attrName.Value;
                    string xpath;
                    string strGruppierung = null;
                    TreeNode currentNodeTable;
                    NodeTag.ENodeArt currentNodeTableArt = NodeTag.ENodeArt.Table;
                    string displayName = tabelle;
                    string tooltip = null;

                    if (childNode.Name == "Tabelle")
                    {
                        currentNodeTable = nodeTables;
                        xpath = string.Format("/Viewdefinition/Tabelle[@Name=\"{0}\"]", tabelle);
                        currentNodeTableArt = NodeTag.ENodeArt.Table;
                    }
                    else //wenn Ansicht
                    {
                        currentNodeTable = nodeViews;
                        xpath = string.Format("/Viewdefinition/Ansicht[@Name=\"{0}\"]", tabelle);
                        currentNodeTableArt = NodeTag.ENodeArt.View;
                    }

                    // Ad-hoc views skip the existence check. Every other name must appear in the
                    // schema table, with single quotes doubled for the DataTable.Select filter.
                    // Select returns an empty array when nothing matches. The match is then
                    // checked with CheckTabelleView, which also rejects names containing '$'.
                    bool isAdHocNode = IsAdHocView(childNode);
                    if (ReadTabellenViewsNode(childNode, xpath, currentViewMode, ref displayName, ref tooltip, ref strGruppierung, dbManager))
                    {
                        // Prüfung, ob Tabelle oder View in der Datenbank vorhanden ist, für AdHoc-Views nicht erforderlich,
                        // wird später autom. erkannt: "anzahl == -1 ..."
                        if (!isAdHocNode
                            && (dtTables.Select("TABLE_NAME = '" + tabelle.Replace("'", "''") + "'") is var row
                            && (row == null || !row.Any()
                            || !CheckTabelleView(row[0], out currentNodeTableArt, out _))
                            ))
                            continue;

                        // An ad-hoc view without SQL yields -1, and empty results yield 0, so
                        // neither is added.
                        int anzahl = GetAnzahl(dbManager, childNode, tabelle, isAdHocNode);
                        if (anzahl > 0)
                        {
                            AddTabelleView(strGruppierung, displayName, currentNodeTableArt, tooltip, tabelle, anzahl, currentNodeRoot, currentNodeTable, ref tabellenUebersicht, uint.MinValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each MasterDetail element is read without null checks, so it needs an InternerName
        /// attribute and Master and Detail children that carry a Tabelle attribute. The entry
        /// appears when the master table has rows and either the detail table has rows or
        /// DisplayAlways is true. The master's row count is recorded. Visible, InternalUse and the
        /// other visibility attributes are not evaluated here.
        /// </summary>
        private void AddMasterDetail(TreeNode currentNodeRoot, TreeNode nodeViews, IDatenbankManager dbManager, IViewModus currentViewMode, ref Dictionary<string, TableInfo> tabellenUebersicht)
        {
            if (currentViewMode != null && currentViewMode.Config != null)
            {
                var xmlMasterDetails = currentViewMode.Config.SelectNodes("/Viewdefinition/MasterDetail");
                foreach (XmlNode xmlMasterDetail in xmlMasterDetails)
                {
                    string masterDetailName = xmlMasterDetail.Attributes["InternerName"].Value;
                    string xpath = string.Format("/Viewdefinition/MasterDetail[@InternerName=\"{0}\"]", masterDetailName);
                    string masterTabelle = xmlMasterDetail.SelectSingleNode("Master").Attributes["Tabelle"].Value;
                    string tooltip = string.Empty;
                    int anzahl = dbManager.DB.RowCountTable(masterTabelle);

                    if (anzahl > 0)
                    {
                        var nAnzeigeImmer = currentViewMode.Config.SelectSingleNode(xpath + "/@DisplayAlways");
                        bool bAnzeigeImmer = false;
                        if (nAnzeigeImmer != null && bool.Parse(nAnzeigeImmer.Value))
                        {
                            bAnzeigeImmer = true;
                        }

                        string detailTabelle = xmlMasterDetail.SelectSingleNode("Detail").Attributes["Tabelle"].Value;
                        if (dbManager.DB.RowCountTable(detailTabelle) > 0 || bAnzeigeImmer == true)
                        {
                            var xmlGruppierung = currentViewMode.Config.SelectSingleNode(xpath + "/@Gruppierung");
                            // An empty group places the entry directly under the views group.
                            string strGruppierung = "";
                            string displayName = masterDetailName;
                            if (xmlGruppierung != null)
                            {
                                strGruppierung = xmlGruppierung.Value;
                            }

                            var neuerName = currentViewMode.Config.SelectSingleNode(xpath + "/@DisplayName");
                            if (neuerName != null)
                            {
                                displayName = neuerName.Value;
                            }

                            var nTooltip = currentViewMode.Config.SelectSingleNode(xpath + "/@Tooltip");
                            if (nTooltip != null)
                            {
                                tooltip = nTooltip.Value;
                            }

                            uint priority = uint.MinValue;
                            var xmlTabelle = currentViewMode.Config.SelectSingleNode(xpath + "/@Priority");
                            if (xmlTabelle != null)
                            {
                                uint.TryParse(xmlTabelle.Value, out priority);
                            }

                            AddTabelleView(strGruppierung, displayName, NodeTag.ENodeArt.MasterDetail, tooltip, masterDetailName, anzahl, currentNodeRoot, nodeViews, ref tabellenUebersicht, priority);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds each AddOn element with Art="Extras" under the Diagramme group, unless its
        /// InvisibleKlasse names a class that IsInVisible reports. The Klasse value becomes the
        /// node Name and the dictionary key. Without a DisplayName the node text stays empty.
        /// </summary>
        private void AddExternal(TreeNode currentNodeRoot, TreeNode nodeViews, IDatenbankManager dbManager, IViewModus currentViewMode, ref Dictionary<string, TableInfo> tabellenUebersicht)
        {
            if (currentViewMode != null && currentViewMode.Config != null)
            {
                var xmlExternalNodes = currentViewMode.Config.SelectNodes("/Viewdefinition/AddOn[@Art=\"Extras\"]");
                foreach (XmlNode xmlExternalNode in xmlExternalNodes)
                {
                    XmlNode xmlInvisible = xmlExternalNode.SelectSingleNode("@InvisibleKlasse");
                    if(xmlInvisible == null || string.IsNullOrEmpty(xmlInvisible.Value) || !currentViewMode.IsInVisible(xmlInvisible.Value))
                    {
                        string strGruppierung = Resources.Diagramme;
                        string displayName = string.Empty;
                        var neuerName = xmlExternalNode.SelectSingleNode("@DisplayName");
                        if (neuerName != null)
                        {
                            displayName = neuerName.Value;
                        }
                        string klasse = string.Empty;
                        var xmlKlasse = xmlExternalNode.SelectSingleNode("@Klasse");
                        if(xmlKlasse != null)
                        {
                            klasse = xmlKlasse.Value;
                        }

                        uint priority = uint.MinValue;
                        var xmlTabelle = xmlExternalNode.SelectSingleNode("@Priority");
                        if (xmlTabelle != null)
                        {
                            uint.TryParse(xmlTabelle.Value, out priority);
                        }

                        // These entries are added with a count of 0 and no database check.
                        AddTabelleView(strGruppierung, displayName, NodeTag.ENodeArt.External, string.Empty, klasse, 0, currentNodeRoot, nodeViews, ref tabellenUebersicht, priority);
                    }
                }
            }
        }

        /// <summary>
        /// First maps each Ganglinie InternerName to its DisplayName, with a later duplicate
        /// overwriting an earlier one. It then adds one node under the Diagramme group for every
        /// Diagramm whose InternerName appears in that map. A Diagramm without a matching Ganglinie
        /// is skipped, and a Ganglinie without a Diagramm never appears.
        /// </summary>
        private void AddGanglinie(TreeNode currentNodeRoot, TreeNode nodeViews, IDatenbankManager dbManager, IViewModus currentViewMode, ref Dictionary<string, TableInfo> tabellenUebersicht)
        {
            if (currentViewMode != null && currentViewMode.Config != null)
            {
                Dictionary<string, string> ganglinien = new Dictionary<string, string>();
                var xmlGanglinien = currentViewMode.Config.SelectNodes("/Viewdefinition/Ganglinie");
                foreach(XmlNode xmlGanglinie in xmlGanglinien)
                {
                    var xmlName = xmlGanglinie.SelectSingleNode("@InternerName");
                    var xmlDisplayName = xmlGanglinie.SelectSingleNode("@DisplayName");
                    if(xmlName != null && xmlDisplayName != null)
                    {
                        ganglinien[xmlName.Value] = xmlDisplayName.Value;
                    }
                }
                var xmlDiagramme = currentViewMode.Config.SelectNodes("/Viewdefinition/Diagramm");
                foreach(XmlNode xmlDiagramm in xmlDiagramme)
                {
                    var xmlName = xmlDiagramm.SelectSingleNode("@InternerName");
                    if(xmlName != null)
                    {
                        var name = xmlName.Value;
                        string strGruppierung = Resources.Diagramme;
                        if(ganglinien.ContainsKey(name))
                        {
                            string displayName = ganglinien[name];
                            AddTabelleView(strGruppierung, displayName, NodeTag.ENodeArt.Ganglinie, string.Empty, name, 0, currentNodeRoot, nodeViews, ref tabellenUebersicht, uint.MinValue);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the Ansicht elements marked AdHoc="true", which are not in the schema list. It
        /// applies the same Visible, InternalUse, AbVersion and InvisibleKlasse rules as
        /// ReadTabellenViewsNode, but not SQLVisible or EGLV. When DisplayName is missing, the node
        /// text falls back to Name.
        /// </summary>
        private void AddAdHocViews(TreeNode currentNodeRoot, TreeNode nodeViews, IDatenbankManager dbManager, IViewModus currentViewMode, ref Dictionary<string, TableInfo> tabellenUebersicht)
        {
            if (currentViewMode != null && currentViewMode.Config != null)
            {
                var ansichten = currentViewMode.Config.SelectNodes("/Viewdefinition/Ansicht[@AdHoc=\"true\"]");
                foreach (XmlNode ansicht in ansichten)
                {
                    string strGruppierung = string.Empty;
                    string name = string.Empty;
                    string displayName = string.Empty;
                    string tooltip = string.Empty;

                    var xmlVisible = ansicht.SelectSingleNode("@Visible");
                    if (xmlVisible != null && !bool.Parse(xmlVisible.Value))
                    {
                        continue;
                    }

                    var xmlName = ansicht.SelectSingleNode("@Name");
                    if (xmlName != null)
                    {
                        name = xmlName.Value;
                    }

                    var xmlInternalUse = ansicht.SelectSingleNode("@InternalUse");
                    if (xmlInternalUse != null && bool.Parse(xmlInternalUse.Value) == true && HelperClassGeneral.HE7intern() == false)
                    {
                        continue;
                    }

                    var xmlAbVersion = ansicht.SelectSingleNode("@AbVersion");
                    if (xmlAbVersion != null && currentViewMode.Programmversion.CompareTo(xmlAbVersion.Value) < 0)
                    {
                        continue;
                    }

                    XmlNode xmlInVisibleKlasse = ansicht.SelectSingleNode("@InvisibleKlasse");
                    if (xmlInVisibleKlasse != null && !string.IsNullOrEmpty(xmlInVisibleKlasse.Value) && currentViewMode.IsInVisible(xmlInVisibleKlasse.Value))
                    {
                        continue;
                    }

                    var xmlGruppierung = ansicht.SelectSingleNode("@Gruppierung");
                    if (xmlGruppierung != null)
                    {
                        strGruppierung = xmlGruppierung.Value;
                    }

                    var xmlDisplayNeuerer = ansicht.SelectSingleNode("@DisplayName");
                    if (xmlDisplayNeuerer != null)
                    {
                        displayName = xmlDisplayNeuerer.Value;
                    }
                    else
                    {
                        displayName = name;
                    }

                    var xmlTooltip = ansicht.SelectSingleNode("@Tooltip");
                    if (xmlTooltip != null)
                    {
                        tooltip = xmlTooltip.Value;
                    }

                    uint priority = uint.MinValue;
                    var xmlTabelle = ansicht.SelectSingleNode("@Priority");
                    if (xmlTabelle != null)
                    {
                        uint.TryParse(xmlTabelle.Value, out priority);
                    }

                    // The row count comes from the view's SQL child. Missing SQL gives -1 and an
                    // empty result gives 0, and both keep the view out of the tree.
                    int anzahl = GetAnzahl(dbManager, ansicht, name, true);
                    if (anzahl > 0)
                    {
                        AddTabelleView(strGruppierung, displayName, NodeTag.ENodeArt.View, tooltip, name, anzahl, currentNodeRoot, nodeViews, ref tabellenUebersicht, priority);
                    }
                }
            }
        }

        /// <summary>
        /// A missing AdHoc attribute counts as false. Text that is not a boolean makes bool.Parse
        /// throw.
        /// </summary>
        private bool IsAdHocView(XmlNode xmlNode)
        {
            var xmlAdHoc = xmlNode.Attributes["AdHoc"];
            return ((xmlAdHoc != null) && bool.Parse(xmlAdHoc.Value));
        }

        /// <summary>
        /// A regular table or view is counted with RowCountTable. An ad-hoc view is counted by
        /// running its SQL child with RowCountSql. An ad-hoc view with no node or empty SQL returns
        /// -1, which callers treat like an empty result, since they only add counts above zero.
        /// </summary>
        private int GetAnzahl(IDatenbankManager dbManager, XmlNode xmlNode, string tabelle, bool isAdHocNode)
        {
            int anzahl = 0;
            if (isAdHocNode)
            {
                if (xmlNode != null)
                {
                    string sql = null;
                    XmlNode sqlNode = xmlNode.SelectSingleNode("SQL");
                    if (sqlNode != null)
                    {
                        sql = sqlNode.InnerText;
                    }

                    if (string.IsNullOrEmpty(sql))
                    {
                        return -1;
                    }
                    anzahl = dbManager.DB.RowCountSql(tabelle, sql, isAdHocNode);
                }
                else
                {
                    // weder Tabelle, View noch AdHoc-View enthalten.
                    anzahl = -1;
                }
            }
            else
            {
                anzahl = dbManager.DB.RowCountTable(tabelle);
            }
            return anzahl;
        }
    }
}
