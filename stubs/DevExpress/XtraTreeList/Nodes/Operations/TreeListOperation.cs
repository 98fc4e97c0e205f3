// Stand-in for the DevExpress library (DevExpress.XtraTreeList.Nodes.Operations): an operation run
// over the nodes of a tree list by its NodesIterator. Written from the callers in this project.
namespace DevExpress.XtraTreeList.Nodes.Operations
{
	public abstract class TreeListOperation
	{
		public abstract void Execute(TreeListNode node);

		public virtual bool NeedsFullIteration => true;

		public virtual bool CanContinueIteration(TreeListNode node) => true;

		public virtual bool NeedsVisitChildren(TreeListNode node) => true;

		public virtual void FinalizeOperation()
		{
		}
	}

	/// <summary>Walks the nodes depth-first, asking the operation where to go.</summary>
	public class TreeListNodesIterator
	{
		private readonly TreeList _treeList;

		public TreeListNodesIterator(TreeList treeList)
		{
			_treeList = treeList;
		}

		public void DoOperation(TreeListOperation operation) => DoOperation(_treeList.Nodes, operation);

		public void DoOperation(TreeListNodes nodes, TreeListOperation operation)
		{
			if (operation == null || nodes == null) return;
			Walk(nodes, operation);
			operation.FinalizeOperation();
		}

		public void DoLocalOperation(TreeListOperation operation, TreeListNodes nodes) => DoOperation(nodes, operation);

		private static bool Walk(TreeListNodes nodes, TreeListOperation operation)
		{
			foreach (var node in nodes)
			{
				if (!operation.CanContinueIteration(node)) return false;
				operation.Execute(node);
				if ((operation.NeedsFullIteration || operation.NeedsVisitChildren(node)) && node.Nodes.Count > 0)
					if (!Walk(node.Nodes, operation))
						return false;
			}

			return true;
		}
	}
}
