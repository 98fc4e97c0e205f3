// Stand-in for the DevExpress library (DevExpress.XtraTreeList.Nodes): tree list nodes and their
// collections. A node keeps its cell values (unbound), or reads them from its data record.
// Written from the callers in this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNode
	{
		private bool _expanded;
		private CheckState _checkState;
		private readonly Dictionary<TreeListColumn, object> _values = new Dictionary<TreeListColumn, object>();
		private object[] _initialValues;

		public TreeListNode() : this(-1, null)
		{
		}

		public TreeListNode(int id, TreeListNodes owner)
		{
			Id = id;
			Owner = owner;
			Nodes = new TreeListNodes(owner?.TreeList, this);
		}

		public int Id { get; }

		public TreeListNodes Owner { get; internal set; }

		public TreeList TreeList => Owner?.TreeList;

		public TreeListNode ParentNode => Owner?.ParentNode;

		public TreeListNodes Nodes { get; }

		/// <summary>
		/// In this stub, changing Tag, the image indexes, Expanded or CheckState raises no
		/// NodeChanged. The library reports such changes through NodeChanged with the matching
		/// NodeChangeTypeEnum value.
		/// </summary>
		public object Tag { get; set; }

		/// <summary>The bound (or virtual) record this node shows, when the tree is bound.</summary>
		public object DataRecord { get; internal set; }

		internal bool ChildrenLoaded { get; set; }

		public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

		/// <summary>Whether the node has (or, when set, shows the expand button as if it had) children.</summary>
		public bool HasChildren
		{
			get
			{
				TreeList?.EnsureChildren(this);
				return Nodes.Count > 0 || _hasChildrenSet;
			}
			set => _hasChildrenSet = value;
		}

		private bool _hasChildrenSet;

		public bool Expanded
		{
			get => _expanded;
			set
			{
				if (_expanded == value) return;
				if (TreeList == null)
				{
					_expanded = value;
					return;
				}

				TreeList.SetNodeExpanded(this, value);
			}
		}

		internal void SetExpandedCore(bool value)
		{
			_expanded = value;
		}

		public bool Checked
		{
			get => _checkState == CheckState.Checked;
			set => CheckState = value ? CheckState.Checked : CheckState.Unchecked;
		}

		public CheckState CheckState
		{
			get => _checkState;
			set
			{
				if (_checkState == value) return;
				var old = _checkState;
				_checkState = value;
				TreeList?.OnNodeCheckStateChanged(this, old);
			}
		}

		internal void SetCheckStateCore(CheckState state)
		{
			_checkState = state;
		}

		/// <summary>
		/// Setting Visible here neither clears the tree's cached visible-node list nor repaints. A
		/// hidden node therefore stays listed and drawn until the next LayoutChanged. The library
		/// updates the view at once.
		/// </summary>
		public bool Visible { get; set; } = true;

		public bool Selected
		{
			get => TreeList != null && TreeList.Selection.Contains(this);
			set
			{
				if (TreeList == null) return;
				if (value) TreeList.Selection.Add(this);
				else TreeList.Selection.Remove(this);
			}
		}

		public bool Focused
		{
			get => TreeList != null && ReferenceEquals(TreeList.FocusedNode, this);
			set
			{
				if (value && TreeList != null) TreeList.FocusedNode = this;
			}
		}

		public int ImageIndex { get; set; } = -1;

		public int SelectImageIndex { get; set; } = -1;

		public int StateImageIndex { get; set; } = -1;

		public int SelectedImageIndex
		{
			get => SelectImageIndex;
			set => SelectImageIndex = value;
		}

		public int Index => Owner?.IndexOf(this) ?? -1;

		public TreeListNode FirstNode => Nodes.FirstNode;

		public TreeListNode LastNode => Nodes.LastNode;

		public TreeListNode NextNode
		{
			get
			{
				var index = Index;
				return index >= 0 && index + 1 < Owner.Count ? Owner[index + 1] : null;
			}
		}

		public TreeListNode PrevNode
		{
			get
			{
				var index = Index;
				return index > 0 ? Owner[index - 1] : null;
			}
		}

		public TreeListNode NextVisibleNode => TreeList?.GetNextVisible(this, 1);

		public TreeListNode PrevVisibleNode => TreeList?.GetNextVisible(this, -1);

		public TreeListNode RootNode => ParentNode == null ? this : ParentNode.RootNode;

		public bool HasAsParent(TreeListNode node)
		{
			for (var parent = ParentNode; parent != null; parent = parent.ParentNode)
				if (ReferenceEquals(parent, node))
					return true;
			return false;
		}

		internal void SetInitialValues(object[] values)
		{
			_initialValues = values;
		}

		public object this[object columnId]
		{
			get => GetValue(columnId);
			set => SetValue(columnId, value);
		}

		public object GetValue(object columnId)
		{
			var column = TreeList?.ResolveColumn(columnId);
			if (column != null)
			{
				if (_values.TryGetValue(column, out var value)) return value;
				return TreeList.GetNodeValue(this, column, InitialValue(column.AbsoluteIndex));
			}

			if (columnId is int index) return InitialValue(index);
			if (columnId is string fieldName && DataRecord != null) return TreeList?.ReadField(DataRecord, fieldName);
			return null;
		}

		private object InitialValue(int index) =>
			_initialValues != null && index >= 0 && index < _initialValues.Length ? _initialValues[index] : null;

		public void SetValue(object columnId, object value)
		{
			var column = TreeList?.ResolveColumn(columnId);
			if (column == null)
			{
				if (columnId is int index && _initialValues != null && index >= 0 && index < _initialValues.Length)
					_initialValues[index] = value;
				return;
			}

			if (!TreeList.SetNodeValue(this, column, value)) _values[column] = value;
			TreeList.OnNodeValueChanged(this, column, value);
		}

		public string GetDisplayText(object columnId)
		{
			var column = TreeList?.ResolveColumn(columnId);
			var value = GetValue(columnId);
			return column != null ? column.GetDisplayText(value) : Convert.ToString(value);
		}

		public void Expand() => Expanded = true;

		public void Collapse() => Expanded = false;

		public void ExpandAll()
		{
			Expanded = true;
			foreach (TreeListNode child in Nodes) child.ExpandAll();
		}

		public void CollapseAll()
		{
			foreach (TreeListNode child in Nodes) child.CollapseAll();
			Expanded = false;
		}

		public void CheckAll()
		{
			Checked = true;
			foreach (TreeListNode child in Nodes) child.CheckAll();
		}

		public void UncheckAll()
		{
			Checked = false;
			foreach (TreeListNode child in Nodes) child.UncheckAll();
		}

		public void Remove()
		{
			Owner?.Remove(this);
		}

		public override string ToString() => Convert.ToString(GetValue(0));
	}

	/// <summary>The child nodes of a node (or the root nodes of a tree list).</summary>
	public class TreeListNodes : IEnumerable<TreeListNode>
	{
		private readonly List<TreeListNode> _nodes = new List<TreeListNode>();

		public TreeListNodes(TreeList treeList) : this(treeList, null)
		{
		}

		public TreeListNodes(TreeList treeList, TreeListNode parentNode)
		{
			TreeList = treeList;
			ParentNode = parentNode;
		}

		public TreeList TreeList { get; internal set; }

		public TreeListNode ParentNode { get; }

		public int Count
		{
			get
			{
				if (ParentNode != null) TreeList?.EnsureChildren(ParentNode);
				return _nodes.Count;
			}
		}

		public TreeListNode this[int index]
		{
			get
			{
				if (ParentNode != null) TreeList?.EnsureChildren(ParentNode);
				return _nodes[index];
			}
		}

		public TreeListNode FirstNode => Count > 0 ? _nodes[0] : null;

		public TreeListNode LastNode => Count > 0 ? _nodes[_nodes.Count - 1] : null;

		public int IndexOf(TreeListNode node) => _nodes.IndexOf(node);

		public bool Contains(TreeListNode node) => _nodes.Contains(node);

		public TreeListNode Add(object nodeData) => TreeList?.AppendNode(nodeData, ParentNode);

		public TreeListNode Add(object[] nodeData) => TreeList?.AppendNode(nodeData, ParentNode);

		internal void AddCore(TreeListNode node)
		{
			node.Owner = this;
			_nodes.Add(node);
		}

		internal void InsertCore(int index, TreeListNode node)
		{
			node.Owner = this;
			_nodes.Insert(Math.Max(0, Math.Min(index, _nodes.Count)), node);
		}

		internal void RemoveCore(TreeListNode node)
		{
			_nodes.Remove(node);
		}

		internal void ClearCore()
		{
			_nodes.Clear();
		}

		internal void SortCore(Comparison<TreeListNode> comparison)
		{
			var sorted = new List<TreeListNode>(_nodes);
			MergeSort(sorted, comparison);
			_nodes.Clear();
			_nodes.AddRange(sorted);
		}

		/// <summary>A stable merge sort; it never compares a node with itself and tolerates uneven comparers.</summary>
		private static void MergeSort(List<TreeListNode> list, Comparison<TreeListNode> comparison)
		{
			if (list.Count < 2) return;
			var buffer = new TreeListNode[list.Count];
			var items = list.ToArray();
			Sort(items, buffer, 0, items.Length, comparison);
			list.Clear();
			list.AddRange(items);
		}

		private static void Sort(TreeListNode[] items, TreeListNode[] buffer, int start, int end, Comparison<TreeListNode> comparison)
		{
			if (end - start < 2) return;
			var middle = (start + end) / 2;
			Sort(items, buffer, start, middle, comparison);
			Sort(items, buffer, middle, end, comparison);
			int left = start, right = middle, k = start;
			while (left < middle && right < end)
				buffer[k++] = comparison(items[right], items[left]) < 0 ? items[right++] : items[left++];
			while (left < middle) buffer[k++] = items[left++];
			while (right < end) buffer[k++] = items[right++];
			Array.Copy(buffer, start, items, start, end - start);
		}

		public void Remove(TreeListNode node)
		{
			if (node == null || !_nodes.Contains(node)) return;
			if (TreeList != null) TreeList.DeleteNode(node);
			else _nodes.Remove(node);
		}

		public void Clear()
		{
			if (TreeList != null)
				foreach (var node in _nodes.ToArray())
					TreeList.DeleteNode(node);
			else _nodes.Clear();
		}

		public IEnumerator<TreeListNode> GetEnumerator()
		{
			if (ParentNode != null) TreeList?.EnsureChildren(ParentNode);
			return new List<TreeListNode>(_nodes).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
