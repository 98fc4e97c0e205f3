/*
 * Grid that adds UI Automation support on top of the base grid, so accessibility clients can read
 * it as a table of notification rows. Window messages go first to AutomationProvider, and only the
 * ones it leaves unhandled reach the base handler. Counts and selection come from MainGridView and
 * its selected rows. The remaining pattern answers come from shared settings in
 * STGridProviderPeer, so this class mainly supplies NixNotificationItem as the row type.
 */
namespace MELRERO.Protect.Forms.SummaryViews
{
    using MELRERO.Data.CatalogData.Nix;
    using MELRERO.UI.UserControls;
    using System;
    using System.Linq;
    using System.ComponentModel;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;

    public sealed class NixNotificationGrid : STGrid, ISTGridProvider, ITableProvider
    {
        #region - Automation -

        protected override void WndProc(ref Message m)
        {
            // When the automation handler reports the message handled, base processing is skipped.
            if (!AutomationProvider.AutomationProviderWndProc<NixNotificationGrid>(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region IGridProvider

        int IGridProvider.ColumnCount
        {
            get { return MainGridView.Columns.Count; }
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Row and column are checked before the lookup; FindElement then builds the cell
            // element, with the row type and its Guid key as type arguments.
            this.ValidateGetItem(row, column);
            return FindElement<Guid, NixNotificationItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get { return MainGridView.RowCount; }
        }

        #endregion IGridProvider

        #region IRawElementProviderSimple

        /// <summary>
        /// Returns this grid itself for any pattern the peer accepts, so one object serves all of
        /// them; other pattern ids get null.
        /// </summary>
        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }
            else
            {
                return this;
            }
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // Property values come from the peer, given a fixed string as this grid's name.
            return STGridProviderPeer.GetPropertyValue("NixPatchTraceGrid", propertyId);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                IntPtr hwnd = IntPtr.Zero;
                // Invoke runs the Handle read on the thread that owns the control and blocks until
                // it finishes, so hwnd is set before it is passed on; automation calls can arrive
                // on other threads.
                Invoke(new MethodInvoker(() => { hwnd = this.Handle; }));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        #endregion IRawElementProviderSimple

        #region ISelectionProvider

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
            // Each selected row becomes an element named by its item's Name; a row with no item
            // behind it, such as a group row, is skipped.
            return
                MainGridView.GetSelectedRows()
                .Where(row => MainGridView.GetRow(row) is NixNotificationItem)
                .Select(row => new { row, pc = (NixNotificationItem)MainGridView.GetRow(row) })
                .Select(t => new STGridElement<NixNotificationItem>(this, t.row, t.pc.Name))
                .Cast<IRawElementProviderSimple>()
                .ToArray();
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }

        #endregion ISelectionProvider

        #region ITableProvider

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // The grid reports no row headers.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }

        #endregion ITableProvider

        #endregion - Automation -
    }
}
