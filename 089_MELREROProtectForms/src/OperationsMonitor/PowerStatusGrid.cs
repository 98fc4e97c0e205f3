/*
 * Shows machine power-status rows in a DevExpress grid, drawing a status image in power-status
 * cells and group rows, and exposes the grid to UI Automation as a grid, table and selection
 * provider. Window messages go to AutomationProvider first and reach base handling only if it
 * declines them. Most automation answers are delegated to STGridProviderPeer, and automation
 * elements are built from rows typed as MachinePowerStatusResultItem.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using MELRERO.Core;
using MELRERO.UI.Controllers.Machines;
using MELRERO.UI.UserControls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using AutomationGridPattern = System.Windows.Automation.GridPattern;
using WindowsMessage = System.Windows.Forms.Message;
using AutomationProvider = MELRERO.UI.UserControls.AutomationProvider;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    public sealed class PowerStatusGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        #region Public Methods

        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // Only the "PowerStatus" column, matched case-insensitively, is drawn here; cells in
            // other columns are not touched.
            if (string.Equals(e.Column.FieldName, "PowerStatus", StringComparison.OrdinalIgnoreCase))
            {
                var item = GetItem<MachinePowerStatusResultItem>(e);
                // The item's power status and the image from ToImage are passed together, so the
                // text and icon come from the same row.
                STGridView.DrawCell(item.PowerStatus, e, item.ToImage());
            }
        }

        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // The group row image comes from GetImage, which supplies one only when rows are
            // grouped by PowerStatus.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView,
                GetImage(e.Info as GridGroupRowInfo));
        }

        #endregion

        #region Protected Methods

        protected override void WndProc(ref WindowsMessage m)
        {
            // A true result means the automation layer consumed the message, so base.WndProc must
            // not run for it.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #endregion

        #region IGridProvider Members

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are checked before lookup so an out-of-range request fails before any
            // element is built.
            this.ValidateGetItem(row, column);

            return FindElement<Guid, MachinePowerStatusResultItem>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        #endregion

        #region IRawElementProviderSimple Members

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;
                // Handle is read through Invoke so it is fetched on the control's UI thread, since
                // automation clients call in from other threads and Invoke blocks until the
                // delegate has run.
                Invoke((Action)(() => hwnd = Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returning this makes the grid itself serve every pattern the peer supports; null
            // tells UI Automation the pattern is unsupported.
            return STGridProviderPeer.IsPatternProvider(patternId)
                ? this
                : null;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue(nameof(PowerStatusGrid), propertyId);
        }

        #endregion

        #region ISelectionProvider Members

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            var selectedItems = new List<IRawElementProviderSimple>();

            foreach (var rowIndex in MainGridView.GetSelectedRows())
            {
                // Rows whose object is not a MachinePowerStatusResultItem are left out of the
                // selection.
                if (!(MainGridView.GetRow(rowIndex) is MachinePowerStatusResultItem item))
                {
                    continue;
                }

                // Each selected element keeps its row index and is named by the machine name.
                selectedItems.Add(new STGridElement<MachinePowerStatusResultItem>(
                    this,
                    rowIndex,
                    item.MachineName));
            }

            // With nothing selected, an empty array is returned.
            return selectedItems.ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        #endregion

        #region ITableProvider Members

        public IRawElementProviderSimple[] GetColumnHeaders()
        {

            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <summary>
        /// The grid reports no row headers.
        /// </summary>
        public IRawElementProviderSimple[] GetRowHeaders() => STGridProviderPeer.GetEmptyRowHeaders();

        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        #endregion

        #region Private

        private DevExpress.Utils.Svg.SvgImage GetImage(GridGroupRowInfo e)
        {
            // Same column rule as CustomDrawCell; grouping by any other column yields null, so
            // that group row gets no image.
            if (string.Equals(e.Column.FieldName, "PowerStatus", StringComparison.OrdinalIgnoreCase))
            {
                var item = GetItem<MachinePowerStatusResultItem>(e);
                return item.ToImage();
            }
            else
            {
                return null;
            }
        }

        #endregion
    }
}
