// Stand-in for the DevExpress library (DevExpress.XtraGrid.Views.Base): the event arguments and
// enums of the column views. Written from the callers in this project.
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowButtonModeEnum
	{
		Default,
		ShowAlways,
		ShowForFocusedRow,
		ShowForFocusedCell,
		ShowOnlyInEditor
	}

	public enum ShowFilterPanelMode
	{
		Default,
		ShowAlways,
		Never
	}

	public enum ScrollVisibility
	{
		Never,
		Always,
		Auto
	}

	/// <summary>Arguments of the custom-draw events: the drawing surface, where, and how.</summary>
	public class CustomDrawEventArgs : EventArgs
	{
		private readonly Action _defaultDraw;

		/// <summary>
		/// Through this constructor there is no default-draw delegate, so DefaultDraw below paints
		/// nothing and only sets Handled, while the library's DefaultDraw paints the element
		/// itself.
		/// </summary>
		public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
			: this(cache, bounds, appearance, null)
		{
		}

		public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, Action defaultDraw)
		{
			Cache = cache;
			Bounds = bounds;
			Appearance = appearance;
			_defaultDraw = defaultDraw;
		}

		public GraphicsCache Cache { get; }

		public Graphics Graphics => Cache?.Graphics;

		public Rectangle Bounds { get; }

		public AppearanceObject Appearance { get; }

		public bool Handled { get; set; }

		/// <summary>Draws the element the default way now (the handler then usually sets Handled).</summary>
		public void DefaultDraw()
		{
			if (Handled) return;
			_defaultDraw?.Invoke();
			Handled = true;
		}
	}

	public class RowCellCustomDrawEventArgs : CustomDrawEventArgs
	{
		public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle,
		                                  GridColumn column, object cellValue, string displayText)
			: this(cache, bounds, appearance, rowHandle, column, cellValue, displayText, null)
		{
		}

		public RowCellCustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle,
		                                  GridColumn column, object cellValue, string displayText, Action defaultDraw)
			: base(cache, bounds, appearance, defaultDraw)
		{
			RowHandle = rowHandle;
			Column = column;
			CellValue = cellValue;
			DisplayText = displayText;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }

		public object CellValue { get; set; }

		public string DisplayText { get; set; }

		/// <summary>
		/// Nothing here assigns Cell, so handlers read null unless code in this assembly sets it,
		/// while the library hands over the cell's view info.
		/// </summary>
		public object Cell { get; internal set; }
	}

	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

	public class RowObjectCustomDrawEventArgs : CustomDrawEventArgs
	{
		public RowObjectCustomDrawEventArgs(GraphicsCache cache, int rowHandle, Rectangle bounds, AppearanceObject appearance,
		                                    object info, Action defaultDraw)
			: base(cache, bounds, appearance, defaultDraw)
		{
			RowHandle = rowHandle;
			Info = info;
		}

		public int RowHandle { get; }

		public object Info { get; }
	}

	public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
		{
			PrevFocusedRowHandle = prevFocusedRowHandle;
			FocusedRowHandle = focusedRowHandle;
		}

		public int PrevFocusedRowHandle { get; }

		public int FocusedRowHandle { get; }
	}

	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

	public class FocusedRowObjectChangedEventArgs : EventArgs
	{
		public FocusedRowObjectChangedEventArgs(int rowHandle, object row)
		{
			FocusedRowHandle = rowHandle;
			Row = row;
		}

		public int FocusedRowHandle { get; }

		public object Row { get; }
	}

	public delegate void FocusedRowObjectChangedEventHandler(object sender, FocusedRowObjectChangedEventArgs e);

	public class FocusedColumnChangedEventArgs : EventArgs
	{
		public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
		{
			PrevFocusedColumn = prevFocusedColumn;
			FocusedColumn = focusedColumn;
		}

		public GridColumn PrevFocusedColumn { get; }

		public GridColumn FocusedColumn { get; }
	}

	public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

	/// <summary>Asks for (IsGetData) or hands over (IsSetData) the value of an unbound cell.</summary>
	public class CustomColumnDataEventArgs : EventArgs
	{
		public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object value, bool isGetAction, object row)
		{
			Column = column;
			ListSourceRowIndex = listSourceRowIndex;
			Value = value;
			IsGetData = isGetAction;
			Row = row;
		}

		public GridColumn Column { get; }

		public int ListSourceRowIndex { get; }

		public object Value { get; set; }

		public bool IsGetData { get; }

		public bool IsSetData => !IsGetData;

		public object Row { get; }
	}

	public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

	public class CustomColumnSortEventArgs : EventArgs
	{
		public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, ColumnSortOrder sortOrder,
		                                 int listSourceRowIndex1, int listSourceRowIndex2)
		{
			Column = column;
			Value1 = value1;
			Value2 = value2;
			SortOrder = sortOrder;
			ListSourceRowIndex1 = listSourceRowIndex1;
			ListSourceRowIndex2 = listSourceRowIndex2;
		}

		public GridColumn Column { get; }

		public object Value1 { get; }

		public object Value2 { get; }

		public ColumnSortOrder SortOrder { get; }

		public int ListSourceRowIndex1 { get; }

		public int ListSourceRowIndex2 { get; }

		public object RowObject1 { get; internal set; }

		public object RowObject2 { get; internal set; }

		public int Result { get; set; }

		public bool Handled { get; set; }
	}

	public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

	public class CustomColumnDisplayTextEventArgs : EventArgs
	{
		public CustomColumnDisplayTextEventArgs(GridColumn column, object value, string displayText, int listSourceRowIndex)
		{
			Column = column;
			Value = value;
			DisplayText = displayText;
			ListSourceRowIndex = listSourceRowIndex;
		}

		public GridColumn Column { get; }

		public object Value { get; }

		public string DisplayText { get; set; }

		public int ListSourceRowIndex { get; }

		public bool IsForGroupRow { get; internal set; }
	}

	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
		{
			RowHandle = rowHandle;
			Column = column;
			Value = value;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }

		public object Value { get; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public class RowObjectEventArgs : EventArgs
	{
		public RowObjectEventArgs(int rowHandle, object row)
		{
			RowHandle = rowHandle;
			Row = row;
		}

		public int RowHandle { get; }

		public object Row { get; }
	}

	public class ValidateRowEventArgs : RowObjectEventArgs
	{
		public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row)
		{
		}

		public bool Valid { get; set; } = true;

		public string ErrorText { get; set; } = string.Empty;
	}

	public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);

	public class InvalidRowExceptionEventArgs : EventArgs
	{
		public InvalidRowExceptionEventArgs(string errorText, int rowHandle, object row)
		{
			ErrorText = errorText;
			RowHandle = rowHandle;
			Row = row;
		}

		public string ErrorText { get; set; }

		public int RowHandle { get; }

		public object Row { get; }

		public string WindowCaption { get; set; } = string.Empty;

		public XtraEditors.Controls.ExceptionMode ExceptionMode { get; set; } = XtraEditors.Controls.ExceptionMode.DisplayError;
	}

	public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);

	/// <summary>Where a dragged header would land.</summary>
	public class PositionInfo
	{
		public int Index { get; set; } = -1;

		public bool Valid { get; set; } = true;

		public Rectangle Bounds { get; set; }
	}

	public class DragObjectOverEventArgs : EventArgs
	{
		public DragObjectOverEventArgs(object dragObject, PositionInfo dropInfo)
		{
			DragObject = dragObject;
			DropInfo = dropInfo;
		}

		public object DragObject { get; }

		public PositionInfo DropInfo { get; }
	}

	public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base
{
	public delegate void CustomDrawEventHandler(object sender, CustomDrawEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base
{
	/// <summary>Raised before a view is printed or exported; PrintingSystem is the printing engine used.</summary>
	public class PrintInitializeEventArgs : EventArgs
	{
		/// <summary>
		/// The engine is typed as object and holds whatever the raiser passes, while the library's
		/// property has a printing-system type, so handlers here must cast before using it.
		/// </summary>
		public PrintInitializeEventArgs(object printingSystem)
		{
			PrintingSystem = printingSystem;
		}

		public object PrintingSystem { get; }
	}

	public delegate void PrintInitializeEventHandler(object sender, PrintInitializeEventArgs e);
}

namespace DevExpress.XtraGrid.Views.Base
{
	/// <summary>Arguments that name one cell: its row and column.</summary>
	public class CustomRowCellEventArgs : EventArgs
	{
		public CustomRowCellEventArgs(int rowHandle, GridColumn column)
		{
			RowHandle = rowHandle;
			Column = column;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }
	}
}
