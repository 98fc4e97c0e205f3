// Stand-in for the DevExpress library (DevExpress.XtraGrid.Views.Grid.ViewInfo): the grid view's
// computed layout (headers, rows, cells) and the hit test over it. Written from the callers in this
// project.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	public enum GridHitTest
	{
		None,
		Column,
		ColumnEdge,
		ColumnFilterButton,
		ColumnPanel,
		RowCell,
		RowIndicator,
		RowGroupButton,
		Row,
		RowPreview,
		RowDetail,
		RowEdge,
		EmptyRow,
		GroupPanel,
		GroupPanelColumn,
		Footer,
		CellButton,
		FilterPanel,
		FilterPanelCloseButton,
		VScrollBar,
		HScrollBar,
		ColumnButton
	}

	public class GridHitInfo : BaseHitInfo
	{
		public GridHitInfo()
		{
			RowHandle = GridControl.InvalidRowHandle;
		}

		public GridView View { get; set; }

		public GridHitTest HitTest { get; set; }

		public int RowHandle { get; set; }

		public GridColumn Column { get; set; }

		public bool IsValid => HitTest != GridHitTest.None;

		public bool InRow => InRowCell || HitTest == GridHitTest.Row || HitTest == GridHitTest.RowIndicator ||
		                     HitTest == GridHitTest.RowGroupButton || HitTest == GridHitTest.RowPreview ||
		                     HitTest == GridHitTest.RowEdge || HitTest == GridHitTest.RowDetail;

		public bool InRowCell => HitTest == GridHitTest.RowCell || HitTest == GridHitTest.CellButton;

		public bool InDataRow => InRow && RowHandle >= 0;

		public bool InGroupRow => InRow && RowHandle < 0 && RowHandle != GridControl.InvalidRowHandle;

		public bool InGroupRowButton => HitTest == GridHitTest.RowGroupButton;

		public bool InColumn => HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnEdge ||
		                        HitTest == GridHitTest.ColumnFilterButton;

		public bool InColumnPanel => InColumn || HitTest == GridHitTest.ColumnPanel || HitTest == GridHitTest.ColumnButton;

		public bool InGroupPanel => HitTest == GridHitTest.GroupPanel || HitTest == GridHitTest.GroupPanelColumn;

		public bool InGroupColumn => HitTest == GridHitTest.GroupPanelColumn;

		public bool InFilterPanel => HitTest == GridHitTest.FilterPanel || HitTest == GridHitTest.FilterPanelCloseButton;

		public bool InFooter => HitTest == GridHitTest.Footer;

		public bool InRowIndicator => HitTest == GridHitTest.RowIndicator;
	}

	/// <summary>A drawn row: where it is and what it shows.</summary>
	public class GridRowInfo
	{
		public GridRowInfo(GridViewInfo viewInfo, int rowHandle, int visibleIndex)
		{
			ViewInfo = viewInfo;
			RowHandle = rowHandle;
			VisibleIndex = visibleIndex;
		}

		public GridViewInfo ViewInfo { get; }

		public int RowHandle { get; }

		public int VisibleIndex { get; }

		public Rectangle Bounds { get; set; }

		public Rectangle DataBounds { get; set; }

		public Rectangle IndicatorRect { get; set; }

		public int Level { get; set; }

		public bool IsGroupRow => RowHandle < 0;

		public GraphicsCache Cache { get; internal set; }

		public AppearanceObject Appearance { get; internal set; } = new AppearanceObject();

		public object EditValue { get; set; }
	}

	public class GridDataRowInfo : GridRowInfo
	{
		public GridDataRowInfo(GridViewInfo viewInfo, int rowHandle, int visibleIndex) : base(viewInfo, rowHandle, visibleIndex)
		{
		}

		public List<GridCellInfo> Cells { get; } = new List<GridCellInfo>();
	}

	public class GridGroupRowInfo : GridRowInfo
	{
		public GridGroupRowInfo(GridViewInfo viewInfo, int rowHandle, int visibleIndex) : base(viewInfo, rowHandle, visibleIndex)
		{
		}

		public GridColumn Column { get; set; }

		public string GroupText { get; set; } = string.Empty;

		public object GroupValue
		{
			get => EditValue;
			set => EditValue = value;
		}

		public string GroupValueText { get; set; } = string.Empty;

		public Rectangle ButtonBounds { get; set; }

		public Rectangle TextBounds { get; set; }

		public bool GroupExpanded { get; set; }

		public int ChildCount { get; set; }
	}

	public class GridCellInfo
	{
		public GridCellInfo(GridColumn column, GridRowInfo rowInfo)
		{
			Column = column;
			RowInfo = rowInfo;
		}

		public GridColumn Column { get; }

		public GridRowInfo RowInfo { get; }

		public int RowHandle => RowInfo.RowHandle;

		public Rectangle Bounds { get; set; }

		public Rectangle CellValueRect { get; set; }

		public object CellValue { get; set; }

		public string DisplayText { get; set; } = string.Empty;

		public AppearanceObject Appearance { get; set; }
	}

	public class GridColumnInfoArgs
	{
		public GridColumnInfoArgs(GridColumn column)
		{
			Column = column;
		}

		public GridColumn Column { get; }

		public Rectangle Bounds { get; set; }

		public string Caption { get; set; } = string.Empty;
	}

	public class GridViewRects
	{
		public Rectangle Bounds { get; set; }

		public Rectangle Client { get; set; }

		public Rectangle GroupPanel { get; set; }

		public Rectangle ColumnPanel { get; set; }

		public Rectangle Rows { get; set; }

		public Rectangle IndicatorBounds { get; set; }

		public Rectangle FilterPanel { get; set; }

		public Rectangle Footer { get; set; }
	}

	public class ViewGraphicsInfo
	{
		public Graphics Graphics { get; internal set; }
	}

	/// <summary>The layout of a grid view, rebuilt before each paint and on demand for hit tests.</summary>
	public class GridViewInfo : ColumnViewInfo
	{
		public GridViewInfo(GridView view) : base(view)
		{
		}

		public new GridView View => (GridView)base.View;

		public GridViewRects ViewRects { get; } = new GridViewRects();

		public List<GridRowInfo> RowsInfo { get; } = new List<GridRowInfo>();

		public List<GridColumnInfoArgs> ColumnsInfo { get; } = new List<GridColumnInfoArgs>();

		public GridViewAppearances PaintAppearance => View.Appearance;

		public ViewGraphicsInfo GInfo { get; } = new ViewGraphicsInfo();

		public GridPainterInfo Painter { get; } = new GridPainterInfo();

		public int RowHeight { get; internal set; }

		public int ColumnRowHeight { get; internal set; }

		public int IndicatorWidth { get; internal set; }

		public int VisibleRowCapacity { get; internal set; }

		/// <summary>The width the columns need; wider than the rows area when the view scrolls sideways.</summary>
		public int ContentWidth { get; internal set; }

		public GridRowInfo GetGridRowInfo(int rowHandle) => RowsInfo.FirstOrDefault(r => r.RowHandle == rowHandle);

		public GridColumnInfoArgs GetColumnInfo(GridColumn column) => ColumnsInfo.FirstOrDefault(c => c.Column == column);

		public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column) =>
			(GetGridRowInfo(rowHandle) as GridDataRowInfo)?.Cells.FirstOrDefault(c => c.Column == column);

		/// <summary>The width a column needs to show its caption and every value without clipping.</summary>
		public virtual int CalcColumnBestWidth(GridColumn column)
		{
			// The stub adds fixed widths to the measured text: 20 pixels for the caption and 10
			// for each value. It adds no room for sort or filter glyphs, whereas the DevExpress
			// grid takes its best-fit paddings and glyph sizes from its painters.
			var view = View;
			var font = view.Appearance.Row.Font ?? Control.DefaultFont;
			var headerFont = view.Appearance.HeaderPanel.Font ?? Control.DefaultFont;
			var width = TextRenderer.MeasureText(column.GetCaption(), headerFont).Width + 20;
			var max = view.OptionsView.BestFitMaxRowCount > 0 ? view.OptionsView.BestFitMaxRowCount : int.MaxValue;
			var count = Math.Min(view.DataRowCount, max);
			for (var handle = 0; handle < count; handle++)
			{
				var text = view.GetRowCellDisplayText(handle, column);
				width = Math.Max(width, TextRenderer.MeasureText(text ?? string.Empty, font).Width + 10);
			}

			return Math.Max(column.MinWidth, width);
		}

		/// <summary>
		/// The stub's layout leaves out the footer and scroll bars. ViewRects.Footer is never set
		/// and stays empty here, unlike DevExpress, which lays out a footer rectangle when the
		/// footer is shown.
		/// </summary>
		internal void Calculate(Graphics graphics, Rectangle bounds)
		{
			GInfo.Graphics = graphics;
			Bounds = bounds;
			ClientBounds = bounds;
			var view = View;
			var font = view.Appearance.Row.Font ?? Control.DefaultFont;
			RowHeight = view.RowHeight > 0 ? view.RowHeight : font.Height + 8;
			ColumnRowHeight = view.OptionsView.ShowColumnHeaders
				? view.ColumnPanelRowHeight > 0 ? view.ColumnPanelRowHeight : font.Height + 10
				: 0;
			IndicatorWidth = view.OptionsView.ShowIndicator ? (view.IndicatorWidth > 0 ? view.IndicatorWidth : 20) : 0;
			var groupPanelHeight = view.OptionsView.ShowGroupPanel ? font.Height + 16 : 0;
			var filterHeight = view.ShowsFilterPanel ? font.Height + 8 : 0;

			ViewRects.Bounds = bounds;
			ViewRects.Client = bounds;
			ViewRects.GroupPanel = new Rectangle(bounds.X, bounds.Y, bounds.Width, groupPanelHeight);
			ViewRects.ColumnPanel = new Rectangle(bounds.X, bounds.Y + groupPanelHeight, bounds.Width, ColumnRowHeight);
			var rowsTop = bounds.Y + groupPanelHeight + ColumnRowHeight;
			ViewRects.Rows = new Rectangle(bounds.X + IndicatorWidth, rowsTop, Math.Max(0, bounds.Width - IndicatorWidth),
			                               Math.Max(0, bounds.Bottom - filterHeight - rowsTop));
			ViewRects.IndicatorBounds = new Rectangle(bounds.X, rowsTop, IndicatorWidth, ViewRects.Rows.Height);
			ViewRects.FilterPanel = new Rectangle(bounds.X, bounds.Bottom - filterHeight, bounds.Width, filterHeight);
			VisibleRowCapacity = Math.Max(1, ViewRects.Rows.Height / Math.Max(1, RowHeight));

			// columns
			ColumnsInfo.Clear();
			var columns = view.VisibleColumns.ToList();
			var totalWidth = columns.Sum(c => c.Width);
			var available = ViewRects.Rows.Width - view.GroupCount * view.LevelIndentWidth;
			var x = ViewRects.Rows.X + view.GroupCount * view.LevelIndentWidth;
			if (!view.OptionsView.ColumnAutoWidth)
			{
				ContentWidth = view.GroupCount * view.LevelIndentWidth + totalWidth;
				var maxLeft = Math.Max(0, ContentWidth - ViewRects.Rows.Width);
				x -= Math.Min(view.LeftCoord, maxLeft);
			}
			else ContentWidth = ViewRects.Rows.Width;

			foreach (var column in columns)
			{
				var width = column.Width;
				if (view.OptionsView.ColumnAutoWidth && totalWidth > 0 && available > 0)
					width = Math.Max(column.MinWidth, (int)Math.Round(column.Width * (double)available / totalWidth));
				ColumnsInfo.Add(new GridColumnInfoArgs(column)
				{
					Bounds = new Rectangle(x, ViewRects.ColumnPanel.Y, width, ColumnRowHeight),
					Caption = column.GetCaption()
				});
				x += width;
			}

			// rows
			RowsInfo.Clear();
			var top = rowsTop;
			var rowCount = view.RowCount;
			for (var visibleIndex = view.TopRowIndex; visibleIndex < rowCount && top < ViewRects.Rows.Bottom; visibleIndex++)
			{
				var handle = view.GetVisibleRowHandle(visibleIndex);
				var height = view.CalcRowHeightCore(handle, RowHeight);
				var level = view.GetRowLevel(handle);
				var rowBounds = new Rectangle(ViewRects.Rows.X, top, ViewRects.Rows.Width, height);
				GridRowInfo row;
				if (handle < 0)
				{
					var indent = level * view.LevelIndentWidth;
					var group = new GridGroupRowInfo(this, handle, visibleIndex)
					{
						Column = view.GetGroupColumn(handle),
						GroupValue = view.GetGroupRowValue(handle),
						GroupText = view.GetGroupRowDisplayTextCore(handle),
						GroupExpanded = view.GetRowExpanded(handle),
						ChildCount = view.GetChildRowCount(handle),
						ButtonBounds = new Rectangle(rowBounds.X + indent + 4, rowBounds.Y + (height - 12) / 2, 12, 12)
					};
					group.DataBounds = new Rectangle(rowBounds.X + indent, rowBounds.Y, Math.Max(0, rowBounds.Width - indent), height);
					group.TextBounds = new Rectangle(group.ButtonBounds.Right + 4, rowBounds.Y, Math.Max(0, rowBounds.Right - group.ButtonBounds.Right - 4), height);
					row = group;
				}
				else
				{
					var data = new GridDataRowInfo(this, handle, visibleIndex);
					var indent = view.GroupCount * view.LevelIndentWidth;
					data.DataBounds = new Rectangle(rowBounds.X + indent, rowBounds.Y, Math.Max(0, rowBounds.Width - indent), height);
					foreach (var columnInfo in ColumnsInfo)
					{
						var cellBounds = new Rectangle(columnInfo.Bounds.X, top, columnInfo.Bounds.Width, height);
						var value = view.GetRowCellValue(handle, columnInfo.Column);
						data.Cells.Add(new GridCellInfo(columnInfo.Column, data)
						{
							Bounds = cellBounds,
							CellValueRect = Rectangle.Inflate(cellBounds, -2, -1),
							CellValue = value,
							DisplayText = view.GetRowCellDisplayText(handle, columnInfo.Column)
						});
					}

					row = data;
				}

				row.Bounds = rowBounds;
				row.Level = level;
				row.IndicatorRect = new Rectangle(bounds.X, top, IndicatorWidth, height);
				RowsInfo.Add(row);
				top += height;
			}

			IsReady = true;
		}

		/// <summary>
		/// This stub's hit test reports only the group panel, filter panel, column headers and
		/// their edges, row indicators, group buttons, rows, cells and empty space. It never
		/// returns Footer, CellButton, ColumnFilterButton, GroupPanelColumn, RowPreview or the
		/// scroll bar codes, which the DevExpress grid reports when the point is over those
		/// elements.
		/// </summary>
		public GridHitInfo CalcHitInfo(Point point)
		{
			var info = new GridHitInfo { View = View, HitPoint = point };
			if (!Bounds.Contains(point)) return info;
			if (ViewRects.GroupPanel.Contains(point))
			{
				info.HitTest = GridHitTest.GroupPanel;
				return info;
			}

			if (ViewRects.FilterPanel.Height > 0 && ViewRects.FilterPanel.Contains(point))
			{
				info.HitTest = GridHitTest.FilterPanel;
				return info;
			}

			if (ViewRects.ColumnPanel.Contains(point))
			{
				info.HitTest = GridHitTest.ColumnPanel;
				foreach (var column in ColumnsInfo)
				{
					if (!column.Bounds.Contains(point)) continue;
					info.Column = column.Column;
					info.HitTest = point.X >= column.Bounds.Right - 3 ? GridHitTest.ColumnEdge : GridHitTest.Column;
				}

				return info;
			}

			foreach (var row in RowsInfo)
			{
				if (point.Y < row.Bounds.Top || point.Y >= row.Bounds.Bottom) continue;
				info.RowHandle = row.RowHandle;
				if (point.X < ViewRects.Rows.X)
				{
					info.HitTest = GridHitTest.RowIndicator;
					return info;
				}

				if (row is GridGroupRowInfo group)
				{
					info.Column = group.Column;
					info.HitTest = Rectangle.Inflate(group.ButtonBounds, 2, 2).Contains(point) ? GridHitTest.RowGroupButton : GridHitTest.Row;
					return info;
				}

				info.HitTest = GridHitTest.Row;
				foreach (var cell in ((GridDataRowInfo)row).Cells)
				{
					if (!cell.Bounds.Contains(point)) continue;
					info.Column = cell.Column;
					info.HitTest = GridHitTest.RowCell;
				}

				return info;
			}

			info.HitTest = GridHitTest.EmptyRow;
			return info;
		}
	}

	/// <summary>The paint metrics of a grid view (paddings the layout uses).</summary>
	public class GridPainterInfo
	{
		public GridElementsPainter ElementsPainter { get; } = new GridElementsPainter();
	}

	public class GridElementsPainter
	{
		public RowPreviewPainter RowPreview { get; } = new RowPreviewPainter();
	}

	public class RowPreviewPainter
	{
		/// <summary>Space left and right of preview (and wrapped group) text.</summary>
		public int GetPreviewTextHorizontalPadding(GridViewInfo viewInfo) => 4;
	}
}
