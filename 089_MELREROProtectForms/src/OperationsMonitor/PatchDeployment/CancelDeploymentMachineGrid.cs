/*
 * A DevExpress-based grid of machines for cancelling a deployment that draws each row's status
 * text with its status image, and shows that image on group rows when grouped by Status. It also
 * exposes itself to UI Automation as a grid, table and selection container. Window messages go
 * first to the automation handler, and most provider answers are delegated to a shared peer
 * helper. Items are looked up either by row and column or by their Name.
 */
using System;
using System.Windows.Automation.Provider;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.UI.Controllers.Deploy;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.OperationsMonitor.PatchDeployment
{
    internal sealed class CancelDeploymentMachineGrid
        : STGrid, ISTGridProvider
    {
        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // The field name is compared ignoring case, so "Status" and "status" both match, and
            // all other columns keep the default drawing.
            if (string.Equals(e.Column.FieldName, "Status", StringComparison.OrdinalIgnoreCase))
            {
                var item = GetItem<CancelDeploymentMachineItem>(e);
                STGridView.DrawCell(item.Status, e, item.StatusImage.ToImage());
            }
        }

        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // GetImage returns null unless the group column is Status, so other groupings are
            // drawn without an image.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(
                e,
                MainGridView,
                GetImage(e.Info as GridGroupRowInfo));
        }

        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // The automation handler sees each message first, and only messages it does not handle
            // reach the normal grid processing.
            if (!this.AutomationProviderWndProc(ref m))
            {
                base.WndProc(ref m);
            }
        }
        #region IGridProvider members

        int IGridProvider.ColumnCount =>
            MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are checked before the lookup, and items are then found by a (row,
            // column) tuple key.
            this.ValidateGetItem(row, column);

            return FindElement<Tuple<int, int>, CancelDeploymentMachineItem>(
                row,
                column);
        }

        int IGridProvider.RowCount =>
            MainGridView.RowCount;
        #endregion

        #region IRawElementProviderSimple Members

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returning null tells UI Automation that the pattern is unsupported. For supported
            // patterns the grid itself implements the provider interface.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return

                STGridProviderPeer.GetPropertyValue(
                    nameof(CancelDeploymentMachineGrid),
                    propertyId);
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(
            System.ComponentModel.EditorBrowsableState.Never)]
        IRawElementProviderSimple
            IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // Automation clients can call this from a non-UI thread, so Invoke reads Handle on
                // the control's thread and blocks until done. That way hwnd is set before the host
                // provider is looked up.
                var hwnd = IntPtr.Zero;
                Invoke((System.Windows.Forms.MethodInvoker)(() =>
                {
                    hwnd = Handle;
                }));

                return AutomationInteropProvider
                    .HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions
            IRawElementProviderSimple.ProviderOptions
        {
            get
            {
                return

                    STGridProviderPeer.ProviderOptions;
            }
        }
        #endregion

        #region ISelectionProvider Members

        bool ISelectionProvider.CanSelectMultiple =>
            STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[]
            ISelectionProvider.GetSelection()
        {
            // Selected rows are exposed as automation elements identified by each item's Name.
            return

                GetSelectionForAutomation<CancelDeploymentMachineItem>(
                    nameof(CancelDeploymentMachineItem.Name));
        }

        bool ISelectionProvider.IsSelectionRequired =>
            STGridProviderPeer.IsSelectionRequired;
        #endregion

        #region ITableProvider members

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // Rows have no header elements, so an empty set is reported.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public System.Windows.Automation.RowOrColumnMajor RowOrColumnMajor
        {
            get
            {
                return

                    STGridProviderPeer.RowOrColumnMajor;
            }
        }
        #endregion
        private SvgImage GetImage(GridGroupRowInfo e)
        {
            // Only a Status grouping has an image, and any other group column yields null.
            if (!string.Equals(e.Column.FieldName, "Status", StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            // The item resolved for the group row supplies the status image drawn on that group.
            var item = GetItem<CancelDeploymentMachineItem>(e);
            return item.StatusImage.ToImage();
        }
    }
}
