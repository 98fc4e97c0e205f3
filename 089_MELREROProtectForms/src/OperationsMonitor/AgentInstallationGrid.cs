/*
 * Exposes the agent installation grid to UI Automation clients as a table that supports selection.
 * Window messages go to AutomationProvider first, so automation requests can be answered before
 * normal grid processing. Table queries read their counts from MainGridView and build cell
 * elements through FindElement. Pattern, property, header and option answers are passed to the
 * shared STGridProviderPeer.
 */
namespace MELRERO.Protect.Forms.OperationsMonitor
{
    using System;
    using System.ComponentModel;
    using System.Windows.Automation;
    using System.Windows.Automation.Provider;
    using System.Windows.Forms;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Layout;
    using MELRERO.UI.UserControls;

    /// <summary>Represents the Agent Installation status grid.</summary>
    public sealed class AgentInstallationGrid : STGrid, ISTGridProvider, ITableProvider
    {
        protected override void WndProc(ref Message m)
        {
            // When AutomationProviderWndProc returns true, the message counts as handled and the
            // base grid never receives it. Only a false result lets normal Windows Forms
            // processing run.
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
            // Validation runs before the lookup, so ViewExtensions rejects an out-of-range row or
            // column index before it can reach FindElement.
            ViewExtensions.ValidateGetItem(this, row, column);

            // FindElement is called with Guid and AgentInstallationItem as its type arguments. The
            // asset scan grid in this folder uses int as the first argument instead.
            return FindElement<Guid, AgentInstallationItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get { return MainGridView.RowCount; }
        }

        #region IRawElementProviderSimple

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // Returning null tells UI Automation that the pattern is not supported. For supported
            // ids the grid itself is the provider, since it implements the table, grid and
            // selection interfaces.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            return STGridProviderPeer.GetPropertyValue(nameof(AgentInstallationGrid), propertyId);
        }

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = IntPtr.Zero;

                // Invoke runs the delegate on the control's own thread and blocks until it
                // finishes. This means hwnd is set before HostProviderFromHandle uses it, even
                // when the automation call arrives on another thread.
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
            // The base helper builds the selection from the selected AgentInstallationItem rows
            // and is given the MachineName field name.
            return base.GetSelectionForAutomation<AgentInstallationItem>("MachineName");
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
            // Rows expose no header elements; only column headers are reported to automation
            // clients.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }

        #endregion ISTGridProvider
    }
}
