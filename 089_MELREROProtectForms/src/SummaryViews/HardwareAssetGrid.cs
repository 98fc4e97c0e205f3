/*
 * Shows detected hardware as a read-only grid whose columns come from an asset inventory query,
 * and exposes the grid to UI Automation as a table with selectable rows. BuildAssetView either
 * rebuilds or extends the columns, then copies the supplied items into _viewItems, which the
 * constructor bound to the grid. The first column shows the qualified machine name. Every query
 * column is added as an unbound object column, and GetDisplayText resolves its text both for
 * CustomUnboundColumnData and for automation cell lookups. The automation members read from
 * MainGridView and take their fixed answers from STGridProviderPeer.
 */
namespace MELRERO.Protect.Forms.SummaryViews
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using MELRERO.Core;
    using MELRERO.Data.CatalogData.AssetInventory;
    using MELRERO.UI.Controllers.Configuration.Assets;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// A read-only asset grid.
    /// </summary>
    /// <seealso cref="ST.UI.UserControls.STGrid" />
    /// <seealso cref="ST.UI.UserControls.ISTGridProvider" />
    /// <seealso cref="System.Windows.Automation.Provider.ITableProvider" />
    public sealed class HardwareAssetGrid : STGrid, ISTGridProvider
    {
        /// <summary>
        /// Rows bound to the grid, keyed by each item's UniqueId; BuildAssetView replaces its
        /// contents through SetBindingValues.
        /// </summary>
        private readonly ConcurrentFastBindingList<Guid, DetectedHardware> _viewItems = new ConcurrentFastBindingList<Guid, DetectedHardware>(f => f.UniqueId);
        /// <summary>
        /// Name of the query shown last; BuildAssetView compares the next name to it, ignoring
        /// case, to decide whether to keep the current columns and sorting.
        /// </summary>
        private string _currentQueryView = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="HardwareAssetGrid"/> class.
        /// </summary>
        public HardwareAssetGrid()
        {
            // Binding is skipped in the designer, so only a running control attaches the list.
            if (!ViewExtensions.IsActuallyDesignMode())
            {
                this.Bind(_viewItems);
            }
        }

        /// <summary>
        /// Builds the asset view.
        /// </summary>
        /// <param name="queryData">The query data to use when building the view.</param>
        /// <param name="items">The items to bind.</param>
        /// <param name="queryName">Name of the query.</param>
        /// <exception cref="ArgumentNullException"><paramref name="queryData"/> is <see langword="null"/>.</exception>
        /// <exception cref="ArgumentNullException"><paramref name="items"/> is <see langword="null"/>.</exception>
        public void BuildAssetView(AssetInventoryQueryData queryData, IReadOnlyCollection<DetectedHardware> items, string queryName)
        {
            Argument.NotNull(queryData, nameof(queryData));
            Argument.NotNull(items, nameof(items));

            // When the same query is shown again, for example "Servers" and then "servers", the
            // columns and sort order stay and only new query columns are appended; any other name
            // clears both.
            var keepSelection = string.Equals(_currentQueryView, queryName, StringComparison.OrdinalIgnoreCase);
            _currentQueryView = queryName;

            var columnData = queryData.ColumnData;
            try
            {
                // BeginUpdate and EndUpdate bracket the whole rebuild so the grid is not redrawn
                // step by step; the finally releases the lock even if a step throws.
                this.BeginUpdate();
                if (!keepSelection)
                {
                    this.MainGridView.ClearSorting();
                    this.MainGridView.Columns.Clear();

                    // The fixed leading column is bound directly to QualifiedMachineName at
                    // position 0 and is created afresh after every clear.
                    var first = new STGridColumn
                    {
                        Caption = FormResources.MachineName,
                        FilterMode = ColumnFilterMode.Value,
                        Name = "MachineName",
                        Tag = "QualifiedMachineName",
                        FieldName = "QualifiedMachineName",
                        VisibleIndex = 0,
                        Visible = true,
                        OptionsColumn =
                        {
                            AllowEdit = false,
                            AllowFocus = false,
                            AllowGroup = DevExpress.Utils.DefaultBoolean.True,
                            ReadOnly = true
                        }
                    };

                    this.MainGridView.Columns.Add(first);
                }

                for (var index = 0; index < columnData.Count; index++)
                {
                    var column = columnData[index];
                    // Query columns start at visible position 1 because position 0 holds the
                    // machine name column, so query column 0 lands at index 1 and query column 3
                    // at index 4. Columns that already exist are skipped and keep the position
                    // they had.
                    var cachedIndex = index + 1;
                    this.AddColumnIfNotPresent(column, cachedIndex);
                }

                // Auto width is turned off so columns keep their own widths, set below by best
                // fit, instead of being stretched to the grid's width.
                this.MainGridView.OptionsView.ColumnAutoWidth = false;

                this.SetBindingValues(_viewItems, items);
                // Best fit measures cell content, so it runs only when there are rows; an empty
                // result leaves the widths as they were.
                if (items.Count > 0)
                {
                    this.BestFitColumns();
                }
            }
            finally
            {
                this.EndUpdate();
            }
        }

        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="m">The Windows <see cref="T:System.Windows.Forms.Message"/> to process.</param>
        protected override void WndProc(ref Message m)
        {
            // The automation helper sees each message first; base handling runs only when the
            // helper reports it did not handle the message.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region IGridProvider Implementation

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are checked here before they are used as indexes into the view.
            this.ValidateGetItem(row, column);

            // row is a position among visible rows, so it is turned into a row handle first;
            // column likewise indexes only the visible columns.
            var item = (DetectedHardware)MainGridView.GetRow(MainGridView.GetVisibleRowHandle(row));
            var columnName = MainGridView.VisibleColumns[column].FieldName;

            // Cell text comes from the same resolver the unbound columns use, so automation reads
            // the same text the grid shows.
            var text = GetDisplayText(item, columnName);
            return new RawElement(Name, Handle, text);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        #endregion

        #region IRawElementProviderSimple Implementation

        /// <summary>
        /// For pattern ids the peer accepts, the grid itself is the pattern object; null tells UI
        /// Automation the pattern is not supported.
        /// </summary>
        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue(nameof(HardwareAssetGrid), propertyId);
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        #region HostRawElementProvider

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // Invoke runs the Handle read on the control's thread and waits for it, so handle
                // is set before HostProviderFromHandle uses it.
                var handle = IntPtr.Zero;
                this.Invoke((MethodInvoker)delegate
                {
                    handle = Handle;
                });

                return AutomationInteropProvider.HostProviderFromHandle(handle);
            }
        }

        #endregion

        #endregion

        #region ISelectionProvider Implementation

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var list = new List<IRawElementProviderSimple>();

            // Fill the IRawElementProviderSimple array based on the selection
            var rows = MainGridView.GetSelectedRows();

            foreach (var rowHandle in rows)
            {
                // Rows whose object is not DetectedHardware, such as group rows, are left out;
                // each kept row is named by its qualified machine name.
                if (!(MainGridView.GetRow(rowHandle) is DetectedHardware item))
                {
                    continue;
                }

                list.Add(new STGridElement<DetectedHardware>(this, rowHandle, item.QualifiedMachineName));
            }

            return list.ToArray();
        }

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        #endregion

        /// <summary>
        /// Gets the primary direction of traversal for the table.
        /// </summary>
        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        /// <summary>
        /// Returns the row headers as peers.
        /// </summary>
        /// <returns>The row headers.</returns>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <summary>
        /// Retrieves a UI Automation provider for each column header in <see cref="T:System.Windows.Automation.Provider.ITableProvider"/>.
        /// </summary>
        /// <returns>
        /// An array of UI Automation providers that represent column headers.
        /// </returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <summary>
        /// Supplies values for unbound columns: set requests are ignored, and get requests receive
        /// the display text for the row's item and the column's field name.
        /// </summary>
        internal static void CustomUnboundColumnData(CustomColumnDataEventArgs e)
        {
            if (!e.IsGetData)
            {
                return;
            }

            e.Value = GetDisplayText((DetectedHardware)e.Row, e.Column.FieldName);
        }

        /// <summary>
        /// Both machine name fields map to QualifiedMachineName, and any other field is looked up
        /// as an asset value. A field the item has no asset value for gives an empty string. A null
        /// item gives null for the name fields and an empty string for all other fields.
        /// </summary>
        private static string GetDisplayText(DetectedHardware item, string field)
        {
            if (string.Equals(field, "MachineName", StringComparison.OrdinalIgnoreCase) ||
                string.Equals(field, "QualifiedMachineName", StringComparison.OrdinalIgnoreCase))
            {
                return item?.QualifiedMachineName;
            }

            var assetValue = item?.GetAssetValue(field);
            return assetValue == null ? string.Empty : assetValue.DisplayValue;
        }

        private void AddColumnIfNotPresent(AssetInventoryColumn dataColumn, int columnIndex)
        {
            // Columns are matched by field name against the query column name, ignoring case, and
            // only among STGridColumn instances; a match leaves that column as it is, caption and
            // position included.
            var existing = this.MainGridView.Columns.OfType<STGridColumn>().FirstOrDefault(c => string.Equals(c.FieldName, dataColumn.Name, StringComparison.OrdinalIgnoreCase));
            if (existing != null)
            {
                return;
            }

            var column = new STGridColumn();
            this.MainGridView.Columns.Add(column);
            column.Caption = dataColumn.Alias;
            column.FieldName = dataColumn.Name;
            column.VisibleIndex = columnIndex;
            column.OptionsColumn.AllowEdit = false;
            column.OptionsColumn.AllowFocus = false;
            column.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            column.OptionsColumn.ReadOnly = true;
            column.FilterMode = ColumnFilterMode.Value;
            // With an unbound object type the grid does not read this field from the item; the
            // values come from an unbound data handler such as CustomUnboundColumnData.
            column.UnboundType = UnboundColumnType.Object;
        }
    }
}
