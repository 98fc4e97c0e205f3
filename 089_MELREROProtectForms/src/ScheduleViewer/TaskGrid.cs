/*
 * Exposes a grid of TaskItem rows to UI Automation by having the grid control itself implement the
 * simple, grid, table and selection provider interfaces. Window messages first go to
 * AutomationProviderWndProc, and only the ones it does not handle reach the normal grid
 * processing. Most answers are passed on to the shared STGridProviderPeer helper, while row and
 * column counts come from MainGridView. For any pattern the peer accepts, the control returns
 * itself as the provider, so every interface is answered by this one object.
 */
using System;
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using MELRERO.Core;
using MELRERO.Deployment.Protect.Scheduling;
using MELRERO.UI.UserControls;
using Message = System.Windows.Forms.Message;

namespace MELRERO.Protect.Forms.ScheduleViewer
{
    public sealed class TaskGrid : STGrid, ISTGridProvider, ITableProvider, IGridProvider, ISelectionProvider, IRawElementProviderSimple
    {
        /// <summary>
        /// Returning early when AutomationProviderWndProc reports the message as handled keeps
        /// base.WndProc from processing it a second time.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (AutomationProvider.AutomationProviderWndProc(this, ref m))
            {
                return;
            }

            base.WndProc(ref m);
        }

        // IGridProvider
        IRawElementProviderSimple IGridProvider.GetItem(Int32 row, Int32 column)
        {
            // The indexes are validated before the lookup, so FindElement only receives
            // coordinates that have already passed ValidateGetItem.
            this.ValidateGetItem(row, column);
            return this.FindElement<Guid, TaskItem>(row, column);
        }

        /// <summary>
        /// Counts are read live from MainGridView on each call, so automation clients see the
        /// grid's current rows and columns.
        /// </summary>
        Int32 IGridProvider.RowCount => MainGridView.RowCount;

        Int32 IGridProvider.ColumnCount => MainGridView.Columns.Count;

        #region IRawElementProviderSimple

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Pattern ids the peer does not support return null, which tells UI Automation the
            // pattern is absent.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId) =>
            STGridProviderPeer.GetPropertyValue("TaskGrid", propertyId);

        ProviderOptions IRawElementProviderSimple.ProviderOptions => STGridProviderPeer.ProviderOptions;

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                IntPtr hwnd = IntPtr.Zero;
                // Invoke runs the lambda on the control's owning thread, so Handle is read there
                // even when the automation request arrives on another thread.
                Invoke(new MethodInvoker(() => hwnd = Handle));
                return AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        #endregion

        #region ISelectionProvider

        IRawElementProviderSimple[] ISelectionProvider.GetSelection() =>
            GetSelectionForAutomation<TaskItem>("Command");

        Boolean ISelectionProvider.CanSelectMultiple => STGridProviderPeer.CanSelectMultiple;

        Boolean ISelectionProvider.IsSelectionRequired => STGridProviderPeer.IsSelectionRequired;

        #endregion

        #region ITableProvider

        public RowOrColumnMajor RowOrColumnMajor => STGridProviderPeer.RowOrColumnMajor;

        public IRawElementProviderSimple[] GetRowHeaders() => STGridProviderPeer.GetEmptyRowHeaders();

        public IRawElementProviderSimple[] GetColumnHeaders() => STGridProviderPeer.GetColumnHeaders(this);

        #endregion
    }
}
