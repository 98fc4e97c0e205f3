/*
 * Makes a grid of ScheduledTaskItem rows readable by UI Automation clients by implementing the
 * grid, table, selection and raw element provider interfaces on the control itself. Window
 * messages first go to AutomationProvider, and the base grid handles only those it does not
 * consume. Values shared by every grid of this kind, such as pattern support, provider options and
 * selection rules, come from STGridProviderPeer. The grid-specific parts come from this control:
 * row and column counts from MainGridView, cell lookup through FindElement keyed by string, and
 * the selection built around the Description field.
 */
using System;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using MELRERO.UI.Controllers.Scheduling;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.Workflow
{
    public sealed class ScheduledTaskItemGrid
        : STGrid,
            ISTGridProvider,
            ITableProvider,
            IGridProvider,
            ISelectionProvider,
            IRawElementProviderSimple
    {
        #region Overrides

        protected override void WndProc(ref Message m)
        {
            // When AutomationProviderWndProc returns true, the message is treated as handled and
            // base.WndProc is skipped, so the grid never processes it too.
            if (!AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #endregion Overrides

        #region IGridProvider

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // The requested row and column are checked first, and only then does FindElement
            // resolve that cell among ScheduledTaskItem rows keyed by string.
            ViewExtensions.ValidateGetItem(this, row, column);
            return FindElement<string, ScheduledTaskItem>(row, column);
        }

        /// <summary>
        /// Both counts are read live from the main view, so they follow its current rows and column
        /// collection.
        /// </summary>
        int IGridProvider.RowCount => MainGridView.RowCount;

        int IGridProvider.ColumnCount => MainGridView.Columns.Count;

        #endregion IGridProvider

        #region IRawElementProviderSimple

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
            => STGridProviderPeer.IsPatternProvider(patternId) ? this : null;

        /// <summary>
        /// Property values come from the shared peer, with this grid's type name passed to it as a
        /// string.
        /// </summary>
        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
            => STGridProviderPeer.GetPropertyValue("ScheduledTaskItemGrid", propertyId);

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                // Automation clients can call this getter off the UI thread, so Handle is read
                // through Invoke on the control's thread; the lambda fills the local hwnd before
                // HostProviderFromHandle uses it.
                IntPtr hwnd = IntPtr.Zero;
                Invoke(new MethodInvoker(() => hwnd = Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        #endregion IRawElementProviderSimple

        #region ISelectionProvider

        /// <summary>
        /// The selected ScheduledTaskItem rows are turned into automation elements, with the
        /// Description field named for them.
        /// </summary>
        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
            => GetSelectionForAutomation<ScheduledTaskItem>("Description");

        bool ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        bool ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        #endregion ISelectionProvider

        #region ITableProvider

        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        /// <summary>
        /// Rows have no headers, so the peer returns an empty set, while column headers are built
        /// from this grid.
        /// </summary>
        public IRawElementProviderSimple[] GetRowHeaders() => STGridProviderPeer.GetEmptyRowHeaders();

        public IRawElementProviderSimple[] GetColumnHeaders() => STGridProviderPeer.GetColumnHeaders(this);

        #endregion ITableProvider
    }
}
