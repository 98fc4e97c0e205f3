// Stand-in for the DevExpress library (DevExpress.XtraTreeList): the tree list control. It holds
// nodes (unbound, bound through KeyFieldName/ParentFieldName, or virtual through
// IVirtualTreeListData), lays out and paints the visible ones (raising the custom-draw events), and
// handles focus, selection, check boxes, expanding and sorting. Written from the callers in this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.ViewInfo.Internal;

namespace DevExpress.XtraTreeList
{
	public partial class TreeList : Control, ISupportInitialize
	{
		/// <summary>Data that builds the tree on demand: children and cell values of each record.</summary>
		public interface IVirtualTreeListData
		{
			void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);

			void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);

			void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
		}

		private object _dataSource;
		private TreeListNode _focusedNode;
		private TreeListColumn _focusedColumn;
		private int _nextId;
		private int _updateCount;
		private int _initCount;
		private int _unboundLoadCount;
		private int _topVisibleIndex;
		private List<TreeListNode> _visibleNodes;
		private readonly VScrollBar _vScroll;
		private TreeListNode _anchorNode;
		private Control _editor;
		private TreeListNode _editorNode;
		private TreeListColumn _editorColumn;

		public TreeList()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw |
			         ControlStyles.UserPaint | ControlStyles.Selectable, true);
			Nodes = new TreeListNodes(this);
			Columns = new TreeListColumnCollection(this);
			Selection = new TreeListMultiSelection(this);
			NodesIterator = new TreeListNodesIterator(this);
			ViewInfo = new TreeListViewInfo(this);
			RepositoryItems = new RepositoryItemCollection();
			LookAndFeel = new UserLookAndFeel(this);
			BackColor = SystemColors.Window;
			_vScroll = new VScrollBar { Dock = DockStyle.Right, Visible = false };
			_vScroll.Scroll += (s, e) => TopVisibleNodeIndex = _vScroll.Value;
			Controls.Add(_vScroll);
		}

		public TreeListNodes Nodes { get; }

		/// <summary>Its own size, as a plain control gives on .NET (Mono gives 0 x 0).</summary>
		public override Size GetPreferredSize(Size proposedSize) => Size;

		public TreeListColumnCollection Columns { get; }

		public TreeListMultiSelection Selection { get; }

		public TreeListNodesIterator NodesIterator { get; }

		public TreeListViewInfo ViewInfo { get; }

		public RepositoryItemCollection RepositoryItems { get; }

		public UserLookAndFeel LookAndFeel { get; }

		public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

		public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

		public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

		public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();

		public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();

		public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();

		public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();

		public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();

		public TreeListOptionsDragAndDrop OptionsDragAndDrop { get; } = new TreeListOptionsDragAndDrop();

		public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();

		public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();

		[DefaultValue(BorderStyles.Default)]
		public BorderStyles BorderStyle { get; set; } = BorderStyles.Default;

		private ToolTipController _toolTipController;

		/// <summary>The controller that shows the tree list's tool tips; it is attached to the control when set.</summary>
		[DefaultValue(null)]
		public ToolTipController ToolTipController
		{
			get => _toolTipController;
			set
			{
				if (_toolTipController == value) return;
				_toolTipController?.DetachControl(this);
				_toolTipController = value;
				value?.AttachControl(this);
			}
		}

		[DefaultValue(null)]
		public object StateImageList { get; set; }

		[DefaultValue(null)]
		public object SelectImageList { get; set; }

		[DefaultValue(18)]
		public int TreeLevelWidth { get; set; } = 18;

		/// <summary>The minimum width of the columns the tree list creates.</summary>
		[DefaultValue(20)]
		public int MinWidth { get; set; } = 20;

		/// <summary>The column that shows the tree (indent, buttons and images); null means the first visible one.</summary>
		[DefaultValue(null)]
		public TreeListColumn TreeViewColumn { get; set; }

		[DefaultValue(-1)]
		public int RowHeight { get; set; } = -1;

		[DefaultValue(-1)]
		public int ColumnPanelRowHeight { get; set; } = -1;

		[DefaultValue(-1)]
		public int IndicatorWidth { get; set; } = -1;

		[DefaultValue("ID")]
		public string KeyFieldName { get; set; } = "ID";

		[DefaultValue("ParentID")]
		public string ParentFieldName { get; set; } = "ParentID";

		[DefaultValue(0)]
		public object RootValue { get; set; } = 0;

		[DefaultValue("")]
		public string DataMember { get; set; } = string.Empty;

		[DefaultValue("")]
		public string PreviewFieldName { get; set; } = string.Empty;

		/// <summary>
		/// This stub only stores the filter string. VisibleNodes skips a node only when its Visible
		/// flag is false, whereas the library also hides nodes that do not match the active filter.
		/// </summary>
		[DefaultValue("")]
		public string ActiveFilterString { get; set; } = string.Empty;

		public bool IsUnboundMode => _dataSource == null;

		public bool IsVirtualMode => _dataSource is IVirtualTreeListData;

		[DefaultValue(null)]
		[AttributeProvider(typeof(IListSource))]
		public object DataSource
		{
			get => _dataSource;
			set
			{
				if (ReferenceEquals(_dataSource, value)) return;
				if (_dataSource is IBindingList oldList) oldList.ListChanged -= OnDataListChanged;
				_dataSource = value;
				if (_dataSource is IBindingList newList) newList.ListChanged += OnDataListChanged;
				RefreshDataSource();
			}
		}

		private void OnDataListChanged(object sender, ListChangedEventArgs e)
		{
			if (InvokeRequired)
			{
				try
				{
					BeginInvoke(new Action(() => OnDataListChanged(sender, e)));
				}
				catch (InvalidOperationException)
				{
				}

				return;
			}

			if (e.ListChangedType == ListChangedType.ItemChanged)
			{
				Invalidate();
				return;
			}

			RefreshDataSource();
		}

		// ---- loading ----
		public void BeginInit()
		{
			_initCount++;
		}

		public void EndInit()
		{
			if (_initCount > 0 && --_initCount == 0 && _dataSource != null) RefreshDataSource();
		}

		public void BeginUpdate()
		{
			_updateCount++;
		}

		public void EndUpdate()
		{
			if (_updateCount > 0 && --_updateCount == 0) LayoutChanged();
		}

		public void CancelUpdate()
		{
			if (_updateCount > 0) _updateCount--;
		}

		public void BeginUnboundLoad()
		{
			_unboundLoadCount++;
			BeginUpdate();
		}

		public void EndUnboundLoad()
		{
			if (_unboundLoadCount > 0) _unboundLoadCount--;
			EndUpdate();
			if (_unboundLoadCount == 0) SortNodes();
		}

		public void ForceInitialize()
		{
			if (_dataSource != null && Nodes.Count == 0) RefreshDataSource();
		}

		public void RefreshDataSource()
		{
			if (_initCount > 0) return;
			var focusedRecord = _focusedNode?.DataRecord;
			var expanded = new HashSet<object>(AllNodes().Where(n => n.Expanded && n.DataRecord != null).Select(n => n.DataRecord));
			Nodes.ClearCore();
			Selection.ClearCore();
			_focusedNode = null;
			if (_dataSource == null)
			{
				LayoutChanged();
				return;
			}

			if (_dataSource is IVirtualTreeListData virtualRoot)
			{
				// A list source gives the root records itself; any other source is asked for them.
				IEnumerable roots = _dataSource as IList;
				if (roots == null)
				{
					var info = new VirtualTreeGetChildNodesInfo(_dataSource);
					virtualRoot.VirtualTreeGetChildNodes(info);
					roots = info.Children ?? new object[0];
				}

				foreach (var record in roots) CreateRecordNode(record, Nodes);
			}
			else
			{
				var list = ResolveList();
				if (Columns.Count == 0 && OptionsBehavior.AutoPopulateColumns) PopulateColumns(list);
				BuildBoundNodes(list);
			}

			foreach (var node in AllNodes())
				if (node.DataRecord != null && expanded.Contains(node.DataRecord))
					node.SetExpandedCore(true);
			SortNodes();
			var focus = focusedRecord != null ? AllNodes().FirstOrDefault(n => Equals(n.DataRecord, focusedRecord)) : null;
			FocusedNode = focus ?? Nodes.FirstNode;
			LayoutChanged();
		}

		private IList ResolveList()
		{
			if (_dataSource is IListSource source) return source.GetList();
			if (_dataSource is IList list) return list;
			if (_dataSource is IEnumerable enumerable) return enumerable.Cast<object>().ToList();
			return new ArrayList();
		}

		private void PopulateColumns(IList list)
		{
			PropertyDescriptorCollection properties = null;
			if (list is ITypedList typed) properties = typed.GetItemProperties(null);
			else if (list.Count > 0 && list[0] != null) properties = TypeDescriptor.GetProperties(list[0]);
			if (properties == null) return;
			foreach (PropertyDescriptor property in properties)
			{
				if (!property.IsBrowsable || property.Name == KeyFieldName || property.Name == ParentFieldName) continue;
				var column = Columns.AddField(property.Name);
				column.Caption = property.DisplayName;
				column.Visible = true;
			}
		}

		private void BuildBoundNodes(IList list)
		{
			var records = list.Cast<object>().ToList();
			var hasHierarchy = records.Count > 0 && ReadField(records[0], KeyFieldName) != null &&
			                   FindProperty(records[0], ParentFieldName) != null;
			if (!hasHierarchy)
			{
				foreach (var record in records) CreateRecordNode(record, Nodes, false);
				return;
			}

			var byKey = new Dictionary<object, TreeListNode>();
			var pending = new List<Tuple<object, TreeListNode>>();
			foreach (var record in records)
			{
				var node = new TreeListNode(_nextId++, Nodes) { DataRecord = record, ChildrenLoaded = true };
				var key = ReadField(record, KeyFieldName);
				if (key != null && !byKey.ContainsKey(key)) byKey[key] = node;
				pending.Add(Tuple.Create(ReadField(record, ParentFieldName), node));
			}

			foreach (var entry in pending)
			{
				var parentKey = entry.Item1;
				if (parentKey != null && !Equals(parentKey, RootValue) && byKey.TryGetValue(parentKey, out var parent) &&
				    !ReferenceEquals(parent, entry.Item2))
					parent.Nodes.AddCore(entry.Item2);
				else
					Nodes.AddCore(entry.Item2);
			}
		}

		private TreeListNode CreateRecordNode(object record, TreeListNodes owner, bool virtualChildren = true)
		{
			var node = new TreeListNode(_nextId++, owner) { DataRecord = record, ChildrenLoaded = !IsVirtualMode || !virtualChildren };
			owner.AddCore(node);
			return node;
		}

		/// <summary>Loads the children of a virtual node the first time anyone asks for them.</summary>
		internal void EnsureChildren(TreeListNode node)
		{
			if (node.ChildrenLoaded) return;
			node.ChildrenLoaded = true;
			if (!(_dataSource is IVirtualTreeListData data) || node.DataRecord == null) return;
			var info = new VirtualTreeGetChildNodesInfo(node.DataRecord);
			var provider = node.DataRecord as IVirtualTreeListData ?? data;
			provider.VirtualTreeGetChildNodes(info);
			if (info.Children == null) return;
			foreach (var child in info.Children) CreateRecordNode(child, node.Nodes);
		}

		internal object ReadField(object record, string fieldName)
		{
			if (record == null || string.IsNullOrEmpty(fieldName)) return null;
			var property = FindProperty(record, fieldName);
			var value = property?.GetValue(record);
			return value is DBNull ? null : value;
		}

		private static PropertyDescriptor FindProperty(object record, string fieldName) =>
			string.IsNullOrEmpty(fieldName) ? null : TypeDescriptor.GetProperties(record).Find(fieldName, true);

		// ---- nodes ----
		public TreeListNode AppendNode(object nodeData) => AppendNode(nodeData, null, null);

		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) => AppendNode(nodeData, parentNode, null);

		public TreeListNode AppendNode(object nodeData, int parentNodeId) => AppendNode(nodeData, FindNodeByID(parentNodeId), null);

		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
		{
			var owner = parentNode?.Nodes ?? Nodes;
			var node = new TreeListNode(_nextId++, owner) { Tag = tag, ChildrenLoaded = true };
			if (nodeData is object[] values) node.SetInitialValues((object[])values.Clone());
			else if (nodeData is IEnumerable enumerable && !(nodeData is string))
				node.SetInitialValues(enumerable.Cast<object>().ToArray());
			else if (nodeData != null) node.SetInitialValues(new[] { nodeData });
			owner.AddCore(node);
			if (_unboundLoadCount == 0) SortChildren(owner);
			if (_focusedNode == null && _updateCount == 0) FocusedNode = node;
			LayoutChanged();
			NodeChanged?.Invoke(this, new NodeChangedEventArgs(node, NodeChangeTypeEnum.Add));
			return node;
		}

		internal void DeleteNode(TreeListNode node)
		{
			var owner = node.Owner;
			if (owner == null) return;
			var wasFocused = ReferenceEquals(_focusedNode, node) || _focusedNode != null && _focusedNode.HasAsParent(node);
			var next = wasFocused ? node.NextNode ?? node.PrevNode ?? node.ParentNode : null;
			foreach (var removed in Flatten(node)) Selection.RemoveCore(removed);
			owner.RemoveCore(node);
			if (wasFocused) FocusedNode = next;
			LayoutChanged();
			NodeChanged?.Invoke(this, new NodeChangedEventArgs(node, NodeChangeTypeEnum.Remove));
		}

		public void DeleteNode(TreeListNode node, bool dummy) => DeleteNode(node);

		public void DeleteSelectedNodes()
		{
			foreach (var node in Selection.ToArray()) DeleteNode(node);
		}

		public void ClearNodes()
		{
			Nodes.ClearCore();
			Selection.ClearCore();
			var old = _focusedNode;
			_focusedNode = null;
			if (old != null) FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, null));
			LayoutChanged();
		}

		public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode) => MoveNode(sourceNode, destinationNode, false);

		/// <summary>
		/// This stub ignores modifySource and never rewrites a bound record's parent field. Given
		/// true, the library writes the new parent key into the data source.
		/// </summary>
		public bool MoveNode(TreeListNode sourceNode, TreeListNode destinationNode, bool modifySource)
		{
			if (sourceNode == null || ReferenceEquals(sourceNode, destinationNode) || destinationNode != null && destinationNode.HasAsParent(sourceNode))
				return false;
			sourceNode.Owner?.RemoveCore(sourceNode);
			(destinationNode?.Nodes ?? Nodes).AddCore(sourceNode);
			LayoutChanged();
			return true;
		}

		public void SetNodeIndex(TreeListNode node, int index)
		{
			var owner = node?.Owner;
			if (owner == null) return;
			owner.RemoveCore(node);
			owner.InsertCore(index, node);
			LayoutChanged();
		}

		public int GetNodeIndex(TreeListNode node) => node?.Index ?? -1;

		internal IEnumerable<TreeListNode> AllNodes() => Nodes.SelectMany(Flatten);

		private static IEnumerable<TreeListNode> Flatten(TreeListNode node)
		{
			yield return node;
			foreach (var child in node.Nodes)
			foreach (var descendant in Flatten(child))
				yield return descendant;
		}

		public TreeListNode FindNodeByID(int nodeId) => AllNodes().FirstOrDefault(n => n.Id == nodeId);

		public TreeListNode FindNodeByKeyID(object keyId) =>
			AllNodes().FirstOrDefault(n => n.DataRecord != null && Equals(ReadField(n.DataRecord, KeyFieldName), keyId));

		public TreeListNode FindNodeByFieldValue(string fieldName, object cellValue) =>
			AllNodes().FirstOrDefault(n => Equals(n.GetValue(fieldName), cellValue));

		public TreeListNode FindNode(Predicate<TreeListNode> match) => AllNodes().FirstOrDefault(n => match(n));

		public object GetDataRecordByNode(TreeListNode node) => node?.DataRecord;

		public TreeListNode GetNodeByDataRecord(object record) => AllNodes().FirstOrDefault(n => Equals(n.DataRecord, record));

		public IList GetNodeList()
		{
			return AllNodes().ToList();
		}

		internal TreeListColumn ResolveColumn(object columnId)
		{
			switch (columnId)
			{
				case TreeListColumn column:
					return column;
				case int index:
					return index >= 0 && index < Columns.Count ? Columns[index] : null;
				case string fieldName:
					return Columns.ColumnByFieldName(fieldName);
			}

			return null;
		}

		internal object GetNodeValue(TreeListNode node, TreeListColumn column, object unboundValue)
		{
			if (node.DataRecord == null) return unboundValue;
			if (_dataSource is IVirtualTreeListData data)
			{
				var info = new VirtualTreeGetCellValueInfo(node.DataRecord, column);
				(node.DataRecord as IVirtualTreeListData ?? data).VirtualTreeGetCellValue(info);
				return info.CellData;
			}

			return ReadField(node.DataRecord, column.FieldName) ?? unboundValue;
		}

		internal bool SetNodeValue(TreeListNode node, TreeListColumn column, object value)
		{
			if (node.DataRecord == null) return false;
			if (_dataSource is IVirtualTreeListData data)
			{
				var info = new VirtualTreeSetCellValueInfo(GetNodeValue(node, column, null), value, node.DataRecord, column);
				(node.DataRecord as IVirtualTreeListData ?? data).VirtualTreeSetCellValue(info);
				return !info.Cancel;
			}

			var property = FindProperty(node.DataRecord, column.FieldName);
			if (property == null || property.IsReadOnly) return false;
			property.SetValue(node.DataRecord, value);
			return true;
		}

		internal void OnNodeValueChanged(TreeListNode node, TreeListColumn column, object value)
		{
			CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(column, node, value));
			Invalidate();
		}

		// ---- expand / check ----
		internal void SetNodeExpanded(TreeListNode node, bool expanded)
		{
			if (expanded)
			{
				var before = new BeforeExpandEventArgs(node);
				BeforeExpand?.Invoke(this, before);
				if (!before.CanExpand) return;
				EnsureChildren(node);
				node.SetExpandedCore(true);
				LayoutChanged();
				AfterExpand?.Invoke(this, new NodeEventArgs(node));
			}
			else
			{
				var before = new BeforeCollapseEventArgs(node);
				BeforeCollapse?.Invoke(this, before);
				if (!before.CanCollapse) return;
				node.SetExpandedCore(false);
				if (_focusedNode != null && _focusedNode.HasAsParent(node)) FocusedNode = node;
				LayoutChanged();
				AfterCollapse?.Invoke(this, new NodeEventArgs(node));
			}
		}

		public void ExpandAll()
		{
			BeginUpdate();
			try
			{
				foreach (var node in Nodes) node.ExpandAll();
			}
			finally
			{
				EndUpdate();
			}
		}

		public void CollapseAll()
		{
			BeginUpdate();
			try
			{
				foreach (var node in Nodes) node.CollapseAll();
			}
			finally
			{
				EndUpdate();
			}
		}

		public void ExpandToLevel(int level)
		{
			foreach (var node in AllNodes().ToList())
				if (node.Level < level)
					node.Expanded = true;
		}

		public void CheckAll()
		{
			foreach (var node in AllNodes().ToList()) node.Checked = true;
		}

		public void UncheckAll()
		{
			foreach (var node in AllNodes().ToList()) node.Checked = false;
		}

		public void SetNodeCheckState(TreeListNode node, CheckState state) => SetNodeCheckState(node, state, false);

		public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
		{
			if (node == null) return;
			node.CheckState = state;
			if (recursive)
				foreach (var child in node.Nodes)
					SetNodeCheckState(child, state, true);
		}

		public List<TreeListNode> GetAllCheckedNodes() => AllNodes().Where(n => n.Checked).ToList();

		private bool _inCheckChange;

		internal void OnNodeCheckStateChanged(TreeListNode node, CheckState old)
		{
			Invalidate();
			if (_inCheckChange || !OptionsBehavior.AllowRecursiveNodeChecking) return;
			_inCheckChange = true;
			try
			{
				var state = node.CheckState;
				if (state != CheckState.Indeterminate)
					foreach (var child in Flatten(node).Skip(1))
						child.SetCheckStateCore(state);
				for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
				{
					var children = parent.Nodes.ToList();
					var all = children.All(c => c.CheckState == CheckState.Checked);
					var none = children.All(c => c.CheckState == CheckState.Unchecked);
					parent.SetCheckStateCore(all ? CheckState.Checked : none ? CheckState.Unchecked :
						OptionsBehavior.AllowIndeterminateCheckState ? CheckState.Indeterminate : CheckState.Unchecked);
				}
			}
			finally
			{
				_inCheckChange = false;
			}
		}

		private void ToggleCheck(TreeListNode node)
		{
			var prev = node.CheckState;
			var next = prev == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
			var args = new CheckNodeEventArgs(node, prev, next);
			BeforeCheckNode?.Invoke(this, args);
			if (!args.CanCheck) return;
			node.CheckState = args.State;
			AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
		}

		// ---- focus / selection ----
		public TreeListNode FocusedNode
		{
			get => _focusedNode;
			set
			{
				if (ReferenceEquals(_focusedNode, value)) return;
				var before = new BeforeFocusNodeEventArgs(_focusedNode, value);
				BeforeFocusNode?.Invoke(this, before);
				if (!before.CanFocus) return;
				CloseEditor();
				var old = _focusedNode;
				_focusedNode = value;
				for (var parent = value?.ParentNode; parent != null; parent = parent.ParentNode)
					if (!parent.Expanded)
						parent.SetExpandedCore(true);
				if (!OptionsSelection.MultiSelect)
				{
					Selection.ClearCore();
					if (value != null) Selection.AddCore(value);
					SelectionChanged?.Invoke(this, EventArgs.Empty);
				}

				MakeNodeVisible(value);
				FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(old, value));
				Invalidate();
			}
		}

		public void SetFocusedNode(TreeListNode node)
		{
			FocusedNode = node;
		}

		public TreeListColumn FocusedColumn
		{
			get => _focusedColumn ?? VisibleColumns.FirstOrDefault();
			set
			{
				if (ReferenceEquals(_focusedColumn, value)) return;
				_focusedColumn = value;
				FocusedColumnChanged?.Invoke(this, EventArgs.Empty);
				Invalidate();
			}
		}

		public object FocusedValue => FocusedNode?.GetValue(FocusedColumn);

		public void MoveFirst() => FocusedNode = GetNodeByVisibleIndex(0);

		public void MoveLast() => FocusedNode = GetNodeByVisibleIndex(VisibleNodesCount - 1);

		public void MoveNext() => FocusedNode = GetNextVisible(FocusedNode, 1) ?? FocusedNode;

		public void MovePrev() => FocusedNode = GetNextVisible(FocusedNode, -1) ?? FocusedNode;

		internal void OnSelectionChanged()
		{
			SelectionChanged?.Invoke(this, EventArgs.Empty);
			Invalidate();
		}

		public void SelectNode(TreeListNode node) => Selection.Add(node);

		public void ClearSelection() => Selection.Clear();

		public void UnselectNode(TreeListNode node) => Selection.Remove(node);

		public void SelectNodes(TreeListNode startNode, TreeListNode endNode)
		{
			var a = GetVisibleIndexByNode(startNode);
			var b = GetVisibleIndexByNode(endNode);
			if (a < 0 || b < 0) return;
			Selection.BeginChange();
			for (var i = Math.Min(a, b); i <= Math.Max(a, b); i++) Selection.AddCore(GetNodeByVisibleIndex(i));
			Selection.EndChange();
		}

		public void SelectAll()
		{
			if (!OptionsSelection.MultiSelect) return;
			Selection.BeginChange();
			foreach (var node in VisibleNodes) Selection.AddCore(node);
			Selection.EndChange();
		}

		// ---- visible nodes ----
		internal List<TreeListNode> VisibleNodes
		{
			get
			{
				if (_visibleNodes != null) return _visibleNodes;
				var list = new List<TreeListNode>();
				void Add(TreeListNodes nodes)
				{
					foreach (var node in nodes)
					{
						if (!node.Visible) continue;
						list.Add(node);
						if (node.Expanded) Add(node.Nodes);
					}
				}

				Add(Nodes);
				return _visibleNodes = list;
			}
		}

		public int VisibleNodesCount => VisibleNodes.Count;

		public TreeListNode GetNodeByVisibleIndex(int visibleIndex) =>
			visibleIndex >= 0 && visibleIndex < VisibleNodes.Count ? VisibleNodes[visibleIndex] : null;

		public int GetVisibleIndexByNode(TreeListNode node) => node == null ? -1 : VisibleNodes.IndexOf(node);

		internal TreeListNode GetNextVisible(TreeListNode node, int delta)
		{
			var index = GetVisibleIndexByNode(node);
			return index < 0 ? null : GetNodeByVisibleIndex(index + delta);
		}

		public int TopVisibleNodeIndex
		{
			get => _topVisibleIndex;
			set
			{
				var capacity = Math.Max(1, ViewInfo.VisibleRowCount);
				value = Math.Max(0, Math.Min(value, Math.Max(0, VisibleNodesCount - capacity)));
				if (_topVisibleIndex == value) return;
				_topVisibleIndex = value;
				TopVisibleNodeIndexChanged?.Invoke(this, EventArgs.Empty);
				LayoutChanged();
			}
		}

		public TreeListNode TopVisibleNode
		{
			get => GetNodeByVisibleIndex(_topVisibleIndex);
			set => TopVisibleNodeIndex = GetVisibleIndexByNode(value);
		}

		public void MakeNodeVisible(TreeListNode node)
		{
			if (node == null) return;
			for (var parent = node.ParentNode; parent != null; parent = parent.ParentNode)
				if (!parent.Expanded)
					parent.SetExpandedCore(true);
			_visibleNodes = null;
			if (!ViewInfo.IsReady) return;
			var index = GetVisibleIndexByNode(node);
			var capacity = Math.Max(1, ViewInfo.VisibleRowCount);
			if (index < _topVisibleIndex) TopVisibleNodeIndex = index;
			else if (index >= _topVisibleIndex + capacity) TopVisibleNodeIndex = index - capacity + 1;
		}

		// ---- columns ----
		public List<TreeListColumn> VisibleColumns => Columns.Where(c => c.Visible).OrderBy(c => c.RawVisibleIndex).ToList();

		internal List<TreeListColumn> SortedColumns => Columns.Where(c => c.SortOrder != SortOrder.None).ToList();

		internal void SetColumnVisible(TreeListColumn column, bool visible, int index)
		{
			var ordered = Columns.Where(c => c.Visible && !ReferenceEquals(c, column)).OrderBy(c => c.RawVisibleIndex).ToList();
			if (visible)
			{
				if (index < 0 || index > ordered.Count) index = ordered.Count;
				ordered.Insert(index, column);
			}
			else column.SetVisibleCore(false, -1);

			for (var i = 0; i < ordered.Count; i++) ordered[i].SetVisibleCore(true, i);
			LayoutChanged();
		}

		public TreeListColumn GetColumnByVisibleIndex(int visibleIndex)
		{
			var columns = VisibleColumns;
			return visibleIndex >= 0 && visibleIndex < columns.Count ? columns[visibleIndex] : null;
		}

		public void PopulateColumns()
		{
			Columns.Clear();
			if (_dataSource != null && !IsVirtualMode) PopulateColumns(ResolveList());
		}

		public void BestFitColumns()
		{
			foreach (var column in VisibleColumns) BestFitColumn(column);
		}

		/// <summary>
		/// This stub measures every node's text with fixed paddings and ignores
		/// OptionsView.BestFitMode, BestFitNodes and BestFitMaxNodeCount. The library honours those
		/// settings when it best-fits a column.
		/// </summary>
		internal void BestFitColumn(TreeListColumn column)
		{
			var font = Appearance.Row.Font ?? Font;
			var width = TextRenderer.MeasureText(column.GetCaption(), font).Width + 16;
			var isFirst = ReferenceEquals(column, VisibleColumns.FirstOrDefault());
			foreach (var node in AllNodes())
			{
				var w = TextRenderer.MeasureText(node.GetDisplayText(column) ?? string.Empty, font).Width + 10;
				if (isFirst) w += (node.Level + 1) * TreeLevelWidth + (OptionsView.ShowsCheckBoxes ? 18 : 0) + (SelectImageList != null ? 18 : 0);
				width = Math.Max(width, w);
			}

			column.Width = width;
		}

		// ---- sorting ----
		internal void OnColumnSortChanged(TreeListColumn column)
		{
			SortNodes();
			LayoutChanged();
		}

		private void SortNodes()
		{
			if (SortedColumns.Count == 0) return;
			SortChildrenCore(Nodes);
			foreach (var node in AllNodes().ToList()) SortChildrenCore(node.Nodes);
			EndSorting?.Invoke(this, EventArgs.Empty);
		}

		private void SortChildren(TreeListNodes nodes)
		{
			if (SortedColumns.Count == 0) return;
			SortChildrenCore(nodes);
			EndSorting?.Invoke(this, EventArgs.Empty);
		}

		private void SortChildrenCore(TreeListNodes nodes)
		{
			var sorted = SortedColumns;
			nodes.SortCore((a, b) =>
			{
				if (ReferenceEquals(a, b)) return 0;
				foreach (var column in sorted)
				{
					var v1 = a.GetValue(column);
					var v2 = b.GetValue(column);
					var result = global::DevExpress.Data.Filtering.BinaryOperator.Compare(v1, v2);
					if (CompareNodeValues != null)
					{
						var args = new CompareNodeValuesEventArgs(a, b, v1, v2, column, column.SortOrder, result);
						CompareNodeValues(this, args);
						result = args.Result;
					}

					if (result != 0) return column.SortOrder == SortOrder.Descending ? -result : result;
				}

				return 0;
			});
		}

		// ---- layout and painting ----
		public void LayoutChanged()
		{
			_visibleNodes = null;
			if (_updateCount > 0) return;
			if (IsHandleCreated && !IsDisposed)
				using (var g = CreateGraphics())
					ViewInfo.Calculate(g, ViewBounds);
			Invalidate();
		}

		internal Rectangle ViewBounds
		{
			get
			{
				var r = ClientRectangle;
				if (_vScroll.Visible) r.Width -= _vScroll.Width;
				return r;
			}
		}

		public TreeListHitInfo CalcHitInfo(Point point)
		{
			if (!ViewInfo.IsReady)
				using (var g = CreateGraphics())
					ViewInfo.Calculate(g, ViewBounds);
			return ViewInfo.CalcHitInfo(point);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			ViewInfo.Calculate(e.Graphics, ViewBounds);
			TreeListDrawing.Draw(this, new GraphicsCache(e.Graphics));
			var count = VisibleNodesCount;
			var capacity = Math.Max(1, ViewInfo.VisibleRowCount);
			if (count > capacity)
			{
				_vScroll.Maximum = count - 1;
				_vScroll.LargeChange = capacity;
				_vScroll.Value = Math.Min(_topVisibleIndex, _vScroll.Maximum);
				if (!_vScroll.Visible) _vScroll.Visible = true;
			}
			else if (_vScroll.Visible) _vScroll.Visible = false;

			PositionEditor();
		}

		internal bool RaiseCustomDrawNodeCell(CustomDrawNodeCellEventArgs e)
		{
			CustomDrawNodeCell?.Invoke(this, e);
			return e.Handled;
		}

		internal bool RaiseCustomDrawNodeImages(CustomDrawNodeImagesEventArgs e)
		{
			CustomDrawNodeImages?.Invoke(this, e);
			return e.Handled;
		}

		internal bool RaiseCustomDrawNodeIndicator(CustomDrawNodeIndicatorEventArgs e)
		{
			CustomDrawNodeIndicator?.Invoke(this, e);
			return e.Handled;
		}

		internal void RaiseNodeCellStyle(GetCustomNodeCellStyleEventArgs e)
		{
			NodeCellStyle?.Invoke(this, e);
		}

		internal RepositoryItem GetNodeCellEdit(TreeListNode node, TreeListColumn column)
		{
			var args = new GetCustomNodeCellEditEventArgs(column, node, column.ColumnEdit);
			CustomNodeCellEdit?.Invoke(this, args);
			return args.RepositoryItem;
		}

		// ---- input ----
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData & Keys.KeyCode)
			{
				case Keys.Up:
				case Keys.Down:
				case Keys.Left:
				case Keys.Right:
				case Keys.PageUp:
				case Keys.PageDown:
				case Keys.Home:
				case Keys.End:
					return true;
			}

			return base.IsInputKey(keyData);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (!Focused && CanFocus) Focus();
			var args = DXMouseEventArgs.GetMouseArgs(e);
			base.OnMouseDown(args);
			if (args.Handled) return;
			var hit = CalcHitInfo(e.Location);
			if (hit.Node != null)
			{
				if (hit.HitInfoType == HitInfoType.Button)
				{
					hit.Node.Expanded = !hit.Node.Expanded;
				}
				else if (hit.HitInfoType == HitInfoType.NodeCheckBox && e.Button == MouseButtons.Left)
				{
					ToggleCheck(hit.Node);
				}
				else if (e.Button == MouseButtons.Left || OptionsSelection.SelectNodesOnRightClick || !hit.Node.Selected)
				{
					var wasFocused = ReferenceEquals(FocusedNode, hit.Node) && ReferenceEquals(FocusedColumn, hit.Column);
					ChangeSelectionOnClick(hit.Node);
					if (hit.Column != null && hit.Column.OptionsColumn.AllowFocus) FocusedColumn = hit.Column;
					if (e.Button == MouseButtons.Left && hit.HitInfoType == HitInfoType.Cell &&
					    (wasFocused || OptionsBehavior.EditorShowMode == TreeListEditorShowMode.MouseDown))
					{
						var value = hit.Node.GetValue(hit.Column);
						if (value is bool flag && CanEdit(hit.Column)) hit.Node.SetValue(hit.Column, !flag);
						else if (wasFocused) ShowEditor();
					}
				}
			}
		}

		private void ChangeSelectionOnClick(TreeListNode node)
		{
			var modifiers = ModifierKeys;
			if (OptionsSelection.MultiSelect && (modifiers & Keys.Control) != 0)
			{
				FocusedNode = node;
				if (node.Selected) Selection.Remove(node);
				else Selection.Add(node);
				_anchorNode = node;
				return;
			}

			if (OptionsSelection.MultiSelect && (modifiers & Keys.Shift) != 0 && _anchorNode != null)
			{
				FocusedNode = node;
				Selection.ClearCore();
				SelectNodes(_anchorNode, node);
				return;
			}

			_anchorNode = node;
			FocusedNode = node;
			if (OptionsSelection.MultiSelect) Selection.Set(node);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			var mouse = DXMouseEventArgs.GetMouseArgs(e);
			base.OnMouseUp(mouse);
			if (mouse.Handled) return;
			var hit = CalcHitInfo(e.Location);
			// A header click here always sorts by the clicked column alone and flips between
			// ascending and descending. In the library, Shift+click adds the column to the
			// existing sort and Ctrl+click clears it.
			if (e.Button == MouseButtons.Left && hit.HitInfoType == HitInfoType.Column && hit.Column != null &&
			    OptionsCustomization.AllowSort && hit.Column.OptionsColumn.AllowSort)
			{
				var order = hit.Column.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
				foreach (var other in Columns)
					if (!ReferenceEquals(other, hit.Column))
						other.SetSortOrderCore(SortOrder.None);
				hit.Column.SortOrder = order;
				return;
			}

			if (e.Button != MouseButtons.Right) return;
			var type = hit.InColumnPanel ? TreeListMenuType.Column : hit.Node != null ? TreeListMenuType.Node : TreeListMenuType.User;
			// This stub builds a menu only for the column panel. Node and empty-area clicks pass a
			// null menu, so nothing shows unless a PopupMenuShowing handler supplies one. The
			// library has its own node menu, for example with expand and collapse items.
			var menu = type == TreeListMenuType.Column && OptionsMenu.EnableColumnMenu ? new Menu.TreeListColumnMenu(this, hit.Column) : null;
			var args = new PopupMenuShowingEventArgs(type, menu, hit, e.Location);
			PopupMenuShowing?.Invoke(this, args);
			if (args.Allow && args.Menu != null) args.Menu.Show(this, e.Location);
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			TopVisibleNodeIndex -= Math.Sign(e.Delta) * 3;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			var hit = CalcHitInfo(PointToClient(MousePosition));
			if (hit.Node != null && hit.HitInfoType != HitInfoType.Button && hit.HitInfoType != HitInfoType.NodeCheckBox &&
			    OptionsBehavior.AllowExpandOnDblClick && hit.Node.HasChildren)
				hit.Node.Expanded = !hit.Node.Expanded;
			base.OnDoubleClick(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled || _editor != null) return;
			var node = FocusedNode;
			var page = Math.Max(1, ViewInfo.VisibleRowCount - 1);
			switch (e.KeyCode)
			{
				case Keys.Up:
					MoveFocus(-1, e.Shift);
					break;
				case Keys.Down:
					MoveFocus(1, e.Shift);
					break;
				case Keys.PageUp:
					MoveFocus(-page, e.Shift);
					break;
				case Keys.PageDown:
					MoveFocus(page, e.Shift);
					break;
				case Keys.Home:
					MoveFocus(-VisibleNodesCount, e.Shift);
					break;
				case Keys.End:
					MoveFocus(VisibleNodesCount, e.Shift);
					break;
				case Keys.Right:
					if (node == null) return;
					if (node.HasChildren && !node.Expanded) node.Expanded = true;
					else if (node.Expanded && node.Nodes.Count > 0) FocusedNode = node.Nodes.FirstNode;
					break;
				case Keys.Left:
					if (node == null) return;
					if (node.Expanded) node.Expanded = false;
					else if (node.ParentNode != null) FocusedNode = node.ParentNode;
					break;
				case Keys.Add:
					if (node != null) node.Expanded = true;
					break;
				case Keys.Subtract:
					if (node != null) node.Expanded = false;
					break;
				case Keys.Space:
					if (node != null && OptionsView.ShowsCheckBoxes) ToggleCheck(node);
					break;
				case Keys.F2:
					ShowEditor();
					break;
				case Keys.A:
					if (!e.Control) return;
					SelectAll();
					break;
				// Other keys are left unhandled here, so AllowIncrementalSearch has no effect. The
				// library searches the focused column as the user types when that option is on.
				default:
					return;
			}

			e.Handled = true;
		}

		private void MoveFocus(int delta, bool extend)
		{
			var index = GetVisibleIndexByNode(FocusedNode);
			var target = GetNodeByVisibleIndex(Math.Max(0, Math.Min(VisibleNodesCount - 1, index + delta)));
			if (target == null) return;
			if (!OptionsSelection.MultiSelect)
			{
				FocusedNode = target;
				return;
			}

			if (extend)
			{
				if (_anchorNode == null) _anchorNode = FocusedNode;
				FocusedNode = target;
				Selection.ClearCore();
				SelectNodes(_anchorNode, target);
			}
			else
			{
				_anchorNode = target;
				FocusedNode = target;
				Selection.Set(target);
			}
		}

		// ---- in-place editing ----
		private bool CanEdit(TreeListColumn column) =>
			column != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit &&
			!column.OptionsColumn.ReadOnly;

		public bool IsEditing => _editor != null;

		/// <summary>The editor open in the focused cell when the column has a repository item; null otherwise.</summary>
		public BaseEdit ActiveEditor => _editor as BaseEdit;

		public object EditingValue => _editor is BaseEdit edit ? edit.EditValue : _editor?.Text;

		public void ShowEditor()
		{
			var node = FocusedNode;
			var column = FocusedColumn;
			if (_editor != null || node == null || !CanEdit(column)) return;
			var showing = new CancelEventArgs();
			ShowingEditor?.Invoke(this, showing);
			if (showing.Cancel) return;
			var item = GetNodeCellEdit(node, column);
			var value = node.GetValue(column);
			if (item == null && value is bool) return;
			_editorNode = node;
			_editorColumn = column;
			if (item != null)
			{
				var edit = item.CreateEditor();
				edit.EditValue = value;
				_editor = edit;
			}
			else
			{
				// When no repository item applies, this stub opens a plain WinForms TextBox. The
				// library opens its own default editor for the cell.
				_editor = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.None, Text = Convert.ToString(value, CultureInfo.CurrentCulture) };
			}

			_editor.KeyDown += (s, e) =>
			{
				if (e.KeyCode == Keys.Enter)
				{
					CloseEditor();
					e.Handled = true;
				}
				else if (e.KeyCode == Keys.Escape)
				{
					HideEditor();
					e.Handled = true;
				}
			};
			_editor.Leave += (s, e) => CloseEditor();
			Controls.Add(_editor);
			PositionEditor();
			_editor.Focus();
			(_editor as TextBox)?.SelectAll();
			ShownEditor?.Invoke(this, EventArgs.Empty);
		}

		private void PositionEditor()
		{
			if (_editor == null) return;
			var cell = ViewInfo.GetCellBounds(_editorNode, _editorColumn);
			_editor.Visible = !cell.IsEmpty;
			if (!cell.IsEmpty) _editor.Bounds = Rectangle.Inflate(cell, -1, -1);
		}

		public bool PostEditor()
		{
			if (_editor == null) return true;
			var args = new BaseContainerValidateEditorEventArgs(EditingValue);
			ValidatingEditor?.Invoke(this, args);
			if (!args.Valid) return false;
			var validate = new ValidateNodeEventArgs(_editorNode);
			_editorNode.SetValue(_editorColumn, args.Value);
			// This stub raises ValidateNode after every posted cell value and returns its verdict.
			// The library raises ValidateNode when focus is about to leave the node.
			ValidateNode?.Invoke(this, validate);
			return validate.Valid;
		}

		public void CloseEditor()
		{
			if (_editor != null && PostEditor()) HideEditor();
		}

		public void HideEditor()
		{
			if (_editor == null) return;
			var editor = _editor;
			_editor = null;
			Controls.Remove(editor);
			editor.Dispose();
			HiddenEditor?.Invoke(this, EventArgs.Empty);
			Invalidate();
		}

		public void EndCurrentEdit()
		{
			CloseEditor();
		}

		public void EndCurrentEdit(bool force) => CloseEditor();

		public void PostChanges() => CloseEditor();

		// ---- events ----
		public event FocusedNodeChangedEventHandler FocusedNodeChanged;
		public event BeforeFocusNodeEventHandler BeforeFocusNode;
		public event EventHandler FocusedColumnChanged;
		public event EventHandler SelectionChanged;
		public event EventHandler TopVisibleNodeIndexChanged;
		public event BeforeExpandEventHandler BeforeExpand;
		public event NodeEventHandler AfterExpand;
		public event BeforeCollapseEventHandler BeforeCollapse;
		public event NodeEventHandler AfterCollapse;
		public event CheckNodeEventHandler BeforeCheckNode;
		public event NodeEventHandler AfterCheckNode;
		public event NodeChangedEventHandler NodeChanged;
		public event CellValueChangedEventHandler CellValueChanged;
		public event CellValueChangedEventHandler CellValueChanging;
		public event ValidateNodeEventHandler ValidateNode;
		public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
		public event CustomDrawNodeImagesEventHandler CustomDrawNodeImages;
		public event CustomDrawNodeIndicatorEventHandler CustomDrawNodeIndicator;
		public event CompareNodeValuesEventHandler CompareNodeValues;
		public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
		public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
		public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
		public event PopupMenuShowingEventHandler PopupMenuShowing;
		public event CancelEventHandler ShowingEditor;
		public event EventHandler ShownEditor;
		public event EventHandler HiddenEditor;
		public event BaseContainerValidateEditorEventHandler ValidatingEditor;
		public event EventHandler EndSorting;
	}

	public enum NodeChangeTypeEnum
	{
		Add,
		Remove,
		Expanded,
		Collapsed,
		CheckedState,
		Tag,
		ImageIndex,
		SelectImageIndex,
		StateImageIndex,
		User1
	}

	public class NodeChangedEventArgs : NodeEventArgs
	{
		public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType) : base(node)
		{
			ChangeType = changeType;
		}

		public NodeChangeTypeEnum ChangeType { get; }
	}

	public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);

	/// <summary>The selected nodes of a tree list.</summary>
	public class TreeListMultiSelection : IEnumerable<TreeListNode>
	{
		private readonly TreeList _treeList;
		private readonly List<TreeListNode> _nodes = new List<TreeListNode>();
		private int _changeCount;
		private bool _changed;

		public TreeListMultiSelection(TreeList treeList)
		{
			_treeList = treeList;
		}

		public int Count => _nodes.Count;

		public TreeListNode this[int index] => _nodes[index];

		public TreeListNode First() => _nodes.FirstOrDefault();

		public TreeListNode LastSelectedNode => _nodes.LastOrDefault();

		public bool Contains(TreeListNode node) => _nodes.Contains(node);

		public void Add(TreeListNode node)
		{
			if (node == null || _nodes.Contains(node)) return;
			if (!_treeList.OptionsSelection.MultiSelect)
			{
				_treeList.FocusedNode = node;
				return;
			}

			_nodes.Add(node);
			Changed();
		}

		public void Add(IEnumerable<TreeListNode> nodes)
		{
			BeginChange();
			foreach (var node in nodes) Add(node);
			EndChange();
		}

		public void Remove(TreeListNode node)
		{
			if (_nodes.Remove(node)) Changed();
		}

		public void Set(TreeListNode node)
		{
			_nodes.Clear();
			if (node != null) _nodes.Add(node);
			Changed();
		}

		public void Set(IEnumerable<TreeListNode> nodes)
		{
			_nodes.Clear();
			_nodes.AddRange(nodes.Where(n => n != null).Distinct());
			Changed();
		}

		public void Clear()
		{
			if (_nodes.Count == 0) return;
			_nodes.Clear();
			Changed();
		}

		public void SelectAll() => _treeList.SelectAll();

		public TreeListNode[] ToArray() => _nodes.ToArray();

		internal void AddCore(TreeListNode node)
		{
			if (node != null && !_nodes.Contains(node))
			{
				_nodes.Add(node);
				_changed = true;
			}
		}

		internal void RemoveCore(TreeListNode node) => _nodes.Remove(node);

		internal void ClearCore() => _nodes.Clear();

		internal void BeginChange() => _changeCount++;

		internal void EndChange()
		{
			if (_changeCount > 0) _changeCount--;
			if (_changeCount == 0 && _changed)
			{
				_changed = false;
				_treeList.OnSelectionChanged();
			}
		}

		private void Changed()
		{
			if (_changeCount > 0) _changed = true;
			else _treeList.OnSelectionChanged();
		}

		public IEnumerator<TreeListNode> GetEnumerator() => _nodes.ToList().GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
