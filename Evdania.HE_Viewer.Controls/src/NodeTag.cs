/*
 * Marks what a tree node stands for by storing a NodeTag in the WinForms TreeNode.Tag, holding its
 * kind, tooltip, sort priority and, for database root nodes, the database manager. The static
 * Create methods build a tag and attach it to a node. GetTag reads it back and returns null for a
 * null node or a Tag of another type. GetPrioritiy turns an unset priority into the largest value,
 * so such nodes sort after prioritized ones.
 */
using Evdania.HE_Viewer.Controls;
using System.Windows.Forms;

namespace Evdania.HE_Viewer.Controls
{
    public class NodeTag
    {
        public enum ENodeArt
        {
            Database,
            Group,
            MasterDetail,
            Table,
            View,
            External,
            Ganglinie
        }

        public ENodeArt Art { get; set; }
        /// <summary>
        /// Zero (uint.MinValue) means no priority was set.
        /// </summary>
        public uint Priority { get; set; }

        public NodeTag(ENodeArt art)
        {
            Art = art;
            Tooltip = string.Empty;
            DbManager = null;
            Priority = uint.MinValue;
        }

        public string Tooltip { get; set; }

        /// <summary>
        /// Database and Group are the only kinds for which this returns false.
        /// </summary>
        public bool CanShowTable()
        {
            return Art == ENodeArt.Table || Art == ENodeArt.MasterDetail || Art == ENodeArt.View || Art == ENodeArt.External || Art == ENodeArt.Ganglinie;
        }

        public IDatenbankManager DbManager { get; set; }

        public static void CreateDatabase(TreeNode node, IDatenbankManager dbManager)
        {
            NodeTag nodeTag = new NodeTag(ENodeArt.Database)
            {
                DbManager = dbManager
            };
            node.Tag = nodeTag;
            nodeTag.Tooltip = dbManager.Dateiname;
        }

        public static void CreateGroup(TreeNode node)
        {
            NodeTag nodeTag = new NodeTag(ENodeArt.Group);
            node.Tag = nodeTag;
        }

        /// <summary>
        /// The default priority of zero leaves the node unprioritized for GetPrioritiy.
        /// </summary>
        public static void CreateTable(TreeNode node, ENodeArt art, string tooltip, uint priority = uint.MinValue)
        {
            NodeTag nodeTag = new NodeTag(art);
            node.Tag = nodeTag;
            nodeTag.Tooltip = tooltip;
            nodeTag.Priority = priority;
        }

        /// <summary>
        /// Priority 3 gives 3, while Priority 0 or an untagged node gives 4294967295, so an
        /// ascending sort places these after every node that has a priority.
        /// </summary>
        public static uint GetPrioritiy(TreeNode node)
        {
            NodeTag tag = GetTag(node);
            if (tag != null && tag.Priority != uint.MinValue)
            {
                return tag.Priority;
            }
            else
            {
                return uint.MaxValue;
            }
        }

        public static NodeTag GetTag(TreeNode node)
        {
            if (node != null && node.Tag is NodeTag)
            {
                return node.Tag as NodeTag;
            }
            return null;
        }
    }
}
