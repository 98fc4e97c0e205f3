namespace MELRERO.Protect.Forms.SummaryViews
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using MELRERO.BusinessObjects;
    using MELRERO.Core;
    using MELRERO.Core.Collections.Generic;
    using MELRERO.UI.BrandingResources;
    using MELRERO.UI.Controllers.Machines;
    using MELRERO.UI.Controllers;
    using MELRERO.UI.Controllers.Patches;
    using MELRERO.UI.UserControls;

    /// <summary>
    /// Represents the control used to display a problem set.
    /// </summary>
    public sealed class HostSystemItemGrid : STGrid, ISTGridProvider
    {
        /// <summary>
        /// Custom sorts the disk space and memory columns.
        /// </summary>
        /// <param name="e">The <see cref="CustomColumnSortEventArgs"/> instance containing the event data.</param>
        public static void CustomColumnSort(CustomColumnSortEventArgs e)
        {
            // Static because it reads only the event arguments; any other column keeps the grid's
            // default sort.
            Argument.NotNull(e, nameof(e));
            // TotalDiskSpace and Memory are display text, so they are sorted by their numeric
            // values rather than their labels.
            if (string.Equals(e.Column.FieldName, nameof(HostSystemItem.TotalDiskSpace), StringComparison.OrdinalIgnoreCase))
            {
                CompareDiskSize(e);
                return;
            }

            if (string.Equals(e.Column.FieldName, nameof(HostSystemItem.Memory), StringComparison.OrdinalIgnoreCase))
            {
                CompareMemorySize(e);
            }
        }

        /// <summary>
        /// Window Procedure
        /// </summary>
        /// <param name="m">The Message</param>
        protected override void WndProc(ref Message m)
        {
            // Automation messages are answered first, the rest go to the base control.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        /// <summary>
        /// Gets the number of columns.
        /// </summary>
        /// <value>Gets the number of columns.</value>
        public int ColumnCount
        {
            get { return this.MainGridView.Columns.Count; }
        }

        /// <summary>
        /// Gets the item.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <returns>Cell item is returned.</returns>
        public IRawElementProviderSimple GetItem(int row, int column)
        {
            // An out-of-range row or column is rejected before lookup.
            ViewExtensions.ValidateGetItem(this, row, column);
            // Lookup by the item's Guid key keeps the element on the same host after a resort.
            return this.FindElement<Guid, HostSystemItem>(row, column);
        }

        /// <summary>
        /// Gets the row count.
        /// </summary>
        /// <value>Gets the row count.</value>
        public int RowCount
        {
            get { return this.MainGridView.RowCount; }
        }

        /// <summary>
        /// Gets the pattern provider.
        /// </summary>
        /// <param name="patternId">The pattern identifier.</param>
        /// <returns>Patterns are returned.</returns>
        public object GetPatternProvider(int patternId)
        {
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        /// <summary>
        /// Gets the property value.
        /// </summary>
        /// <param name="propertyId">The property id.</param>
        /// <returns>Information related to UI automation event.</returns>
        public object GetPropertyValue(int propertyId)
        {
            // The fixed string is the grid's name as automation clients see it.
            return STGridProviderPeer.GetPropertyValue("HostSystemItemGrid", propertyId);
        }

        /// <summary>
        /// Rs the is selection support.
        /// </summary>
        /// <value>Gets a value indicating whether selection support is available.</value>
        public bool CanSelectMultiple
        {
            get
            {
                return STGridProviderPeer.CanSelectMultiple;
            }
        }

        /// <summary>
        /// Gets the selection.
        /// </summary>
        /// <returns> Gets the selection details.</returns>
        public IRawElementProviderSimple[] GetSelection()
        {
            // Selected hosts are exposed to automation by EsxFullyQualifiedHostName.
            return this.GetSelectionForAutomation<HostSystemItem>(nameof(HostSystemItem.EsxFullyQualifiedHostName));
        }

        /// <summary>
        /// Rs the is selection supported on grid.
        /// </summary>
        /// <value>Gets a value indicating whether selection is required .</value>
        public bool IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }

        /// <summary>
        /// Gets the column headers.
        /// </summary>
        /// <returns> Gets the column header value.</returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <summary>
        /// Retrieves row headers.
        /// </summary>
        /// <returns> Retrieves row headers.</returns>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            return STGridProviderPeer.GetEmptyRowHeaders();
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
        /// Compares the raw nullable sizes; with Comparer.Default null sorts before any value, so a
        /// host with unknown disk space comes first when ascending. Both rows must be
        /// HostSystemItem or the cast throws.
        /// </summary>
        private static void CompareDiskSize(CustomColumnSortEventArgs e)
        {
            var firstCell = (HostSystemItem)e.RowObject1;
            var secondCell = (HostSystemItem)e.RowObject2;
            e.Result = Comparer<long?>.Default.Compare(firstCell.TotalDiskSpaceValue, secondCell.TotalDiskSpaceValue);
            e.Handled = true;
        }

        /// <summary>
        /// Same rule for memory: a null MemoryValue sorts before 0, and two nulls compare equal.
        /// </summary>
        private static void CompareMemorySize(CustomColumnSortEventArgs e)
        {
            var firstCell = (HostSystemItem)e.RowObject1;
            var secondCell = (HostSystemItem)e.RowObject2;
            e.Result = Comparer<int?>.Default.Compare(firstCell.MemoryValue, secondCell.MemoryValue);
            e.Handled = true;
        }
    }
}
