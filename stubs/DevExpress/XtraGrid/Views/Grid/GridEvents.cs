// Stand-in for the DevExpress library (DevExpress.XtraGrid.Views.Grid): the grid view's event
// arguments. Written from the callers in this project.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
	public class RowClickEventArgs : MouseEventArgs
	{
		public RowClickEventArgs(MouseEventArgs e, int rowHandle, GridHitInfo hitInfo)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			RowHandle = rowHandle;
			HitInfo = hitInfo;
		}

		public int RowHandle { get; }

		public GridHitInfo HitInfo { get; }

		public bool Handled { get; set; }
	}

	public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

	public class RowCellClickEventArgs : MouseEventArgs
	{
		public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column, object cellValue, GridHitInfo hitInfo)
			: base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
		{
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
			HitInfo = hitInfo;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }

		public object CellValue { get; }

		public GridHitInfo HitInfo { get; }

		public Point Location => new Point(X, Y);

		public bool Handled { get; set; }
	}

	public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

	public class RowStyleEventArgs : EventArgs
	{
		public RowStyleEventArgs(int rowHandle, AppearanceObject appearance, GridRowCellState state)
		{
			RowHandle = rowHandle;
			Appearance = appearance;
			State = state;
		}

		public int RowHandle { get; }

		public AppearanceObject Appearance { get; }

		public GridRowCellState State { get; }

		public bool HighPriority { get; set; }
	}

	public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

	[Flags]
	public enum GridRowCellState
	{
		Default = 0,
		Focused = 1,
		Selected = 2,
		GridFocused = 4,
		FocusedCell = 8,
		Dirty = 16,
		Even = 32,
		Odd = 64,
		FocusedAndGridFocused = 5
	}

	public class RowCellStyleEventArgs : CustomRowCellEventArgs
	{
		public RowCellStyleEventArgs(int rowHandle, GridColumn column, GridRowCellState state, AppearanceObject appearance)
			: base(rowHandle, column)
		{
			State = state;
			Appearance = appearance;
		}

		public GridRowCellState State { get; }

		public AppearanceObject Appearance { get; }

		public object CellValue { get; internal set; }
	}

	public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

	public class CustomRowCellEditEventArgs : CustomRowCellEventArgs
	{
		public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem repositoryItem)
			: base(rowHandle, column)
		{
			RepositoryItem = repositoryItem;
		}

		public RepositoryItem RepositoryItem { get; set; }
	}

	public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo, Point point)
		{
			MenuType = menuType;
			Menu = menu;
			HitInfo = hitInfo;
			Point = point;
		}

		public GridMenuType MenuType { get; }

		public GridViewMenu Menu { get; set; }

		public GridHitInfo HitInfo { get; }

		public Point Point { get; }

		public bool Allow { get; set; } = true;
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public class ColumnHeaderCustomDrawEventArgs : CustomDrawEventArgs
	{
		public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, GridColumn column, Rectangle bounds,
		                                       AppearanceObject appearance, Action defaultDraw)
			: base(cache, bounds, appearance, defaultDraw)
		{
			Column = column;
		}

		public GridColumn Column { get; }

		/// <summary>
		/// Info and Painter stay null unless code in this assembly sets them, while the library
		/// supplies the header's view info and painter.
		/// </summary>
		public object Info { get; internal set; }

		public object Painter { get; internal set; }
	}

	public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);

	public class RowIndicatorCustomDrawEventArgs : CustomDrawEventArgs
	{
		public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, int rowHandle, Rectangle bounds,
		                                       AppearanceObject appearance, Action defaultDraw)
			: base(cache, bounds, appearance, defaultDraw)
		{
			RowHandle = rowHandle;
			// Info carries only the row handle and bounds, with empty display text and ImageIndex
			// -1 for every row, while the library fills in the indicator image, such as the
			// focused-row mark.
			Info = new IndicatorObjectInfoArgs { RowHandle = rowHandle, Bounds = bounds };
		}

		public int RowHandle { get; }

		public IndicatorObjectInfoArgs Info { get; }
	}

	public class IndicatorObjectInfoArgs
	{
		public int RowHandle { get; set; }

		public Rectangle Bounds { get; set; }

		public string DisplayText { get; set; } = string.Empty;

		public int ImageIndex { get; set; } = -1;
	}

	public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);

	public class RowHeightEventArgs : EventArgs
	{
		public RowHeightEventArgs(int rowHandle, int rowHeight)
		{
			RowHandle = rowHandle;
			RowHeight = rowHeight;
		}

		public int RowHandle { get; }

		public int RowHeight { get; set; }
	}

	public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);

	public class CustomColumnGroupEventArgs : CustomColumnSortEventArgs
	{
		public CustomColumnGroupEventArgs(GridColumn column, object value1, object value2, int listSourceRowIndex1,
		                                  int listSourceRowIndex2)
			: base(column, value1, value2, Data.ColumnSortOrder.Ascending, listSourceRowIndex1, listSourceRowIndex2)
		{
		}
	}

	public class CustomGroupDisplayTextEventArgs : EventArgs
	{
		public CustomGroupDisplayTextEventArgs(int rowHandle, GridColumn column, object value, string displayText)
		{
			RowHandle = rowHandle;
			Column = column;
			Value = value;
			DisplayText = displayText;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }

		public object Value { get; }

		public string DisplayText { get; set; }
	}

	public delegate void CustomGroupDisplayTextEventHandler(object sender, CustomGroupDisplayTextEventArgs e);
}
