/*
 * Adds a node extension that collapses the node, then recurses depth-first into its children, so
 * the whole subtree ends collapsed; a null start node throws.
 */
namespace EMConsole.ExtensionMethods
{
    using System;
    using DevExpress.XtraTreeList.Nodes;

    public static class TreeListExtensionMethods
    {
        public static void CollapseAll(this TreeListNode node)
        {
            if (node == null)
            {
                throw new ArgumentNullException(nameof(node));
            }

            node.Expanded = false;

            foreach (TreeListNode child in node.Nodes)
            {
                CollapseAll(child);
            }
        }
    }
}
