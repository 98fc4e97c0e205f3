using System;
using System.Windows.Automation.Provider;
using DevExpress.XtraGrid.Columns;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.DistributionServers
{
    /// <summary>
    /// IPRangeGrid
    /// </summary>
    public sealed class IPRangeGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {                
        #region AutomationPeer Members
        /// <summary>
        /// Override WndProc processing messages.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // Messages the automation helper handles stop here. All other messages get normal grid
            // processing.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m)) { base.WndProc(ref m); }
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            this.ValidateGetItem(row, column);
            // Row and column are validated before the lookup, so FindElement only sees requests
            // that pass ValidateGetItem.
            return FindElement<int, DistributionServerIPRangeItem>( row, column);
        }

        int IGridProvider.RowCount
        {
            get { return MainGridView.RowCount; }
        }

        int IGridProvider.ColumnCount
        {
            get { return MainGridView.Columns.Count; }
        }

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            //Stop if request pattern is not supported.
            if (!STGridProviderPeer.IsPatternProvider(patternId)) { return null; }
            // This grid serves every supported pattern itself, because it implements each provider
            // interface.
            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // The literal is this grid's identifier for property lookups and is independent of the
            // class name.
            return STGridProviderPeer.GetPropertyValue("IPRangeGrid", propertyId);
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get { return STGridProviderPeer.ProviderOptions; }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                IntPtr hwnd = IntPtr.Zero;
                // Handle is read on the owning thread through a blocking Invoke, because
                // automation clients may call from another thread.
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => hwnd = this.Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // Selected ranges are exposed as elements keyed by the item's "Range" field.
            return this.GetSelectionForAutomation<DistributionServerIPRangeItem>("Range");
        }

        bool ISelectionProvider.CanSelectMultiple
        {
            get { return STGridProviderPeer.CanSelectMultiple; }
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }

        /// <summary>
        /// Gets a value that specifies whether data fetching is row-major or column-major.
        /// </summary>
        /// <value><see cref="System.Windows.Automation.RowOrColumnMajor" />.</value>
        public System.Windows.Automation.RowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }

        /// <summary>
        /// Returns an array of elements that represent item headers in the table.
        /// </summary>
        /// <returns>An array of UI Automation elements.</returns>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <summary>
        /// Returns an array of elements for the current table or item that represent column headers.
        /// </summary>
        /// <returns>An array of UI Automation elements.</returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }
        #endregion
    }
}
