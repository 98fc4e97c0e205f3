// Stand-in for the DevExpress library (DevExpress.XtraGrid.Columns): grid columns, their options,
// the column collection and the sort info. Written from the callers in this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
	public enum FixedStyle
	{
		None,
		Left,
		Right
	}

	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class GridColumn : Component
	{
		private string _fieldName = string.Empty;
		private string _caption = string.Empty;
		private bool _visible;
		private int _visibleIndex = -1;
		private int _width = 75;
		private ColumnSortOrder _sortOrder;
		private int _groupIndex = -1;

		public GridColumn()
		{
			OptionsColumn = new OptionsColumn();
			OptionsFilter = new OptionsColumnFilter();
			AppearanceCell = new AppearanceObject();
			AppearanceHeader = new AppearanceObject();
			DisplayFormat = new FormatInfo();
			ImageOptions = new GridColumnImageOptions();
			Summary = new GridColumnSummaryItemCollection();
			MinWidth = 20;
		}

		[Browsable(false)]
		public ColumnView View { get; internal set; }

		[DefaultValue("")]
		public string Name { get; set; } = string.Empty;

		[DefaultValue("")]
		public string FieldName
		{
			get => _fieldName;
			set
			{
				_fieldName = value ?? string.Empty;
				View?.OnColumnChanged(this, true);
			}
		}

		[DefaultValue("")]
		public string FieldNameSortGroup { get; set; } = string.Empty;

		[DefaultValue("")]
		public virtual string Caption
		{
			get => _caption;
			set
			{
				_caption = value ?? string.Empty;
				View?.OnColumnChanged(this, false);
			}
		}

		[DefaultValue("")]
		public virtual string CustomizationCaption { get; set; } = string.Empty;

		public string GetCaption() => string.IsNullOrEmpty(Caption) ? SplitFieldName(FieldName) : Caption;

		public string GetTextCaption() => GetCaption();

		internal static string SplitFieldName(string fieldName)
		{
			if (string.IsNullOrEmpty(fieldName)) return string.Empty;
			var sb = new System.Text.StringBuilder();
			for (var i = 0; i < fieldName.Length; i++)
			{
				var c = fieldName[i];
				if (i > 0 && char.IsUpper(c) && !char.IsUpper(fieldName[i - 1])) sb.Append(' ');
				sb.Append(c == '_' ? ' ' : c);
			}

			return sb.ToString();
		}

		[DefaultValue("")]
		public string ToolTip { get; set; } = string.Empty;

		[DefaultValue(null)]
		public object Tag { get; set; }

		public bool Visible
		{
			get => _visible;
			set
			{
				if (_visible == value) return;
				_visible = value;
				if (View != null) View.SetColumnVisible(this, value, -1);
				else if (value && _visibleIndex < 0) _visibleIndex = 0;
				else if (!value) _visibleIndex = -1;
			}
		}

		public int VisibleIndex
		{
			get => _visible ? _visibleIndex : -1;
			set
			{
				if (View != null) View.SetColumnVisible(this, value >= 0, value);
				else
				{
					_visible = value >= 0;
					_visibleIndex = value;
				}
			}
		}

		internal void SetVisibleCore(bool visible, int index)
		{
			_visible = visible;
			_visibleIndex = index;
		}

		internal int RawVisibleIndex => _visibleIndex;

		public int AbsoluteIndex => View == null ? -1 : View.Columns.IndexOf(this);

		public int ColumnHandle => AbsoluteIndex;

		public int Width
		{
			get => _width;
			set
			{
				_width = Math.Max(MinWidth, Math.Min(value, MaxWidth > 0 ? MaxWidth : int.MaxValue));
				View?.LayoutChanged();
			}
		}

		/// <summary>
		/// This stub gives the same value as Width. DevExpress gives the width the column is
		/// actually drawn at, which differs from Width when columns are auto-sized to fill the
		/// view.
		/// </summary>
		public int VisibleWidth => Width;

		[DefaultValue(20)]
		public int MinWidth { get; set; }

		[DefaultValue(0)]
		public int MaxWidth { get; set; }

		public ColumnSortOrder SortOrder
		{
			get => _sortOrder;
			set
			{
				if (_sortOrder == value) return;
				_sortOrder = value;
				View?.OnColumnSortChanged(this);
			}
		}

		internal void SetSortOrderCore(ColumnSortOrder order)
		{
			_sortOrder = order;
		}

		public int SortIndex
		{
			get => View == null ? (_sortOrder == ColumnSortOrder.None ? -1 : 0) : View.SortInfo.IndexOfColumn(this);
			set
			{
				if (View == null) return;
				View.SortInfo.SetColumnIndex(this, value);
			}
		}

		public int GroupIndex
		{
			get => _groupIndex;
			set
			{
				if (_groupIndex == value) return;
				_groupIndex = value;
				View?.OnColumnGroupChanged(this);
			}
		}

		internal void SetGroupIndexCore(int index)
		{
			_groupIndex = index;
		}

		[DefaultValue(ColumnSortMode.Default)]
		public ColumnSortMode SortMode { get; set; }

		[DefaultValue(ColumnGroupInterval.Default)]
		public ColumnGroupInterval GroupInterval { get; set; }

		[DefaultValue(ColumnFilterMode.Value)]
		public ColumnFilterMode FilterMode { get; set; }

		[DefaultValue(UnboundColumnType.Bound)]
		public UnboundColumnType UnboundType
		{
			get => _unboundType;
			set
			{
				_unboundType = value;
				View?.OnColumnChanged(this, true);
			}
		}

		private UnboundColumnType _unboundType;

		[DefaultValue("")]
		public string UnboundExpression { get; set; } = string.Empty;

		public bool IsUnbound => UnboundType != UnboundColumnType.Bound;

		[DefaultValue(FixedStyle.None)]
		public FixedStyle Fixed { get; set; }

		[DefaultValue(Views.Base.ShowButtonModeEnum.Default)]
		public Views.Base.ShowButtonModeEnum ShowButtonMode { get; set; }

		[DefaultValue(null)]
		public RepositoryItem ColumnEdit { get; set; }

		/// <summary>
		/// This stub gives ColumnEdit, which is null when no editor was assigned. DevExpress gives
		/// the default editor for the column's data type in that case.
		/// </summary>
		public RepositoryItem RealColumnEdit => ColumnEdit;

		public Type ColumnType => View?.GetColumnType(this) ?? typeof(object);

		public OptionsColumn OptionsColumn { get; }

		public OptionsColumnFilter OptionsFilter { get; }

		public AppearanceObject AppearanceCell { get; }

		public AppearanceObject AppearanceHeader { get; }

		public FormatInfo DisplayFormat { get; }

		public GridColumnImageOptions ImageOptions { get; }

		public GridColumnSummaryItemCollection Summary { get; }

		public GridColumnSummaryItem SummaryItem
		{
			get
			{
				if (Summary.Count == 0) Summary.Add(new GridColumnSummaryItem());
				return Summary[0];
			}
		}

		[DefaultValue(null)]
		public Image Image
		{
			get => ImageOptions.Image;
			set => ImageOptions.Image = value;
		}

		[DefaultValue(-1)]
		public int ImageIndex
		{
			get => ImageOptions.ImageIndex;
			set => ImageOptions.ImageIndex = value;
		}

		[DefaultValue(StringAlignment.Near)]
		public StringAlignment ImageAlignment { get; set; }

		public void BestFit()
		{
			View?.BestFitColumn(this);
		}

		public int GetBestWidth() => View?.CalcColumnBestWidth(this) ?? Width;

		public void ClearFilter()
		{
			View?.ClearColumnFilter(this);
		}

		public override string ToString() => GetCaption();
	}

	public class GridColumnImageOptions
	{
		public Image Image { get; set; }

		public Image DisabledImage { get; set; }

		public int ImageIndex { get; set; } = -1;

		public object Images { get; set; }

		public SvgImage SvgImage { get; set; }

		public Size SvgImageSize { get; set; }

		public StringAlignment Alignment { get; set; }
	}

	public class OptionsColumn : GridBaseOptions
	{
		public bool AllowEdit { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool AllowFocus { get; set; } = true;
		public DefaultBoolean AllowSort { get; set; } = DefaultBoolean.Default;
		public DefaultBoolean AllowGroup { get; set; } = DefaultBoolean.Default;
		public bool AllowMove { get; set; } = true;
		public bool AllowSize { get; set; } = true;
		public bool AllowShowHide { get; set; } = true;
		public bool ShowInCustomizationForm { get; set; } = true;
		public bool ShowInExpressionEditor { get; set; } = true;
		public bool AllowMoveToCustomizationForm { get; set; } = true;
		public bool AllowIncrementalSearch { get; set; } = true;
		public bool ShowCaption { get; set; } = true;
		public bool FixedWidth { get; set; }
		public bool TabStop { get; set; } = true;
		public DefaultBoolean Printable { get; set; } = DefaultBoolean.Default;
		public DefaultBoolean AllowMerge { get; set; }
		public bool ImmediateUpdateRowPosition { get; set; } = true;
	}

	public class OptionsColumnFilter : GridBaseOptions
	{
		public bool AllowFilter { get; set; } = true;
		public bool AllowAutoFilter { get; set; } = true;
		public bool AllowFilterModeChanging { get; set; } = true;
		public bool AllowMRUFilterList { get; set; } = true;
		public bool ImmediateUpdateAutoFilter { get; set; } = true;
		public bool ShowEmptyDateFilter { get; set; } = true;
		public DefaultBoolean AllowFilterEditor { get; set; } = DefaultBoolean.Default;
		public AutoFilterCondition AutoFilterCondition { get; set; }
		public FilterPopupMode FilterPopupMode { get; set; }
		public ExcelFilterEnumFilters PopupExcelFilterEnumFilters { get; set; }
		public ExcelFilterDefaultTab PopupExcelFilterDefaultTab { get; set; }
	}

	public enum AutoFilterCondition
	{
		Default,
		Like,
		Equals,
		Contains,
		BeginsWith
	}

	public enum FilterPopupMode
	{
		Default,
		List,
		CheckedList,
		Date,
		DateSmart,
		Excel
	}

	/// <summary>A view's columns; new ones are bound to the owning view.</summary>
	public class GridColumnCollection : CollectionBase, IEnumerable<GridColumn>
	{
		public GridColumnCollection(ColumnView view)
		{
			View = view;
		}

		public ColumnView View { get; }

		public GridColumn this[int index] => (GridColumn)List[index];

		public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);

		public GridColumn ColumnByFieldName(string fieldName) =>
			this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.Ordinal)) ??
			this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));

		public GridColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);

		protected virtual GridColumn CreateColumn() => new GridColumn();

		public virtual GridColumn Add()
		{
			var column = CreateColumn();
			Add(column);
			return column;
		}

		public GridColumn AddField(string fieldName)
		{
			var column = CreateColumn();
			column.FieldName = fieldName;
			Add(column);
			return column;
		}

		public GridColumn AddVisible(string fieldName)
		{
			var column = AddField(fieldName);
			column.Visible = true;
			return column;
		}

		public GridColumn AddVisible(string fieldName, string caption)
		{
			var column = AddVisible(fieldName);
			column.Caption = caption;
			return column;
		}

		public int Add(GridColumn column)
		{
			if (List.Contains(column)) return List.IndexOf(column);
			return List.Add(column);
		}

		public void AddRange(GridColumn[] columns)
		{
			View?.BeginUpdate();
			try
			{
				foreach (var column in columns)
					if (column != null)
						Add(column);
			}
			finally
			{
				View?.EndUpdate();
			}
		}

		public void Insert(int index, GridColumn column)
		{
			List.Insert(index, column);
		}

		public void Remove(GridColumn column)
		{
			if (List.Contains(column)) List.Remove(column);
		}

		public int IndexOf(GridColumn column) => List.IndexOf(column);

		public bool Contains(GridColumn column) => List.Contains(column);

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			var column = (GridColumn)value;
			column.View = View;
			View?.OnColumnAdded(column);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			var column = (GridColumn)value;
			View?.OnColumnRemoved(column);
			column.View = null;
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			View?.OnColumnsCleared();
		}

		public new IEnumerator<GridColumn> GetEnumerator()
		{
			foreach (GridColumn column in InnerList) yield return column;
		}
	}

	/// <summary>The visible columns of a view in display order.</summary>
	public class GridColumnReadOnlyCollection : ReadOnlyCollectionBase, IEnumerable<GridColumn>
	{
		public GridColumnReadOnlyCollection(IEnumerable<GridColumn> columns)
		{
			foreach (var column in columns) InnerList.Add(column);
		}

		public GridColumn this[int index] => (GridColumn)InnerList[index];

		public int IndexOf(GridColumn column) => InnerList.IndexOf(column);

		public bool Contains(GridColumn column) => InnerList.Contains(column);

		public GridColumn this[string fieldName] => this.FirstOrDefault(c => c.FieldName == fieldName);

		public GridColumn ColumnByFieldName(string fieldName) => this[fieldName];

		public new IEnumerator<GridColumn> GetEnumerator()
		{
			foreach (GridColumn column in InnerList) yield return column;
		}
	}

	public class GridColumnSortInfo
	{
		public GridColumnSortInfo()
		{
		}

		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
		{
			Column = column;
			SortOrder = sortOrder;
		}

		public GridColumn Column { get; set; }

		public ColumnSortOrder SortOrder { get; set; }
	}

	/// <summary>The ordered sort (and group) columns of a view.</summary>
	public class GridColumnSortInfoCollection : CollectionBase, IEnumerable<GridColumnSortInfo>
	{
		private readonly ColumnView _view;
		private int _lock;

		public GridColumnSortInfoCollection(ColumnView view)
		{
			_view = view;
		}

		public GridColumnSortInfo this[int index] => (GridColumnSortInfo)List[index];

		public GridColumnSortInfo this[GridColumn column] => this.FirstOrDefault(s => s.Column == column);

		public int GroupCount { get; private set; }

		public void Add(GridColumnSortInfo info)
		{
			Remove(info.Column);
			InnerList.Add(info);
			info.Column?.SetSortOrderCore(info.SortOrder);
			Changed();
		}

		public GridColumnSortInfo Add(GridColumn column, ColumnSortOrder sortOrder)
		{
			var info = new GridColumnSortInfo(column, sortOrder);
			Add(info);
			return info;
		}

		public void AddRange(GridColumnSortInfo[] infos) => AddRange(infos, 0);

		public void ClearAndAddRange(GridColumnSortInfo[] infos) => ClearAndAddRange(infos, 0);

		public void ClearAndAddRange(GridColumnSortInfo[] infos, int groupCount)
		{
			_lock++;
			try
			{
				Clear();
			}
			finally
			{
				_lock--;
			}

			AddRange(infos, groupCount);
		}

		public void AddRange(GridColumnSortInfo[] infos, int groupCount)
		{
			_lock++;
			try
			{
				var g = 0;
				foreach (var info in infos)
				{
					if (info?.Column == null) continue;
					Remove(info.Column);
					InnerList.Add(info);
					info.Column.SetSortOrderCore(info.SortOrder);
					if (g < groupCount) info.Column.SetGroupIndexCore(g++);
				}
			}
			finally
			{
				_lock--;
			}

			Changed();
		}

		public void Remove(GridColumn column)
		{
			var existing = this[column];
			if (existing != null) InnerList.Remove(existing);
		}

		public int IndexOfColumn(GridColumn column)
		{
			for (var i = 0; i < Count; i++)
				if (this[i].Column == column)
					return i;
			return -1;
		}

		internal void SetColumnIndex(GridColumn column, int index)
		{
			var existing = this[column];
			if (existing != null) InnerList.Remove(existing);
			if (index < 0)
			{
				column.SetSortOrderCore(ColumnSortOrder.None);
			}
			else
			{
				if (existing == null)
					existing = new GridColumnSortInfo(column,
						column.SortOrder == ColumnSortOrder.None ? ColumnSortOrder.Ascending : column.SortOrder);
				InnerList.Insert(Math.Min(index, InnerList.Count), existing);
				column.SetSortOrderCore(existing.SortOrder);
			}

			Changed();
		}

		internal void SyncFromColumn(GridColumn column)
		{
			var existing = this[column];
			if (column.SortOrder == ColumnSortOrder.None)
			{
				if (existing != null) InnerList.Remove(existing);
			}
			else if (existing != null)
			{
				existing.SortOrder = column.SortOrder;
			}
			else
			{
				InnerList.Add(new GridColumnSortInfo(column, column.SortOrder));
			}

			Changed();
		}

		protected override void OnClearComplete()
		{
			foreach (var column in _view?.Columns ?? Enumerable.Empty<GridColumn>())
				column.SetSortOrderCore(ColumnSortOrder.None);
			base.OnClearComplete();
			Changed();
		}

		private void Changed()
		{
			if (_lock == 0) _view?.OnSortInfoChanged();
		}

		public new IEnumerator<GridColumnSortInfo> GetEnumerator()
		{
			foreach (GridColumnSortInfo info in InnerList) yield return info;
		}
	}
}
