/*
 * Searches a DevExpress tree list for the node whose Expression has the target's NodeId, compared
 * case-insensitively, then focuses and selects it. Execute records a match, and NeedsVisitChildren
 * expands collapsed branches so that their children get visited, stopping descent once a match
 * exists. FinalizeOperation collapses those branches again and ends the update begun on the first
 * visited node.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace EMConsole.ExpressionBuilder.Controllers
{
	public class FindTreeNodeAndSelect : TreeListOperation
	{
		private readonly Expression _NodeToFind;
		private TreeListNode _FoundNode;
		private TreeList _TreeList;
		private readonly List<TreeListNode> _ExpandedNodes = new List<TreeListNode>();

		public FindTreeNodeAndSelect(Expression nodeToFind)
		{
			this._NodeToFind = nodeToFind;
		}

		public override void Execute(TreeListNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			// BeginUpdate runs only once, on the first node visited, and FinalizeOperation pairs
			// it with EndUpdate.
			if (this._TreeList == null)
			{
				this._TreeList = node.TreeList;
				this._TreeList.BeginUpdate();
			}
			var expression = (Expression)this._TreeList.GetDataRecordByNode(node);
			if (expression != null &&
				expression.NodeId.Equals(this._NodeToFind.NodeId, StringComparison.CurrentCultureIgnoreCase))
			{
				this._FoundNode = node;
			}
		}

		public override void FinalizeOperation()
		{
			this._ExpandedNodes.ForEach(node => { node.Expanded = false; });
			this._TreeList.FocusedNode = this._FoundNode;
			// If no matching node was found, _FoundNode is null and nothing is selected.
			if (this._FoundNode != null)
			{
				this._FoundNode.Selected = true;
			}
			this._TreeList.EndUpdate();
			base.FinalizeOperation();
		}

		public override bool NeedsVisitChildren(TreeListNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			if (this._FoundNode == null && !node.Expanded && node.HasChildren)
			{
				// Each node expanded here is remembered so that FinalizeOperation can collapse it
				// again.
				this._ExpandedNodes.Add(node);
				node.Expanded = true;
			}
			return this._FoundNode == null;
		}
	}
}
