// Stand-in for the DevExpress library (DevExpress.XtraGrid.Views.Grid): the table view. It lays out
// headers, group rows and data rows, paints them (raising the custom-draw and style events with the
// values the handlers read), and turns mouse and keys into focus, selection, sorting and grouping.
// Written from the callers in this project.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
	public partial class GridView : ColumnView
	{
		private GridViewInfo _viewInfo;
		private ColumnViewOptionsView _optionsView;
		private int _anchorRowHandle = GridControl.InvalidRowHandle;
		private Control _editor;
		private int _editorRowHandle;
		private GridColumn _editorColumn;
		private readonly HashSet<int> _expandedMasterRows = new HashSet<int>();

		public GridView() : this(null)
		{
		}

		public GridView(GridControl ownerGrid) : base(ownerGrid)
		{
			GroupSummary = new GridGroupSummaryItemCollection(this);
		}

		protected override string ViewName => "GridView";

		protected virtual ColumnViewOptionsView CreateOptionsView() => new GridOptionsView();

		public GridOptionsView OptionsView => (GridOptionsView)(_optionsView ?? (_optionsView = CreateOptionsView()));

		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

		public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();

		public ColumnViewOptionsFind OptionsFind { get; } = new ColumnViewOptionsFind();

		public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

		public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();

		public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();

		public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();

		public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();

		public GridOptionsClipboard OptionsClipboard { get; } = new GridOptionsClipboard();

		public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();

		public GridViewAppearances Appearance { get; } = new GridViewAppearances();

		public GridViewPrintAppearances AppearancePrint { get; } = new GridViewPrintAppearances();

		public GridGroupSummaryItemCollection GroupSummary { get; }

		[DefaultValue(-1)]
		public int RowHeight { get; set; } = -1;

		[DefaultValue(-1)]
		public int ColumnPanelRowHeight { get; set; } = -1;

		[DefaultValue(-1)]
		public int GroupRowHeight { get; set; } = -1;

		[DefaultValue(-1)]
		public int IndicatorWidth { get; set; } = -1;

		[DefaultValue(-1)]
		public int LevelIndent { get; set; } = -1;

		internal int LevelIndentWidth => LevelIndent >= 0 ? LevelIndent : 16;

		[DefaultValue(0)]
		public int RowSeparatorHeight { get; set; }

		[DefaultValue(0)]
		public int HorzScrollStep { get; set; }

		[DefaultValue(-1)]
		public int DetailHeight { get; set; } = 350;

		[DefaultValue("{0}: [#image]{1} {2}")]
		public string GroupFormat { get; set; } = "{0}: [#image]{1} {2}";

		[DefaultValue("")]
		public string PreviewFieldName { get; set; } = string.Empty;

		[DefaultValue(DrawFocusRectStyle.CellFocus)]
		public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;

		[DefaultValue(ScrollVisibility.Auto)]
		public ScrollVisibility VertScrollVisibility { get; set; } = ScrollVisibility.Auto;

		[DefaultValue(ScrollVisibility.Auto)]
		public ScrollVisibility HorzScrollVisibility { get; set; } = ScrollVisibility.Auto;

		[DefaultValue(0)]
		public int FixedLineWidth { get; set; } = 2;

		public RepositoryItem DefaultRepositoryItem => null;

		protected override bool OptionsMultiSelect => OptionsSelection.MultiSelect;

		protected override bool AutoExpandAllGroups => OptionsBehavior.AutoExpandAllGroups;

		protected override bool ExportSelectedRowsOnly => OptionsPrint.PrintSelectedRowsOnly;

		protected override bool AutoPopulateColumnsEnabled => OptionsBehavior.AutoPopulateColumns;

		internal bool ShowsFilterPanel => OptionsView.ShowFilterPanelMode == ShowFilterPanelMode.ShowAlways ||
		                                  OptionsView.ShowFilterPanelMode == ShowFilterPanelMode.Default &&
		                                  !string.IsNullOrEmpty(ActiveFilterString);

		internal GridColumn GetGroupColumn(int rowHandle) => FindGroup(rowHandle)?.Column;

		// ---- view info ----
		public BaseViewInfo GetViewInfo() => ViewInfo;

		public GridViewInfo ViewInfo
		{
			get
			{
				if (_viewInfo == null)
				{
					var registrator = GridControl?.AvailableViews[ViewName];
					_viewInfo = registrator?.CreateViewInfo(this) as GridViewInfo ?? new GridViewInfo(this);
				}

				if (!_viewInfo.IsReady && GridControl != null)
				{
					using (var g = GridControl.CreateGraphics()) _viewInfo.Calculate(g, GridControl.ViewBounds);
				}

				return _viewInfo;
			}
		}

		internal override int VisibleRowCapacity => _viewInfo?.VisibleRowCapacity ?? int.MaxValue;

		internal override int CalcColumnBestWidth(GridColumn column) => ViewInfo.CalcColumnBestWidth(column);

		public override void LayoutChanged()
		{
			if (_viewInfo != null && !IsLockUpdate && GridControl != null)
			{
				try
				{
					using (var g = GridControl.CreateGraphics()) _viewInfo.Calculate(g, GridControl.ViewBounds);
				}
				catch (Exception)
				{
				}
			}

			base.LayoutChanged();
		}

		internal int CalcRowHeightCore(int rowHandle, int defaultHeight)
		{
			var height = rowHandle < 0 && GroupRowHeight > 0 ? GroupRowHeight : defaultHeight;
			if (CalcRowHeight == null) return height;
			var args = new RowHeightEventArgs(rowHandle, height);
			CalcRowHeight(this, args);
			return Math.Max(1, args.RowHeight);
		}

		internal string GetGroupRowDisplayTextCore(int rowHandle)
		{
			var group = FindGroup(rowHandle);
			if (group == null) return string.Empty;
			var valueText = RaiseCustomColumnDisplayText(GetDataRowHandleByGroupRowHandle(rowHandle), group.Column, group.Value,
			                                             GetDisplayText(group.Column, group.Value));
			var summary = string.Join(" ", GroupSummary.Select(s => s.GetDisplayText(CalcGroupSummary(group, s))));
			string text;
			try
			{
				text = string.Format(GroupFormat.Replace("[#image]", string.Empty), group.Column.GetCaption(), valueText, summary).Trim();
			}
			catch (FormatException)
			{
				text = group.Column.GetCaption() + ": " + valueText;
			}

			if (CustomGroupDisplayText == null) return text;
			var args = new CustomGroupDisplayTextEventArgs(rowHandle, group.Column, group.Value, text);
			CustomGroupDisplayText(this, args);
			return args.DisplayText;
		}

		private object CalcGroupSummary(GroupRow group, GridSummaryItem item)
		{
			var column = string.IsNullOrEmpty(item.FieldName) ? null : Columns.ColumnByFieldName(item.FieldName);
			var values = Enumerable.Range(group.FirstDataRow, group.DataRowCount)
			                       .Select(h => column != null ? GetRowCellValue(h, column) : (object)h);
			return item.Calculate(values);
		}

		public new GridHitInfo CalcHitInfo(Point point) => ViewInfo.CalcHitInfo(point);

		protected override BaseHitInfo CalcHitInfoCore(Point point) => CalcHitInfo(point);

		public GridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));

		public RowVisibleState IsRowVisible(int rowHandle)
		{
			var row = ViewInfo.GetGridRowInfo(rowHandle);
			if (row == null) return RowVisibleState.Hidden;
			return row.Bounds.Bottom <= ViewInfo.ViewRects.Rows.Bottom ? RowVisibleState.Visible : RowVisibleState.Partially;
		}

		// ---- columns ----
		public virtual void BestFitColumns()
		{
			BeginUpdate();
			try
			{
				foreach (var column in VisibleColumns) column.Width = CalcColumnBestWidth(column);
			}
			finally
			{
				EndUpdate();
			}
		}

		/// <summary>
		/// The useRowsLimit argument is ignored in this stub, and every column is fitted as the
		/// parameterless overload does. DevExpress measures only a limited number of rows when it
		/// is true.
		/// </summary>
		public void BestFitColumns(bool useRowsLimit) => BestFitColumns();

		/// <summary>
		/// An empty body in this stub, so LeftCoord stays where it is. DevExpress scrolls the view
		/// horizontally to bring the column into sight.
		/// </summary>
		public virtual void MakeColumnVisible(GridColumn column)
		{
		}

		protected virtual void RaiseLeftCoordChanged()
		{
			LeftCoordChanged?.Invoke(this, EventArgs.Empty);
		}

		protected virtual void RaiseDragObjectOver(DragObjectOverEventArgs e)
		{
			DragObjectOver?.Invoke(this, e);
		}

		/// <summary>
		/// Does nothing in this stub, so no column chooser opens, and ColumnsCustomization, which
		/// calls this, does nothing either. DevExpress shows its Customization Form.
		/// </summary>
		public void ShowCustomization()
		{
		}

		/// <summary>Where the column chooser opens; empty lets the view place it.</summary>
		public Rectangle CustomizationFormBounds { get; set; }

		/// <summary>The column that takes up the free width when columns do not fill the view.</summary>
		[DefaultValue(null)]
		public GridColumn AutoFillColumn { get; set; }

		[DefaultValue(-1)]
		public int DetailVerticalIndent { get; set; } = -1;

		/// <summary>Horizontal scroll position in pixels; the stand-in lays columns from the left edge.</summary>
		public int LeftCoord
		{
			get => _leftCoord;
			set
			{
				value = Math.Max(0, value);
				if (_leftCoord == value) return;
				_leftCoord = value;
				RaiseLeftCoordChanged();
				Invalidate();
			}
		}

		private int _leftCoord;

		/// <summary>
		/// In this stub this gives the row's selection for any visible column. DevExpress tracks
		/// single cells when OptionsSelection.MultiSelectMode is CellSelect.
		/// </summary>
		public bool IsCellSelected(int rowHandle, GridColumn column) => IsRowSelected(rowHandle) && column != null && column.Visible;

		public void InvalidateRow(int rowHandle)
		{
			var row = _viewInfo?.GetGridRowInfo(rowHandle);
			if (row != null) InvalidateRect(row.Bounds);
		}

		public void InvalidateRowCell(int rowHandle, GridColumn column)
		{
			var cell = _viewInfo?.GetGridCellInfo(rowHandle, column);
			if (cell != null) InvalidateRect(cell.Bounds);
		}

		public void InvalidateRows() => Invalidate();

		/// <summary>
		/// Repaints the whole view in this stub. DevExpress invalidates only that column's header.
		/// </summary>
		public void InvalidateColumnHeader(GridColumn column) => Invalidate();

		/// <summary>Opens the editor for the focused cell as a mouse click on it would.</summary>
		public void ShowEditorByMouse() => ShowEditor();

		/// <summary>
		/// An empty body here. DevExpress closes the Customization Form if it is open.
		/// </summary>
		public void HideCustomization()
		{
		}

		public void ColumnsCustomization() => ShowCustomization();

		// ---- master/detail (no detail levels in the stand-in) ----
		public void ExpandMasterRow(int rowHandle)
		{
			// This stub only records the row's data source index: no detail view is created, and
			// the MasterRowExpanding and MasterRowExpanded events are not raised. DevExpress
			// creates and shows the detail and raises both events.
			if (IsDataRow(rowHandle)) _expandedMasterRows.Add(GetDataSourceRowIndex(rowHandle));
		}

		public void CollapseMasterRow(int rowHandle)
		{
			if (IsDataRow(rowHandle)) _expandedMasterRows.Remove(GetDataSourceRowIndex(rowHandle));
		}

		public bool GetMasterRowExpanded(int rowHandle) => IsDataRow(rowHandle) && _expandedMasterRows.Contains(GetDataSourceRowIndex(rowHandle));

		public void CollapseAllDetails()
		{
			_expandedMasterRows.Clear();
		}

		/// <summary>
		/// Does nothing in this stub, so GetMasterRowExpanded stays false for any row not expanded
		/// one at a time with ExpandMasterRow. DevExpress expands every master row.
		/// </summary>
		public void ExpandAllDetails()
		{
		}

		// ---- cells ----
		public GridCell[] GetSelectedCells()
		{
			// In this stub every visible column of each selected data row counts as a selected
			// cell. DevExpress returns only the cells actually selected in CellSelect mode.
			var columns = VisibleColumns.ToList();
			return GetSelectedRows().Where(IsDataRow).SelectMany(h => columns.Select(c => new GridCell(h, c))).ToArray();
		}

		public void SelectCell(int rowHandle, GridColumn column)
		{
			// Selects the whole row and focuses the column in this stub. DevExpress selects just
			// that one cell in CellSelect mode.
			SelectRow(rowHandle);
			FocusedColumn = column;
		}

		public void CopyToClipboard()
		{
			// Copies the display text of visible columns with no header line, and OptionsClipboard
			// is ignored in this stub. DevExpress applies OptionsClipboard settings such as
			// CopyColumnHeaders.
			var columns = VisibleColumns.ToList();
			var lines = GetSelectedRows().Where(IsDataRow)
			                             .Select(h => string.Join("\t", columns.Select(c => GetRowCellDisplayText(h, c))));
			var text = string.Join(Environment.NewLine, lines);
			if (text.Length > 0) Clipboard.SetText(text);
		}

		// ---- painting ----
		private static AppearanceObject Combine(params AppearanceObject[] layers)
		{
			var result = new AppearanceObject();
			foreach (var layer in layers)
			{
				if (layer == null) continue;
				if (layer.Options.UseBackColor || !layer.BackColor.IsEmpty) result.BackColor = layer.BackColor;
				if (layer.Options.UseForeColor || !layer.ForeColor.IsEmpty) result.ForeColor = layer.ForeColor;
				if (layer.Options.UseFont) result.Font = layer.Font;
				if (layer.Options.UseBorderColor) result.BorderColor = layer.BorderColor;
				if (layer.Options.UseTextOptions)
				{
					result.TextOptions.Assign(layer.TextOptions);
					result.Options.UseTextOptions = true;
				}
			}

			return result;
		}

		internal protected override void Draw(Graphics graphics, Rectangle bounds)
		{
			EnsureData();
			if (_viewInfo == null)
			{
				var registrator = GridControl?.AvailableViews[ViewName];
				_viewInfo = registrator?.CreateViewInfo(this) as GridViewInfo ?? new GridViewInfo(this);
			}

			_viewInfo.Calculate(graphics, bounds);
			var info = _viewInfo;
			var cache = new GraphicsCache(graphics);
			var defaultFont = Appearance.Row.Font ?? Control.DefaultFont;
			var window = GridControl?.BackColor ?? SystemColors.Window;
			using (var back = new SolidBrush(Appearance.Empty.BackColor.IsEmpty ? window : Appearance.Empty.BackColor))
				graphics.FillRectangle(back, bounds);

			DrawGroupPanel(graphics, info, defaultFont);
			DrawHeaders(cache, info);
			foreach (var row in info.RowsInfo)
			{
				row.Cache = cache;
				if (row is GridGroupRowInfo group) DrawGroupRow(cache, group);
				else DrawDataRow(cache, (GridDataRowInfo)row);
				if (info.IndicatorWidth > 0) DrawIndicator(cache, row);
			}

			var emptyTop = info.RowsInfo.Count > 0 ? info.RowsInfo[info.RowsInfo.Count - 1].Bounds.Bottom : info.ViewRects.Rows.Top;
			var empty = new Rectangle(info.ViewRects.Rows.X, emptyTop, info.ViewRects.Rows.Width, Math.Max(0, info.ViewRects.Rows.Bottom - emptyTop));
			CustomDrawEmptyForeground?.Invoke(this, new CustomDrawEventArgs(cache, empty, Appearance.Empty));
			if (info.ViewRects.FilterPanel.Height > 0)
			{
				graphics.FillRectangle(SystemBrushes.Control, info.ViewRects.FilterPanel);
				TextRenderer.DrawText(graphics, ActiveFilterString, defaultFont, info.ViewRects.FilterPanel, SystemColors.ControlText,
				                      TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			}

			GridControl?.UpdateScrollBar(RowCount, info.VisibleRowCapacity, TopRowIndex);
			GridControl?.UpdateHorzScrollBar(info.ContentWidth, info.ViewRects.Rows.Width, LeftCoord);
			PositionEditor();
		}

		private void DrawGroupPanel(Graphics graphics, GridViewInfo info, Font font)
		{
			var panel = info.ViewRects.GroupPanel;
			if (panel.Height <= 0) return;
			var back = Appearance.GroupPanel.BackColor.IsEmpty ? SystemColors.ControlDark : Appearance.GroupPanel.BackColor;
			using (var brush = new SolidBrush(back)) graphics.FillRectangle(brush, panel);
			var grouped = GroupedColumns.ToList();
			if (grouped.Count == 0)
			{
				TextRenderer.DrawText(graphics, GroupPanelText, font, Rectangle.Inflate(panel, -8, 0), SystemColors.ControlLightLight,
				                      TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
				return;
			}

			var x = panel.X + 8;
			foreach (var column in grouped)
			{
				var size = TextRenderer.MeasureText(column.GetCaption(), font);
				var r = new Rectangle(x, panel.Y + 4, size.Width + 12, panel.Height - 8);
				graphics.FillRectangle(SystemBrushes.Control, r);
				graphics.DrawRectangle(SystemPens.ControlDark, r);
				TextRenderer.DrawText(graphics, column.GetCaption(), font, r, SystemColors.ControlText, TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
				x = r.Right + 8;
			}
		}

		[DefaultValue("")]
		public string GroupPanelText { get; set; } = "Drag a column header here to group by that column";

		private void DrawHeaders(GraphicsCache cache, GridViewInfo info)
		{
			var graphics = cache.Graphics;
			if (info.ColumnRowHeight <= 0) return;
			var panel = info.ViewRects.ColumnPanel;
			graphics.FillRectangle(SystemBrushes.Control, panel);
			var clip = graphics.Clip;
			graphics.SetClip(new Rectangle(info.ViewRects.Rows.X, panel.Y, info.ViewRects.Rows.Width, panel.Height));
			foreach (var column in info.ColumnsInfo)
			{
				var appearance = Combine(Appearance.HeaderPanel, column.Column.AppearanceHeader);
				var bounds = column.Bounds;
				var col = column;
				Action defaultDraw = () => DrawHeaderDefault(graphics, col, appearance);
				var args = new ColumnHeaderCustomDrawEventArgs(cache, column.Column, bounds, appearance, defaultDraw) { Info = column };
				CustomDrawColumnHeader?.Invoke(this, args);
				if (!args.Handled) defaultDraw();
			}

			graphics.Clip = clip;
		}

		private void DrawHeaderDefault(Graphics graphics, GridColumnInfoArgs column, AppearanceObject appearance)
		{
			var bounds = column.Bounds;
			var back = appearance.BackColor.IsEmpty ? SystemColors.Control : appearance.BackColor;
			using (var brush = new SolidBrush(back)) graphics.FillRectangle(brush, bounds);
			graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
			var textBounds = Rectangle.Inflate(bounds, -4, 0);
			var image = column.Column.ImageOptions.Image;
			if (image != null)
			{
				graphics.DrawImage(image, new Rectangle(textBounds.X, bounds.Y + (bounds.Height - 16) / 2, 16, 16));
				textBounds.X += 18;
				textBounds.Width -= 18;
			}

			if (column.Column.SortOrder != ColumnSortOrder.None) textBounds.Width -= 12;
			if (column.Column.OptionsColumn.ShowCaption)
				TextRenderer.DrawText(graphics, column.Caption, appearance.Font ?? Control.DefaultFont, textBounds,
				                      appearance.ForeColor.IsEmpty ? SystemColors.ControlText : appearance.ForeColor,
				                      TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			if (column.Column.SortOrder == ColumnSortOrder.None) return;
			var cx = bounds.Right - 10;
			var cy = bounds.Y + bounds.Height / 2;
			var points = column.Column.SortOrder == ColumnSortOrder.Ascending
				? new[] { new Point(cx - 4, cy + 2), new Point(cx + 4, cy + 2), new Point(cx, cy - 3) }
				: new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 3) };
			graphics.FillPolygon(SystemBrushes.ControlDarkDark, points);
		}

		private AppearanceObject GetRowAppearance(int rowHandle, int visibleIndex, out GridRowCellState state)
		{
			state = GridRowCellState.Default;
			var focusedGrid = GridControl != null && GridControl.ContainsFocus;
			if (focusedGrid) state |= GridRowCellState.GridFocused;
			var layers = new List<AppearanceObject> { Appearance.Row };
			if (rowHandle < 0) layers.Add(Appearance.GroupRow);
			if (OptionsView.EnableAppearanceEvenRow && visibleIndex % 2 == 0) layers.Add(Appearance.EvenRow);
			if (OptionsView.EnableAppearanceOddRow && visibleIndex % 2 == 1) layers.Add(Appearance.OddRow);
			var selected = IsRowSelected(rowHandle);
			var focused = rowHandle == FocusedRowHandle;
			if (selected) state |= GridRowCellState.Selected;
			if (focused) state |= GridRowCellState.Focused;
			state |= visibleIndex % 2 == 0 ? GridRowCellState.Even : GridRowCellState.Odd;
			var result = Combine(layers.ToArray());
			if (selected && (OptionsMultiSelect || OptionsSelection.EnableAppearanceFocusedRow || !focused))
			{
				AppearanceObject highlight;
				if (!focusedGrid && OptionsSelection.EnableAppearanceHideSelection) highlight = Appearance.HideSelectionRow;
				else if (focused && OptionsSelection.EnableAppearanceFocusedRow) highlight = Appearance.FocusedRow;
				else highlight = Appearance.SelectedRow;
				result.BackColor = highlight.BackColor.IsEmpty
					? (focusedGrid || !OptionsSelection.EnableAppearanceHideSelection ? SystemColors.Highlight : SystemColors.InactiveCaption)
					: highlight.BackColor;
				result.ForeColor = highlight.ForeColor.IsEmpty
					? (focusedGrid || !OptionsSelection.EnableAppearanceHideSelection ? SystemColors.HighlightText : SystemColors.InactiveCaptionText)
					: highlight.ForeColor;
				if (highlight.Options.UseFont) result.Font = highlight.Font;
			}

			if (RowStyle != null)
			{
				var args = new RowStyleEventArgs(rowHandle, result, state);
				RowStyle(this, args);
			}

			return result;
		}

		private void DrawGroupRow(GraphicsCache cache, GridGroupRowInfo row)
		{
			var graphics = cache.Graphics;
			var appearance = GetRowAppearance(row.RowHandle, row.VisibleIndex, out _);
			row.Appearance = appearance;
			Action defaultDraw = () => DrawGroupRowDefault(graphics, row, appearance);
			var args = new RowObjectCustomDrawEventArgs(cache, row.RowHandle, row.Bounds, appearance, row, defaultDraw);
			CustomDrawGroupRow?.Invoke(this, args);
			if (!args.Handled) defaultDraw();
		}

		private void DrawGroupRowDefault(Graphics graphics, GridGroupRowInfo row, AppearanceObject appearance)
		{
			var back = appearance.BackColor.IsEmpty ? SystemColors.Control : appearance.BackColor;
			using (var brush = new SolidBrush(back)) graphics.FillRectangle(brush, row.DataBounds);
			if (OptionsView.ShowGroupExpandCollapseButtons)
			{
				var b = row.ButtonBounds;
				graphics.FillRectangle(SystemBrushes.Window, b);
				graphics.DrawRectangle(SystemPens.ControlDark, b.X, b.Y, b.Width - 1, b.Height - 1);
				graphics.DrawLine(SystemPens.ControlText, b.X + 3, b.Y + b.Height / 2, b.Right - 4, b.Y + b.Height / 2);
				if (!row.GroupExpanded)
					graphics.DrawLine(SystemPens.ControlText, b.X + b.Width / 2, b.Y + 3, b.X + b.Width / 2, b.Bottom - 4);
			}

			TextRenderer.DrawText(graphics, row.GroupText, appearance.Font ?? Control.DefaultFont, row.TextBounds,
			                      appearance.ForeColor.IsEmpty ? SystemColors.ControlText : appearance.ForeColor,
			                      TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			if (OptionsView.ShowHorizontalLines != DefaultBoolean.False)
				graphics.DrawLine(SystemPens.ControlLight, row.Bounds.Left, row.Bounds.Bottom - 1, row.Bounds.Right, row.Bounds.Bottom - 1);
		}

		private void DrawDataRow(GraphicsCache cache, GridDataRowInfo row)
		{
			var graphics = cache.Graphics;
			var rowAppearance = GetRowAppearance(row.RowHandle, row.VisibleIndex, out var state);
			row.Appearance = rowAppearance;
			var back = rowAppearance.BackColor.IsEmpty ? SystemColors.Window : rowAppearance.BackColor;
			using (var brush = new SolidBrush(back)) graphics.FillRectangle(brush, row.DataBounds);
			var focused = row.RowHandle == FocusedRowHandle;
			foreach (var cell in row.Cells)
			{
				var cellState = state;
				var appearance = Combine(rowAppearance, (state & GridRowCellState.Selected) != 0 ? null : cell.Column.AppearanceCell);
				if ((state & GridRowCellState.Selected) == 0) ApplyFormatRules(row.RowHandle, cell.Column, appearance);
				if (focused && ReferenceEquals(cell.Column, FocusedColumn) && OptionsSelection.EnableAppearanceFocusedCell &&
				    FocusRectStyle == DrawFocusRectStyle.CellFocus)
				{
					cellState |= GridRowCellState.FocusedCell;
					if (!Appearance.FocusedCell.BackColor.IsEmpty) appearance.BackColor = Appearance.FocusedCell.BackColor;
					if (!Appearance.FocusedCell.ForeColor.IsEmpty) appearance.ForeColor = Appearance.FocusedCell.ForeColor;
				}

				if (RowCellStyle != null)
				{
					var styleArgs = new RowCellStyleEventArgs(row.RowHandle, cell.Column, cellState, appearance) { CellValue = cell.CellValue };
					RowCellStyle(this, styleArgs);
				}

				cell.Appearance = appearance;
				var current = cell;
				RowCellCustomDrawEventArgs args = null;
				Action defaultDraw = () => DrawCellDefault(graphics, current, appearance, args?.DisplayText ?? current.DisplayText, args?.CellValue ?? current.CellValue);
				args = new RowCellCustomDrawEventArgs(cache, cell.Bounds, appearance, row.RowHandle, cell.Column, cell.CellValue,
				                                      cell.DisplayText, defaultDraw) { Cell = cell };
				CustomDrawCell?.Invoke(this, args);
				if (!args.Handled) defaultDraw();
				if (OptionsView.ShowVerticalLines != DefaultBoolean.False)
					graphics.DrawLine(SystemPens.ControlLight, cell.Bounds.Right - 1, cell.Bounds.Top, cell.Bounds.Right - 1, cell.Bounds.Bottom);
			}

			if (OptionsView.ShowHorizontalLines != DefaultBoolean.False)
				graphics.DrawLine(SystemPens.ControlLight, row.DataBounds.Left, row.Bounds.Bottom - 1, row.Bounds.Right, row.Bounds.Bottom - 1);
			if (focused && FocusRectStyle != DrawFocusRectStyle.None && GridControl != null && GridControl.ContainsFocus)
			{
				var r = FocusRectStyle == DrawFocusRectStyle.CellFocus
					? row.Cells.FirstOrDefault(c => ReferenceEquals(c.Column, FocusedColumn))?.Bounds ?? row.DataBounds
					: row.DataBounds;
				ControlPaint.DrawFocusRectangle(graphics, new Rectangle(r.X, r.Y, r.Width - 1, r.Height - 1));
			}
		}

		private void DrawCellDefault(Graphics graphics, GridCellInfo cell, AppearanceObject appearance, string text, object value)
		{
			var bounds = cell.Bounds;
			if (!appearance.BackColor.IsEmpty)
				using (var brush = new SolidBrush(appearance.BackColor))
					graphics.FillRectangle(brush, bounds);
			if (value is bool)
			{
				var size = 13;
				var box = new Rectangle(bounds.X + (bounds.Width - size) / 2, bounds.Y + (bounds.Height - size) / 2, size, size);
				ControlPaint.DrawCheckBox(graphics, box, (bool)value ? ButtonState.Checked | ButtonState.Flat : ButtonState.Flat);
				return;
			}

			if (value is Image image)
			{
				var side = Math.Min(Math.Min(image.Width, bounds.Width), bounds.Height);
				graphics.DrawImage(image, new Rectangle(bounds.X + 2, bounds.Y + (bounds.Height - side) / 2, side, side));
				return;
			}

			var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
			var alignment = cell.Column.AppearanceCell.TextOptions.HAlignment;
			if (alignment == HorzAlignment.Far || alignment == HorzAlignment.Default && IsNumeric(value)) flags |= TextFormatFlags.Right;
			else if (alignment == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
			TextRenderer.DrawText(graphics, text ?? string.Empty, appearance.Font ?? Control.DefaultFont, Rectangle.Inflate(bounds, -3, 0),
			                      appearance.ForeColor.IsEmpty ? SystemColors.WindowText : appearance.ForeColor, flags);
		}

		private static bool IsNumeric(object value) =>
			value is int || value is long || value is short || value is decimal || value is double || value is float || value is uint || value is ulong;

		private void DrawIndicator(GraphicsCache cache, GridRowInfo row)
		{
			var graphics = cache.Graphics;
			var bounds = row.IndicatorRect;
			Action defaultDraw = () =>
			{
				graphics.FillRectangle(SystemBrushes.Control, bounds);
				graphics.DrawRectangle(SystemPens.ControlDark, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
				if (row.RowHandle == FocusedRowHandle)
				{
					var cy = bounds.Y + bounds.Height / 2;
					graphics.FillPolygon(SystemBrushes.ControlText,
					                     new[] { new Point(bounds.X + 6, cy - 4), new Point(bounds.X + 6, cy + 4), new Point(bounds.X + 11, cy) });
				}
			};
			var args = new RowIndicatorCustomDrawEventArgs(cache, row.RowHandle, bounds, Appearance.HeaderPanel, defaultDraw);
			CustomDrawRowIndicator?.Invoke(this, args);
			if (!args.Handled) defaultDraw();
		}

		// ---- input ----
		internal protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (GridControl == null || e is DXMouseEventArgs dx && dx.Handled) return;
			var hit = CalcHitInfo(e.Location);
			if (!ReferenceEquals(_editorColumn, hit.Column) || _editorRowHandle != hit.RowHandle) CloseEditor();
			if (e.Button == MouseButtons.Left && hit.HitTest == GridHitTest.ColumnEdge && hit.Column != null &&
			    OptionsCustomization.AllowColumnResizing && hit.Column.OptionsColumn.AllowSize)
			{
				_resizingColumn = hit.Column;
				_resizeStartX = e.X;
				_resizeStartWidth = hit.Column.Width;
				return;
			}

			if (e.Button == MouseButtons.Left && hit.HitTest == GridHitTest.Column && hit.Column != null)
			{
				_pressedColumn = hit.Column;
				_pressPoint = e.Location;
				_dragInfo = null;
				return;
			}

			if (hit.InRow && IsValidRowHandle(hit.RowHandle))
			{
				if (hit.InGroupRowButton)
				{
					SetRowExpanded(hit.RowHandle, !GetRowExpanded(hit.RowHandle));
					return;
				}

				var wasFocused = FocusedRowHandle == hit.RowHandle && ReferenceEquals(FocusedColumn, hit.Column);
				if (e.Button == MouseButtons.Left || !IsRowSelected(hit.RowHandle)) ChangeSelectionOnClick(hit.RowHandle);
				if (hit.Column != null && hit.Column.OptionsColumn.AllowFocus) FocusedColumn = hit.Column;
				if (e.Button == MouseButtons.Left && hit.InRowCell && hit.RowHandle >= 0)
				{
					var value = GetRowCellValue(hit.RowHandle, hit.Column);
					if (value is bool flag && CanEditColumn(hit.Column)) SetRowCellValue(hit.RowHandle, hit.Column, !flag);
					else if (wasFocused || OptionsBehavior.EditorShowMode == EditorShowMode.MouseDown) ShowEditor();
				}
			}
		}

		private void ChangeSelectionOnClick(int rowHandle)
		{
			var modifiers = Control.ModifierKeys;
			if (OptionsMultiSelect && (modifiers & Keys.Control) != 0)
			{
				FocusedRowHandle = rowHandle;
				if (IsRowSelected(rowHandle)) UnselectRow(rowHandle);
				else SelectRow(rowHandle);
				_anchorRowHandle = rowHandle;
				return;
			}

			if (OptionsMultiSelect && (modifiers & Keys.Shift) != 0 && IsValidRowHandle(_anchorRowHandle))
			{
				FocusedRowHandle = rowHandle;
				ClearSelectionSilently();
				SelectRange(_anchorRowHandle, rowHandle);
				return;
			}

			_anchorRowHandle = rowHandle;
			FocusedRowHandle = rowHandle;
			if (OptionsMultiSelect) SelectOnly(rowHandle);
		}

		private void ClearSelectionSilently()
		{
			foreach (var handle in GetSelectedRows()) UnselectRowSilently(handle);
		}

		private void UnselectRowSilently(int handle)
		{
			var handler = SelectionChangedSuppressed;
			SelectionChangedSuppressed = true;
			try
			{
				UnselectRow(handle);
			}
			finally
			{
				SelectionChangedSuppressed = handler;
			}
		}

		private bool SelectionChangedSuppressed { get; set; }

		protected override void RaiseSelectionChanged(SelectionChangedEventArgs e)
		{
			if (!SelectionChangedSuppressed) base.RaiseSelectionChanged(e);
		}

		private GridColumn _resizingColumn;
		private int _resizeStartX;
		private int _resizeStartWidth;
		private GridColumn _pressedColumn;
		private Point _pressPoint;
		private DragObjectOverEventArgs _dragInfo;

		/// <summary>Where a dragged header would go: its new visible index, the group panel (-2), or off the headers (-1).</summary>
		private DragObjectOverEventArgs CalcHeaderDrop(GridColumn column, Point point)
		{
			var info = ViewInfo;
			int index;
			if (info.ViewRects.GroupPanel.Contains(point)) index = -2;
			else if (point.Y >= info.ViewRects.ColumnPanel.Top - 20 && point.Y < info.ViewRects.ColumnPanel.Bottom + 20)
			{
				index = 0;
				foreach (var header in info.ColumnsInfo)
					if (!ReferenceEquals(header.Column, column) && point.X > header.Bounds.X + header.Bounds.Width / 2)
						index++;
			}
			else index = -1;

			var valid = index == -2 ? OptionsCustomization.AllowGroup && column.OptionsColumn.AllowGroup != DefaultBoolean.False
				: index == -1 ? OptionsCustomization.AllowQuickHideColumns && column.OptionsColumn.AllowShowHide
				: OptionsCustomization.AllowColumnMoving && column.OptionsColumn.AllowMove;
			var args = new DragObjectOverEventArgs(column, new PositionInfo { Index = index, Valid = valid });
			RaiseDragObjectOver(args);
			return args;
		}

		private void DropHeader(GridColumn column, DragObjectOverEventArgs drop)
		{
			if (!drop.DropInfo.Valid) return;
			switch (drop.DropInfo.Index)
			{
				case -2:
					if (column.GroupIndex < 0) column.GroupIndex = GroupCount;
					break;
				case -1:
					column.Visible = false;
					break;
				default:
					column.VisibleIndex = drop.DropInfo.Index;
					break;
			}
		}

		internal protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (GridControl == null) return;
			if (_resizingColumn != null)
			{
				_resizingColumn.Width = Math.Max(_resizingColumn.MinWidth, _resizeStartWidth + e.X - _resizeStartX);
				return;
			}

			if (_pressedColumn != null && e.Button == MouseButtons.Left)
			{
				var drag = SystemInformation.DragSize;
				if (_dragInfo != null || Math.Abs(e.X - _pressPoint.X) > drag.Width || Math.Abs(e.Y - _pressPoint.Y) > drag.Height)
				{
					_dragInfo = CalcHeaderDrop(_pressedColumn, e.Location);
					GridControl.Cursor = _dragInfo.DropInfo.Valid ? Cursors.Hand : Cursors.No;
				}

				return;
			}

			if (e.Button != MouseButtons.None) return;
			var hit = CalcHitInfo(e.Location);
			var cursor = hit.HitTest == GridHitTest.ColumnEdge && OptionsCustomization.AllowColumnResizing ? Cursors.VSplit : Cursors.Default;
			if (GridControl.Cursor != cursor) GridControl.Cursor = cursor;
		}

		internal protected override void OnMouseUp(MouseEventArgs e)
		{
			if (_resizingColumn != null)
			{
				_resizingColumn = null;
				GridControl?.Invalidate();
				return;
			}

			var pressed = _pressedColumn;
			var dragged = _dragInfo;
			_pressedColumn = null;
			_dragInfo = null;
			if (dragged != null && pressed != null)
			{
				if (GridControl != null) GridControl.Cursor = Cursors.Default;
				DropHeader(pressed, dragged);
				return;
			}

			base.OnMouseUp(e);
			if (GridControl == null || e is DXMouseEventArgs dx && dx.Handled) return;
			var hit = CalcHitInfo(e.Location);
			if (hit.InColumn && hit.Column != null)
			{
				if (e.Button == MouseButtons.Left && hit.HitTest == GridHitTest.Column) ToggleSort(hit.Column);
				else if (e.Button == MouseButtons.Right && OptionsMenu.EnableColumnMenu) ShowMenu(GridMenuType.Column, hit, e.Location);
				return;
			}

			if (hit.InRow && IsValidRowHandle(hit.RowHandle))
			{
				if (hit.InRowCell && RowCellClick != null)
					RowCellClick(this, new RowCellClickEventArgs(e, hit.RowHandle, hit.Column, GetRowCellValue(hit.RowHandle, hit.Column), hit));
				RowClick?.Invoke(this, new RowClickEventArgs(e, hit.RowHandle, hit));
				if (e.Button == MouseButtons.Right) ShowMenu(hit.InGroupRow ? GridMenuType.Group : GridMenuType.Row, hit, e.Location);
				return;
			}

			if (e.Button == MouseButtons.Right) ShowMenu(GridMenuType.User, hit, e.Location);
		}

		private void ToggleSort(GridColumn column)
		{
			if (!OptionsCustomization.AllowSort || column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
			// Each plain click flips the column between ascending and descending in this stub. In
			// DevExpress, a Ctrl+click clears sorting by that column, which nothing here does.
			var order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			BeginSort();
			try
			{
				if ((Control.ModifierKeys & Keys.Shift) == 0)
				{
					var keep = SortInfo.Where(s => s.Column.GroupIndex >= 0).ToArray();
					SortInfo.ClearAndAddRange(keep);
				}

				column.SortOrder = order;
			}
			finally
			{
				EndSort();
			}

			EndSorting?.Invoke(this, EventArgs.Empty);
		}

		private void ShowMenu(GridMenuType type, GridHitInfo hit, Point location)
		{
			var menu = type == GridMenuType.Column ? new GridViewColumnMenu(this, hit.Column) : null;
			var args = new PopupMenuShowingEventArgs(type, menu, hit, location);
			PopupMenuShowing?.Invoke(this, args);
			if (args.Allow && args.Menu != null && GridControl != null) args.Menu.Show(GridControl, location, GridControl.MenuManager);
		}

		internal protected override void OnDoubleClick(EventArgs e)
		{
			if (GridControl != null)
			{
				var hit = CalcHitInfo(GridControl.PointToClient(Control.MousePosition));
				if (hit.InColumn && hit.HitTest == GridHitTest.ColumnEdge && hit.Column != null && OptionsCustomization.AllowColumnResizing)
					hit.Column.BestFit();
				if (hit.InGroupRow && !hit.InGroupRowButton) SetRowExpanded(hit.RowHandle, !GetRowExpanded(hit.RowHandle));
			}

			base.OnDoubleClick(e);
		}

		internal protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Handled) return;
			var page = Math.Max(1, VisibleRowCapacity == int.MaxValue ? 10 : VisibleRowCapacity - 1);
			switch (e.KeyCode)
			{
				case Keys.Up:
					MoveAndSelect(-1, e.Shift);
					e.Handled = true;
					break;
				case Keys.Down:
					MoveAndSelect(1, e.Shift);
					e.Handled = true;
					break;
				case Keys.PageUp:
					MoveAndSelect(-page, e.Shift);
					e.Handled = true;
					break;
				case Keys.PageDown:
					MoveAndSelect(page, e.Shift);
					e.Handled = true;
					break;
				case Keys.Home:
					if (e.Control)
					{
						MoveAndSelect(-RowCount, e.Shift);
						e.Handled = true;
					}

					break;
				case Keys.End:
					if (e.Control)
					{
						MoveAndSelect(RowCount, e.Shift);
						e.Handled = true;
					}

					break;
				case Keys.Left:
				case Keys.Right:
					// In this stub, Left and Right act only on a focused group row. On a data row,
					// DevExpress moves focus to the neighbouring column, while here the keys are
					// left unhandled.
					if (IsGroupRow(FocusedRowHandle))
					{
						SetRowExpanded(FocusedRowHandle, e.KeyCode == Keys.Right);
						e.Handled = true;
					}

					break;
				case Keys.A:
					if (e.Control && OptionsMultiSelect)
					{
						SelectAll();
						e.Handled = true;
					}

					break;
				case Keys.C:
					if (e.Control)
					{
						CopyToClipboard();
						e.Handled = true;
					}

					break;
				case Keys.F2:
					ShowEditor();
					e.Handled = true;
					break;
			}
		}

		private void MoveAndSelect(int delta, bool extend)
		{
			var before = FocusedRowHandle;
			MoveBy(delta);
			if (!OptionsMultiSelect || FocusedRowHandle == before) return;
			if (extend)
			{
				if (!IsValidRowHandle(_anchorRowHandle)) _anchorRowHandle = before;
				ClearSelectionSilently();
				SelectRange(_anchorRowHandle, FocusedRowHandle);
			}
			else
			{
				_anchorRowHandle = FocusedRowHandle;
				SelectOnly(FocusedRowHandle);
			}
		}

		// ---- in-place editing (a text box over the focused cell) ----
		private bool CanEditColumn(GridColumn column) =>
			column != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && column.OptionsColumn.AllowEdit &&
			!column.OptionsColumn.ReadOnly;

		public RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
		{
			var item = column?.ColumnEdit;
			if (CustomRowCellEdit == null) return item;
			var args = new CustomRowCellEditEventArgs(rowHandle, column, item);
			CustomRowCellEdit(this, args);
			return args.RepositoryItem;
		}

		public override bool IsEditing => _editor != null;

		/// <summary>The editor open in the focused cell when the column has a repository item; null otherwise.</summary>
		public BaseEdit ActiveEditor => _editor as BaseEdit;

		public override object EditingValue
		{
			get => _editor is BaseEdit edit ? edit.EditValue : _editor?.Text;
			set
			{
				if (_editor is BaseEdit edit) edit.EditValue = value;
				else if (_editor != null) _editor.Text = Convert.ToString(value);
			}
		}

		public override void ShowEditor()
		{
			var column = FocusedColumn;
			var rowHandle = FocusedRowHandle;
			if (_editor != null || GridControl == null || !IsDataRow(rowHandle) || !CanEditColumn(column)) return;
			var showing = new CancelEventArgs();
			ShowingEditor?.Invoke(this, showing);
			if (showing.Cancel) return;
			var item = CustomRowCellEditForEditing != null ? RaiseCustomRowCellEditForEditing(rowHandle, column) : GetRowCellRepositoryItem(rowHandle, column);
			var value = GetRowCellValue(rowHandle, column);
			// With no repository item, a bool cell gets no editor here (OnMouseDown toggles it
			// instead), and any other value gets a plain TextBox. DevExpress picks a default
			// editor from the column's data type, such as a check editor for bool.
			if (item == null && value is bool) return;
			_editorRowHandle = rowHandle;
			_editorColumn = column;
			if (item != null)
			{
				var edit = item.CreateEditor();
				edit.EditValue = value;
				_editor = edit;
			}
			else
			{
				_editor = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.None, Text = Convert.ToString(value) };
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
			GridControl.Controls.Add(_editor);
			PositionEditor();
			_editor.Focus();
			(_editor as TextBox)?.SelectAll();
			ShownEditor?.Invoke(this, EventArgs.Empty);
		}

		private RepositoryItem RaiseCustomRowCellEditForEditing(int rowHandle, GridColumn column)
		{
			var args = new CustomRowCellEditEventArgs(rowHandle, column, GetRowCellRepositoryItem(rowHandle, column));
			CustomRowCellEditForEditing(this, args);
			return args.RepositoryItem;
		}

		private void PositionEditor()
		{
			if (_editor == null || _viewInfo == null) return;
			var cell = _viewInfo.GetGridCellInfo(_editorRowHandle, _editorColumn);
			if (cell == null)
			{
				_editor.Visible = false;
				return;
			}

			_editor.Visible = true;
			_editor.Bounds = Rectangle.Inflate(cell.Bounds, -1, -1);
		}

		public override bool PostEditor()
		{
			if (_editor == null) return true;
			var args = new XtraEditors.Controls.BaseContainerValidateEditorEventArgs(EditingValue);
			ValidatingEditor?.Invoke(this, args);
			if (!args.Valid) return false;
			if (!Equals(args.Value, GetRowCellValue(_editorRowHandle, _editorColumn)))
				SetRowCellValue(_editorRowHandle, _editorColumn, args.Value);
			return true;
		}

		public override void CloseEditor()
		{
			if (_editor == null) return;
			if (PostEditor()) HideEditor();
		}

		public override void HideEditor()
		{
			if (_editor == null) return;
			var editor = _editor;
			_editor = null;
			editor.Parent?.Controls.Remove(editor);
			editor.Dispose();
			GridControl?.Focus();
			HiddenEditor?.Invoke(this, EventArgs.Empty);
			Invalidate();
		}

		protected override void RaiseFocusedRowChanged(FocusedRowChangedEventArgs e)
		{
			CloseEditor();
			base.RaiseFocusedRowChanged(e);
		}

		// ---- events ----
		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
		public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
		public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
		public event CustomDrawEventHandler CustomDrawEmptyForeground;
		public event RowStyleEventHandler RowStyle;
		public event RowCellStyleEventHandler RowCellStyle;
		public event RowClickEventHandler RowClick;
		public event RowCellClickEventHandler RowCellClick;
		public event PopupMenuShowingEventHandler PopupMenuShowing;
		public event CustomRowCellEditEventHandler CustomRowCellEdit;
		public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
		public event CancelEventHandler ShowingEditor;
		public event EventHandler ShownEditor;
		public event EventHandler HiddenEditor;
		public event XtraEditors.Controls.BaseContainerValidateEditorEventHandler ValidatingEditor;
		public event RowHeightEventHandler CalcRowHeight;
		public event CustomColumnSortEventHandler CustomColumnGroup;
		public event CustomGroupDisplayTextEventHandler CustomGroupDisplayText;
		public event DragObjectOverEventHandler DragObjectOver;
		public event EventHandler LeftCoordChanged;
		public event EventHandler EndSorting;
	}

	public class GridCell
	{
		public GridCell(int rowHandle, GridColumn column)
		{
			RowHandle = rowHandle;
			Column = column;
		}

		public int RowHandle { get; }

		public GridColumn Column { get; }
	}
}
