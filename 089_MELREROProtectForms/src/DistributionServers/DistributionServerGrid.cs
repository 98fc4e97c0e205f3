/*
 * Exposes a grid of DistributionServerItem rows to UI Automation as a grid, table and selection
 * provider, and paints credential cells and group rows with an icon beside their text. Most
 * automation members hand off to STGridProviderPeer or to helper methods on the grid, such as
 * FindElement and GetSelectionForAutomation. Window messages go to AutomationProvider first and
 * reach the normal control handling only when it does not take them. CustomDrawCell and
 * CustomDrawGroupRow are internal and take draw event arguments from the grid view, and GetImage
 * chooses the group-row icon by the grouped column's field name.
 */
using System;
using System.Windows.Automation.Provider;
using DevExpress.Utils.Svg;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Argument = MELRERO.Core.Argument;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.DistributionServers
{
    /// <summary>
    /// DistributionServerGrid
    /// </summary>
    public sealed class DistributionServerGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {                                                
        #region AutomationPeer Members
        /// <summary>
        /// Override WndProc processing messages.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            // When AutomationProviderWndProc returns false the message falls through to the base
            // control, so ordinary painting and input handling keep working alongside the
            // automation handling.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m)) { base.WndProc(ref m); }
        }

        int IGridProvider.ColumnCount
        {
            get { return MainGridView.Columns.Count; }
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Validation runs before the lookup, so FindElement only sees coordinates that passed
            // ValidateGetItem.
            this.ValidateGetItem(row, column);
            // The generic arguments tell the lookup that rows are DistributionServerItem objects
            // addressed by integer indexes.
            return FindElement<int, DistributionServerItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get { return MainGridView.RowCount; }
        }

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            //Stop if request pattern is not supported.
            if (!STGridProviderPeer.IsPatternProvider(patternId)) { return null; }
            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // The grid's name is passed as a literal string, so renaming the class does not change
            // the value the peer builds properties from.
            return STGridProviderPeer.GetPropertyValue("DistributionServerGrid", propertyId);
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                IntPtr hwnd = IntPtr.Zero;
                // Invoke runs synchronously on the thread that owns the control, so hwnd is
                // already assigned when the next line reads it, even if the automation client
                // called from another thread.
                this.Invoke(new System.Windows.Forms.MethodInvoker(() => hwnd = this.Handle));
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
            // Selected rows are reported as DistributionServerItem elements, with "Name" passed as
            // the field argument.
            return this.GetSelectionForAutomation<DistributionServerItem>("Name");
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }

        /// <summary>
        /// Returns an array of elements for the current table or item that represent column headers.
        /// </summary>
        /// <returns>An array of UI Automation elements.</returns>
        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            // Column headers are built from this grid by the shared peer.
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        /// <summary>
        /// Returns an array of elements that represent item headers in the table.
        /// </summary>
        /// <returns>An array of UI Automation elements.</returns>
        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // The grid reports no row headers, so an empty set is returned.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        /// <summary>
        /// Gets a value that specifies whether data fetching is row-major or column-major.
        /// </summary>
        /// <value><see cref="System.Windows.Automation.RowOrColumnMajor" />.</value>
        public System.Windows.Automation.RowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }
        #endregion

        internal void CustomDrawCell(RowCellCustomDrawEventArgs e)
        {
            Argument.NotNull(e, nameof(e));
            // Only the two credential columns are drawn here, and the comparisons ignore case;
            // every other column passes through this method untouched.
            if (string.Equals(e.Column.FieldName, "ClientCredentialName", StringComparison.OrdinalIgnoreCase))
            {
                var item = MainGridView.GetItem<DistributionServerItem>(e);
                // The cell shows the item's credential name with its matching credential image.
                STGridView.DrawCell(item.ClientCredentialName, e, item.ClientCredentialImage);
            }
            else if (string.Equals(e.Column.FieldName, "SynchronizeCredentialName", StringComparison.OrdinalIgnoreCase))
            {
                var item = MainGridView.GetItem<DistributionServerItem>(e);
                STGridView.DrawCell(item.SynchronizeCredentialName, e, item.SynchronizeCredentialImage);
            }
        }

        internal void CustomDrawGroupRow(RowObjectCustomDrawEventArgs e)
        {
            // The icon depends on which column the rows are grouped by; the shared painter draws
            // the group row with it.
            STGridGroupRowPainter.CustomDrawSubjectColumnGroupRow(e, MainGridView, GetImage(e.Info as GridGroupRowInfo));
        }

        private SvgImage GetImage(GridGroupRowInfo e)
        {
            // For credential columns the icon comes from the group's item, grouping by Name always
            // uses the fixed Sync image, and any other column yields null, so no icon is passed.
            if (string.Equals(e.Column.FieldName, "ClientCredentialName", StringComparison.OrdinalIgnoreCase))
            {
                return MainGridView.GetItem<DistributionServerItem>(e).ClientCredentialImage;
            }
            if (string.Equals(e.Column.FieldName, "Name", StringComparison.OrdinalIgnoreCase))
            {
                return SvgImages.Sync;
            }
            if (string.Equals(e.Column.FieldName, "SynchronizeCredentialName", StringComparison.OrdinalIgnoreCase))
            {
                return MainGridView.GetItem<DistributionServerItem>(e).SynchronizeCredentialImage;
            }
            return null;
        }
    }
}
