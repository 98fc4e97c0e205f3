namespace MELRERO.Protect.Forms.SummaryViews
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using MELRERO.Core;
    using MELRERO.UI.BrandingResources;
    using MELRERO.UI.Controllers.Patches;
    using MELRERO.UI.UserControls;
    using MELRERO.UI.Controllers.Virtual;

    /// <summary>
    /// Represents the Entire grid control.
    /// </summary>
    public sealed class DetectedBundleGrid : STGrid, ISTGridProvider
    {
        /// <summary>
        /// Custom sorts the specified EventArgs.
        /// </summary>
        /// <param name="e">The <see cref="CustomColumnSortEventArgs"/> instance containing the event data.</param>
        public void CustomColumnSort(CustomColumnSortEventArgs e)
        {
            Argument.NotNull(e, nameof(e));
            // FileSizeLabel is display text, so sorting it as text would put "9 KB" after "10 MB";
            // the comparison is handed to CompareFileSize and marked handled.
            if (string.Equals(e.Column.FieldName, nameof(DetectedBundleItem.FileSizeLabel), StringComparison.OrdinalIgnoreCase))
            {
                e.Handled = true;
                e.Result = ViewExtensions.CompareFileSize(this.MainGridView, e);
            }
        }

        /// <summary>
        /// Rs the get item.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <returns>Information related to UI automation event.</returns>
        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Checks the row and column before lookup, so an out-of-range request from an
            // automation client is rejected there and not by FindElement.
            ViewExtensions.ValidateGetItem(this, row, column);
            // Cells are found by the item's Guid key, so the element still points at the same item
            // after a resort.
            return this.FindElement<Guid, DetectedBundleItem>(row, column);
        }

        /// <summary>
        /// Rs the row count.
        /// </summary>
        /// <value>Gets the row count.</value>
        int IGridProvider.RowCount
        {
            get { return this.MainGridView.RowCount; }
        }

        /// <summary>
        /// Rs the column count.
        /// </summary>
        /// <value>Gets the column count.</value>
        int IGridProvider.ColumnCount
        {
            get { return this.MainGridView.Columns.Count; }
        }

        /// <summary>
        /// Rs the get pattern provider.
        /// </summary>
        /// <param name="patternId">The pattern id.</param>
        /// <returns>Information related to UI automation event.</returns>
        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returns the grid itself only for the patterns the shared peer supports; null tells
            // UI Automation the pattern is not available.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        /// <summary>
        /// Rs the get pattern property.
        /// </summary>
        /// <param name="propertyId">The property id.</param>
        /// <returns>Information related to UI automation event.</returns>
        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // The fixed string identifies this grid to automation clients; renaming it changes
            // what tests or screen readers see.
            return STGridProviderPeer.GetPropertyValue("DetectedBundleGrid", propertyId);
        }

        /// <summary>
        /// Rs the provider options.
        /// </summary>
        /// <value>Gets the provider options.</value>
        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get { return STGridProviderPeer.ProviderOptions; }
        }

        /// <summary>
        /// Rs the host row element provider.
        /// </summary>
        /// <value>Gets the host row element provider.</value>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var handle = IntPtr.Zero;
                // Handle is read on the thread that owns the control, because automation clients
                // call this property from other threads. Invoke blocks until the UI thread
                // answers.
                this.Invoke(new MethodInvoker(() => handle = this.Handle));
                return AutomationInteropProvider.HostProviderFromHandle(handle);
            }
        }

        /// <summary>
        /// Rs the get selection.
        /// </summary>
        /// <returns>The list of selected name.</returns>
        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // Selected rows are exposed by BundleName, so that is the name an automation client
            // gets for each selected item.
            return this.GetSelectionForAutomation<DetectedBundleItem>(nameof(DetectedBundleItem.BundleName));
        }

        /// <summary>
        /// Rs the is selection support.
        /// </summary>
        /// <value>Gets a value indicating whether selection support is available.</value>
        bool ISelectionProvider.CanSelectMultiple
        {
            get
            {
                return STGridProviderPeer.CanSelectMultiple;
            }
        }

        /// <summary>
        /// Rs the is selection supported on grid.
        /// </summary>
        /// <value>Gets a value indicating whether selection is required .</value>
        bool ISelectionProvider.IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }

        /// <summary>
        /// Gets the column major way.
        /// </summary>
        /// <value> Gets the grid row orientation.</value>
        public RowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }

        /// <summary>
        /// Gets the row headers.
        /// </summary>
        /// <returns>Gets the row header value.</returns>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // The grid reports no row headers; rows are identified by their cells only.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <summary>
        /// Retrieves table of columns.
        /// </summary>
        /// <returns> Retrieves table of columns.</returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <summary>
        /// Window Procedure
        /// </summary>
        /// <param name="m"> The Message
        /// </param>
        protected override void WndProc(ref Message m)
        {
            // Automation window messages are answered first; all other messages go on to the
            // normal control handling.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }
    }
}
