/*
 * Exposes the agent command result grid to UI Automation clients as a grid, table and selection
 * provider. The window procedure first offers each message to the automation helper. The interface
 * members then read sizes from MainGridView, or defer to shared STGridProviderPeer values, or
 * defer to generic base helpers typed with the result identity and item types.
 */
using System.ComponentModel;
using System.Windows.Automation;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using MELRERO.UI.UserControls;

namespace MELRERO.Protect.Forms.OperationsMonitor
{
    public sealed class AgentCommandResultGrid : STGrid, ISTGridProvider
    {
        protected override void WndProc(ref Message m)
        {
            // The grid's normal message handling runs only when the automation helper reports that
            // it did not handle the message itself.
            if (!AutomationProvider.AutomationProviderWndProc<AgentCommandResultGrid>(this, ref m))
            {
                base.WndProc(ref m);
            }
        }

        #region IGridProvider Members

        int IGridProvider.ColumnCount
        {
            get { return MainGridView.Columns.Count; }
        }

        IRawElementProviderSimple IGridProvider.GetItem(int row, int column)
        {
            // Validation runs before the lookup, so a row or column outside the grid is handled
            // there and never reaches FindElement.
            this.ValidateGetItem(row, column);
            return FindElement<AgentCommandResultIdentity, AgentCommandResultItem>(row, column);
        }

        int IGridProvider.RowCount
        {
            get { return MainGridView.RowCount; }
        }

        #endregion

        #region IRawElementProviderSimple Members

        object IRawElementProviderSimple.GetPatternProvider(int patternId)
        {
            // The grid object implements the pattern interfaces itself, so it returns itself for
            // each supported pattern and null for any other.
            if (!STGridProviderPeer.IsPatternProvider(patternId))
            {
                return null;
            }

            return this;
        }

        object IRawElementProviderSimple.GetPropertyValue(int propertyId)
        {
            // The fixed string is passed so the shared peer can answer properties such as the name
            // for this particular grid.
            return STGridProviderPeer.GetPropertyValue("AgentCommandResultGrid", propertyId);
        }

        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        IRawElementProviderSimple IRawElementProviderSimple.HostRawElementProvider
        {
            get
            {
                var hwnd = System.IntPtr.Zero;
                // Invoke runs synchronously on the control's thread, so hwnd is assigned before it
                // is used below, even when an automation client calls in from another thread.
                this.Invoke((MethodInvoker)(() => hwnd = Handle));

                return System.Windows.Automation.Provider.AutomationInteropProvider.HostProviderFromHandle(hwnd);
            }
        }

        ProviderOptions IRawElementProviderSimple.ProviderOptions
        {
            get { return STGridProviderPeer.ProviderOptions; }
        }

        #endregion

        #region ISelectionProvider Members

        bool ISelectionProvider.CanSelectMultiple
        {
            get { return STGridProviderPeer.CanSelectMultiple; }
        }

        IRawElementProviderSimple[] ISelectionProvider.GetSelection()
        {
            // Selected rows are returned as automation elements built from AgentCommandResultItem,
            // with "MachineName" passed to the base helper.
            return GetSelectionForAutomation<AgentCommandResultItem>("MachineName");
        }

        bool ISelectionProvider.IsSelectionRequired
        {
            get { return STGridProviderPeer.IsSelectionRequired; }
        }

        #endregion

        #region ITableProvider Members

        public IRawElementProviderSimple[] GetColumnHeaders()
        {
            return STGridProviderPeer.GetColumnHeaders(this);
        }

        public IRawElementProviderSimple[] GetRowHeaders()
        {
            // The grid has no row headers, so an empty set is returned.
            return STGridProviderPeer.GetEmptyRowHeaders();
        }

        public RowOrColumnMajor RowOrColumnMajor
        {
            get { return STGridProviderPeer.RowOrColumnMajor; }
        }

        #endregion
    }
}
