/*
 * Extends the DevExpress GridControl with helpers for binding, selecting, reading selected items,
 * layout files and default column and view settings, and makes it a UI Automation provider that
 * exposes expand/collapse. Nearly every member goes through MainGridView, the main view cast to
 * STGridView. Bind assigns the data source and adds a group count summary; the Select overloads
 * locate rows by item or key and then either select or focus them; GetSelectedEntities reads rows
 * back, expanding selected group rows into their children. LoadLayout remembers the path that
 * SaveLayout later writes to. The constructor subscribes to the global look-and-feel style event,
 * which re-syncs group row colors with the skin, and Dispose removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.Core.Collections.Generic;

/* Control and Inner classes name should follow Microsoft.Windows.Automation classNames, 
 * otherwise the element type detection will not guess correct control types and 
 * ApplicationPatterns members will not work.
 */

namespace MELRERO.UI.UserControls {

    /// <summary>
    /// Grid control that also answers UI Automation requests itself, reporting an expand/collapse
    /// state kept in _expandCollapseState.
    /// </summary>
    [ToolboxItem(true)]
    public class STGrid : GridControl, IExpandCollapseProvider, IRawElementProviderSimple {
        public STGrid() {
            // Subscribes only at run time. The event is on the static default look and feel, so
            // the handler is removed again in Dispose; otherwise that static event would keep a
            // reference to this control.
            if (!ControlExtensions.IsActuallyDesignMode())
                UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged += ActiveLookAndFeelStyleChanged;
        }

        /// <summary>
        /// Reapplies the skin-based group row colors after the global style changes, so group rows
        /// follow the new skin.
        /// </summary>
        private void ActiveLookAndFeelStyleChanged(object sender, EventArgs e) {
            TryToMatchDevExpressStyle(MainGridView);
        }

        public bool HasSelection => MainGridView.SelectedRowsCount > 0;

        /// <summary>
        /// True once LoadLayout has received a non-empty path, which is the path SaveLayout writes
        /// to.
        /// </summary>
        internal bool LayoutAssigned => !String.IsNullOrEmpty(_layoutFilePath);

        /// <summary>
        /// The "as" cast gives null when the main view is not an STGridView; some members check for
        /// that, others use the view directly.
        /// </summary>
        public STGridView MainGridView => MainView as STGridView;

        /// <summary>
        /// Adds the column to the main view only if it is not already there, and always leaves it
        /// hidden; callers such as ToggleColumn set Visible afterwards.
        /// </summary>
        public void AllowColumn(GridColumn column) {
            Argument.NotNull(column, "column");
            STGridView gv = MainGridView;
            column.Visible = false;
            if (gv.Columns.IndexOf(column) == -1)
                gv.Columns.Add(column);
        }

        public void BestFitColumns() {
            MainGridView?.BestFitColumns();
        }

        /// <summary>
        /// A new or different list is assigned and gets the default count summary; binding the same
        /// instance again only refreshes the grid and keeps the current bindings.
        /// </summary>
        public void Bind(IBindingList dataSource) {
            if(DataSource == null || DataSource != dataSource) {
                DataSource = dataSource;
                AddGroupSummaryItemForCount();
            } else {
                RefreshDataSource();
            }
        }

        /// <summary>
        /// Hands the invoke context to the list before it is bound, then uses the IBindingList
        /// overload.
        /// </summary>
        public void Bind<TKey, TValue>(ConcurrentFastBindingList<TKey, TValue> dataSource, ISynchronizeInvoke invokeContext) {
            Argument.NotNull(dataSource, "dataSource");
            dataSource.BindInvokeContext(invokeContext);
            Bind(dataSource);
        }

        public void BindWithBestFit(IBindingList dataSource) {
            Bind(dataSource);
            BestFitColumns();
        }

        /// <summary>
        /// Adds header and scrollbar allowances to one row height per item, each with a floor. With
        /// 3 items, a 17 px scrollbar, a 22 px column panel and 18 px rows, the result is 26 + 26 +
        /// 20*3 = 112.
        /// </summary>
        public int CalculateHeightToAvoidScrolling(int itemCount) {
            return Math.Max(26, SystemInformation.HorizontalScrollBarHeight) +
                   Math.Max(26, MainGridView.ColumnPanelRowHeight) + Math.Max(20, MainGridView.RowHeight)*itemCount;
        }

        /// <summary>
        /// Records the previous state first so the automation event can report both old and new
        /// values. BeginUpdate/EndUpdate batch the collapses into a single redraw.
        /// </summary>
        public void CollapseAll() {
            ExpandCollapseState oldValue = _expandCollapseState;

            MainView.BeginUpdate();
            MainGridView.CollapseAllGroups();
            MainGridView.CollapseAllDetails();
            for(int i = 0; i < MainGridView.RowCount; i++) {
                MainGridView.CollapseMasterRow(i);
                MainGridView.CollapseGroupRow(i);
            }
            MainView.EndUpdate();
            _expandCollapseState = ExpandCollapseState.Collapsed;

            RaiseExpandChangedEvent(oldValue);
        }

        /// <summary>
        /// Shows the text only when the point falls on destinationColumn in a data row (group rows
        /// have negative handles). A null text from getErrorText means there is nothing to display.
        /// </summary>
        public void DisplayHyperLinkDetails<T>(IWin32Window parent, GridColumn destinationColumn, Point location,
            Func<T, string> getErrorText, string title) {
            Argument.NotNull(parent, "parent");
            Argument.NotNull(getErrorText, "getErrorText");
            GridHitInfo hitInfo = MainGridView.CalcHitInfo(location);
            if(hitInfo.Column != destinationColumn || hitInfo.RowHandle < 0)
                return;
            T item = GetItem<T>(hitInfo.RowHandle);
            string errorText = getErrorText(item);
            if(errorText == null)
                return;
            Errors.Display(parent, errorText, title);
        }

        public void ExpandAll() {
            ExpandCollapseState oldValue = _expandCollapseState;

            MainView.BeginUpdate();
            MainGridView.ExpandAllGroups();
            for(int i = 0; i < MainGridView.RowCount; i++) {
                MainGridView.ExpandMasterRow(i);
                MainGridView.ExpandGroupRow(i);
            }
            MainView.EndUpdate();
            _expandCollapseState = ExpandCollapseState.Expanded;

            RaiseExpandChangedEvent(oldValue);
        }

        /// <summary>
        /// Negative handles are rejected, so group rows cannot be read here. The cast throws if the
        /// row object is not a T.
        /// </summary>
        public T GetItem<T>(int rowHandle) {
            Argument.Nonnegative(rowHandle, "rowHandle");
            return (T) MainGridView.GetRow(rowHandle);
        }

        /// <summary>
        /// Public form always includes the children of selected group rows.
        /// </summary>
        public IReadOnlyCollection<TData> GetSelectedEntities<TKey, TData>()
            where TData : class, IKeyedType<TKey> {
            return GetSelectedEntities<TKey, TData>(true);
        }

        public void HideRowLines() {
            STGridView gridView = MainGridView;
            if(gridView != null)
                gridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
        }

        /// <summary>
        /// True only when the point is on a row or cell; headers, panels and empty space give
        /// false.
        /// </summary>
        public bool IsDoubleClickable(MouseEventArgs e) {
            Argument.NotNull(e, "e");
            GridHitInfo gridHitInfo = MainGridView.CalcHitInfo(e.Location);
            return gridHitInfo.InDataRow || gridHitInfo.InRow || gridHitInfo.InRowCell;
        }

        /// <summary>
        /// The path is stored even if loading fails, so a later SaveLayout still writes to it.
        /// After a successful load the find text and group summaries are cleared. Calling Bind with
        /// a new list after this adds the count summary back, because AddGroupSummaryItemForCount
        /// only adds one when none exist.
        /// </summary>
        public void LoadLayout(string layoutFilePath) {
            _layoutFilePath = layoutFilePath;
            if(!MainView.LoadLayoutFromFile(layoutFilePath))
                return;
            if(MainView is ColumnView)
                ((ColumnView) MainView).FindFilterText = null;
            MainGridView.GroupSummary.Clear();
        }

        public void RemoveBorder() {
            MainGridView.RemoveBorder();
        }

        /// <summary>
        /// Hides the column before detaching it; a column not in the view is just hidden.
        /// </summary>
        public void RemoveColumn(GridColumn column) {
            Argument.NotNull(column, "column");
            STGridView gv = MainGridView;
            column.Visible = false;
            if(gv.Columns.IndexOf(column) >= 0)
                gv.Columns.Remove(column);
        }

        /// <summary>
        /// Writes to the path from the last LoadLayout; LayoutAssigned tells whether one was set.
        /// </summary>
        public void SaveLayout() {
            MainView.SaveLayoutToFile(_layoutFilePath);
        }

        /// <summary>
        /// Selects the row of an item keyed by a <see cref="Guid"/>.
        /// </summary>
        public void Select<TData>(TData viewItem) where TData : class, IKeyedType<Guid> {
            Select<Guid, TData>(viewItem, false);
        }

        /// <summary>
        /// Selects the row of an item keyed by a <see cref="Guid"/>, scrolling to it if asked.
        /// </summary>
        public void Select<TData>(TData viewItem, bool makeRowVisible) where TData : class, IKeyedType<Guid> {
            Select<Guid, TData>(viewItem, makeRowVisible);
        }

        /// <summary>
        /// Selects the rows of items keyed by a <see cref="Guid"/>.
        /// </summary>
        public void Select<TData>(IReadOnlyCollection<TData> viewItems, bool makeRowsVisible) where TData : class, IKeyedType<Guid> {
            Select<Guid, TData>(viewItems, makeRowsVisible);
        }

        /// <summary>
        /// Selects a single item without scrolling to it.
        /// </summary>
        public void Select<TKey, TData>(TData viewItem) where TData : class, IKeyedType<TKey> {
            Select<TKey, TData>(viewItem, false);
        }

        /// <summary>
        /// Clears the selection first, so the result matches the given items.
        /// BeginSelection/EndSelection batch the changes into a single selection update.
        /// </summary>
        public void Select<TKey, TData>(IReadOnlyCollection<TData> viewItems, bool makeRowsVisible)
            where TData : class, IKeyedType<TKey> {
            Argument.NotNull(viewItems, "viewItems");
            STGridView gridView = MainGridView;
            if(gridView == null)
                return;
            gridView.BeginSelection();
            gridView.ClearSelection();
            foreach(TData viewItem in viewItems)
                Select<TKey, TData>(viewItem, makeRowsVisible);
            gridView.EndSelection();
        }

        public void Select<TKey, TData>(IReadOnlyCollection<TData> viewItems) where TData : class, IKeyedType<TKey> {
            Select<TKey, TData>(viewItems, false);
        }

        /// <summary>
        /// Null items are skipped, which lets batch selection pass lists with gaps. With
        /// multi-select the row is added to the current selection; otherwise focus moves to it,
        /// replacing the previous focus.
        /// </summary>
        public void Select<TKey, TData>(TData viewItem, bool makeRowVisible) where TData : class, IKeyedType<TKey> {
            if(viewItem == null)
                return;
            int rowHandle = MainGridView.FindRow(viewItem);
            if(MainGridView.IsMultiSelect)
                MainGridView.SelectRow(rowHandle);
            else
                MainGridView.FocusedRowHandle = rowHandle;
            if(makeRowVisible)
                MainGridView.MakeRowVisible(rowHandle);
        }

        /// <summary>
        /// Linear scan over data rows comparing UniqueId with key; the first match is selected or
        /// focused and the scan stops. Every row must be a TData or the cast throws. If nothing
        /// matches, nothing changes.
        /// </summary>
        public void Select<TKey, TData>(TKey key) where TData : class, IKeyedType<TKey> {
            for(int i = 0; i < MainGridView.DataRowCount; i++) {
                if(!((TData) MainGridView.GetRow(i)).UniqueId.Equals(key))
                    continue;
                if(MainGridView.IsMultiSelect) {
                    MainGridView.SelectRow(i);
                    return;
                }
                MainGridView.FocusedRowHandle = i;
                return;
            }
        }

        /// <summary>
        /// Every column, ordered by VisibleIndex, hidden ones included.
        /// </summary>
        public IReadOnlyList<ColumnDescriptor> SelectColumns() {
            return SelectColumnsInternal().SelectColumnDescriptors();
        }

        /// <summary>
        /// Handle 0 is the first row in display order; nothing happens on an empty grid.
        /// </summary>
        public void SelectFirstRow() {
            if(MainGridView.RowCount > 0)
                MainGridView.SelectRow(0);
        }

        /// <summary>
        /// Except is a set operation, so besides dropping the listed names it also drops repeated
        /// field names from the result.
        /// </summary>
        public IReadOnlyList<string> SelectVisibleColumnFieldNames(IReadOnlyCollection<string> fieldNameExceptions) {
            Argument.NotNull(fieldNameExceptions, "fieldNameExceptions");
            return SelectVisibleColumns().Select((ColumnDescriptor visible) => visible.FieldName)
                .Except(fieldNameExceptions).AsReadOnlyList();
        }

        public IReadOnlyList<string> SelectVisibleColumnFieldNames() {
            return SelectVisibleColumns().Select((ColumnDescriptor visible) => visible.FieldName).AsReadOnlyList();
        }

        public void SetDefaultAppearance() {
            SetDefaultAppearance(MainGridView, DeviceDpi, true);
        }

        /// <summary>
        /// Applies read-only, custom-sorted, Excel-style-filtered defaults to each column without
        /// its own editor, except those passed in. Inside a data update, so the view recomputes
        /// once at the end; the finally block ends the update even if a setting throws.
        /// </summary>
        public void SetDefaultColumnValues(params GridColumn[] excludeFromDefaults) {
            STGridView gridView = MainGridView;
            try {
                gridView.BeginDataUpdate();
                foreach(GridColumn column in gridView.Columns) {
                    if(column.ColumnEdit != null)
                        continue;
                    if(excludeFromDefaults != null && excludeFromDefaults.Contains(column))
                        continue;

                    // Setup sorting/grouping & default appearance
                    column.FieldNameSortGroup = column.FieldName;

                    // Custom sort mode makes the view ask its custom sort event for the row order
                    // instead of comparing values itself.
                    column.SortMode = ColumnSortMode.Custom;
                    // Groups by the text shown in the cell rather than the raw value.
                    column.GroupInterval = ColumnGroupInterval.DisplayText;

                    column.AppearanceCell.TextOptions.Trimming = Trimming.EllipsisCharacter;
                    column.AppearanceCell.TextOptions.VAlignment = VertAlignment.Center;
                    column.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
                    column.AppearanceCell.Options.UseTextOptions = true;

                    column.OptionsColumn.BeginUpdate();

                    // Edit
                    column.OptionsColumn.AllowEdit = false;
                    // With focus and editing disabled, a click selects the row and never starts a
                    // cell editor.
                    column.OptionsColumn.AllowFocus = false;
                    column.OptionsColumn.AllowSort = DefaultBoolean.True;
                    column.OptionsColumn.ReadOnly = true;

                    column.OptionsColumn.EndUpdate();

                    // Filtering
                    column.OptionsFilter.BeginUpdate();

                    column.OptionsFilter.AllowAutoFilter = false;
                    column.OptionsFilter.AutoFilterCondition = AutoFilterCondition.Contains;
                    column.OptionsFilter.FilterPopupMode = FilterPopupMode.Excel;

                    // Show all types of filter by enum
                    column.OptionsFilter.PopupExcelFilterDefaultTab = ExcelFilterDefaultTab.Filters;
                    column.OptionsFilter.PopupExcelFilterEnumFilters = ExcelFilterEnumFilters.AllFilters;

                    column.OptionsFilter.EndUpdate();
                }

                // Ensure that the first column is visible
                gridView.LeftCoord = 0;
            } finally {
                gridView.EndDataUpdate();
            }
        }

        /// <summary>
        /// AllowColumn always hides the column, so its earlier visibility is saved and restored
        /// afterwards.
        /// </summary>
        public void ToggleColumn(GridColumn column, bool allow) {
            Argument.NotNull(column, "column");
            if(allow) {
                var temp = column.Visible;
                AllowColumn(column);
                column.Visible = temp;
            } else {
                RemoveColumn(column);
            }
        }

        /// <summary>
        /// Rejects negative indexes and indexes above the provider's row or column count, using the
        /// messages from the project resources.
        /// </summary>
        public static void ValidateGetItem(IGridProvider provider, int row, int column) {
            Argument.NotNull(provider, "provider");
            if(row < 0)
                throw new ArgumentOutOfRangeException("row", row, Properties.Resources.ErrorRowIsLessThan0);
            if(column < 0)
                throw new ArgumentOutOfRangeException("column", column, Properties.Resources.ErrorColumnIsLessThan0);
            if(row > provider.RowCount)
                throw new ArgumentOutOfRangeException("row", row, Properties.Resources.ErrorRowIsGreaterThanRowCount);
            if(column > provider.ColumnCount)
                throw new ArgumentOutOfRangeException("column", column, Properties.Resources.ErrorColumnIsGreaterThanColumnCount);
        }

        /// <summary>
        /// column is a position among visible columns ordered by VisibleIndex; an index beyond them
        /// throws from the array access. row is a visible index, converted to a row handle before
        /// the cell value is read.
        /// </summary>
        protected IRawElementProviderSimple FindElement<TKey, TData>(int row, int column)
            where TData : IKeyedType<TKey> {
            GridColumn gridColumn = MainGridView.VisibleColumns.OrderBy((GridColumn c) => c.VisibleIndex)
                .ToArray()[column];
            int rowHandle = MainGridView.GetVisibleRowHandle(row);
            return new STGridElement<TData>(this, rowHandle, MainGridView.GetRowCellValue(rowHandle, gridColumn));
        }

        /// <summary>
        /// Adds the count summary only when the view has no group summaries, so repeated binding
        /// never stacks duplicates; a missing view or summary collection is a no-op.
        /// </summary>
        protected void AddGroupSummaryItemForCount() {
            if(MainGridView?.GroupSummary == null || MainGridView.GroupSummary.Count > 0)
                return;
            MainGridView.GroupSummary.AddDefaultSummaryCount();
        }

        protected T GetItem<T>(RowCellCustomDrawEventArgs item) {
            Argument.NotNull(item, "item");
            return MainGridView.GetItem<T>(item);
        }

        protected T GetItem<T>(GridGroupRowInfo item) {
            Argument.NotNull(item, "item");
            return MainGridView.GetItem<T>(item);
        }

        /// <summary>
        /// Collects the selected items, with group rows expanded into their child rows when
        /// requested. The dictionary uses each item as its own key, so an item reached both
        /// directly and through its group appears once; this relies on TData's equality. Rows that
        /// are not TData are logged and skipped.
        /// </summary>
        protected IReadOnlyCollection<TData> GetSelectedEntities<TKey, TData>(bool accumulateGroupedRows)
            where TData : class, IKeyedType<TKey> {
            STGridView gridView = MainGridView;
            if (gridView == null) {
                Trace.Out().Error("MainGridView is null");
                return Array.Empty<TData>();
            }

            int[] rowHandles = gridView.GetSelectedRows();
            var result = new Dictionary<IKeyedType<TKey>, TData>(rowHandles.Length);
            foreach (int rowHandle in rowHandles) {
                if (gridView.IsGroupRow(rowHandle)) {
                    if (!accumulateGroupedRows)
                        continue;
                    int childRowCount = gridView.GetChildRowCount(rowHandle);
                    for (int i = 0; i < childRowCount; i++) {
                        var data = gridView.GetRow(gridView.GetChildRowHandle(rowHandle, i)) as TData;
                        if (data == null) {
                            Trace.Out().Warning("item isn't of type({0})", typeof (TData));
                            continue;
                        }
                        result[data] = data;
                    }
                } else {
                    var data = gridView.GetRow(rowHandle) as TData;
                    if (data == null) {
                        Trace.Out().Warning("item isn't of type({0})", typeof (TData));
                        continue;
                    }
                    result[data] = data;
                }
            }
            return result.Values.AsReadOnlyCollection();
        }

        /// <summary>
        /// Returns one automation element per selected row, carrying the value of the named field.
        /// </summary>
        protected IRawElementProviderSimple[] GetSelectionForAutomation<T>(string fieldName) {
            return (from int rowHandle in MainGridView.GetSelectedRows()
                let value = MainGridView.GetRowCellValue(rowHandle, fieldName)
                select new STGridElement<T>(this, rowHandle, value)).Cast<IRawElementProviderSimple>().ToArray();
        }

        /// <summary>
        /// The "STGridView" name resolves through the registrator added in
        /// RegisterAvailableViewsCore.
        /// </summary>
        protected override BaseView CreateDefaultView() {
            return CreateView("STGridView");
        }

        internal IReadOnlyList<ColumnDescriptor> SelectVisibleColumns() {
            return MainGridView.SelectVisibleColumns().SelectColumnDescriptors();
        }

        protected override void Dispose(bool disposing) {
            if(disposing)
                UserLookAndFeel.Default.ActiveLookAndFeel.StyleChanged -= ActiveLookAndFeelStyleChanged;
            base.Dispose(disposing);
        }

        /// <summary>
        /// A right click on headers, the group panel, the column panel or the filter panel is
        /// swallowed, so the base mouse-up handling does not run for those areas.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs ev) {
            Argument.NotNull(ev, "ev");
            var info = MainGridView.CalcHitInfo(ev.Location);
            if(ev.Button == MouseButtons.Right &&
                (info.InColumn || info.InGroupColumn || info.InGroupPanel || info.InColumnPanel ||
                info.HitTest == GridHitTest.FilterPanel))
                return;

            base.OnMouseUp(ev);
        }

        protected override void RegisterAvailableViewsCore(InfoCollection collection) {
            Argument.NotNull(collection, "collection");

            base.RegisterAvailableViewsCore(collection);
            // Registers the custom view so CreateDefaultView can create it by name.
            collection.Add(new STGridInfoRegistrator());
        }

        /// <summary>
        /// The automation provider gets each message first; the grid only processes messages it did
        /// not handle.
        /// </summary>
        protected override void WndProc(ref Message m) {
            if(!AutomationProvider.AutomationProviderWndProc(this, ref m))
                base.WndProc(ref m);
        }

        /// <summary>
        /// Static so it can be applied to any GridView; the instance overload passes this control's
        /// DPI and turns multi-select on. deviceDpi must be positive.
        /// </summary>
        internal static void SetDefaultAppearance(GridView gv, int deviceDpi, bool allowMultiSelect) {
            Argument.NotNull(gv, "gv");
            Argument.Positive(deviceDpi, "deviceDpi");

            gv.BeginUpdate();

            gv.BorderStyle = BorderStyles.NoBorder;
            gv.FocusRectStyle = DrawFocusRectStyle.RowFocus;

            // Row height and font delta are set only at 96 DPI; other DPIs keep the view's own
            // sizing.
            if (deviceDpi == 96) {
                gv.RowHeight = STUserLookAndFeel.DefaultGlyphSize.Height;
                gv.Appearance.Row.FontSizeDelta = gv.RowHeight.DetermineFontSizeDelta();
            }
            // Group rows show the group value and its summary, without the column caption.
            gv.GroupFormat = "{1} {2}";

            gv.OptionsBehavior.AlignGroupSummaryInGroupRow = DefaultBoolean.True;
            gv.OptionsBehavior.AllowPartialRedrawOnScrolling = true;
            gv.OptionsBehavior.FocusLeaveOnTab = true;

            gv.OptionsCustomization.BeginUpdate();
            gv.OptionsCustomization.AllowMergedGrouping = DefaultBoolean.True;
            gv.OptionsCustomization.AllowQuickHideColumns = false;
            gv.OptionsCustomization.EndUpdate();

            gv.OptionsFilter.UseNewCustomFilterDialog = true;
            gv.OptionsFind.FindPanelLocation = GridFindPanelLocation.Panel;
            gv.OptionsFind.HighlightFindResults = true;
            gv.OptionsFind.ClearFindOnClose = true;

            // Saved layouts carry no appearance, so loading one cannot override these defaults.
            gv.OptionsLayout.StoreAppearance = false;

            gv.OptionsMenu.BeginUpdate();
            gv.OptionsMenu.ShowAutoFilterRowItem = false;
            gv.OptionsMenu.ShowConditionalFormattingItem = true;
            gv.OptionsMenu.ShowDateTimeGroupIntervalItems = true;
            gv.OptionsMenu.ShowGroupSortSummaryItems = true;
            gv.OptionsMenu.ShowGroupSummaryEditorItem = true;
            gv.OptionsMenu.EndUpdate();

            gv.OptionsSelection.BeginUpdate();
            gv.OptionsSelection.EnableAppearanceFocusedCell = false;
            gv.OptionsSelection.EnableAppearanceFocusedRow = true;
            gv.OptionsSelection.MultiSelect = allowMultiSelect;
            gv.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
            gv.OptionsSelection.EndUpdate();

            gv.OptionsView.BeginUpdate();
            // Best fit measures up to 1000 rows, which bounds its cost on large lists.
            gv.OptionsView.BestFitMaxRowCount = 1000;
            gv.OptionsView.BestFitMode = GridBestFitMode.Full;
            gv.OptionsView.ColumnAutoWidth = false;
            gv.OptionsView.GroupDrawMode = GroupDrawMode.Standard;
            gv.OptionsView.ShowAutoFilterRow = false;
            gv.OptionsView.ShowGroupPanel = false;
            gv.OptionsView.ShowGroupedColumns = true;
            gv.OptionsView.ShowGroupPanelColumnsAsSingleRow = true;
            gv.OptionsView.ShowGroupExpandCollapseButtons = true;
            gv.OptionsView.ShowHorizontalLines = DefaultBoolean.True;
            gv.OptionsView.ShowIndicator = false;
            gv.OptionsView.ShowVerticalLines = DefaultBoolean.False;
            gv.OptionsView.EndUpdate();

            TryToMatchDevExpressStyle(gv);
            gv.EndUpdate();
        }

        /// <summary>
        /// Takes the group row colors from the active skin's window colors. The Use flags are set
        /// first so these colors override the skin's group row defaults.
        /// </summary>
        private static void TryToMatchDevExpressStyle(GridView gv) {
            gv.Appearance.BeginUpdate();

            gv.Appearance.GroupRow.Options.UseBackColor = true;
            gv.Appearance.GroupRow.Options.UseForeColor = true;

            SkinColors skin = CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel).Colors;

            gv.Appearance.GroupRow.BackColor = skin.GetColor(CommonColors.Window);
            gv.Appearance.GroupRow.ForeColor = skin.GetColor(CommonColors.WindowText);

            gv.Appearance.FocusedRow.Options.UseBorderColor = false;
            gv.Appearance.EndUpdate();
        }

        /// <summary>
        /// IExpandCollapseProvider entry point; goes through InvokeIfRequired before running the
        /// grid-wide collapse.
        /// </summary>
        public void Collapse() {
            this.InvokeIfRequired(CollapseAll);
        }

        /// <summary>
        /// IExpandCollapseProvider entry point; goes through InvokeIfRequired before running the
        /// grid-wide expand.
        /// </summary>
        public void Expand() {
            this.InvokeIfRequired(ExpandAll);
        }

        /// <summary>
        /// Changes only in ExpandAll and CollapseAll; before either runs it holds the enum default,
        /// Collapsed.
        /// </summary>
        public ExpandCollapseState ExpandCollapseState => _expandCollapseState;

        /// <summary>
        /// Expand/collapse is the only pattern offered; every other pattern id gets null.
        /// </summary>
        public object GetPatternProvider(int patternId) {
            return patternId == ExpandCollapsePatternIdentifiers.Pattern.Id ? this : null;
        }

        /// <summary>
        /// The class name returned matches the type name, which the control-type detection noted at
        /// the top of the file relies on.
        /// </summary>
        public object GetPropertyValue(int propertyId) {
            if(propertyId == AutomationElementIdentifiers.ClassNameProperty.Id)
                return nameof (STGrid);
            if(propertyId == AutomationElementIdentifiers.IsContentElementProperty.Id)
                return true;
            return propertyId == AutomationElementIdentifiers.IsExpandCollapsePatternAvailableProperty.Id ? (object) true : null;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IRawElementProviderSimple HostRawElementProvider {
            // Handle is read inside a synchronous Invoke, so hwnd is set on the control's thread
            // before the host provider is looked up.
            get {
                IntPtr hwnd = IntPtr.Zero;
                Invoke(new MethodInvoker(() => hwnd = Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        /// <summary>
        /// Declared as a server-side provider that uses COM threading rules.
        /// </summary>
        public ProviderOptions ProviderOptions =>
            ProviderOptions.ServerSideProvider | ProviderOptions.UseComThreading;

        /// <summary>
        /// Skips the event when there is no window handle or no automation client listening.
        /// Otherwise it reports oldValue and the current state for an element identified by the
        /// control's Name.
        /// </summary>
        private void RaiseExpandChangedEvent(ExpandCollapseState oldValue) {
            if(!IsHandleCreated || !AutomationInteropProvider.ClientsAreListening)
                return;
            AutomationInteropProvider.RaiseAutomationPropertyChangedEvent(new AutomationIdElement(Name)
                , new AutomationPropertyChangedEventArgs(ExpandCollapsePatternIdentifiers.ExpandCollapseStateProperty
                    , oldValue, _expandCollapseState));
        }

        /// <summary>
        /// Marker object whose reference is its only meaning.
        /// </summary>
        public static readonly object UseChildCustomColumnSort = new object();

        /// <summary>
        /// Last state set by ExpandAll or CollapseAll and reported through ExpandCollapseState.
        /// </summary>
        private ExpandCollapseState _expandCollapseState;
        /// <summary>
        /// Set by LoadLayout and used by SaveLayout and LayoutAssigned.
        /// </summary>
        private string _layoutFilePath;

        /// <summary>
        /// Hidden columns have a negative VisibleIndex, so they sort ahead of the visible ones.
        /// </summary>
        private GridColumn[] SelectColumnsInternal() {
            return MainGridView.Columns.OrderBy((GridColumn column) => column.VisibleIndex).ToArray();
        }
    }
}
