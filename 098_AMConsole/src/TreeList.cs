/*
 * Two DevExpress TreeList node operations that the tree list's iterator calls node by node through
 * CanContinueIteration, Execute and NeedsVisitChildren. TreeListNodeCollapseAll collapses one node
 * and all its descendants; TreeListNodeFindNamedChild keeps its state between calls to find the
 * first descendant of a given node whose first column shows a given text, so one instance serves
 * one search.
 */
using System;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.Nodes;


namespace AMConsole
{
    #region DevExpress TreeList Collapse all operation

    public class TreeListNodeCollapseAll : TreeListOperation
    {
        private readonly bool isProcessedNodeVisited;
        private readonly TreeListNode processedNode;

        public TreeListNodeCollapseAll(TreeListNode processedNode)
        {
            this.processedNode = processedNode;
        }

        public override bool NeedsFullIteration
        {
            get { return false; }
        }

        public override bool CanContinueIteration(TreeListNode node)
        {
            if (!isProcessedNodeVisited)
            {
                return true;
            }
            return node == processedNode || node.HasAsParent(processedNode);
        }

        public override void Execute(TreeListNode node)
        {
            if (node.HasAsParent(processedNode) || node == processedNode)
            {
                node.Expanded = false;
            }
        }

        public override bool NeedsVisitChildren(TreeListNode node)
        {
            if (!node.HasChildren) return false;
            // Descends into the processed node's subtree and into its ancestors so the walk can
            // reach it; every other branch is skipped.
            return node == processedNode || node.HasAsParent(processedNode) || processedNode.HasAsParent(node);
        }
    }
    #endregion
    #region TreeListNodeFindNamedChild

    public class TreeListNodeFindNamedChild : TreeListOperation
    {
        private readonly string _nodeWantedName;
        private readonly TreeListNode _parentNode;
        private bool bFoundParent;
        private bool bSearch = true;
        private TreeListNode foundNode;

        public TreeListNodeFindNamedChild(TreeListNode parentNode, dynamic node)
        {
            _parentNode = parentNode;
            // The dynamic argument is converted to string at run time, so a value with no implicit
            // conversion to string throws here instead of at compile time.
            _nodeWantedName = node;
        }
        public TreeListNode FoundNode
        {
            get { return foundNode; }
        }

        public override bool CanContinueIteration(TreeListNode node)
        {
            return bSearch;
        }
        public override void Execute(TreeListNode node)
        {
            // First phase: nodes are ignored until the parent itself is executed; from the next
            // node on, the else branch tests each node.
            if (bSearch && bFoundParent == false)
            {
                if (_parentNode == node)
                    bFoundParent = true;
            }
            else
            {
                // HasAsParent accepts descendants at any depth, and the text compare is
                // case-sensitive; the first match is kept and clearing bSearch ends the iteration.
                if (node.HasAsParent(_parentNode) &&
                    string.Equals(node.GetValue(0).ToString(), _nodeWantedName, StringComparison.CurrentCulture))
                {
                    foundNode = node;
                    bSearch = false;
                }
            }
        }
    }

    #endregion
}
