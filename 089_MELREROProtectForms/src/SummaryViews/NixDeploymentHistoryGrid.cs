/*
 * Shows Nix deployment history rows in a grid and exposes the grid to UI Automation.
 * CustomDrawCell and CustomDrawGroupRow check a column's field name without regard to case, and
 * for the completion-code column they draw a status image taken from the row's operation state.
 * Window messages go to the automation provider first. Most grid, table, selection and
 * simple-provider members pass through to STGridProviderPeer, while item and selection lookups
 * wrap NixDeploymentHistoryViewItem rows as automation elements.
 */
namespace MELRERO.Protect.Forms.SummaryViews
{
    using DevExpress.Utils.Svg;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using MELRERO.Core;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Nix;
    using MELRERO.UI.UserControls;
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;

    /// <summary>
    /// Provides visualization of Nix deployment operation audit records.
    /// </summary>
    public sealed class NixDeploymentHistoryGrid : STGrid, ISTGridProvider
    {
        /// <summary>
        /// Performs custom painting of a grid cell.
        /// </summary>
        /// <param name="e">Custom painting data.</param>
        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // Because the comparison ignores case, a field named "completioncode" also matches.
            // This method does nothing for other columns.
            if (string.Equals(e.Column.FieldName, nameof(NixDeploymentHistoryViewItem.CompletionCode), StringComparison.OrdinalIgnoreCase))
            {
                DrawDeploymentState(e);
            }
        }

        /// <summary>
        /// Performs custom painting of the specified group row <paramref name="e"/>.
        /// </summary>
        /// <param name="e">Custom painting data.</param>
        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // GetImage returns null when the group row's column is not the completion code, so
            // those group rows get no status image.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView, GetImage(e.Info as GridGroupRowInfo));
        }

        /// <summary>
        /// Processes window messages for the grid.
        /// </summary>
        /// <param name="m">Message.</param>
        protected override void WndProc(ref Message m)
        {
            // When the automation provider reports that it handled the message, base processing is
            // skipped and the grid never sees that message.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region IGridProvider

        /// <inheritdoc/>
        public int ColumnCount => MainGridView.Columns.Count;

        /// <inheritdoc/>
        public IRawElementProviderSimple GetItem(int row, int column)
        {
            // Row and column are checked before the lookup, which uses the type arguments long and
            // NixDeploymentHistoryViewItem.
            this.ValidateGetItem(row, column);

            return FindElement<long, NixDeploymentHistoryViewItem>(row, column);
        }

        /// <inheritdoc/>
        public int RowCount => MainGridView.RowCount;

        #endregion

        #region IRawElementProviderSimple

        /// <inheritdoc/>
        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returning null tells UI Automation that the pattern is unsupported. Supported
            // patterns are served by this object, because the grid implements those provider
            // interfaces itself.
            if (STGridProviderPeer.IsPatternProvider(patternId) == false)
            {
                return null;
            }

            return this;
        }

        /// <inheritdoc/>
        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue(
                nameof(NixDeploymentHistoryViewItem), propertyId);
        }

        /// <inheritdoc/>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;
                // Invoke runs the delegate on the control's thread and blocks until it finishes,
                // so hwnd holds the handle before it is used, even when the automation call
                // arrives on another thread.
                Invoke(new MethodInvoker(() => hwnd = this.Handle));

                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        /// <inheritdoc/>
        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        #endregion

        #region ISelectionProvider

        /// <inheritdoc/>
        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        /// <inheritdoc/>
        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // Selected handles whose row object is not a NixDeploymentHistoryViewItem are dropped.
            // For example, if handles 0, -1 and 3 are selected and -1 is a group row, the result
            // has two elements, each carrying its item's automation format.
            return MainGridView
                .GetSelectedRows()
                .Where(row => MainGridView.GetRow(row) is NixDeploymentHistoryViewItem)
                .Select(row => new STGridElement<NixDeploymentHistoryViewItem>(
                    this, row, ((NixDeploymentHistoryViewItem)MainGridView.GetRow(row)).ToAutomationFormat()))
                .Cast<IRawElementProviderSimple>()
                .ToArray();
        }

        /// <inheritdoc/>
        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        #endregion

        #region ITableProvider

        /// <inheritdoc/>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <inheritdoc/>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // The grid reports no row headers.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <inheritdoc/>
        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        #endregion

        #region Private

        private void DrawDeploymentState(RowCellCustomDrawEventArgs e)
        {
            // The cell shows the completion code as its value, but the icon comes from
            // OperationState, so the two can differ.
            var item = this.GetItem<NixDeploymentHistoryViewItem>(e);
            STGridView.DrawCell(item.CompletionCode, e, item.OperationState.ToStatusImage());
        }

        private SvgImage GetImage(GridGroupRowInfo e)
        {
            if (string.Equals(e.Column.FieldName, nameof(NixDeploymentHistoryViewItem.CompletionCode), StringComparison.OrdinalIgnoreCase))
            {
                // For a completion-code group, the icon is resolved from the item that GetItem
                // finds for this group row info.
                return this.GetItem<NixDeploymentHistoryViewItem>(e).OperationState.ToStatusImage();
            }

            return null;
        }

        #endregion
    }
}
