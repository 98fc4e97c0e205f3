/*
 * Collects the Expression data record behind each selected node that a DevExpress tree list
 * operation visits, in the order the nodes are visited.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;

namespace EMConsole.ExpressionBuilder.Controllers
{
	public class FindSelectedExpressions : TreeListOperation
	{
		public IList<Expression> SelectedExpressions { get { return _selectedExpressions; } }
		readonly List<Expression> _selectedExpressions = new List<Expression>();

		public override void Execute(TreeListNode node)
		{
			if (node == null)
			{
				throw new ArgumentNullException("node");
			}
			if (node.Selected)
			{
				Expression expression = (Expression)node.TreeList.GetDataRecordByNode(node);
				// Null records are skipped, so the list holds only non-null expressions.
				if (expression != null)
				{
					_selectedExpressions.Add(expression);
				}
			}
		}
	}
}
