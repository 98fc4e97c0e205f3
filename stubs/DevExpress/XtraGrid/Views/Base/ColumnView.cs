// Stand-in for the DevExpress library (DevExpress.XtraGrid.Views.Base): the view with columns. It
// reads the rows of the grid's data source, sorts, groups and filters them, keeps the focused and
// selected rows, and raises the data events (unbound data, custom sort, cell changes).
// Written from the callers in this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	public abstract partial class ColumnView : BaseView
	{
		/// <summary>A group row: its handle is negative; it spans data rows [FirstDataRow, FirstDataRow + DataRowCount).</summary>
		internal sealed class GroupRow
		{
			public int Handle;
			public int Level;
			public GridColumn Column;
			public object Value;
			public int FirstDataRow;
			public int DataRowCount;
			public bool Expanded;
			public GroupRow Parent;
			public readonly List<GroupRow> Children = new List<GroupRow>();
		}

		private IList _list;
		private PropertyDescriptorCollection _listProperties;
		private IBindingList _bindingList;
		private readonly List<int> _dataRows = new List<int>();
		private readonly List<GroupRow> _groups = new List<GroupRow>();
		private readonly List<int> _visibleRows = new List<int>();
		private readonly HashSet<int> _selectedSourceRows = new HashSet<int>();
		private readonly HashSet<int> _selectedGroupRows = new HashSet<int>();
		private readonly Dictionary<int, Dictionary<GridColumn, object>> _unboundValues =
			new Dictionary<int, Dictionary<GridColumn, object>>();
		private readonly Dictionary<GridColumn, string> _columnErrors = new Dictionary<GridColumn, string>();
		private int _focusedRowHandle = GridControl.InvalidRowHandle;
		private GridColumn _focusedColumn;
		private int _topRowIndex;
		private int _sortLock;
		private bool _dataDirty = true;
		private CriteriaOperator _activeFilterCriteria;
		private string _activeFilterString = string.Empty;
		private string _findFilterText = string.Empty;
		private bool _activeFilterEnabled = true;

		protected ColumnView() : this(null)
		{
		}

		protected ColumnView(GridControl grid)
		{
			Columns = CreateColumnCollection();
			SortInfo = new GridColumnSortInfoCollection(this);
			FormatRules = new GridFormatRuleCollection();
			FormatRules.CollectionChanged += (s, e) => Invalidate();
			if (grid != null) GridControl = grid;
		}

		protected virtual GridColumnCollection CreateColumnCollection() => new GridColumnCollection(this);

		public GridColumnCollection Columns { get; }

		public GridColumnSortInfoCollection SortInfo { get; }

		public GridFormatRuleCollection FormatRules { get; }

		public GridColumnReadOnlyCollection VisibleColumns =>
			new GridColumnReadOnlyCollection(Columns.Where(c => c.Visible && c.GroupIndex < 0).OrderBy(c => c.RawVisibleIndex));

		public GridColumnReadOnlyCollection SortedColumns =>
			new GridColumnReadOnlyCollection(SortInfo.Select(s => s.Column));

		public GridColumnReadOnlyCollection GroupedColumns =>
			new GridColumnReadOnlyCollection(Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex));

		/// <summary>How many columns group the rows; setting it groups by the first sort columns.</summary>
		public int GroupCount
		{
			get => Columns.Count(c => c.GroupIndex >= 0);
			set
			{
				foreach (var column in Columns) column.SetGroupIndexCore(-1);
				for (var i = 0; i < Math.Min(value, SortInfo.Count); i++) SortInfo[i].Column?.SetGroupIndexCore(i);
				MarkDataDirty();
			}
		}

		public object DataSource => _list;

		public IList DataRowsSource => _list;

		// ---- columns ----
		internal void OnColumnAdded(GridColumn column)
		{
			if (column.Visible) SetColumnVisible(column, true, column.RawVisibleIndex);
			if (column.SortOrder != ColumnSortOrder.None && SortInfo[column] == null) SortInfo.SyncFromColumn(column);
			if (column.GroupIndex >= 0) OnColumnGroupChanged(column);
			LayoutChanged();
		}

		internal void OnColumnRemoved(GridColumn column)
		{
			SortInfo.Remove(column);
			if (ReferenceEquals(_focusedColumn, column)) _focusedColumn = null;
			NormalizeVisibleIndexes();
			MarkDataDirty();
		}

		internal void OnColumnsCleared()
		{
			_focusedColumn = null;
			MarkDataDirty();
		}

		internal void OnColumnChanged(GridColumn column, bool data)
		{
			if (data) MarkDataDirty();
			else LayoutChanged();
		}

		internal void OnColumnSortChanged(GridColumn column)
		{
			SortInfo.SyncFromColumn(column);
		}

		internal void OnColumnGroupChanged(GridColumn column)
		{
			if (column.GroupIndex >= 0 && column.SortOrder == ColumnSortOrder.None)
			{
				column.SetSortOrderCore(ColumnSortOrder.Ascending);
				SortInfo.SyncFromColumn(column);
			}

			// keep group indexes dense
			var grouped = Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex)
			                     .ThenBy(c => ReferenceEquals(c, column) ? 0 : 1).ToList();
			for (var i = 0; i < grouped.Count; i++) grouped[i].SetGroupIndexCore(i);
			MarkDataDirty();
		}

		internal void OnSortInfoChanged()
		{
			if (_sortLock == 0) MarkDataDirty();
		}

		internal void SetColumnVisible(GridColumn column, bool visible, int index)
		{
			var ordered = Columns.Where(c => c.Visible && !ReferenceEquals(c, column)).OrderBy(c => c.RawVisibleIndex).ToList();
			if (visible)
			{
				if (index < 0 || index > ordered.Count) index = ordered.Count;
				ordered.Insert(index, column);
			}
			else
			{
				column.SetVisibleCore(false, -1);
			}

			for (var i = 0; i < ordered.Count; i++) ordered[i].SetVisibleCore(true, i);
			RaiseColumnPositionChanged(column);
			LayoutChanged();
		}

		private void NormalizeVisibleIndexes()
		{
			var ordered = Columns.Where(c => c.Visible).OrderBy(c => c.RawVisibleIndex).ToList();
			for (var i = 0; i < ordered.Count; i++) ordered[i].SetVisibleCore(true, i);
		}

		protected virtual void RaiseColumnPositionChanged(GridColumn column)
		{
			ColumnPositionChanged?.Invoke(column, EventArgs.Empty);
		}

		public virtual void PopulateColumns()
		{
			EnsureList();
			BeginUpdate();
			try
			{
				Columns.Clear();
				if (_listProperties == null) return;
				foreach (PropertyDescriptor property in _listProperties)
				{
					if (!property.IsBrowsable) continue;
					var column = Columns.AddField(property.Name);
					column.Caption = GridColumn.SplitFieldName(property.DisplayName);
					column.Visible = true;
				}
			}
			finally
			{
				EndUpdate();
			}
		}

		public GridColumn GetVisibleColumn(int index)
		{
			var visible = VisibleColumns;
			return index >= 0 && index < visible.Count ? visible[index] : null;
		}

		internal Type GetColumnType(GridColumn column)
		{
			switch (column.UnboundType)
			{
				case UnboundColumnType.Integer: return typeof(int);
				case UnboundColumnType.Decimal: return typeof(decimal);
				case UnboundColumnType.DateTime: return typeof(DateTime);
				case UnboundColumnType.String: return typeof(string);
				case UnboundColumnType.Boolean: return typeof(bool);
				case UnboundColumnType.Object: return typeof(object);
			}

			EnsureList();
			var property = FindProperty(column.FieldName, null);
			return property?.PropertyType ?? typeof(object);
		}

		/// <summary>
		/// Returns the current width, so BestFitColumn leaves the width unchanged unless a derived
		/// view overrides this; the library measures the header and cell content.
		/// </summary>
		internal virtual int CalcColumnBestWidth(GridColumn column) => column.Width;

		internal virtual void BestFitColumn(GridColumn column)
		{
			column.Width = CalcColumnBestWidth(column);
		}

		// ---- data source ----
		internal protected override void OnDataSourceChanged()
		{
			if (GridControl == null || GridControl.IsInitializing || IsLoading || !GridControl.IsMainView(this)) return;
			var list = ResolveList(GridControl.DataSource, GridControl.DataMember);
			if (ReferenceEquals(list, _list) && list != null)
			{
				RefreshData();
				return;
			}

			SetList(list);
			if (Columns.Count == 0 && AutoPopulateColumnsEnabled) PopulateColumns();
			RaiseDataSourceChanged();
		}

		protected virtual bool AutoPopulateColumnsEnabled => true;

		private static IList ResolveList(object dataSource, string dataMember)
		{
			if (dataSource == null) return null;
			if (dataSource is IListSource listSource)
			{
				var list = listSource.GetList();
				if (!string.IsNullOrEmpty(dataMember) && list is ITypedList typed)
				{
					var property = typed.GetItemProperties(null).Find(dataMember, true);
					if (property != null && list.Count > 0) return property.GetValue(list[0]) as IList;
				}

				if (dataSource is DataSet set && !string.IsNullOrEmpty(dataMember) && set.Tables.Contains(dataMember))
					return set.Tables[dataMember].DefaultView;
				return list;
			}

			if (dataSource is IList ilist) return ilist;
			if (dataSource is IEnumerable enumerable && !(dataSource is string))
				return enumerable.Cast<object>().ToList();
			return new ArrayList { dataSource };
		}

		private void SetList(IList list)
		{
			if (_bindingList != null) _bindingList.ListChanged -= OnListChanged;
			_list = list;
			_bindingList = list as IBindingList;
			if (_bindingList != null) _bindingList.ListChanged += OnListChanged;
			_listProperties = null;
			_selectedSourceRows.Clear();
			_selectedGroupRows.Clear();
			_unboundValues.Clear();
			_focusedRowHandle = GridControl.InvalidRowHandle;
			_topRowIndex = 0;
			MarkDataDirty();
			EnsureData();
			if (DataRowCount > 0) FocusedRowHandle = GetVisibleRowHandle(0);
		}

		private void OnListChanged(object sender, ListChangedEventArgs e)
		{
			if (GridControl != null && GridControl.InvokeRequired)
			{
				try
				{
					GridControl.BeginInvoke(new Action(() => OnListChanged(sender, e)));
				}
				catch (InvalidOperationException)
				{
				}

				return;
			}

			switch (e.ListChangedType)
			{
				case ListChangedType.PropertyDescriptorAdded:
				case ListChangedType.PropertyDescriptorChanged:
				case ListChangedType.PropertyDescriptorDeleted:
					_listProperties = null;
					break;
				case ListChangedType.Reset:
				case ListChangedType.ItemAdded:
				case ListChangedType.ItemDeleted:
				case ListChangedType.ItemMoved:
					_selectedSourceRows.Clear();
					_unboundValues.Clear();
					break;
			}

			var focusedRow = GetRow(_focusedRowHandle);
			MarkDataDirty();
			EnsureData();
			if (focusedRow != null)
			{
				var index = _list.IndexOf(focusedRow);
				if (index >= 0) _focusedRowHandle = GetRowHandle(index);
			}

			if (!IsValidRowHandle(_focusedRowHandle) && DataRowCount > 0) FocusedRowHandle = GetVisibleRowHandle(0);
			RowCountChanged?.Invoke(this, EventArgs.Empty);
		}

		private void EnsureList()
		{
			if (_list == null && GridControl?.DataSource != null && !GridControl.IsInitializing && GridControl.IsMainView(this))
				SetList(ResolveList(GridControl.DataSource, GridControl.DataMember));
			if (_listProperties == null && _list != null)
			{
				if (_list is ITypedList typed) _listProperties = typed.GetItemProperties(null);
				else if (_list.Count > 0 && _list[0] != null) _listProperties = TypeDescriptor.GetProperties(_list[0]);
				else
				{
					var itemType = _list.GetType().GetInterfaces().Concat(new[] { _list.GetType() })
					                    .Where(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IList<>))
					                    .Select(t => t.GetGenericArguments()[0]).FirstOrDefault();
					if (itemType != null) _listProperties = TypeDescriptor.GetProperties(itemType);
				}
			}
		}

		private PropertyDescriptor FindProperty(string fieldName, object row)
		{
			if (string.IsNullOrEmpty(fieldName)) return null;
			var property = _listProperties?.Find(fieldName, false) ?? _listProperties?.Find(fieldName, true);
			if (property != null && (row == null || property.ComponentType.IsInstanceOfType(row) || row is ICustomTypeDescriptor))
				return property;
			if (row != null) return TypeDescriptor.GetProperties(row).Find(fieldName, true);
			return property;
		}

		public override void RefreshData()
		{
			var focusedRow = GetRow(_focusedRowHandle);
			_unboundValues.Clear();
			MarkDataDirty();
			EnsureData();
			if (focusedRow != null && _list != null)
			{
				var index = _list.IndexOf(focusedRow);
				if (index >= 0) _focusedRowHandle = GetRowHandle(index);
			}

			base.RefreshData();
		}

		/// <summary>
		/// Repaints the whole control and ignores its arguments, as RefreshRowCell does; the
		/// library re-reads and repaints just that row or cell.
		/// </summary>
		public void RefreshRow(int rowHandle)
		{
			Invalidate();
		}

		public void RefreshRowCell(int rowHandle, GridColumn column)
		{
			Invalidate();
		}

		public override void BeginDataUpdate()
		{
			BeginUpdate();
		}

		public override void EndDataUpdate()
		{
			MarkDataDirty();
			EndUpdate();
		}

		public void BeginSort()
		{
			_sortLock++;
			BeginUpdate();
		}

		public void EndSort()
		{
			if (_sortLock > 0) _sortLock--;
			MarkDataDirty();
			EndUpdate();
		}

		protected override void OnEndUpdate()
		{
			EnsureData();
			base.OnEndUpdate();
		}

		public void ClearSorting()
		{
			SortInfo.Clear();
		}

		public void ClearGrouping()
		{
			foreach (var column in Columns) column.SetGroupIndexCore(-1);
			MarkDataDirty();
		}

		internal void MarkDataDirty()
		{
			_dataDirty = true;
			if (!IsLockUpdate && _sortLock == 0 && !IsLoading) EnsureData();
			LayoutChanged();
		}

		/// <summary>Rebuilds the filtered, sorted and grouped row order when something changed.</summary>
		internal void EnsureData()
		{
			if (!_dataDirty || IsLockUpdate && _sortLock > 0) return;
			_dataDirty = false;
			EnsureList();
			var expanded = new HashSet<string>(_groups.Where(g => g.Expanded).Select(GroupKey));
			var hadGroups = _groups.Count > 0;
			_dataRows.Clear();
			_groups.Clear();
			_visibleRows.Clear();
			_selectedGroupRows.Clear();
			if (_list == null) return;

			var count = _list.Count;
			for (var i = 0; i < count; i++)
				if (PassesFilter(i))
					_dataRows.Add(i);

			var sortColumns = new List<GridColumnSortInfo>();
			foreach (var grouped in GroupedColumns)
			{
				var info = SortInfo[grouped] ?? new GridColumnSortInfo(grouped, ColumnSortOrder.Ascending);
				sortColumns.Add(info);
			}

			foreach (var info in SortInfo)
				if (info.Column != null && info.Column.GroupIndex < 0 && info.SortOrder != ColumnSortOrder.None)
					sortColumns.Add(info);

			if (sortColumns.Count > 0)
			{
				var keys = new Dictionary<int, object[]>(_dataRows.Count);
				foreach (var row in _dataRows)
					keys[row] = sortColumns.Select(s => GetSortValue(row, s.Column)).ToArray();
				var comparer = Comparer<int>.Create((a, b) =>
				{
					for (var k = 0; k < sortColumns.Count; k++)
					{
						var result = CompareValues(sortColumns[k].Column, keys[a][k], keys[b][k], a, b,
						                           sortColumns[k].SortOrder);
						if (result != 0) return sortColumns[k].SortOrder == ColumnSortOrder.Descending ? -result : result;
					}

					return a.CompareTo(b);
				});
				var sorted = _dataRows.ToList();
				sorted.Sort(comparer);
				_dataRows.Clear();
				_dataRows.AddRange(sorted);
			}

			var groupColumns = GroupedColumns.ToList();
			if (groupColumns.Count > 0) BuildGroups(groupColumns, null, 0, 0, _dataRows.Count, expanded, hadGroups);
			BuildVisibleRows();
		}

		private static string GroupKey(GroupRow group)
		{
			var sb = new StringBuilder();
			for (var g = group; g != null; g = g.Parent) sb.Insert(0, g.Column?.FieldName + "=" + Convert.ToString(g.Value) + "|");
			return sb.ToString();
		}

		private void BuildGroups(List<GridColumn> groupColumns, GroupRow parent, int level, int start, int end,
		                         HashSet<string> expanded, bool hadGroups)
		{
			var column = groupColumns[level];
			var i = start;
			while (i < end)
			{
				var value = GetGroupValue(_dataRows[i], column);
				var j = i + 1;
				while (j < end && Equals(GetGroupValue(_dataRows[j], column), value)) j++;
				var group = new GroupRow
				{
					Handle = -(_groups.Count + 1),
					Level = level,
					Column = column,
					Value = value,
					FirstDataRow = i,
					DataRowCount = j - i,
					Parent = parent
				};
				_groups.Add(group);
				group.Expanded = hadGroups ? expanded.Contains(GroupKey(group)) : AutoExpandAllGroups;
				parent?.Children.Add(group);
				if (level + 1 < groupColumns.Count) BuildGroups(groupColumns, group, level + 1, i, j, expanded, hadGroups);
				i = j;
			}
		}

		protected virtual bool AutoExpandAllGroups => false;

		private object GetGroupValue(int sourceRow, GridColumn column)
		{
			var value = GetListSourceRowCellValue(sourceRow, column);
			switch (column.GroupInterval)
			{
				case ColumnGroupInterval.DisplayText:
					return GetDisplayText(column, value);
				case ColumnGroupInterval.Alphabetical:
					var text = GetDisplayText(column, value);
					return text.Length > 0 ? char.ToUpperInvariant(text[0]).ToString() : string.Empty;
				case ColumnGroupInterval.Date:
					return value is DateTime d ? d.Date : value;
				case ColumnGroupInterval.DateMonth:
					return value is DateTime m ? new DateTime(m.Year, m.Month, 1) : value;
				case ColumnGroupInterval.DateYear:
					return value is DateTime y ? new DateTime(y.Year, 1, 1) : value;
			}

			return value;
		}

		private void BuildVisibleRows()
		{
			_visibleRows.Clear();
			if (_groups.Count == 0)
			{
				for (var i = 0; i < _dataRows.Count; i++) _visibleRows.Add(i);
				return;
			}

			foreach (var group in _groups.Where(g => g.Parent == null)) AddVisible(group);
		}

		private void AddVisible(GroupRow group)
		{
			_visibleRows.Add(group.Handle);
			if (!group.Expanded) return;
			if (group.Children.Count > 0)
			{
				foreach (var child in group.Children) AddVisible(child);
			}
			else
			{
				for (var i = 0; i < group.DataRowCount; i++) _visibleRows.Add(group.FirstDataRow + i);
			}
		}

		private object GetSortValue(int sourceRow, GridColumn column)
		{
			var value = GetListSourceRowCellValue(sourceRow, column);
			return column.SortMode == ColumnSortMode.DisplayText ? GetDisplayText(column, value) : value;
		}

		private int CompareValues(GridColumn column, object value1, object value2, int sourceRow1, int sourceRow2,
		                          ColumnSortOrder order)
		{
			if (column.SortMode == ColumnSortMode.Custom)
			{
				var args = new CustomColumnSortEventArgs(column, value1, value2, order, sourceRow1, sourceRow2);
				RaiseCustomColumnSort(args);
				if (args.Handled) return args.Result;
			}

			return BinaryOperator.Compare(value1 is DBNull ? null : value1, value2 is DBNull ? null : value2);
		}

		protected virtual void RaiseCustomColumnSort(CustomColumnSortEventArgs e)
		{
			CustomColumnSort?.Invoke(this, e);
		}

		// ---- filtering ----
		public CriteriaOperator ActiveFilterCriteria
		{
			get => _activeFilterCriteria;
			set
			{
				_activeFilterCriteria = value;
				_activeFilterString = CriteriaOperator.ToString(value);
				OnFilterChanged();
			}
		}

		public string ActiveFilterString
		{
			get => _activeFilterString;
			set
			{
				_activeFilterString = value ?? string.Empty;
				_activeFilterCriteria = ParseSimpleCriteria(_activeFilterString);
				OnFilterChanged();
			}
		}

		/// <summary>Reads the plain "[Field] op value" form the views write; anything else filters nothing.</summary>
		private static CriteriaOperator ParseSimpleCriteria(string text)
		{
			// The library parses the full criteria language here, with And, Or and functions; this
			// stub's pattern takes a single comparison.
			if (string.IsNullOrWhiteSpace(text)) return null;
			var m = System.Text.RegularExpressions.Regex.Match(text.Trim(),
				@"^\[(?<f>[^\]]+)\]\s*(?<op><>|<=|>=|=|<|>)\s*(?<v>.+)$");
			if (!m.Success) return null;
			var raw = m.Groups["v"].Value.Trim();
			object value;
			if (raw.Length >= 2 && raw[0] == '\'' && raw[raw.Length - 1] == '\'') value = raw.Substring(1, raw.Length - 2).Replace("''", "'");
			else if (string.Equals(raw, "null", StringComparison.OrdinalIgnoreCase)) value = null;
			else if (decimal.TryParse(raw, NumberStyles.Any, CultureInfo.InvariantCulture, out var number)) value = number;
			else if (bool.TryParse(raw, out var flag)) value = flag;
			else value = raw;
			BinaryOperatorType type;
			switch (m.Groups["op"].Value)
			{
				case "<>": type = BinaryOperatorType.NotEqual; break;
				case "<=": type = BinaryOperatorType.LessOrEqual; break;
				case ">=": type = BinaryOperatorType.GreaterOrEqual; break;
				case "<": type = BinaryOperatorType.Less; break;
				case ">": type = BinaryOperatorType.Greater; break;
				default: type = BinaryOperatorType.Equal; break;
			}

			return new BinaryOperator(m.Groups["f"].Value, value, type);
		}

		public bool ActiveFilterEnabled
		{
			get => _activeFilterEnabled;
			set
			{
				_activeFilterEnabled = value;
				OnFilterChanged();
			}
		}

		public string FindFilterText
		{
			get => _findFilterText;
			set
			{
				_findFilterText = value ?? string.Empty;
				OnFilterChanged();
			}
		}

		public void ApplyFindFilter(string text)
		{
			FindFilterText = text;
		}

		/// <summary>
		/// Does nothing in this stub, and HideFindPanel only clears the search text; the library
		/// shows and hides the find panel above the rows.
		/// </summary>
		public virtual void ShowFindPanel()
		{
		}

		public virtual void HideFindPanel()
		{
			FindFilterText = null;
		}

		public void ClearColumnsFilter()
		{
			ActiveFilterCriteria = null;
		}

		internal void ClearColumnFilter(GridColumn column)
		{
			if (_activeFilterCriteria is BinaryOperator op && op.LeftOperand is OperandProperty p && p.PropertyName == column.FieldName)
				ActiveFilterCriteria = null;
		}

		private void OnFilterChanged()
		{
			MarkDataDirty();
			if (!IsValidRowHandle(_focusedRowHandle) && DataRowCount > 0) FocusedRowHandle = GetVisibleRowHandle(0);
			ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
		}

		private bool PassesFilter(int sourceRow)
		{
			if (_activeFilterEnabled && !CriteriaOperator.IsNull(_activeFilterCriteria))
			{
				var passes = _activeFilterCriteria.Fit(field =>
				{
					var column = Columns.ColumnByFieldName(field);
					return column != null ? GetListSourceRowCellValue(sourceRow, column) : GetListSourceFieldValue(sourceRow, field);
				});
				if (!passes) return false;
			}

			if (!string.IsNullOrEmpty(_findFilterText))
			{
				var words = _findFilterText.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				var columns = Columns.Where(c => c.Visible).ToList();
				var texts = columns.Select(c => GetDisplayText(c, GetListSourceRowCellValue(sourceRow, c))).ToList();
				foreach (var word in words)
					if (!texts.Any(t => t.IndexOf(word, StringComparison.CurrentCultureIgnoreCase) >= 0))
						return false;
			}

			return true;
		}

		// ---- row handles ----
		public override int RowCount
		{
			get
			{
				EnsureData();
				return _visibleRows.Count;
			}
		}

		public override int DataRowCount
		{
			get
			{
				EnsureData();
				return _dataRows.Count;
			}
		}

		public bool IsDataRow(int rowHandle) => rowHandle >= 0 && rowHandle < DataRowCount;

		public bool IsGroupRow(int rowHandle) => rowHandle < 0 && FindGroup(rowHandle) != null;

		public bool IsNewItemRow(int rowHandle) => rowHandle == GridControl.NewItemRowHandle;

		public bool IsFilterRow(int rowHandle) => rowHandle == GridControl.AutoFilterRowHandle;

		public bool IsValidRowHandle(int rowHandle) => IsDataRow(rowHandle) || IsGroupRow(rowHandle);

		internal GroupRow FindGroup(int rowHandle)
		{
			EnsureData();
			var index = -rowHandle - 1;
			return index >= 0 && index < _groups.Count ? _groups[index] : null;
		}

		public int GetVisibleRowHandle(int visibleIndex)
		{
			EnsureData();
			return visibleIndex >= 0 && visibleIndex < _visibleRows.Count ? _visibleRows[visibleIndex] : GridControl.InvalidRowHandle;
		}

		public int GetVisibleIndex(int rowHandle)
		{
			EnsureData();
			return _visibleRows.IndexOf(rowHandle);
		}

		public int GetDataSourceRowIndex(int rowHandle)
		{
			EnsureData();
			return rowHandle >= 0 && rowHandle < _dataRows.Count ? _dataRows[rowHandle] : GridControl.InvalidRowHandle;
		}

		public int GetRowHandle(int dataSourceIndex)
		{
			EnsureData();
			var index = _dataRows.IndexOf(dataSourceIndex);
			return index >= 0 ? index : GridControl.InvalidRowHandle;
		}

		public int GetRowLevel(int rowHandle)
		{
			var group = FindGroup(rowHandle);
			if (group != null) return group.Level;
			return GroupCount;
		}

		public int GetParentRowHandle(int rowHandle)
		{
			var group = FindGroup(rowHandle);
			if (group != null) return group.Parent?.Handle ?? GridControl.InvalidRowHandle;
			if (!IsDataRow(rowHandle)) return GridControl.InvalidRowHandle;
			var leaf = _groups.Where(g => g.Children.Count == 0)
			                  .FirstOrDefault(g => rowHandle >= g.FirstDataRow && rowHandle < g.FirstDataRow + g.DataRowCount);
			return leaf?.Handle ?? GridControl.InvalidRowHandle;
		}

		public int GetChildRowCount(int rowHandle)
		{
			var group = FindGroup(rowHandle);
			if (group == null) return 0;
			return group.Children.Count > 0 ? group.Children.Count : group.DataRowCount;
		}

		public int GetChildRowHandle(int rowHandle, int childIndex)
		{
			var group = FindGroup(rowHandle);
			if (group == null || childIndex < 0) return GridControl.InvalidRowHandle;
			if (group.Children.Count > 0)
				return childIndex < group.Children.Count ? group.Children[childIndex].Handle : GridControl.InvalidRowHandle;
			return childIndex < group.DataRowCount ? group.FirstDataRow + childIndex : GridControl.InvalidRowHandle;
		}

		public int GetDataRowHandleByGroupRowHandle(int groupRowHandle) =>
			FindGroup(groupRowHandle)?.FirstDataRow ?? GridControl.InvalidRowHandle;

		public object GetGroupRowValue(int rowHandle) => FindGroup(rowHandle)?.Value;

		public object GetGroupRowValue(int rowHandle, GridColumn column) => GetGroupRowValue(rowHandle);

		public string GetGroupRowDisplayText(int rowHandle)
		{
			var group = FindGroup(rowHandle);
			if (group == null) return string.Empty;
			return group.Column.GetCaption() + ": " + GetDisplayText(group.Column, group.Value);
		}

		public bool GetRowExpanded(int rowHandle) => FindGroup(rowHandle)?.Expanded ?? false;

		public void SetRowExpanded(int rowHandle, bool expanded) => SetRowExpanded(rowHandle, expanded, false);

		public void SetRowExpanded(int rowHandle, bool expanded, bool recursive)
		{
			var group = FindGroup(rowHandle);
			if (group == null) return;
			SetExpanded(group, expanded, recursive);
			BuildVisibleRows();
			LayoutChanged();
		}

		private static void SetExpanded(GroupRow group, bool expanded, bool recursive)
		{
			group.Expanded = expanded;
			if (recursive)
				foreach (var child in group.Children)
					SetExpanded(child, expanded, true);
		}

		public void ExpandAllGroups()
		{
			EnsureData();
			foreach (var group in _groups) group.Expanded = true;
			BuildVisibleRows();
			LayoutChanged();
		}

		public void CollapseAllGroups()
		{
			EnsureData();
			foreach (var group in _groups) group.Expanded = false;
			BuildVisibleRows();
			LayoutChanged();
		}

		public void ExpandGroupRow(int rowHandle) => SetRowExpanded(rowHandle, true);

		public void ExpandGroupRow(int rowHandle, bool recursive) => SetRowExpanded(rowHandle, true, recursive);

		public void CollapseGroupRow(int rowHandle) => SetRowExpanded(rowHandle, false);

		public void CollapseGroupRow(int rowHandle, bool recursive) => SetRowExpanded(rowHandle, false, recursive);

		public bool IsRowVisible(int rowHandle) => GetVisibleIndex(rowHandle) >= 0 ? true : false;

		// ---- values ----
		public object GetRow(int rowHandle)
		{
			var sourceRow = GetDataSourceRowIndex(rowHandle);
			if (sourceRow < 0 || _list == null || sourceRow >= _list.Count) return null;
			return _list[sourceRow];
		}

		public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;

		public object GetFocusedRow() => GetRow(FocusedRowHandle);

		public DataRow GetFocusedDataRow() => GetDataRow(FocusedRowHandle);

		public object GetListSourceRow(int listSourceRowIndex) =>
			_list != null && listSourceRowIndex >= 0 && listSourceRowIndex < _list.Count ? _list[listSourceRowIndex] : null;

		private object GetListSourceFieldValue(int sourceRow, string fieldName)
		{
			var row = GetListSourceRow(sourceRow);
			if (row == null || string.IsNullOrEmpty(fieldName)) return null;
			object current = row;
			foreach (var part in fieldName.Split('.'))
			{
				if (current == null) return null;
				var property = ReferenceEquals(current, row) ? FindProperty(part, current) ?? FindProperty(fieldName, current) : TypeDescriptor.GetProperties(current).Find(part, true);
				if (property == null) return null;
				if (ReferenceEquals(current, row) && property.Name == fieldName) return property.GetValue(current);
				current = property.GetValue(current);
			}

			return current;
		}

		public object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column)
		{
			if (column == null) return null;
			if (column.IsUnbound || FindProperty(column.FieldName, GetListSourceRow(listSourceRowIndex)) == null && CustomUnboundColumnData != null)
			{
				if (_unboundValues.TryGetValue(listSourceRowIndex, out var stored) && stored.TryGetValue(column, out var storedValue))
					return storedValue;
				var args = new CustomColumnDataEventArgs(column, listSourceRowIndex, null, true, GetListSourceRow(listSourceRowIndex));
				RaiseCustomUnboundColumnData(args);
				return args.Value;
			}

			var value = GetListSourceFieldValue(listSourceRowIndex, column.FieldName);
			return value is DBNull ? null : value;
		}

		public object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName)
		{
			var column = Columns.ColumnByFieldName(fieldName);
			return column != null ? GetListSourceRowCellValue(listSourceRowIndex, column) : GetListSourceFieldValue(listSourceRowIndex, fieldName);
		}

		protected virtual void RaiseCustomUnboundColumnData(CustomColumnDataEventArgs e)
		{
			CustomUnboundColumnData?.Invoke(this, e);
		}

		public object GetRowCellValue(int rowHandle, GridColumn column)
		{
			if (column == null) return null;
			var group = FindGroup(rowHandle);
			if (group != null) return ReferenceEquals(group.Column, column) ? group.Value : null;
			var sourceRow = GetDataSourceRowIndex(rowHandle);
			return sourceRow < 0 ? null : GetListSourceRowCellValue(sourceRow, column);
		}

		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			var column = Columns.ColumnByFieldName(fieldName);
			if (column != null) return GetRowCellValue(rowHandle, column);
			var sourceRow = GetDataSourceRowIndex(rowHandle);
			return sourceRow < 0 ? null : GetListSourceFieldValue(sourceRow, fieldName);
		}

		public object GetFocusedRowCellValue(GridColumn column) => GetRowCellValue(FocusedRowHandle, column);

		public object GetFocusedRowCellValue(string fieldName) => GetRowCellValue(FocusedRowHandle, fieldName);

		public string GetRowCellDisplayText(int rowHandle, GridColumn column)
		{
			var value = GetRowCellValue(rowHandle, column);
			return RaiseCustomColumnDisplayText(rowHandle, column, value, GetDisplayText(column, value));
		}

		public string GetRowCellDisplayText(int rowHandle, string fieldName) =>
			GetRowCellDisplayText(rowHandle, Columns.ColumnByFieldName(fieldName));

		public string GetFocusedRowCellDisplayText(GridColumn column) => GetRowCellDisplayText(FocusedRowHandle, column);

		public string GetFocusedDisplayText() => GetRowCellDisplayText(FocusedRowHandle, FocusedColumn);

		public object FocusedValue => GetRowCellValue(FocusedRowHandle, FocusedColumn);

		internal string RaiseCustomColumnDisplayText(int rowHandle, GridColumn column, object value, string text)
		{
			if (column == null || CustomColumnDisplayText == null) return text;
			var args = new CustomColumnDisplayTextEventArgs(column, value, text, GetDataSourceRowIndex(rowHandle));
			CustomColumnDisplayText(this, args);
			return args.DisplayText;
		}

		internal static string GetDisplayText(GridColumn column, object value)
		{
			if (value == null || value is DBNull) return string.Empty;
			var format = column?.DisplayFormat?.FormatString;
			if (!string.IsNullOrEmpty(format) && value is IFormattable formattable)
			{
				try
				{
					return format.Contains("{") ? string.Format(format, value) : formattable.ToString(format, CultureInfo.CurrentCulture);
				}
				catch (FormatException)
				{
				}
			}

			return Convert.ToString(value, CultureInfo.CurrentCulture);
		}

		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			if (column == null) return;
			var sourceRow = GetDataSourceRowIndex(rowHandle);
			if (sourceRow < 0) return;
			var row = GetListSourceRow(sourceRow);
			var property = column.IsUnbound ? null : FindProperty(column.FieldName, row);
			// This stub raises CellValueChanging on every SetRowCellValue; the library raises it
			// only while a user edits a cell, not for values set in code.
			CellValueChanging?.Invoke(this, new CellValueChangedEventArgs(rowHandle, column, value));
			if (property != null && !property.IsReadOnly)
			{
				var target = property.PropertyType;
				var converted = value;
				if (value != null && !target.IsInstanceOfType(value))
				{
					try
					{
						var underlying = Nullable.GetUnderlyingType(target) ?? target;
						converted = underlying.IsEnum ? Enum.Parse(underlying, Convert.ToString(value)) : Convert.ChangeType(value, underlying, CultureInfo.CurrentCulture);
					}
					catch (Exception)
					{
						converted = value;
					}
				}

				property.SetValue(row, converted);
			}
			else
			{
				if (!_unboundValues.TryGetValue(sourceRow, out var values)) _unboundValues[sourceRow] = values = new Dictionary<GridColumn, object>();
				values[column] = value;
				RaiseCustomUnboundColumnData(new CustomColumnDataEventArgs(column, sourceRow, value, false, row));
			}

			RaiseCellValueChanged(new CellValueChangedEventArgs(rowHandle, column, value));
			Invalidate();
		}

		public void SetRowCellValue(int rowHandle, string fieldName, object value) =>
			SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName), value);

		public void SetFocusedRowCellValue(GridColumn column, object value) => SetRowCellValue(FocusedRowHandle, column, value);

		public void SetFocusedRowCellValue(string fieldName, object value) => SetRowCellValue(FocusedRowHandle, fieldName, value);

		protected virtual void RaiseCellValueChanged(CellValueChangedEventArgs e)
		{
			CellValueChanged?.Invoke(this, e);
		}

		public void DeleteRow(int rowHandle)
		{
			var sourceRow = GetDataSourceRowIndex(rowHandle);
			if (sourceRow < 0 || _list == null || _list.IsReadOnly || _list.IsFixedSize) return;
			_list.RemoveAt(sourceRow);
			if (_bindingList == null) RefreshData();
		}

		public void DeleteSelectedRows()
		{
			var rows = GetSelectedRows().Where(IsDataRow).Select(GetDataSourceRowIndex).OrderByDescending(i => i).ToList();
			if (_list == null || _list.IsReadOnly || _list.IsFixedSize) return;
			foreach (var row in rows) _list.RemoveAt(row);
			_selectedSourceRows.Clear();
			if (_bindingList == null) RefreshData();
		}

		/// <summary>
		/// Does nothing here unless the list is an IBindingList that allows new items, and it
		/// focuses the added item's ordinary data row handle; the library focuses the new item row,
		/// whose handle is GridControl.NewItemRowHandle.
		/// </summary>
		public virtual void AddNewRow()
		{
			if (_bindingList != null && _bindingList.AllowNew)
			{
				var item = _bindingList.AddNew();
				var index = _list.IndexOf(item);
				if (index >= 0) FocusedRowHandle = GetRowHandle(index);
			}
		}

		public bool UpdateCurrentRow()
		{
			CloseEditor();
			var args = new ValidateRowEventArgs(FocusedRowHandle, GetFocusedRow());
			ValidateRow?.Invoke(this, args);
			if (!args.Valid)
			{
				var exception = new InvalidRowExceptionEventArgs(args.ErrorText, FocusedRowHandle, args.Row);
				InvalidRowException?.Invoke(this, exception);
				switch (exception.ExceptionMode)
				{
					case XtraEditors.Controls.ExceptionMode.DisplayError:
						MessageBox.Show(GridControl, exception.ErrorText, exception.WindowCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
						break;
					case XtraEditors.Controls.ExceptionMode.ThrowException:
						throw new InvalidOperationException(exception.ErrorText);
				}

				return false;
			}

			(GetFocusedRow() as IEditableObject)?.EndEdit();
			return true;
		}

		public void CancelUpdateCurrentRow()
		{
			(GetFocusedRow() as IEditableObject)?.CancelEdit();
			Invalidate();
		}

		public void SetColumnError(GridColumn column, string errorText)
		{
			if (column == null) return;
			if (string.IsNullOrEmpty(errorText)) _columnErrors.Remove(column);
			else _columnErrors[column] = errorText;
			Invalidate();
		}

		public string GetColumnError(GridColumn column) =>
			column != null && _columnErrors.TryGetValue(column, out var text) ? text : string.Empty;

		public bool HasColumnErrors => _columnErrors.Count > 0;

		public void ClearColumnErrors()
		{
			_columnErrors.Clear();
			Invalidate();
		}

		// ---- focus ----
		public virtual int FocusedRowHandle
		{
			get
			{
				EnsureData();
				return _focusedRowHandle;
			}
			set
			{
				EnsureData();
				if (!IsValidRowHandle(value) && value != GridControl.NewItemRowHandle) value = GridControl.InvalidRowHandle;
				if (_focusedRowHandle == value) return;
				var previous = _focusedRowHandle;
				_focusedRowHandle = value;
				if (!OptionsMultiSelect)
				{
					_selectedSourceRows.Clear();
					_selectedGroupRows.Clear();
					SelectCore(value);
					RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
				}

				MakeRowVisible(value);
				RaiseFocusedRowChanged(new FocusedRowChangedEventArgs(previous, value));
				RaiseFocusedRowObjectChanged(value);
				Invalidate();
			}
		}

		protected virtual void RaiseFocusedRowChanged(FocusedRowChangedEventArgs e)
		{
			FocusedRowChanged?.Invoke(this, e);
		}

		private void RaiseFocusedRowObjectChanged(int rowHandle)
		{
			FocusedRowObjectChanged?.Invoke(this, new FocusedRowObjectChangedEventArgs(rowHandle, GetRow(rowHandle)));
		}

		public GridColumn FocusedColumn
		{
			get => _focusedColumn ?? VisibleColumns.FirstOrDefault();
			set
			{
				if (ReferenceEquals(_focusedColumn, value)) return;
				var previous = _focusedColumn;
				_focusedColumn = value;
				FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(previous, value));
				Invalidate();
			}
		}

		public int TopRowIndex
		{
			get => _topRowIndex;
			set
			{
				var max = Math.Max(0, RowCount - Math.Max(1, VisibleRowCapacity));
				value = Math.Max(0, Math.Min(value, max));
				if (_topRowIndex == value) return;
				_topRowIndex = value;
				TopRowChanged?.Invoke(this, EventArgs.Empty);
				Invalidate();
			}
		}

		internal virtual int VisibleRowCapacity => int.MaxValue;

		public virtual void MakeRowVisible(int rowHandle)
		{
			var index = GetVisibleIndex(rowHandle);
			if (index < 0) return;
			if (index < _topRowIndex) TopRowIndex = index;
			else if (VisibleRowCapacity != int.MaxValue && index >= _topRowIndex + VisibleRowCapacity)
				TopRowIndex = index - VisibleRowCapacity + 1;
		}

		/// <summary>
		/// The invalidate argument is ignored in this stub; in the library it decides whether the
		/// view is redrawn.
		/// </summary>
		public void MakeRowVisible(int rowHandle, bool invalidate) => MakeRowVisible(rowHandle);

		public void MoveFirst() => FocusedRowHandle = GetVisibleRowHandle(0);

		public void MoveLast() => FocusedRowHandle = GetVisibleRowHandle(RowCount - 1);

		public void MoveNext() => MoveBy(1);

		public void MovePrev() => MoveBy(-1);

		public void MoveBy(int delta)
		{
			var index = GetVisibleIndex(FocusedRowHandle);
			var target = Math.Max(0, Math.Min(RowCount - 1, index + delta));
			if (target >= 0) FocusedRowHandle = GetVisibleRowHandle(target);
		}

		// ---- selection ----
		protected virtual bool OptionsMultiSelect => false;

		public bool IsMultiSelect => OptionsMultiSelect;

		private void SelectCore(int rowHandle)
		{
			if (IsDataRow(rowHandle)) _selectedSourceRows.Add(GetDataSourceRowIndex(rowHandle));
			else if (IsGroupRow(rowHandle)) _selectedGroupRows.Add(rowHandle);
		}

		public int[] GetSelectedRows()
		{
			EnsureData();
			var result = new List<int>();
			foreach (var handle in _visibleRows)
				if (handle < 0 && _selectedGroupRows.Contains(handle))
					result.Add(handle);
			for (var handle = 0; handle < _dataRows.Count; handle++)
				if (_selectedSourceRows.Contains(_dataRows[handle]))
					result.Add(handle);
			if (result.Count == 0 && !OptionsMultiSelect && IsValidRowHandle(_focusedRowHandle)) result.Add(_focusedRowHandle);
			return result.ToArray();
		}

		public int SelectedRowsCount => GetSelectedRows().Length;

		public bool IsRowSelected(int rowHandle)
		{
			if (IsDataRow(rowHandle)) return _selectedSourceRows.Contains(GetDataSourceRowIndex(rowHandle)) ||
			                                 !OptionsMultiSelect && rowHandle == _focusedRowHandle;
			if (IsGroupRow(rowHandle)) return _selectedGroupRows.Contains(rowHandle) || !OptionsMultiSelect && rowHandle == _focusedRowHandle;
			return false;
		}

		public void SelectRow(int rowHandle)
		{
			if (!IsValidRowHandle(rowHandle) || IsRowSelected(rowHandle) && OptionsMultiSelect) return;
			if (!OptionsMultiSelect)
			{
				FocusedRowHandle = rowHandle;
				return;
			}

			SelectCore(rowHandle);
			RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Add, rowHandle));
			Invalidate();
		}

		public void UnselectRow(int rowHandle)
		{
			var removed = IsDataRow(rowHandle)
				? _selectedSourceRows.Remove(GetDataSourceRowIndex(rowHandle))
				: _selectedGroupRows.Remove(rowHandle);
			if (!removed) return;
			RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Remove, rowHandle));
			Invalidate();
		}

		public void SelectRows(int startRowHandle, int endRowHandle) => SelectRange(startRowHandle, endRowHandle);

		public void SelectRange(int startRowHandle, int endRowHandle)
		{
			var start = GetVisibleIndex(startRowHandle);
			var end = GetVisibleIndex(endRowHandle);
			if (start < 0 || end < 0) return;
			if (start > end)
			{
				var t = start;
				start = end;
				end = t;
			}

			for (var i = start; i <= end; i++) SelectCore(_visibleRows[i]);
			RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
			Invalidate();
		}

		public virtual void SelectAll()
		{
			EnsureData();
			if (!OptionsMultiSelect) return;
			foreach (var row in _dataRows) _selectedSourceRows.Add(row);
			RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
			Invalidate();
		}

		public virtual void ClearSelection()
		{
			if (_selectedSourceRows.Count == 0 && _selectedGroupRows.Count == 0) return;
			_selectedSourceRows.Clear();
			_selectedGroupRows.Clear();
			RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
			Invalidate();
		}

		internal void SelectOnly(int rowHandle)
		{
			_selectedSourceRows.Clear();
			_selectedGroupRows.Clear();
			SelectCore(rowHandle);
			RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
			Invalidate();
		}

		protected virtual void RaiseSelectionChanged(SelectionChangedEventArgs e)
		{
			if (_selectionLock > 0)
			{
				_selectionChangedWhileLocked = true;
				return;
			}

			SelectionChanged?.Invoke(this, e);
		}

		// ---- export and layout ----
		public void ExportToCsv(string filePath) => ExportToCsv(filePath, new DevExpress.XtraPrinting.CsvExportOptions());

		/// <summary>The visible columns of the rows shown, with the options' separator and encoding.</summary>
		public void ExportToCsv(string filePath, DevExpress.XtraPrinting.CsvExportOptions options)
		{
			var columns = VisibleColumns.ToList();
			var selectedOnly = ExportSelectedRowsOnly;
			var rows = Enumerable.Range(0, DataRowCount).Where(h => !selectedOnly || IsRowSelected(h));
			using (var writer = new StreamWriter(filePath, false, options.Encoding ?? Encoding.UTF8))
			{
				writer.WriteLine(string.Join(options.Separator, columns.Select(c => CsvField(c.GetCaption()))));
				foreach (var handle in rows)
					writer.WriteLine(string.Join(options.Separator, columns.Select(c => CsvField(GetRowCellDisplayText(handle, c)))));
			}
		}

		protected virtual bool ExportSelectedRowsOnly => false;

		private static string CsvField(string text)
		{
			text = text ?? string.Empty;
			return text.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
		}

		/// <summary>
		/// Writes a small Layout/Column XML holding each column's width, visibility, sort and
		/// grouping. The library's layout XML uses a different serializer format that stores many
		/// more view settings, so a library layout file fails the root check in
		/// RestoreLayoutFromStream.
		/// </summary>
		public override void SaveLayoutToStream(Stream stream)
		{
			var settings = new XmlWriterSettings { Indent = true };
			using (var writer = XmlWriter.Create(stream, settings))
			{
				writer.WriteStartElement("Layout");
				writer.WriteAttributeString("View", ViewName);
				foreach (var column in Columns)
				{
					writer.WriteStartElement("Column");
					writer.WriteAttributeString("Name", column.Name);
					writer.WriteAttributeString("FieldName", column.FieldName);
					writer.WriteAttributeString("Visible", column.Visible.ToString());
					writer.WriteAttributeString("VisibleIndex", column.VisibleIndex.ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("Width", column.Width.ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("SortOrder", column.SortOrder.ToString());
					writer.WriteAttributeString("SortIndex", column.SortIndex.ToString(CultureInfo.InvariantCulture));
					writer.WriteAttributeString("GroupIndex", column.GroupIndex.ToString(CultureInfo.InvariantCulture));
					writer.WriteEndElement();
				}

				writer.WriteEndElement();
			}
		}

		public override void RestoreLayoutFromStream(Stream stream)
		{
			var doc = new XmlDocument();
			doc.Load(stream);
			var root = doc.DocumentElement;
			if (root == null || root.Name != "Layout") throw new XmlException("Not a grid layout.");
			var entries = new List<Tuple<GridColumn, int, ColumnSortOrder, int>>();
			BeginUpdate();
			try
			{
				foreach (XmlElement element in root.GetElementsByTagName("Column"))
				{
					var name = element.GetAttribute("Name");
					var fieldName = element.GetAttribute("FieldName");
					var column = Columns.FirstOrDefault(c => !string.IsNullOrEmpty(name) && c.Name == name) ??
					             Columns.ColumnByFieldName(fieldName);
					if (column == null) continue;
					if (int.TryParse(element.GetAttribute("Width"), out var width)) column.Width = width;
					var visible = string.Equals(element.GetAttribute("Visible"), "True", StringComparison.OrdinalIgnoreCase);
					int.TryParse(element.GetAttribute("VisibleIndex"), out var visibleIndex);
					column.SetVisibleCore(visible, visible ? visibleIndex : -1);
					Enum.TryParse(element.GetAttribute("SortOrder"), out ColumnSortOrder order);
					int.TryParse(element.GetAttribute("SortIndex"), out var sortIndex);
					int.TryParse(element.GetAttribute("GroupIndex"), out var groupIndex);
					column.SetGroupIndexCore(groupIndex);
					entries.Add(Tuple.Create(column, sortIndex, order, groupIndex));
				}

				NormalizeVisibleIndexes();
				_sortLock++;
				SortInfo.Clear();
				foreach (var entry in entries.Where(e => e.Item3 != ColumnSortOrder.None && e.Item2 >= 0).OrderBy(e => e.Item2))
					SortInfo.Add(new GridColumnSortInfo(entry.Item1, entry.Item3));
				_sortLock--;
				MarkDataDirty();
			}
			finally
			{
				EndUpdate();
			}
		}

		// ---- editing ----
		public virtual object EditingValue { get; set; }

		public bool IsEmpty => RowCount == 0;

		/// <summary>Finds the row handle of a data row object (the row itself, or an equal one).</summary>
		public int FindRow(object row)
		{
			if (row == null || _list == null) return GridControl.InvalidRowHandle;
			EnsureData();
			for (var handle = 0; handle < _dataRows.Count; handle++)
				if (Equals(_list[_dataRows[handle]], row))
					return handle;
			return GridControl.InvalidRowHandle;
		}

		private int _selectionLock;
		private bool _selectionChangedWhileLocked;

		/// <summary>Holds back SelectionChanged until EndSelection, which raises it once.</summary>
		public void BeginSelection()
		{
			_selectionLock++;
		}

		public void EndSelection()
		{
			if (_selectionLock > 0) _selectionLock--;
			if (_selectionLock == 0 && _selectionChangedWhileLocked)
			{
				_selectionChangedWhileLocked = false;
				SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(CollectionChangeAction.Refresh, GridControl.InvalidRowHandle));
			}
		}

		/// <summary>
		/// Calls this stub's ShowFilterPopup, which does nothing, instead of opening a filter
		/// editor dialog; the library shows the filter editor, where users build criteria.
		/// </summary>
		public virtual void ShowFilterEditor(GridColumn defaultColumn)
		{
			ShowFilterPopup(defaultColumn);
		}

		public virtual void ShowFilterPopup(GridColumn column)
		{
		}

		// ---- events ----
		public event EventHandler ColumnPositionChanged;
		public event EventHandler ColumnFilterChanged;
		public event EventHandler RowCountChanged;
		public event EventHandler TopRowChanged;
		public event SelectionChangedEventHandler SelectionChanged;
		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event FocusedRowObjectChangedEventHandler FocusedRowObjectChanged;
		public event FocusedColumnChangedEventHandler FocusedColumnChanged;
		public event CustomColumnDataEventHandler CustomUnboundColumnData;
		public event CustomColumnSortEventHandler CustomColumnSort;
		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
		public event CellValueChangedEventHandler CellValueChanged;
		public event CellValueChangedEventHandler CellValueChanging;
		public event ValidateRowEventHandler ValidateRow;
		public event InvalidRowExceptionEventHandler InvalidRowException;
	}
}
