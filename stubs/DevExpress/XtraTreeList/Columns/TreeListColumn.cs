// Stand-in for the DevExpress library (DevExpress.XtraTreeList.Columns): tree list columns.
// Written from the callers in this project.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraTreeList.Columns
{
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class TreeListColumn : Component
	{
		private bool _visible;
		private int _visibleIndex = -1;
		private int _width = 100;
		private System.Windows.Forms.SortOrder _sortOrder;

		public TreeListColumn()
		{
			OptionsColumn = new TreeListOptionsColumn();
			OptionsFilter = new TreeListOptionsColumnFilter();
			AppearanceCell = new AppearanceObject();
			AppearanceHeader = new AppearanceObject();
			Format = new FormatInfo();
			ImageOptions = new TreeListColumnImageOptions();
		}

		[Browsable(false)]
		public TreeList TreeList { get; internal set; }

		[DefaultValue("")]
		public string Name { get; set; } = string.Empty;

		[DefaultValue("")]
		public string FieldName { get; set; } = string.Empty;

		[DefaultValue("")]
		public string Caption { get; set; } = string.Empty;

		[DefaultValue("")]
		public string CustomizationCaption { get; set; } = string.Empty;

		public string GetCaption() => string.IsNullOrEmpty(Caption) ? FieldName : Caption;

		[DefaultValue(null)]
		public object Tag { get; set; }

		public bool Visible
		{
			get => _visible;
			set
			{
				if (_visible == value) return;
				_visible = value;
				if (TreeList != null) TreeList.SetColumnVisible(this, value, -1);
				else _visibleIndex = value ? Math.Max(0, _visibleIndex) : -1;
			}
		}

		public int VisibleIndex
		{
			get => _visible ? _visibleIndex : -1;
			set
			{
				if (TreeList != null) TreeList.SetColumnVisible(this, value >= 0, value);
				else
				{
					_visible = value >= 0;
					_visibleIndex = value;
				}
			}
		}

		internal int RawVisibleIndex => _visibleIndex;

		internal void SetVisibleCore(bool visible, int index)
		{
			_visible = visible;
			_visibleIndex = index;
		}

		public int AbsoluteIndex => TreeList?.Columns.IndexOf(this) ?? -1;

		public int Width
		{
			get => _width;
			set
			{
				_width = Math.Max(MinWidth, value);
				TreeList?.LayoutChanged();
			}
		}

		/// <summary>
		/// This is always equal to Width in this stub. In DevExpress it is the width the column
		/// actually takes on screen, which can differ from Width when columns are stretched to fill
		/// the view.
		/// </summary>
		public int VisibleWidth => Width;

		[DefaultValue(20)]
		public int MinWidth { get; set; } = 20;

		/// <summary>How the column's values are compared; Custom sends each comparison through CompareNodeValues.</summary>
		public DevExpress.XtraGrid.ColumnSortMode SortMode { get; set; }

		public System.Windows.Forms.SortOrder SortOrder
		{
			get => _sortOrder;
			set
			{
				if (_sortOrder == value) return;
				_sortOrder = value;
				TreeList?.OnColumnSortChanged(this);
			}
		}

		internal void SetSortOrderCore(System.Windows.Forms.SortOrder order)
		{
			_sortOrder = order;
		}

		public int SortIndex
		{
			get => TreeList?.SortedColumns.IndexOf(this) ?? -1;
			// A value of zero or more only turns on ascending sorting if the column was unsorted;
			// the column is never moved to that place among the sorted columns. In DevExpress the
			// value sets the column's position in the sort order.
			set
			{
				if (value < 0) SortOrder = System.Windows.Forms.SortOrder.None;
				else if (SortOrder == System.Windows.Forms.SortOrder.None) SortOrder = System.Windows.Forms.SortOrder.Ascending;
			}
		}

		[DefaultValue(Data.UnboundColumnType.Bound)]
		public Data.UnboundColumnType UnboundType { get; set; }

		[DefaultValue("")]
		public string UnboundExpression { get; set; } = string.Empty;

		[DefaultValue(null)]
		public RepositoryItem ColumnEdit { get; set; }

		public TreeListOptionsColumn OptionsColumn { get; }

		public TreeListOptionsColumnFilter OptionsFilter { get; }

		public AppearanceObject AppearanceCell { get; }

		public AppearanceObject AppearanceHeader { get; }

		public FormatInfo Format { get; }

		public TreeListColumnImageOptions ImageOptions { get; }

		[DefaultValue(-1)]
		public int ImageIndex
		{
			get => ImageOptions.ImageIndex;
			set => ImageOptions.ImageIndex = value;
		}

		public FixedStyle Fixed { get; set; }

		public string ToolTip { get; set; } = string.Empty;

		public void BestFit()
		{
			TreeList?.BestFitColumn(this);
		}

		internal string GetDisplayText(object value)
		{
			if (value == null || value is DBNull) return string.Empty;
			var format = Format.FormatString;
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

		public override string ToString() => GetCaption();
	}

	public enum FixedStyle
	{
		None,
		Left,
		Right
	}

	public class TreeListColumnImageOptions
	{
		public Image Image { get; set; }

		public Image DisabledImage { get; set; }

		public int ImageIndex { get; set; } = -1;

		public StringAlignment Alignment { get; set; }
	}

	public class TreeListOptionsColumn : TreeListBaseOptions
	{
		public bool AllowEdit { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool AllowFocus { get; set; } = true;
		public bool AllowSort { get; set; } = true;
		public bool AllowMove { get; set; } = true;
		public bool AllowSize { get; set; } = true;
		public bool AllowMoveToCustomizationForm { get; set; } = true;
		public bool ShowInCustomizationForm { get; set; } = true;
		public bool ShowInExpressionEditor { get; set; } = true;
		public DefaultBoolean Printable { get; set; } = DefaultBoolean.Default;
		public bool FixedWidth { get; set; }
		public bool ShowCaption { get; set; } = true;
		public bool TabStop { get; set; } = true;
		public bool AllowIncrementalSearch { get; set; } = true;
	}

	public class TreeListOptionsColumnFilter : TreeListBaseOptions
	{
		public bool AllowFilter { get; set; } = true;
		public bool AllowAutoFilter { get; set; } = true;
		public bool ImmediateUpdateAutoFilter { get; set; } = true;
		public AutoFilterCondition AutoFilterCondition { get; set; }
		public FilterPopupMode FilterPopupMode { get; set; }
		public ExcelFilterDefaultTab PopupExcelFilterDefaultTab { get; set; }
		public ExcelFilterEnumFilters PopupExcelFilterEnumFilters { get; set; }
	}

	/// <summary>Option groups of the tree list: plain values with an update bracket.</summary>
	public class TreeListBaseOptions
	{
		/// <summary>
		/// In this stub only the outermost EndUpdate raises Changed; setting an option property
		/// never raises it. In DevExpress, changing an option raises Changed directly when no
		/// update is open.
		/// </summary>
		private int _updateCount;

		public event EventHandler Changed;

		public void BeginUpdate()
		{
			_updateCount++;
		}

		public void EndUpdate()
		{
			if (_updateCount > 0 && --_updateCount == 0) Changed?.Invoke(this, EventArgs.Empty);
		}
	}

	public class TreeListColumnCollection : CollectionBase, IEnumerable<TreeListColumn>
	{
		public TreeListColumnCollection(TreeList treeList)
		{
			TreeList = treeList;
		}

		public TreeList TreeList { get; }

		public TreeListColumn this[int index] => (TreeListColumn)List[index];

		public TreeListColumn this[string fieldName] => ColumnByFieldName(fieldName);

		public TreeListColumn ColumnByFieldName(string fieldName) =>
			this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.Ordinal)) ??
			this.FirstOrDefault(c => string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase));

		public TreeListColumn ColumnByName(string name) => this.FirstOrDefault(c => c.Name == name);

		public TreeListColumn Add()
		{
			var column = new TreeListColumn();
			Add(column);
			return column;
		}

		public TreeListColumn AddField(string fieldName)
		{
			var column = new TreeListColumn { FieldName = fieldName };
			Add(column);
			return column;
		}

		public TreeListColumn AddVisible(string fieldName)
		{
			var column = AddField(fieldName);
			column.Visible = true;
			return column;
		}

		public int Add(TreeListColumn column) => List.Contains(column) ? List.IndexOf(column) : List.Add(column);

		public void AddRange(TreeListColumn[] columns)
		{
			foreach (var column in columns)
				if (column != null)
					Add(column);
		}

		public void Insert(int index, TreeListColumn column) => List.Insert(index, column);

		public void Remove(TreeListColumn column)
		{
			if (List.Contains(column)) List.Remove(column);
		}

		public int IndexOf(TreeListColumn column) => List.IndexOf(column);

		public bool Contains(TreeListColumn column) => List.Contains(column);

		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			var column = (TreeListColumn)value;
			column.TreeList = TreeList;
			if (column.Visible) TreeList?.SetColumnVisible(column, true, column.RawVisibleIndex);
			TreeList?.LayoutChanged();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			base.OnRemoveComplete(index, value);
			((TreeListColumn)value).TreeList = null;
			TreeList?.LayoutChanged();
		}

		public new IEnumerator<TreeListColumn> GetEnumerator()
		{
			foreach (TreeListColumn column in InnerList) yield return column;
		}
	}
}
