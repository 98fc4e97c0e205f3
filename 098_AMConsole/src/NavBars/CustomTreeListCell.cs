/*
 * Builds accessible names for tree-list cells from the chain of nodes above them. Shared path
 * logic also serves row names in CustomTreeList.
 */
namespace AMConsole.NavBars
{
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.ViewInfo.Internal;
    using DevExpress.XtraTreeList.Accessibility;

    using UIFramework.Interfaces;

    internal class CustomTreeListCell : TreeListAccessibleRowCell
    {
        internal CustomTreeListCell(TreeList owner, int rowIndex, TreeListColumn column) :
            base(owner, rowIndex, column)
        {
        }
        /// <summary>
        /// Walks from the node up to the root, prepending each name, so root "A" with child "B"
        /// gives "A&gt;B". Nodes without a tag, with a non-controller tag, or with an empty
        /// automation name contribute marked placeholders; a null node yields an empty string.
        /// </summary>
        internal static string GetNodePath(TreeListNode node)
        {
            string path = string.Empty;
            while (node != null)
            {
                string nodeName;
                if (node.Tag != null)
                {
                    IViewController treeTag = node.Tag as IViewController;
                    if (treeTag != null)
                    {
                        nodeName = treeTag.AutomationName;
                        if (string.IsNullOrEmpty(nodeName))
                        {
                            nodeName = "?Empty?";
                        }
                    }
                    else
                    {
                        nodeName = "?NoController?";
                    }
                }
                else
                {
                    nodeName = "?NoNodeTag?";
                }
                path = string.IsNullOrEmpty(path) ? nodeName : nodeName + ">" + path;
                node = node.ParentNode;
            }
            return path;
        }
        protected override string GetNameSuffix()
        {
            // Appends ":" and the node path to the cell name; without a node it falls back to the
            // base suffix.
            TreeListNode node = ((RowInfoBase)GetRowInfo()).Node;
            if (node != null)
                return ":" + GetNodePath(node);
            return base.GetNameSuffix();
        }
    }
}
