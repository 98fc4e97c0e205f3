/*
 * Shows detected software items in a read-only grid and exposes it to UI Automation as a table
 * with selectable rows. WndProc lets the automation helper answer messages first. The grid
 * provider members read counts, cells and selection from MainGridView. Fixed answers such as row
 * headers, traversal order and selection rules come from STGridProviderPeer. No binding or columns
 * are set up here, and rows are read back as DetectedSoftwareItem.
 */
namespace MELRERO.Protect.Forms.SummaryViews
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using MELRERO.Core;
    using MELRERO.UI.Controllers.Configuration.Assets;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// A read-only software grid.
    /// </summary>
    /// <seealso cref="ST.UI.UserControls.STGrid" />
    /// <seealso cref="ST.UI.UserControls.ISTGridProvider" />
    /// <seealso cref="System.Windows.Automation.Provider.ITableProvider" />
    public sealed class SoftwareAssetGrid : STGrid, ISTGridProvider
    {
        /// <summary>
        /// Processes Windows messages.
        /// </summary>
        /// <param name="m">The Windows <see cref="T:System.Windows.Forms.Message"/> to process.</param>
        protected override void WndProc(ref Message m)
        {
            // The helper sees each message first; base handling runs only when it did not handle
            // the message.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region IGridProvider Implementation

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are checked before FindElement resolves the element for that cell of
            // a DetectedSoftwareItem row.
            this.ValidateGetItem(row, column);
            return this.FindElement<int, DetectedSoftwareItem>(row, column);
        }

        int IGridProvider.RowCount => MainGridView.RowCount;

        /// <summary>
        /// Counts every column in the view, hidden ones included.
        /// </summary>
        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        #endregion

        #region IRawElementProviderSimple Implementation

        /// <summary>
        /// The grid object itself serves every pattern the peer accepts; null tells UI Automation
        /// the pattern is unsupported.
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
            return STGridProviderPeer.GetPropertyValue(nameof(SoftwareAssetGrid), propertyId);
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        #region HostRawElementProvider

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // Invoke reads Handle on the control's own thread and waits, so handle is assigned
                // before the host provider is looked up.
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
                // Rows that do not hold a DetectedSoftwareItem, such as group rows, are skipped;
                // each selected item is named by its software name.
                if (!(MainGridView.GetRow(rowHandle) is DetectedSoftwareItem item))
                {
                    continue;
                }
                list.Add(new STGridElement<DetectedSoftwareItem>(this, rowHandle, item.SoftwareName));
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
    }
}
