/*
 * Shows asset scan summary rows in a grid that draws machine-type icons and exposes itself to UI
 * Automation as a table that supports selection. The public cell and group-row drawing handlers
 * add an image only for the MachineName column; other group rows reach the painter with no image.
 * WndProc intercepts automation messages. Table queries use MainGridView and FindElement, and
 * patterns, properties, headers and options are passed to STGridProviderPeer.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor
{
    using System;
    using System.ComponentModel;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using DevExpress.Utils.Svg;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraGrid.Views.Layout;
    using MELRERO.Core;
    using MELRERO.UI.Controllers.Scans;
    using MELRERO.UI.UserControls;

    /// <summary>Represents the Asset Scan result grid.</summary>
    public sealed class AssetScanMachineGrid : STGrid, ISTGridProvider, ITableProvider
    {
        #region event handler

        public void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            // The argument is checked before e.Column is read.
            Argument.NotNull(e, nameof(e));

            // The field-name comparison ignores case, so "MachineName" and "MACHINENAME" both take
            // the icon path. This handler does nothing for any other column.
            if (string.Equals(e.Column.FieldName, nameof(AssetScanMachineSummaryItem.MachineName), StringComparison.OrdinalIgnoreCase))
            {
                var item = GetItem<AssetScanMachineSummaryItem>(e);

                // The icon comes from the row item's MachineType through ToImage.
                // STGridView.DrawCell draws it together with the machine name text.
                STGridView.DrawCell(item.MachineName, e, item.MachineType.ToImage());
            }
        }

        public void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));

            // e.Info is cast to GridGroupRowInfo for GetImage. The painter receives a null image
            // whenever the grouped column is not MachineName.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView, GetImage(e.Info as GridGroupRowInfo));
        }
        #endregion event handler

        protected override void WndProc(ref Message m)
        {
            // Messages that AutomationProvider handles never reach the base grid.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region ITableProvider

        int IGridProvider.ColumnCount
        {
            get { return MainGridView.Columns.Count; }
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // The indices are validated before the lookup, so a bad row or column never reaches
            // FindElement.
            ViewExtensions.ValidateGetItem(this, row, column);

            // FindElement takes int as its first type argument here, unlike the Guid used by the
            // agent installation and machine resolution grids.
            return FindElement<int, AssetScanMachineSummaryItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get { return MainGridView.RowCount; }
        }

        #region IRawElementProviderSimple

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // A null result marks the pattern as unsupported. Otherwise this grid serves as its
            // own pattern provider.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue(nameof(AssetScanMachineGrid), propertyId);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;

                // Invoke reads Handle on the control's thread and blocks until it returns, so hwnd
                // is filled before it is used.
                Invoke(new MethodInvoker(() => hwnd = Handle));

                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get { return STGridProviderPeer.ProviderOptions; }
        }

        bool ISelectionProvider.CanSelectMultiple
        {
            get { return STGridProviderPeer.CanSelectMultiple; }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // The base helper builds the selection for AssetScanMachineSummaryItem rows, using the
            // MachineName field.
            return base.GetSelectionForAutomation<AssetScanMachineSummaryItem>("MachineName");
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }
        #endregion
        #endregion

        #region ISTGridProvider

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // No row headers are exposed.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }

        #endregion ISTGridProvider

        #region auxiliary methods

        /// <summary>Returns the image associated to the specified group row.</summary>
        /// <param name="e">Defines the group row.</param>
        private SvgImage GetImage(GridGroupRowInfo e)
        {
            if (string.Equals(e.Column.FieldName, nameof(AssetScanMachineSummaryItem.MachineName), StringComparison.OrdinalIgnoreCase))
            {
                // The image comes from the item behind the group row. Grouping by MachineName
                // therefore shows that machine's type icon in the group header.
                return GetItem<AssetScanMachineSummaryItem>(e).MachineType.ToImage();
            }

            // Groups on any other column get no image.
            return null;
        }
        #endregion auxiliary methods
    }
}
